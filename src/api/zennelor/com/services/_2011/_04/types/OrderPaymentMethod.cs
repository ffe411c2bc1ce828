namespace api.zennelor.com.services._2011._04.types
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "OrderPaymentMethod", Namespace = "http://api.zennelor.com/services/2011/04/types", IsReference = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class OrderPaymentMethod : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private int CreditCardExpireMonthField;

        private int CreditCardExpireYearField;

        private string CreditCardHolderNameField;

        private string CreditCardNumberField;

        private string CreditCardVerificationCodeField;

        public OrderPaymentMethod()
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
        public int CreditCardExpireMonth
        {
            get
            {
                return this.CreditCardExpireMonthField;
            }
            set
            {
                this.CreditCardExpireMonthField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CreditCardExpireYear
        {
            get
            {
                return this.CreditCardExpireYearField;
            }
            set
            {
                this.CreditCardExpireYearField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreditCardHolderName
        {
            get
            {
                return this.CreditCardHolderNameField;
            }
            set
            {
                this.CreditCardHolderNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreditCardNumber
        {
            get
            {
                return this.CreditCardNumberField;
            }
            set
            {
                this.CreditCardNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreditCardVerificationCode
        {
            get
            {
                return this.CreditCardVerificationCodeField;
            }
            set
            {
                this.CreditCardVerificationCodeField = value;
            }
        }
    }
}
