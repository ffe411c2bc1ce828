namespace api.zennelor.com.services._2011._04.types
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "OrderAddress", Namespace = "http://api.zennelor.com/services/2011/04/types", IsReference = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class OrderAddress : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string AddressLine1Field;

        private string AddressLine2Field;

        private string CellPhoneNumberField;

        private string CityField;

        private api.zennelor.com.services._2011._04.types.CountryEnum CountryCodeField;

        private string EmailField;

        private string FirstNameField;

        private api.zennelor.com.services._2011._04.types.GenderTypeEnum GenderField;

        private string HomePhoneNumberField;

        private string LastNameField;

        private string MiddleNameField;

        private string PhoneNumberField;

        private string StateProvinceField;

        private string TitleField;

        private string WorkPhoneNumberField;

        private string ZipcodeField;

        public OrderAddress()
        {
        }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressLine1
        {
            get
            {
                return this.AddressLine1Field;
            }
            set
            {
                this.AddressLine1Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressLine2
        {
            get
            {
                return this.AddressLine2Field;
            }
            set
            {
                this.AddressLine2Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CellPhoneNumber
        {
            get
            {
                return this.CellPhoneNumberField;
            }
            set
            {
                this.CellPhoneNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City
        {
            get
            {
                return this.CityField;
            }
            set
            {
                this.CityField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.CountryEnum CountryCode
        {
            get
            {
                return this.CountryCodeField;
            }
            set
            {
                this.CountryCodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this.EmailField;
            }
            set
            {
                this.EmailField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return this.FirstNameField;
            }
            set
            {
                this.FirstNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.GenderTypeEnum Gender
        {
            get
            {
                return this.GenderField;
            }
            set
            {
                this.GenderField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HomePhoneNumber
        {
            get
            {
                return this.HomePhoneNumberField;
            }
            set
            {
                this.HomePhoneNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return this.LastNameField;
            }
            set
            {
                this.LastNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MiddleName
        {
            get
            {
                return this.MiddleNameField;
            }
            set
            {
                this.MiddleNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber
        {
            get
            {
                return this.PhoneNumberField;
            }
            set
            {
                this.PhoneNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateProvince
        {
            get
            {
                return this.StateProvinceField;
            }
            set
            {
                this.StateProvinceField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title
        {
            get
            {
                return this.TitleField;
            }
            set
            {
                this.TitleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkPhoneNumber
        {
            get
            {
                return this.WorkPhoneNumberField;
            }
            set
            {
                this.WorkPhoneNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zipcode
        {
            get
            {
                return this.ZipcodeField;
            }
            set
            {
                this.ZipcodeField = value;
            }
        }
    }
}
