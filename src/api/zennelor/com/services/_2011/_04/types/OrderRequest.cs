namespace api.zennelor.com.services._2011._04.types
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "OrderRequest", Namespace = "http://api.zennelor.com/services/2011/04/types", IsReference = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class OrderRequest : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string AffiliateField;

        private api.zennelor.com.services._2011._04.types.OrderAddress BillingAddressField;

        private string CampaignIdentifierField;

        private string ClientIpAddressField;

        private string CreativeIdentifierField;

        private api.zennelor.com.services._2011._04.types.CurrencyEnum CurrencyCodeField;

        private System.Nullable<System.Guid> CustomerExternalIdField;

        private bool IgnoreSalesProcessCheckRulesField;

        private System.Nullable<decimal> InitialShippingFeeField;

        private System.Nullable<int> InitialShippingMethodIdField;

        private string LandingPageField;

        private int MerchantIdField;

        private string NoteField;

        private api.zennelor.com.services._2011._04.types.OrderPaymentMethod PaymentMethodField;

        private api.zennelor.com.services._2011._04.types.LanguageEnum PreferredLanguageField;

        private string PublishierIdentifierField;

        private int PurchaseQuantityField;

        private System.Nullable<int> SalesProcessIdField;

        private api.zennelor.com.services._2011._04.types.SalesStep[] SalesStepsField;

        private api.zennelor.com.services._2011._04.types.OrderAddress ShippingAddressField;

        private string Subid1Field;

        private string Subid2Field;

        private api.zennelor.com.services._2011._04.types.UserDefinedData UserDefinedFieldsField;

        public OrderRequest()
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
        public string Affiliate
        {
            get
            {
                return this.AffiliateField;
            }
            set
            {
                this.AffiliateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.OrderAddress BillingAddress
        {
            get
            {
                return this.BillingAddressField;
            }
            set
            {
                this.BillingAddressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CampaignIdentifier
        {
            get
            {
                return this.CampaignIdentifierField;
            }
            set
            {
                this.CampaignIdentifierField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientIpAddress
        {
            get
            {
                return this.ClientIpAddressField;
            }
            set
            {
                this.ClientIpAddressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreativeIdentifier
        {
            get
            {
                return this.CreativeIdentifierField;
            }
            set
            {
                this.CreativeIdentifierField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.CurrencyEnum CurrencyCode
        {
            get
            {
                return this.CurrencyCodeField;
            }
            set
            {
                this.CurrencyCodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CustomerExternalId
        {
            get
            {
                return this.CustomerExternalIdField;
            }
            set
            {
                this.CustomerExternalIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IgnoreSalesProcessCheckRules
        {
            get
            {
                return this.IgnoreSalesProcessCheckRulesField;
            }
            set
            {
                this.IgnoreSalesProcessCheckRulesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> InitialShippingFee
        {
            get
            {
                return this.InitialShippingFeeField;
            }
            set
            {
                this.InitialShippingFeeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InitialShippingMethodId
        {
            get
            {
                return this.InitialShippingMethodIdField;
            }
            set
            {
                this.InitialShippingMethodIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LandingPage
        {
            get
            {
                return this.LandingPageField;
            }
            set
            {
                this.LandingPageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MerchantId
        {
            get
            {
                return this.MerchantIdField;
            }
            set
            {
                this.MerchantIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note
        {
            get
            {
                return this.NoteField;
            }
            set
            {
                this.NoteField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.OrderPaymentMethod PaymentMethod
        {
            get
            {
                return this.PaymentMethodField;
            }
            set
            {
                this.PaymentMethodField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.LanguageEnum PreferredLanguage
        {
            get
            {
                return this.PreferredLanguageField;
            }
            set
            {
                this.PreferredLanguageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PublishierIdentifier
        {
            get
            {
                return this.PublishierIdentifierField;
            }
            set
            {
                this.PublishierIdentifierField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PurchaseQuantity
        {
            get
            {
                return this.PurchaseQuantityField;
            }
            set
            {
                this.PurchaseQuantityField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SalesProcessId
        {
            get
            {
                return this.SalesProcessIdField;
            }
            set
            {
                this.SalesProcessIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.SalesStep[] SalesSteps
        {
            get
            {
                return this.SalesStepsField;
            }
            set
            {
                this.SalesStepsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.OrderAddress ShippingAddress
        {
            get
            {
                return this.ShippingAddressField;
            }
            set
            {
                this.ShippingAddressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subid1
        {
            get
            {
                return this.Subid1Field;
            }
            set
            {
                this.Subid1Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subid2
        {
            get
            {
                return this.Subid2Field;
            }
            set
            {
                this.Subid2Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.UserDefinedData UserDefinedFields
        {
            get
            {
                return this.UserDefinedFieldsField;
            }
            set
            {
                this.UserDefinedFieldsField = value;
            }
        }
    }

}
