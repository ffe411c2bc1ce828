[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public partial class OrderServiceClient : System.ServiceModel.ClientBase<OrderService>
{
    
    public OrderServiceClient()
    {
    }
    
    public api.zennelor.com.services._2011._04.types.OrderResponse CreateOrder(api.zennelor.com.services._2011._04.types.OrderRequest orderRequest)
    {
        return base.Channel.CreateOrder(orderRequest);
    }
    
    public api.zennelor.com.services._2011._04.types.OrderResponse ProcessUpsell(api.zennelor.com.services._2011._04.types.UpsellRequest request)
    {
        return base.Channel.ProcessUpsell(request);
    }
}
