/*
 * Tests visit tracking. Visit.New creates a visit from a landing query string, the Track and Save
 * calls add page, object and customer data, and GetVisitInfo and direct queries read it all back.
 * GetPageVariation is tested against WebsiteVersionVariation rows that map a version ID and page
 * type to a page file.
 */
using System;
using System.Data;
using Xunit;

public class VisitTests
{
    [Fact]
    public void TrackingWritesTheVisitItsPagesAndObjects()
    {
        // Each query key lands in the visit column of the same name. wVID is stored as a number,
        // and UDF2, absent here, stays NULL.
        int visitId = Visit.New("PID=p1&CID=c1&AffID=a1&SubID1=s1&wVID=7&UDF1=u1&UDF10=u10");
        var query = Web.Request("FPID=3").Request.QueryString;

        // The page visit takes its PageVID from FPID in the query passed in.
        Functions.TrackPageVisit(visitId, 2, query);
        Functions.TrackObjectClick(visitId, 2, 11);
        Functions.TrackObjectHover(visitId, 2, 12);
        Assert.Equal(1, Functions.SaveVisitCTID(visitId, "ct-9"));
        Assert.Equal(1, Functions.SaveCustGUIDInfo(visitId, "guid-9"));

        DataRow visit = Functions.GetVisitInfo(visitId).Rows[0];
        Assert.Equal("p1", visit["PID"]);
        Assert.Equal("c1", visit["CID"]);
        Assert.Equal("a1", visit["AffID"]);
        Assert.Equal("s1", visit["SubID1"]);
        Assert.Equal(7, visit["wVID"]);
        Assert.Equal("u10", visit["UDF10"]);
        Assert.Equal(DBNull.Value, visit["UDF2"]);
        Assert.Equal("ct-9", visit["CTID"]);
        Assert.Equal("guid-9", visit["CustGUID"]);
        Assert.Equal(3, Convert.ToInt32(Db.Scalar("SELECT PageVID FROM PageVisit WHERE VisitID = ? AND PageID = 2", visitId)));
        Assert.Equal("Click,Hover", Db.Scalar("SELECT GROUP_CONCAT(EventType ORDER BY ObjectID) FROM ObjectEvent WHERE VisitID = ?", visitId));
    }

    [Fact]
    public void GetPageVariationFallsBackToTheDefaultPage()
    {
        Web.Request();
        // Version 2 gets billing_info_c.aspx, and REPLACE keeps a single row for it across runs.
        Db.Scalar("REPLACE INTO WebsiteVersionVariation VALUES (?, '', ?)", 2, "billing_info_c.aspx");

        // A null, non-numeric or unknown version falls back to the default file of the page type.
        Assert.Equal("default.aspx", Functions.GetPageVariation(null, Functions.PageTypes.Default));
        Assert.Equal("billing_info.aspx", Functions.GetPageVariation("abc", Functions.PageTypes.Billing));
        Assert.Equal("default.aspx", Functions.GetPageVariation("999", Functions.PageTypes.Default));
        Assert.Equal("default_b.aspx", Functions.GetPageVariation("1", Functions.PageTypes.Default));
        Assert.Equal("billing_info_b.aspx", Functions.GetPageVariation("1", Functions.PageTypes.Billing));
        // Version 2 has no Default row, so it falls back to default.aspx, while its Billing row is
        // used.
        Assert.Equal("default.aspx", Functions.GetPageVariation("2", Functions.PageTypes.Default));
        Assert.Equal("billing_info_c.aspx", Functions.GetPageVariation("2", Functions.PageTypes.Billing));
    }
}
