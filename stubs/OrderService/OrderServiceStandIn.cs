// Order service stand-in. The remote order service (a billing service) can't be had here: this is a
// plain WCF service on 127.0.0.1 (basicHttpBinding) implementing the project's own OrderService
// contract. CreateOrder and ProcessUpsell answer unpaid (GatewayError, a decline text); only a
// test's own call may set Approve. Nothing else is modelled: the other operations fault.
using System;
using System.ServiceModel;
using System.Threading;
using api.zennelor.com.services._2011._04.types;

public class OrderServiceStandIn : OrderService
{
    // The one place for the address; web/Web.config's client endpoint points at it.
    public const string Address = "http://127.0.0.1:8731/OrderService";

    public const string DeclineText = "Declined: the order service stand-in takes no payment.";

    /// <summary>Whether orders are approved. Off unless a test sets it.</summary>
    public static bool Approve;

    public static void Main()
    {
        ServiceHost host = Open(typeof(OrderServiceStandIn));
        Console.WriteLine("Order service stand-in on " + Address);
        Thread.Sleep(Timeout.Infinite);
        host.Close();
    }

    /// <summary>Hosts the service type (this class or one derived from it) at the address.</summary>
    public static ServiceHost Open(Type serviceType)
    {
        var host = new ServiceHost(serviceType);
        host.AddServiceEndpoint(typeof(OrderService), new BasicHttpBinding(), Address);
        host.Open();
        return host;
    }

    public virtual OrderResponse CreateOrder(OrderRequest orderRequest)
    {
        return Answer();
    }

    public virtual OrderResponse ProcessUpsell(UpsellRequest request)
    {
        return Answer();
    }

    static OrderResponse Answer()
    {
        var response = new OrderResponse { CustomerExternalId = Guid.NewGuid() };
        if (Approve)
        {
            response.Status = OrderRequestStatusEnum.Success;
        }
        else
        {
            response.Status = OrderRequestStatusEnum.GatewayError;
            response.OriginalGatewayResponseDescription = DeclineText;
        }
        return response;
    }

    public void AddNote(string orderNumber, string notes)
    {
        throw new NotImplementedException();
    }

    public Customer GetCustomerDetails(Guid customerId)
    {
        throw new NotImplementedException();
    }

    public OrderDetails GetOrderDetails(string orderNumber)
    {
        throw new NotImplementedException();
    }

    public SalesStepItemResponse[] ListSingleSelectOrderStepPlanItems(int orderStepPlanId)
    {
        throw new NotImplementedException();
    }

    public void SetSingleSelectOrderStepPlanItem(int orderStepPlanId, int replacementSalesStepItemId)
    {
        throw new NotImplementedException();
    }

    public OrderStep[] ListInvoiceDetails(string orderNumber)
    {
        throw new NotImplementedException();
    }

    public void CancelOrder(string OrderNumber, bool cancelUnprocessedShipments, string notes)
    {
        throw new NotImplementedException();
    }
}
