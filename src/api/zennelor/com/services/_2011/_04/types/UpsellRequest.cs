namespace api.zennelor.com.services._2011._04.types
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "UpsellRequest", Namespace = "http://api.zennelor.com/services/2011/04/types", IsReference = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class UpsellRequest : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string ClientIpAddressField;

        private int MerchantIdField;

        private string ParentOrderIdField;

        private string PublishierIdentifierField;

        private System.Nullable<int> SalesProcessIdField;

        private api.zennelor.com.services._2011._04.types.UpsellModeEnum UpsellModeField;

        public UpsellRequest()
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
        public string ParentOrderId
        {
            get
            {
                return this.ParentOrderIdField;
            }
            set
            {
                this.ParentOrderIdField = value;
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
        public api.zennelor.com.services._2011._04.types.UpsellModeEnum UpsellMode
        {
            get
            {
                return this.UpsellModeField;
            }
            set
            {
                this.UpsellModeField = value;
            }
        }
    }
}
