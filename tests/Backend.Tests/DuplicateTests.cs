/*
 * Checks the duplicate-purchase rules against visits that have already bought, where each buyer
 * gets a contact, an RC4-encrypted card and an order. The cookie, email and card cases depend on
 * those earlier rows, and the setting case changes shared app settings, so it restores them in a
 * finally block.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using Xunit;

public class DuplicateTests
{
    static string NewEmail()
    {
        // Ten hex characters of a new GUID give an address that no earlier row shares.
        return Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
    }

    /// <summary>A visit with a contact, a card and an order on sale process 1.</summary>
    static int Bought(string email, string card)
    {
        int visitId = Visit.New();
        var rc4 = new EncryptionRC4();
        Functions.InsertContactInfo(visitId, 1, "John", "Smith", "1 High St", "", "Truro", "Cornwall", "TR1 2AB", email, "01872 123456", 1, "");
        // The card is stored as its RC4 cipher, and since RC4 gives the same text for the same
        // card and key, a later lookup by card can match it.
        Functions.InsertCreditCardInfo(visitId, 2, rc4.Encrypt(card, rc4.EncKey), "Visa", "", "John Smith", "411111", "12", "2030", true, 1, "");
        Functions.InsertOrderUsingSaleProcessDetail(visitId, 1, "trial");
        return visitId;
    }

    [Fact]
    public void CheckDuplicatePurchaseFindsAnOfferByCookieEmailOrCard()
    {
        Bought("bought-" + NewEmail(), "4000000000000002");
        string email = NewEmail();
        Bought(email, "4012888888881881");

        Web.Request();
        // CheckDuplicatePurchase returns true when no earlier purchase matches, here a new email
        // with a new card.
        Assert.True(Functions.CheckDuplicatePurchase(NewEmail(), "5555555555554444"));
        Assert.False(Functions.CheckDuplicatePurchase(email, ""));
        // The email is new but the card has already bought, so this counts as a duplicate.
        Assert.False(Functions.CheckDuplicatePurchase(NewEmail(), "4000000000000002"));

        // An rb_offer_expire cookie dated five days ahead is enough to block the purchase, even
        // with a new email.
        Web.Request(cookie: "rb_offer_expire=" + DateTime.Now.Date.AddDays(5));
        Assert.False(Functions.CheckDuplicatePurchase(NewEmail(), ""));

        // With the setting off, nothing is checked.
        var settings = ConfigurationManager.AppSettings;
        // AppSettings is read-only, so the non-public IsReadOnly flag is cleared by reflection,
        // and the finally block sets it back so that later tests see the normal settings.
        PropertyInfo readOnly = typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic);
        readOnly.SetValue(settings, false);
        settings["DuplicateCheck"] = "0";
        try
        {
            Assert.True(Functions.CheckDuplicatePurchase(email, ""));
        }
        finally
        {
            settings["DuplicateCheck"] = "1";
            readOnly.SetValue(settings, true);
        }
    }

    [Fact]
    public void GetEmailBoughtRecentlyKeepsTheAfternoonCutOff()
    {
        string email = NewEmail();
        int visitId = Bought(email, "4222222222222");
        // The order time is pinned to 14:00, so 13:00 falls before it and returns the row, while
        // 15:00 falls after it and returns none.
        Db.Scalar("UPDATE Orders SET OrderDate = '2026-06-01 14:00:00' WHERE VisitID = ?", visitId);

        Web.Request();
        Assert.Single(Functions.GetEmailBoughtRecently(email, new DateTime(2026, 6, 1, 13, 0, 0)).Rows);
        Assert.Empty(Functions.GetEmailBoughtRecently(email, new DateTime(2026, 6, 1, 15, 0, 0)).Rows);
    }
}
