[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://api.zennelor.com/services/2011/04/order", ConfigurationName="OrderService")]
public interface OrderService {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://api.zennelor.com/services/2011/04/order/OrderService/CreateOrder", ReplyAction="http://api.zennelor.com/services/2011/04/order/OrderService/CreateOrderResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/CreateOrderServiceFaultFault" +
        "", Name="ServiceFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ValidationFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/CreateOrderValidationFaultFau" +
        "lt", Name="ValidationFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.NotSupportedCurrencyFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/CreateOrderNotSupported" +
        "CurrencyFaultFault", Name="NotSupportedCurrencyFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.NotSupportedCreditCardTypeFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/CreateOrderNotSupported" +
        "CreditCardTypeFaultFault", Name="NotSupportedCreditCardTypeFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.SalesExclusionViolationFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/CreateOrderSalesExclus" +
        "ionViolationFaultFault", Name="SalesExclusionViolationFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.SalesProcessCheckViolationFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/CreateOrderSalesProc" +
        "essCheckViolationFaultFault", Name="SalesProcessCheckViolationFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    api.zennelor.com.services._2011._04.types.OrderResponse CreateOrder(api.zennelor.com.services._2011._04.types.OrderRequest orderRequest);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://api.zennelor.com/services/2011/04/order/OrderService/ProcessUpsell", ReplyAction="http://api.zennelor.com/services/2011/04/order/OrderService/ProcessUpsellResponse" +
        "")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/ProcessUpsellServiceFaultFault", Name="ServiceFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ValidationFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/ProcessUpsellValidationFaultFault" +
        "", Name="ValidationFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.NotSupportedCurrencyFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/ProcessUpsellNotSupported" +
        "CurrencyFaultFault", Name="NotSupportedCurrencyFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.NotSupportedCreditCardTypeFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/ProcessUpsellNotSupported" +
        "CreditCardTypeFaultFault", Name="NotSupportedCreditCardTypeFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    api.zennelor.com.services._2011._04.types.OrderResponse ProcessUpsell(api.zennelor.com.services._2011._04.types.UpsellRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://api.zennelor.com/services/2011/04/order/OrderService/AddNote", ReplyAction="http://api.zennelor.com/services/2011/04/order/OrderService/AddNoteResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.EntityNotFoundFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/AddNoteEntityNotFoundFaultFaul" +
        "t", Name="EntityNotFoundFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/AddNoteServiceFaultFault", Name="ServiceFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    void AddNote(string orderNumber, string notes);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://api.zennelor.com/services/2011/04/order/OrderService/GetCustomerDetails", ReplyAction="http://api.zennelor.com/services/2011/04/order/OrderService/GetCustomerDetailsResp" +
        "onse")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/GetCustomerDetailsServiceFaultFau" +
        "lt", Name="ServiceFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.EntityNotFoundFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/GetCustomerDetailsEntityNotF" +
        "oundFaultFault", Name="EntityNotFoundFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    api.zennelor.com.services._2011._04.types.Customer GetCustomerDetails(System.Guid customerId);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://api.zennelor.com/services/2011/04/order/OrderService/GetOrderDetails", ReplyAction="http://api.zennelor.com/services/2011/04/order/OrderService/GetOrderDetailsRes" +
        "ponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/GetOrderDetailsServiceFaultFaul" +
        "t", Name="ServiceFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.EntityNotFoundFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/GetOrderDetailsEntityNotFound" +
        "FaultFault", Name="EntityNotFoundFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    api.zennelor.com.services._2011._04.types.OrderDetails GetOrderDetails(string orderNumber);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://api.zennelor.com/services/2011/04/order/OrderService/ListSingleSelectOrderStep" +
        "PlanItems", ReplyAction="http://api.zennelor.com/services/2011/04/order/OrderService/ListSingleSelectOrderStep" +
        "PlanItemsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.EntityNotFoundFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/ListSingleSelectOrderStep" +
        "PlanItemsEntityNotFoundFaultFault", Name="EntityNotFoundFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/ListSingleSelectOrderStep" +
        "PlanItemsServiceFaultFault", Name="ServiceFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    api.zennelor.com.services._2011._04.types.SalesStepItemResponse[] ListSingleSelectOrderStepPlanItems(int orderStepPlanId);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://api.zennelor.com/services/2011/04/order/OrderService/SetSingleSelectOrderSte" +
        "pPlanItem", ReplyAction="http://api.zennelor.com/services/2011/04/order/OrderService/SetSingleSelectOrderSte" +
        "pPlanItemResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.EntityNotFoundFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/SetSingleSelectOrderSte" +
        "pPlanItemEntityNotFoundFaultFault", Name="EntityNotFoundFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/SetSingleSelectOrderSte" +
        "pPlanItemServiceFaultFault", Name="ServiceFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    void SetSingleSelectOrderStepPlanItem(int orderStepPlanId, int replacementSalesStepItemId);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://api.zennelor.com/services/2011/04/order/OrderService/ListInvoiceDetails", ReplyAction="http://api.zennelor.com/services/2011/04/order/OrderService/ListInvoiceDetailsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.EntityNotFoundFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/ListInvoiceDetailsEntityNot" +
        "FoundFaultFault", Name="EntityNotFoundFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/ListInvoiceDetailsServiceFau" +
        "ltFault", Name="ServiceFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    api.zennelor.com.services._2011._04.types.OrderStep[] ListInvoiceDetails(string orderNumber);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://api.zennelor.com/services/2011/04/order/OrderService/CancelOrder", ReplyAction="http://api.zennelor.com/services/2011/04/order/OrderService/CancelOrderResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.EntityNotFoundFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/CancelOrderEntityNotFoundFa" +
        "ultFault", Name="EntityNotFoundFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(api.zennelor.com.services._2011._04.types.faults.ServiceFault), Action="http://api.zennelor.com/services/2011/04/order/OrderService/CancelOrderServiceFaultFault" +
        "", Name="ServiceFault", Namespace="http://api.zennelor.com/services/2011/04/types/faults")]
    void CancelOrder(string OrderNumber, bool cancelUnprocessedShipments, string notes);
}
