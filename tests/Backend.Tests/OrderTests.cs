/*
 * Exercises the order, invoice, promo and service-log calls of Functions against a live database,
 * each test starting from its own visit made by Visit.New. Orders are created from a sale process
 * ID and read back through GetOrderInfo, whose first row carries the totals. Log and exit writes
 * are checked with Db.Scalar queries keyed on the visit. The asserted prices rely on rows already
 * in the database: sale process 1 bills 29.95 plus 4.95 shipping, and promo SAVE10 takes 10 off.
 */
using System;
using System.Data;
using Xunit;

public class OrderTests
{
    /// <summary>
    /// Reads OrderID from the first row of a table returned by an insert call, so it throws when
    /// the insert returned an empty table.
    /// </summary>
    static int OrderId(DataTable table)
    {
        return Convert.ToInt32(table.Rows[0]["OrderID"]);
    }

    [Fact]
    public void OrdersArePricedFromTheSaleProcessLessThePromo()
    {
        int visitId = Visit.New();

        DataRow plain = Functions.GetOrderInfo(OrderId(Functions.InsertOrderUsingSaleProcessDetail(visitId, 1, "first"))).Rows[0];
        Assert.Equal(29.95m, plain["TotalProductBilledAmount"]);
        Assert.Equal(4.95m, plain["TotalShippingBilledAmount"]);

        // With SAVE10 the product amount drops from 29.95 to 19.95, matching the 10 that
        // GetPromoDiscount reports below, and the last argument is stored as ExternalOrderID.
        DataRow promo = Functions.GetOrderInfo(OrderId(Functions.InsertOrderUsingSaleProcessDetailWithPromo(visitId, 1, "SAVE10", "n", "ext-1"))).Rows[0];
        Assert.Equal(19.95m, promo["TotalProductBilledAmount"]);
        Assert.Equal("ext-1", promo["ExternalOrderID"]);

        // This variant takes an extra value, 88 here, which comes back as the order's CTID.
        int orderId = OrderId(Functions.InsertOrderUsingSaleProcessDetailWithPromoOPGR(visitId, 88, 1, "SAVE10", "n"));
        Assert.Equal(88, Functions.GetOrderInfo(orderId).Rows[0]["CTID"]);

        // A rebill invoice on an existing order returns 1 for the row written and is priced at the
        // full 29.95, not at the promo price the order was placed at.
        Assert.Equal(1, Functions.InsertNewInvoiceDetail(orderId, 1, "rebill", "ext-2"));
        DataRow invoice = Functions.GetInvoiceDetails(orderId).Rows[0];
        Assert.Equal("ext-2", invoice["ExternalOrderID"]);
        Assert.Equal(29.95m, invoice["ProductPrice"]);

        Assert.Equal(19.95m, Functions.GetSalePriceWithSaleProcessDetail(1, "SAVE10").Rows[0]["ProductPrice"]);
        // An empty promo code gives the undiscounted price.
        Assert.Equal(29.95m, Functions.GetSalePriceWithSaleProcessDetail(1, "").Rows[0]["ProductPrice"]);
        Assert.Equal(10m, Functions.GetPromoDiscount("SAVE10").Rows[0]["Discount"]);
    }

    [Fact]
    public void AFailingCallGivesAnEmptyTableOrZero()
    {
        int visitId = Visit.New();

        // Sale process 999 has no row, so the insert fails and returns a table with neither rows
        // nor columns instead of throwing.
        DataTable table = Functions.InsertOrderUsingSaleProcessDetail(visitId, 999, "no such sale process");
        Assert.Empty(table.Rows);
        Assert.Empty(table.Columns);
        // The 200-character value makes the insert fail, so the call returns 0 rather than a row
        // count.
        Assert.Equal(0, Functions.InsertContactInfo(visitId, 1, new string('x', 200), "", "", "", "", "", "", "", "", 1, ""));
    }

    [Fact]
    public void ServiceLogsAndExitsAreWritten()
    {
        int visitId = Visit.New();

        // Each log and exit call returns 1 for its single row, and the stored columns are read
        // back below by VisitID.
        Assert.Equal(1, Functions.InsertCRMLog(visitId, "Create", "<req/>", 200, "OK", "", "<resp/>", "g-crm"));
        Assert.Equal(1, Functions.InsertOmsLog(visitId, "OrderRequest", 1, "Success", "", "g-oms"));
        Assert.Equal(1, Functions.InsertEpgLog(visitId, "Auth", "<req/>", 0, "Approved", "A1", "T1", "K1", "<resp/>"));
        Assert.Equal(1, Functions.TrackExitContactInfo(visitId, 1, "John", "Smith", "1 High St", "", "Truro", "Cornwall", "TR1 2AB",
            "john@example.com", "01872 123456"));
        Assert.Equal(1, Functions.TrackExitBillingInfo(visitId, 2, "Visa", "4111111111111111", "John Smith", "123", "12", "2030", "411111"));

        Assert.Equal("g-crm", Db.Scalar("SELECT GUID FROM CRMLog WHERE VisitID = ?", visitId));
        Assert.Equal("Success", Db.Scalar("SELECT ResponseResult FROM OmsLog WHERE VisitID = ?", visitId));
        Assert.Equal("T1", Db.Scalar("SELECT ResponseTranID FROM EpgLog WHERE VisitID = ?", visitId));
        Assert.Equal("TR1 2AB", Db.Scalar("SELECT Zip FROM ExitContact WHERE VisitID = ?", visitId));
        Assert.Equal("411111", Db.Scalar("SELECT IIN FROM ExitBilling WHERE VisitID = ?", visitId));
        // The card number and security code are stored only as EncryptionRC4 writes them.
        var rc4 = new EncryptionRC4();
        // The expected text is built with the same EncKey, so this holds only if EncryptionRC4
        // gives the same output for the same key and input.
        Assert.Equal(rc4.Encrypt("4111111111111111", rc4.EncKey) + " " + rc4.Encrypt("123", rc4.EncKey),
            Db.Scalar("SELECT CONCAT(CCNumber, ' ', CVV2) FROM ExitBilling WHERE VisitID = ?", visitId));
    }
}
