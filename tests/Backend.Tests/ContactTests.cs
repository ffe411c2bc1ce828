/*
 * Writes contacts, billing addresses, opt-ins and card rows for a fresh visit through Functions,
 * then reads them back, either through Functions or with direct SQL through Db. Each test starts
 * its own visit with Visit.New, and each later call is keyed by that visit's ID or by the contact
 * ID read back from it.
 */
using System;
using System.Data;
using Xunit;

public class ContactTests
{
    [Fact]
    public void ContactsAddressesAndOptinsAreSavedAndReadBack()
    {
        int visitId = Visit.New();

        Assert.Equal(1, Functions.InsertContactInfo(visitId, 1, "John", "O'Neil", "1 High St", "", "Truro", "Cornwall", "TR1 2AB",
            "john@example.com", "01872 123456", 1, ""));
        // The insert returns only a row count, so the new ContactID is looked up through the
        // visit.
        int contactId = Convert.ToInt32(Functions.GetContactByVisit(visitId).Rows[0]["ContactID"]);
        Assert.Equal(1, Functions.UpdateContactInfo(contactId, "Jane", "O'Neil", "1 High St", "Flat 2", "Truro", "Cornwall", "TR1 2AB",
            "jane@example.com", "01872 123456"));
        // The billing update is asserted as positive rather than exactly 1, and the second call
        // must overwrite the first, so a read gives "3 Low St".
        Assert.True(Functions.UpdateBillingInfo(visitId, "2 Low St", "", "Bude", "Cornwall", "EX23 8AA") > 0);
        Assert.True(Functions.UpdateBillingInfo(visitId, "3 Low St", "", "Bude", "Cornwall", "EX23 8AA") > 0);
        Assert.Equal(1, Functions.UpdateOptinInfo(visitId, "Jane", "jane@example.com"));

        DataRow contact = Functions.GetContactInfo(contactId).Rows[0];
        Assert.Equal("Jane", contact["FirstName"]);
        Assert.Equal("O'Neil", contact["LastName"]);
        Assert.Equal("Flat 2", contact["Address2"]);
        Assert.Equal(visitId, contact["VisitID"]);
        Assert.Equal("3 Low St", Functions.GetBillingInfoByVisit(visitId).Rows[0]["BAddress1"]);
        // GetContactInfo1 is expected to expose the same billing column as GetBillingInfoByVisit.
        Assert.Equal("3 Low St", Functions.GetContactInfo1(contactId).Rows[0]["BAddress1"]);
        Assert.Equal("jane@example.com", Db.Scalar("SELECT OptinEmail FROM Optin WHERE VisitID = ?", visitId));
    }

    [Fact]
    public void CardsAreCapturedWithTheirBinAndContact()
    {
        int visitId = Visit.New();
        // CreditCardTypeDB looks the number's prefix up in the BIN rows, and an unknown prefix
        // gives an empty table rather than null.
        DataTable bin = Functions.CreditCardTypeDB("4111111111111111");
        Assert.Equal("Visa", bin.Rows[0]["CardType"]);
        Assert.Empty(Functions.CreditCardTypeDB("9999990000000000").Rows);
        int binId = Convert.ToInt32(bin.Rows[0]["BinID"]);

        // Only the WithBIN variants store a BinID, so the first card's BinID stays NULL and shows
        // as '-' in the concatenation below, while the Agree flag is stored as 1 or 0.
        Assert.Equal(1, Functions.InsertCreditCardInfo(visitId, 2, "k1", "Visa", "", "John Smith", "411111", "12", "2030", true, 1, ""));
        Assert.Equal(1, Functions.InsertCreditCardInfoWithBIN(visitId, 2, "k2", "Visa", "SAVE10", "John Smith", "411111", "12", "2030", false, 1, "", binId));
        Assert.Equal(1, Functions.InsertCreditCardInfoWithBINOPGR(visitId, 77, 2, "k3", "Visa", "", "John Smith", "411111", "12", "2030", true, 1, "", binId));

        Assert.Equal("k1:-:1,k2:" + binId + ":0,k3:" + binId + ":1", Db.Scalar(
            "SELECT GROUP_CONCAT(CONCAT(UserIDKey, ':', IFNULL(BinID, '-'), ':', Agree) ORDER BY CardID) FROM CreditCard WHERE VisitID = ?", visitId));
        Assert.Equal(77, Convert.ToInt32(Db.Scalar("SELECT ContactID FROM CreditCard WHERE UserIDKey = 'k3' AND VisitID = ?", visitId)));
    }
}
