/*
 * Drives WCFExtensions' order and upsell calls against a local order service host, and checks what
 * each request carried, what came back, and what landed in OmsLog. Recording keeps the last
 * request in static fields, Refusing throws typed faults, and With opens a host for one call, then
 * closes it and resets Approve. The last test calls with no host open to cover the service-fault
 * path.
 */
using System;
using System.ServiceModel;
using api.zennelor.com.services._2011._04.types;
using api.zennelor.com.services._2011._04.types.faults;
using OMS;
using Xunit;

public class OrderServiceTests
{
    /// <summary>The stand-in, keeping what it was sent.</summary>
    public class Recording : OrderServiceStandIn
    {
        /// <summary>
        /// These fields are static, so each test reads them straight after its own call, before
        /// another call can overwrite them.
        /// </summary>
        public static OrderRequest LastOrder;
        public static UpsellRequest LastUpsell;

        public override OrderResponse CreateOrder(OrderRequest orderRequest)
        {
            LastOrder = orderRequest;
            return base.CreateOrder(orderRequest);
        }

        public override OrderResponse ProcessUpsell(UpsellRequest request)
        {
            LastUpsell = request;
            return base.ProcessUpsell(request);
        }
    }

    /// <summary>A service that refuses the order and the card type.</summary>
    public class Refusing : OrderServiceStandIn
    {
        public override OrderResponse CreateOrder(OrderRequest orderRequest)
        {
            throw new FaultException<ValidationFault>(new ValidationFault(), "validation failed");
        }

        public override OrderResponse ProcessUpsell(UpsellRequest request)
        {
            throw new FaultException<NotSupportedCreditCardTypeFault>(new NotSupportedCreditCardTypeFault(), "card type not supported");
        }
    }

    /// <summary>
    /// The first address block goes to billing and the second to shipping, which the checks on
    /// BillingAddress and ShippingAddress rely on.
    /// </summary>
    static OrderResponse NewOrder(int visitId)
    {
        return WCFExtensions.CreateNewOrder(visitId, "p1", "127.0.0.1", "1 High St", "01872 123456", "Truro", "john@example.com",
            "John", "Smith", "Cornwall", "TR1 2AB", "2 Low St", "01288 654321", "Bude", "jane@example.com", "Jane", "Smith",
            "Cornwall", "EX23 8AA", "4111111111111111", "123", "John Smith", 12, 2030, 1, 1);
    }

    static string Logged(int visitId, string column)
    {
        // The column name is spliced into the SQL, so callers pass only fixed column names, and
        // the newest log row for the visit is read.
        return Convert.ToString(Db.Scalar("SELECT " + column + " FROM OmsLog WHERE VisitID = ? ORDER BY LogID DESC LIMIT 1", visitId));
    }

    static T With<T>(Type service, Func<T> call)
    {
        ServiceHost host = OrderServiceStandIn.Open(service);
        try
        {
            return call();
        }
        finally
        {
            host.Close();
            // Approve is static, so it is reset even if the call throws, leaving every later call
            // declined by default.
            OrderServiceStandIn.Approve = false;
        }
    }

    [Fact]
    public void CreateNewOrderSendsTheFormAndLogsTheAnswer()
    {
        int visitId = Visit.New();
        OrderResponse result = With(typeof(Recording), () => NewOrder(visitId));

        OrderRequest sent = Recording.LastOrder;
        Assert.Equal("1 High St", sent.BillingAddress.AddressLine1);
        Assert.Equal("Bude", sent.ShippingAddress.City);
        // The country and currency are not in the form data, and they come through as GB and USD.
        Assert.Equal(CountryEnum.GB, sent.ShippingAddress.CountryCode);
        Assert.Equal("4111111111111111", sent.PaymentMethod.CreditCardNumber);
        Assert.Equal(2030, sent.PaymentMethod.CreditCardExpireYear);
        Assert.Equal(CurrencyEnum.USD, sent.CurrencyCode);
        Assert.True(sent.IgnoreSalesProcessCheckRules);

        // With Approve false the service declines, so the call reports GatewayError with
        // DeclineText and logs both the reason and the result.
        Assert.Equal(OrderRequestStatusEnum.GatewayError, result.Status);
        Assert.Equal(OrderServiceStandIn.DeclineText, result.ErrorMessage);
        Assert.Equal(OrderServiceStandIn.DeclineText, Logged(visitId, "ResponseReason"));
        Assert.Equal("GatewayError", Logged(visitId, "ResponseResult"));

        result = With(typeof(Recording), () =>
        {
            OrderServiceStandIn.Approve = true;
            return NewOrder(visitId);
        });
        Assert.Equal(OrderRequestStatusEnum.Success, result.Status);
        // On success, the log's GUID column holds the response's CustomerExternalId.
        Assert.Equal(result.CustomerExternalId.ToString(), Logged(visitId, "GUID"));
    }

    [Fact]
    public void CreateUpSellOrderSendsTheParentOrderAndLogsTheAnswer()
    {
        int visitId = Visit.New();
        OrderResponse result = With(typeof(Recording), () => WCFExtensions.CreateUpSellOrder(visitId, " ORD-1 ", 2, "127.0.0.1", "p1"));

        // The padded parent order ID " ORD-1 " arrives trimmed.
        Assert.Equal("ORD-1", Recording.LastUpsell.ParentOrderId);
        Assert.Equal(UpsellModeEnum.CreateNewOrderAndFlipAccountUsage, Recording.LastUpsell.UpsellMode);
        Assert.Equal(OrderServiceStandIn.DeclineText, result.ErrorMessage);
        Assert.Equal("UpSellRequest", Logged(visitId, "RequestAction"));
        Assert.Equal(OrderServiceStandIn.DeclineText, Logged(visitId, "ResponseReason"));

        result = With(typeof(Recording), () =>
        {
            OrderServiceStandIn.Approve = true;
            return WCFExtensions.CreateUpSellOrder(visitId, "ORD-1", 2, "127.0.0.1", "p1");
        });
        Assert.Equal(OrderRequestStatusEnum.Success, result.Status);
        Assert.Equal("Success", Logged(visitId, "ResponseResult"));
    }

    [Fact]
    public void FaultsAndAMissingServiceGiveTheDatabasesMessages()
    {
        int visitId = Visit.New();

        OrderResponse result = With(typeof(Refusing), () => NewOrder(visitId));
        // A validation fault becomes the OPValidationFault message from the database, while the
        // log keeps the fault's own text.
        Assert.Equal(Functions.GetErrorMsg("OPValidationFault"), result.ErrorMessage);
        Assert.Equal("validation failed", Logged(visitId, "ResponseReason"));

        result = With(typeof(Refusing), () => WCFExtensions.CreateUpSellOrder(visitId, "ORD-1", 2, "127.0.0.1", "p1"));
        Assert.Equal(Functions.GetErrorMsg("OPValidationUnsupportedCC"), result.ErrorMessage);
        Assert.Equal("card type not supported", Logged(visitId, "ResponseReason"));

        // No host is open here, so the call fails to reach the service and returns the
        // OPServiceFault message.
        result = NewOrder(visitId);
        Assert.Equal(Functions.GetErrorMsg("OPServiceFault"), result.ErrorMessage);
        Assert.Equal("OrderRequest", Logged(visitId, "RequestAction"));
        // Each of the three calls writes one log row even when it fails, and MySqlConnector
        // returns COUNT(*) as a long, hence 3L.
        Assert.Equal(3L, Db.Scalar("SELECT COUNT(*) FROM OmsLog WHERE VisitID = ?", visitId));
    }
}
