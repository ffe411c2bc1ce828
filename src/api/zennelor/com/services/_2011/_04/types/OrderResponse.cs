namespace api.zennelor.com.services._2011._04.types
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "OrderResponse", Namespace = "http://api.zennelor.com/services/2011/04/types", IsReference = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class OrderResponse : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Nullable<System.Guid> CustomerExternalIdField;

        private string ErrorMessageField;

        private string OriginalGatewayResponseDescriptionField;

        private api.zennelor.com.services._2011._04.types.OrderRequestStatusEnum StatusField;

        public OrderResponse()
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
        public string ErrorMessage
        {
            get
            {
                return this.ErrorMessageField;
            }
            set
            {
                this.ErrorMessageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalGatewayResponseDescription
        {
            get
            {
                return this.OriginalGatewayResponseDescriptionField;
            }
            set
            {
                this.OriginalGatewayResponseDescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public api.zennelor.com.services._2011._04.types.OrderRequestStatusEnum Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
    }
}
