/*
 * Tests publisher pixels: storing and reading them through Pixel, and firing them through
 * Functions.CallPixel. CallPixel picks the pixels for a publisher and page type, fills
 * placeholders from the visit or order, logs each one fired and returns the joined HTML. Each test
 * makes its own publisher ID, so rows left by earlier runs never match. Visits are created from a
 * query string so that PID and SubID1 are stored on the visit for the placeholders to draw on.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using Xunit;

public class PixelTests
{
    static string NewPublisher()
    {
        // Takes the first eight hex characters of a new GUID after the pub- prefix.
        return "pub-" + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    [Fact]
    public void PixelsAreInsertedUpdatedReadAndLogged()
    {
        Web.Request();
        string pid = NewPublisher();

        Assert.Equal(1, Pixel.InsertPublisherPixel(pid, "Default", "http://px.test/a", "img", "Live"));
        // The pixel ID is read from the first matching row. The third argument is passed as the
        // string "1".
        int pixelId = Convert.ToInt32(Pixel.GetPublisherPixel(pid, "Default", "1").Rows[0]["PixelID"]);
        Assert.Equal(1, Pixel.UpdatePublisherPixel(pixelId, pid, "Default", "http://px.test/b", "img", "Live"));
        Assert.Equal(1, Pixel.InsertPublisherPixelLog(pixelId, 5, 5, "", "http://px.test/b"));

        DataRow row = Pixel.GetPublisherPixel(pid, "Default", "1").Rows[0];
        Assert.Equal("http://px.test/b", row["PixelURL"]);
        // A pixel inserted through InsertPublisherPixel has RequiredAffID false.
        Assert.Equal(false, row["RequiredAffID"]);
        Assert.Equal("http://px.test/b", Db.Scalar("SELECT FiredPixel FROM PublisherPixelLog WHERE PixelID = ?", pixelId));
    }

    [Fact]
    public void CallPixelFiresTheRightPixelsFilledFromTheVisit()
    {
        string pid = NewPublisher();
        int visitId = Visit.New("PID=" + pid + "&SubID1=click-42");
        Pixel.InsertPublisherPixel(pid, "Default", "<img src='http://px.test/p?r=RND&o=ORD&s=*SubID1*&x=*none*'/>", "img", "Live");
        // A second pixel for the same page that requires affiliate Aff7, inserted directly so that
        // RequiredAffID and AffID can be set.
        Db.Scalar("INSERT INTO PublisherPixel (PID, PageType, PixelURL, RequiredAffID, AffID) VALUES (?, 'Default', '<i>aff</i>', 1, 'Aff7')", pid);

        string html = Functions.CallPixel(pid, "Default", "1", visitId, "aff7");
        // RND and ORD become digits, *SubID1* becomes the visit's click-42, and *none* has no
        // visit field, so it stays as written. The aff7 argument matches Aff7 despite the case, so
        // that pixel is appended.
        Assert.Matches("^<img src='http://px.test/p\\?r=\\d+&o=\\d+&s=click-42&x=\\*none\\*'/><i>aff</i>$", html);

        html = Functions.CallPixel(pid, "Default", "1", visitId, "other");
        Assert.DoesNotContain("<i>aff</i>", html);
        Assert.StartsWith("<img", html);

        // Three firings are logged with status 5: two from the first call and one from the second.
        Assert.Equal(3L, Db.Scalar("SELECT COUNT(*) FROM PublisherPixelLog WHERE VisitID = ? AND StatusID = 5", visitId));
        // A publisher with no pixels gives an empty string.
        Assert.Equal("", Functions.CallPixel(NewPublisher(), "Default", "1", visitId, ""));

        // A value shorter than its placeholder leaves the next placeholder to be filled too.
        string url = "?a=*SubID2*&b=*SubID1*";
        // The visit has no SubID2, so *SubID2* is replaced by nothing.
        Functions.CheckUDF(ref url, visitId);
        Assert.Equal("?a=&b=click-42", url);
    }

    [Fact]
    public void CallPixelWithOrderIDFillsTheOrderAndItsAmount()
    {
        string pid = NewPublisher();
        int visitId = Visit.New("PID=" + pid);
        Functions.InsertCreditCardInfo(visitId, 2, "key", "Visa", "", "John Smith", "411111", "12", "2030", true, 1, "");
        int orderId = Convert.ToInt32(Functions.InsertOrderUsingSaleProcessDetail(visitId, 1, "n").Rows[0]["OrderID"]);
        object cardId = Db.Scalar("SELECT MAX(CardID) FROM CreditCard WHERE VisitID = ?", visitId);
        Pixel.InsertPublisherPixel(pid, "Billing", "http://px.test/sale?tid=*tid*&amt=*ordamt*", "img", "Live");

        // tid is filled with the visit's latest CardID. amt is filled with the order total, 29.95
        // product plus 4.95 shipping = 34.90, written in F format.
        string html = Functions.CallPixelWithOrderID(pid, "Billing", "1", visitId, "", orderId.ToString());

        string expected = "http://px.test/sale?tid=" + cardId + "&amt=" + 34.90m.ToString("F");
        Assert.Equal(expected, html);
        Assert.Equal(expected, Db.Scalar("SELECT FiredPixel FROM PublisherPixelLog WHERE VisitID = ?", visitId));
    }
}
