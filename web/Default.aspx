<%@ Page Language="C#" %>
<script runat="server">
    // The example landing page: tracks the visit from its query string and writes the publisher's pixels.
    protected string strPixels = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        string strReferer = Request.UrlReferrer == null ? "" : Request.UrlReferrer.ToString();
        System.Data.DataTable dtbl = Functions.TrackVisit(Request.QueryString["vid"], Session.SessionID, strReferer,
            Request.UserHostAddress, Request.UserAgent, "", Request.QueryString.ToString(), Request.QueryString);

        if (dtbl.Rows.Count > 0)
        {
            int intVisitID = Convert.ToInt32(dtbl.Rows[0]["VisitID"]);
            Functions.TrackPageVisit(intVisitID, (int)Functions.PageTypes.Default, Request.QueryString);
            strPixels = Functions.CallPixel(Request.QueryString["PID"], "Default", Request.QueryString["vid"], intVisitID,
                Request.QueryString["AffID"] ?? "");
        }
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Landing page</title></head>
<body>
<h1>Landing page</h1>
<%= strPixels %>
</body>
</html>
