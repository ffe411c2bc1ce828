/*
 * Helper layer for a web checkout site. It reads AppSettings values, builds stored-procedure call
 * strings with SQLServer.FormatSql and runs them against the GetDBConn connection string
 * (GetCounties uses GetEComm instead). Most database helpers catch any exception, report it
 * through SendException and then return an empty DataTable or 0, so callers must check row counts
 * rather than expect exceptions. Visits, page views, contact, card, order and log rows go through
 * the Track*, Insert* and Update* methods. CallPixel builds tracking-pixel HTML by filling *name*
 * placeholders from GetVisitInfo and GetOrderInfo. The form validators mark failing ASP.NET
 * controls with an error class and collect messages from GetErrorMsg.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// Every member is static, so all requests share the same state: LPLanguage, the rnd generator and
/// the counterLock object.
/// </summary>
public class Functions
{
    /// <summary>
    /// Holds int.MinValue widened to long, that is -2147483648.
    /// </summary>
    public const long LowIntVal = int.MinValue;
    /// <summary>
    /// Read once, when the class is first used, so a change to the setting takes effect only after
    /// the application restarts. GetErrorMsg compares it exactly to "En"; any other value, null
    /// included, selects the _Fr message column.
    /// </summary>
    public static string LPLanguage = ConfigurationManager.AppSettings["LPLanguage"];

    /// <summary>
    /// GetPageVariation uses these values both to pick the fallback file name and to pick which
    /// variation column (P1Name or P2Name) can override it.
    /// </summary>
    public enum PageTypes
    {
        Default = 1,
        Billing = 2
    }

    #region " Check IgnoreDropOffPath Key for Current PID " //bug 71

    /// <summary>
    /// Returns false only when a non-empty currentPID appears in the comma-separated
    /// IgnoreDropOffPath setting. A null or empty PID returns true without reading the setting. The
    /// IgnoreDropOffPath setting must exist whenever a PID is given, because Split is called on it
    /// directly.
    /// </summary>
    public static bool EnableDropOffPath(string currentPID)
    {
        // An empty PID skips the lookup, so drop-off stays enabled for visitors who arrive without
        // a publisher id.
        if (!string.IsNullOrEmpty(currentPID))
        {
            string[] aryIgnoreDropOffPath = ConfigurationManager.AppSettings["IgnoreDropOffPath"].Split(',');
            // Trimming lets a setting written as "12, 34" match PID "34". The match itself is
            // exact and case-sensitive, so "ab" will not match an entry "AB".
            string[] withoutWhitespace = Array.ConvertAll(aryIgnoreDropOffPath, p => p.Trim());

            // Example: a setting of "12,34" and a PID of "34" give the entries {"12","34"},
            // Contains is true, and drop-off is disabled for that visitor.
            if (withoutWhitespace.Contains(currentPID)){
                return false;
            }
        }
        
        // Reached for an empty PID or for a PID not in the list.
        return true;
    }
    #endregion

    #region " Return AppSettings Value from Web.Config "

    /// <summary>
    /// Returns null when the key is absent from AppSettings. Callers that call string members on
    /// the result must handle that case.
    /// </summary>
    public static string GetAppSettingValue(string key)
    {
        // Get Value for AppSettings on Web.Config File
        return ConfigurationManager.AppSettings[key];
    }

    #endregion " Return AppSettings Value from Web.Config "

    #region " Return Database Connection from Web.Config "

    /// <summary>
    /// The database connection string behind every SQLServer call in this class except GetCounties.
    /// A missing key yields null, which is passed on to SQLServer unchanged.
    /// </summary>
    public static string GetDBConn()
    {
        return  ConfigurationManager.AppSettings["DBConn"];
    }

    #endregion " Return Database Connection from Web.Config "

    #region " Return Database EComm from Web.Config "

    /// <summary>
    /// A second connection setting; in this class only GetCounties uses it.
    /// </summary>
    public static string GetEComm()
    {
        return ConfigurationManager.AppSettings["EComm"];
    }

    #endregion " Return Database EComm from Web.Config "

    #region " Return Website ID from Web.Config "

    /// <summary>
    /// Sent as the first, numeric-formatted argument of the insert, order and tracking procedures,
    /// so it must hold an integer string.
    /// </summary>
    public static string GetWebsiteID()
    {
        return ConfigurationManager.AppSettings["WebsiteID"];
    }

    #endregion " Return Database WebsiteID from Web.Config "

    #region " Validate Ajaxical pages with correct domin of website "
    
    /// <summary>
    /// Ends the current session and clears the session-id cookie, so the browser stops sending the
    /// old id. Session is passed by ref, but the method only calls members on it.
    /// </summary>
    public static void StartNewSession(ref HttpSessionState Session, HttpResponse Response)
    {
        Session.Abandon();
        // Overwrites the ASP.NET session cookie with an empty value in the same response in which
        // Abandon runs.
        Response.Cookies.Add(new HttpCookie("ASP.NET_SessionId", ""));
        // 1440 minutes is 24 hours.
        Session.Timeout = 1440;
    }

    /// <summary>
    /// Accepts a call only when the host part of the referrer contains a fixed site-domain fragment
    /// or "localhost:". An empty referrer becomes "-" and is rejected. A null referrer throws at
    /// .Length.
    /// </summary>
    public static bool isAjaxSecured(string HttpReferer)
    {
        string strSource = null;
        // "-" marks a missing referrer, so the check below can reject it without searching the
        // string.
        strSource = (HttpReferer.Length > 0 ? HttpReferer : "-");
        if ((strSource != "-"))
        {
            int posStart = strSource.IndexOf("/", 7);
            if ((posStart > 7))
            {
                strSource = strSource.Substring(7, posStart - 7);
            }
        }
        // The non-short-circuit & and | evaluate both sides, which is harmless here because
        // strSource is never null at this point.
        if (strSource != "-" & (strSource.IndexOf("shop.example") >= 0 | strSource.IndexOf("localhost:") >= 0))
        {
            return true;
        }
        return false;
    }

    #endregion " Validate Ajaxical pages with correct domin of website "

    #region " Call the Pixel "

    /// <summary>
    /// One generator shared by every request. Random is not thread-safe, so NumberRand takes a lock
    /// on it before each Next call.
    /// </summary>
    private static readonly Random rnd = new Random();

    /// <summary>
    /// Returns a value from 0 to 999999. CallPixel uses it to fill cache-busting tokens in pixel
    /// URLs.
    /// </summary>
    public static int NumberRand()
    {
        int r;
        lock (rnd)
            r = rnd.Next(1000000);
        return r;
    }

    /// <summary>
    /// Serialises the load-modify-save in SetCounterProperty and the read in GetCounterProperty
    /// within this process, so one request cannot read or overwrite Counter.xml while another is
    /// saving it.
    /// </summary>
    private static readonly object counterLock = new object();

    /// <summary>
    /// Call Update Counter Properties Cache File
    /// </summary>
    /// <param name="strPropertyName"></param>
    /// <param name="strPropertyValue"></param>
    /// <remarks></remarks>
    public static void SetCounterProperty(string strPropertyName, string strPropertyValue)
    {

        string strFilename;
        // Resolved against the application root on every call, so HttpContext.Current must be
        // available. When the file does not exist, nothing is written and no error is raised.
        strFilename = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/Counter.xml");

        // The lock covers the whole if statement, so the existence check, load, update and save
        // happen as one step relative to other callers in this process.
        lock (counterLock)
        if (System.IO.File.Exists(strFilename))
        {
            System.Xml.XmlDocument xmldocCounters = new System.Xml.XmlDocument();
            System.Xml.XmlNode xmlnodeProperty;
            xmldocCounters.Load(strFilename);
            // The property name is evaluated as an XPath expression relative to the root element;
            // "Hits" selects the root's Hits child. If no node matches, SelectSingleNode returns
            // null and the next line throws.
            xmlnodeProperty = xmldocCounters.DocumentElement.SelectSingleNode(strPropertyName);
            xmlnodeProperty.InnerText = strPropertyValue;
            xmldocCounters.Save(strFilename);
            // Clears only the in-memory document after it is saved. The file on disk is
            // unaffected.
            xmldocCounters.RemoveAll();
        }
    }

    public static string GetCounterProperty(string strPropertyName)
    {
        // Returned unchanged when Counter.xml does not exist, so callers cannot tell a missing
        // file from an empty element.
        string strValue = string.Empty;

        string strFilename;
        strFilename = System.Web.HttpContext.Current.Server.MapPath("~/App_Data/Counter.xml");

        // Takes the same lock as SetCounterProperty, so a read never sees a file that a writer in
        // this process is in the middle of saving.
        lock (counterLock)
        if (System.IO.File.Exists(strFilename))
        {
            System.Xml.XmlDocument xmldocCounters = new System.Xml.XmlDocument();
            System.Xml.XmlNode xmlnodeProperty;
            xmldocCounters.Load(strFilename);
            xmlnodeProperty = xmldocCounters.DocumentElement.SelectSingleNode(strPropertyName);
            strValue = xmlnodeProperty.InnerText;
        }
        return strValue;
    }

    /// <summary>
    /// Builds the HTML for every matching publisher pixel and logs each one it emits. If the pixel
    /// table is empty, the result is "".
    /// </summary>
    public static string CallPixel(string strPValue, string strPageType, string strVersionID, int intVisitID, string strAffID)
    {

        StringBuilder strHtml = new StringBuilder();
        // The pixel rows are selected by the publisher value, the page type and the version id.
        System.Data.DataTable dtbl = Pixel.GetPublisherPixel(strPValue, strPageType, strVersionID);

        if (dtbl.Rows.Count > 0)
        {
            try
            {
                string PixelUrl;
                bool bRequiredAffID = false;
                bool bRightPixel = false;

                foreach (System.Data.DataRow dr in dtbl.Rows)
                {
                    PixelUrl = dr["PixelURL"].ToString();
                    // Replace is literal and case-sensitive. Every "RND" in the URL gets one
                    // random number, and every "ORD" gets a second, separately drawn number.
                    PixelUrl = PixelUrl.Replace("RND", NumberRand().ToString());
                    PixelUrl = PixelUrl.Replace("ORD", NumberRand().ToString());
                    // Fills *column* placeholders from this visit's data before the affiliate
                    // check, so the substitution runs even for rows that are dropped afterwards.
                    CheckUDF(ref PixelUrl, intVisitID);

                    bRequiredAffID = false;
                    bRightPixel = true;
                    // bool.TryParse accepts only "True" or "False", in any letter case. A value
                    // such as "1", or DBNull (which gives ""), leaves bRequiredAffID false, and
                    // the pixel is then emitted for any affiliate.
                    bool.TryParse(dr["RequiredAffID"].ToString(), out bRequiredAffID);
                    // Affiliate ids are compared case-insensitively: a row with "ABC" matches a
                    // request with "abc". A null strAffID throws here, which ends the loop through
                    // the catch below.
                    if (bRequiredAffID == true && dr["AffID"].ToString().ToLower() != strAffID.ToLower())
                    {
                        bRightPixel = false;
                    }

                    if (bRightPixel == true)
                    {
                        strHtml.Append(PixelUrl);
                        // Each emitted pixel is logged with its PixelID, the visit id, a fixed
                        // type value of 5 and two empty strings.
                        Pixel.InsertPublisherPixelLog(System.Convert.ToInt32(dr["PixelID"]), intVisitID, 5, "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the loop but is only reported. The HTML appended before the
                // failure is still returned below.
                SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex, "Functions.CallPixel");
            }
        }
        return strHtml.ToString();
    }

    /// <summary>
    /// Works like CallPixel, but it also fills the order placeholders into each kept pixel and logs
    /// the final URL. GetOrderInfo runs once for every pixel that passes the affiliate check.
    /// </summary>
    public static string CallPixelWithOrderID(string strPValue, string strPageType, string strVersionID, int intVisitID, string strAffID, string OrderID)
    {

        StringBuilder strHtml = new StringBuilder();
        System.Data.DataTable dtbl = Pixel.GetPublisherPixel(strPValue, strPageType, strVersionID);

        if (dtbl.Rows.Count > 0)
        {
            try
            {
                string PixelUrl;
                bool bRequiredAffID = false;
                bool bRightPixel = false;

                foreach (DataRow dr in dtbl.Rows)
                {
                    PixelUrl = dr["PixelURL"].ToString();
                    PixelUrl = PixelUrl.Replace("RND", NumberRand().ToString());
                    PixelUrl = PixelUrl.Replace("ORD", NumberRand().ToString());
                    // Visit placeholders are filled first. CheckPixelOrderInfo then handles *tid*
                    // and *ordamt*, which would only be left in place by CheckUDF when the visit
                    // data has no columns with those names.
                    CheckUDF(ref PixelUrl, intVisitID);

                    bRequiredAffID = false;
                    bRightPixel = true;
                    bool.TryParse(dr["RequiredAffID"].ToString(), out bRequiredAffID);
                    if (bRequiredAffID == true && dr["AffID"].ToString().ToLower() != strAffID.ToLower())
                    {
                        bRightPixel = false;
                    }

                    if (bRightPixel == true)
                    {
                        // A non-numeric OrderID makes int.Parse throw inside CheckPixelOrderInfo.
                        // The catch below then ends the loop.
                        CheckPixelOrderInfo(ref PixelUrl, OrderID);
                        strHtml.Append(PixelUrl);
                        // Unlike CallPixel, the fully substituted URL is stored as the last log
                        // argument.
                        Pixel.InsertPublisherPixelLog(int.Parse(dr["PixelID"].ToString()), intVisitID, 5, "",
                                PixelUrl);
                    }
                }

            }
            catch (Exception ex)
            {
                SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex, "Functions.CallPixel");
            }
        }
        return strHtml.ToString();
    }

    /// <summary>
    /// Replaces each *name* token in the URL with the same-named column of the visit's first data
    /// row. Column names are matched case-insensitively. Tokens that match no column are left in
    /// place.
    /// </summary>
    public static void CheckUDF(ref string pixelUrl, int visitId)
    {
        string udfCharacter = "*";

        // The visit data is queried only when the URL holds a '*'. URLs of two characters or fewer
        // cannot contain a full token and are skipped.
        if (pixelUrl.Contains(udfCharacter) && pixelUrl.Length > 2)
        {
            // An empty table (no visit, or a failed query) leaves the URL untouched.
            System.Data.DataTable dtbl = GetVisitInfo(visitId);

            if (dtbl.Rows.Count > 0)
            {
                int intPosition;
                int intLastPosition;
                string UDF;
                string Value;

                intPosition = 0;
                intLastPosition = 0;

                // Trace for "a?x=*SubID1*&y=1": '*' is found at 4 and at 11, so the token is
                // "SubID1". A matching column value "777" turns the URL into "a?x=777&y=1". The
                // scan resumes at 4+3-1=6, finds no further '*', and then steps forward to the
                // end.
                while (intPosition <= (pixelUrl.Length - 1))
                {
                    if (pixelUrl.IndexOf(udfCharacter, intPosition + 1) != -1)
                    {
                        intPosition = pixelUrl.IndexOf(udfCharacter, intPosition + 1);
                        intLastPosition = pixelUrl.IndexOf(udfCharacter, intPosition + 1);
                        // An opening '*' with no closing partner ends the scan, so a lone '*'
                        // stays in the URL.
                        if (intLastPosition == -1)
                        {
                            break;
                        }
                        // This is the text strictly between the two markers: Substring(5, 11-5)
                        // gives "SubID1" in the trace above.
                        UDF = pixelUrl.Substring(intPosition + 1, intLastPosition - (intPosition + 1));

                        foreach (System.Data.DataColumn dc in dtbl.Columns)
                        {
                            // Both names are lower-cased before comparing, so *subid1* and
                            // *SUBID1* both match a column named SubID1.
                            if (dc.ColumnName.ToLower() == UDF.ToLower())
                            {
                                Value = dtbl.Rows[0][dc].ToString();
                                // Replace substitutes every occurrence of the same token in one
                                // pass, so repeated tokens are filled together.
                                pixelUrl = pixelUrl.Replace(string.Concat(udfCharacter, UDF, udfCharacter), Value);
                                // Sets the resume point to the last character of the inserted
                                // value, so the next search begins right after it and a '*' inside
                                // the value is never treated as a marker.
                                intLastPosition = intPosition + Value.Length - 1;
                                break;
                            }
                        }

                        // When no column matched, this is the closing marker's position, so that
                        // '*' is not reused as the opening marker of the next token.
                        intPosition = intLastPosition;
                    }
                    else
                    {
                        // There are no more markers, so the position advances one character at a
                        // time until it passes the end and the loop exits.
                        intPosition += 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the order-specific placeholders from the first row of the order data. If the order is
    /// not found, or the query fails, the URL is left unchanged.
    /// </summary>
    public static void CheckPixelOrderInfo(ref string pixelUrl, string orderID)
    {
        // int.Parse throws on an empty or non-numeric orderID. In CallPixelWithOrderID, that
        // exception lands in the caller's catch.
        System.Data.DataTable dtbl = GetOrderInfo(int.Parse(orderID));

        if (dtbl.Rows.Count > 0)
        {
            if (pixelUrl.Contains("*tid*"))
            {
                // *tid* is replaced with the order's CardID value.
                pixelUrl = pixelUrl.Replace("*tid*", dtbl.Rows[0]["CardID"].ToString());
            }

            // The test looks for "*ordamt" without the closing star, but the replacement below
            // only acts on the full "*ordamt*" token.
            if (pixelUrl.Contains("*ordamt"))
            {
                decimal totalAmount = 0;

                // A DBNull amount gives "" from ToString, so an empty amount column counts as zero
                // instead of reaching Convert.ToDecimal.
                if (dtbl.Rows[0]["TotalProductBilledAmount"].ToString().Length > 0)
                {
                    totalAmount = Convert.ToDecimal(dtbl.Rows[0]["TotalProductBilledAmount"]);
                }

                if (dtbl.Rows[0]["TotalShippingBilledAmount"].ToString().Length > 0)
                {
                    totalAmount = totalAmount + Convert.ToDecimal(dtbl.Rows[0]["TotalShippingBilledAmount"]);
                }

                // Example: product 19.95 plus shipping 4.95 gives "24.90". Format "F" uses two
                // decimals and the current culture's decimal separator, so under a comma culture
                // the result is "24,90".
                pixelUrl = pixelUrl.Replace("*ordamt*", totalAmount.ToString("F"));
            }
        }
    }


    #endregion

    #region " Check Referrer Page To Prevent Direct Access "

    /// <summary>
    /// Treats the "RefPage" session flag as a one-time pass: the page that calls this must have
    /// been reached after the flag was set, and the flag is consumed so a reload is redirected.
    /// </summary>
    public static void CheckReferrer(HttpRequest HTTPReq, HttpResponse HTTPResp)
    {
        // Removing the flag means every page view needs the previous step to set it again.
        if (HttpContext.Current.Session["RefPage"] != null)
        {
            HttpContext.Current.Session.Remove("RefPage");
        }
        else
        {
            // With its single-argument overload, Response.Redirect ends the current response, so
            // the calling page's code after this call does not run.
            HTTPResp.Redirect("Default.aspx");
        }
    }

    #endregion " Check Referrer Page To Prevent Direct Access "

    #region " Check Parameter to activate Testmode (Pixel) "

    /// <summary>
    /// Test mode is on when tm is "1", or "pixel" in any letter case. A missing tm, or any other
    /// value, means normal mode.
    /// </summary>
    public static bool IsTestMode(HttpRequest HTTPReq)
    {
        if (HTTPReq.QueryString["tm"] != null)
        {
            // The "1" comparison is exact, while "pixel" is lower-cased first, so "PIXEL" and
            // "Pixel" both qualify.
            if (HTTPReq.QueryString["tm"] == "1" || HTTPReq.QueryString["tm"].ToLower() == "pixel")
            {
                return true;
            }
        }
        return false;
    }

    #endregion " Check Parameter to activate Testmode (Pixel) "

    #region " Get Page Name with Variation "

    /// <summary>
    /// Returns the file name for the requested step, preferring a name stored on the version
    /// variation. Example: vid "7" with P1Name "default_b.aspx" returns "default_b.aspx" for
    /// PageTypes.Default. vid "abc", "0", or a row with an empty P1Name returns "default.aspx".
    /// </summary>
    public static string GetPageVariation(string vid, PageTypes pageType)
    {
        // Default file Name if not available on Variation
        string strPage = string.Empty;

        if (pageType == PageTypes.Default)
        {
            strPage = "default.aspx";
        }
        else if (pageType == PageTypes.Billing)
        {
            strPage = "billing_info.aspx";
        }

        // Get Page Name with Variation
        int intValue = 0;
        // A failed parse leaves intValue at 0, and negative ids also fail the next test, so the
        // database is queried only for positive ids.
        int.TryParse(vid, out intValue);
        if (intValue > 0)
        {
            System.Data.DataTable dtbl = GetVersionVariationInfo(intValue);

            // GetVersionVariationInfo returns an empty table on error, so a failed query falls
            // back to the default name instead of throwing.
            if (dtbl.Rows.Count > 0)
            {
                if (pageType == PageTypes.Default)
                {
                    if (dtbl.Rows[0]["P1Name"].ToString().Length > 0)
                    {
                        strPage = dtbl.Rows[0]["P1Name"].ToString();
                    }
                }
                else if (pageType == PageTypes.Billing)
                {
                    if (dtbl.Rows[0]["P2Name"].ToString().Length > 0)
                    {
                        strPage = dtbl.Rows[0]["P2Name"].ToString();
                    }
                }
            }
        }
        // An enum value other than Default or Billing returns an empty string.
        return strPage;
    }

    #endregion " Get Page Name with Variation "

    #region Codes Added For JBC And Optin Buildout

    /// <summary>
    /// This functon returns Error Message String from Databse
    /// </summary>
    /// <param name="Name">nvarchar</param>
    /// <returns></returns>
    public static string GetErrorMsg(string Name)
    {
        // Fetches one message by name, in the configured language. This method has no catch: a
        // failing query, or a name with no row (Rows[0] is then missing), throws to the caller.
        SQLServer objdb = new SQLServer();

        System.Data.DataTable dtbl;
        StringBuilder sbSproc = new StringBuilder();
        string result = string.Empty;

        // The name goes through FormatSql as a string argument of the Select_ErrorMessages
        // procedure.
        sbSproc.Append("Select_ErrorMessages " + objdb.FormatSql(Name, false));

        dtbl = objdb.GetDataTable(sbSproc.ToString(), Functions.GetDBConn());
        // Only the exact value "En" picks English; anything else, including a missing setting,
        // reads the _Fr column.
        if (LPLanguage == "En")
        {
            result = dtbl.Rows[0]["MessageText_En"].ToString();
            return result;
        }
        else
        {
            result = dtbl.Rows[0]["MessageText_Fr"].ToString();
            return result;
        }
    }

    /// <summary>
    /// This function returns the available Counties from the Database
    /// </summary>
    /// <returns></returns>
    public static System.Data.DataTable GetCounties()
    {
        // Uses the EComm connection rather than DBConn, and has no catch, so database errors reach
        // the caller.
        SQLServer objdb = new SQLServer();

        System.Data.DataTable dtbl;
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("GetCounties ");

        dtbl = objdb.GetDataTable(sbSproc.ToString(), GetEComm());
        return dtbl;
    }

    //#3212 Duplicate Check  - Start
    public static void SavePurchaseCookie()
    {
        // OfferLimit sets how many days the purchase cookie lasts. When it is empty the value
        // stays 0, and the expiry becomes the start of today, a time already passed. A non-numeric
        // value makes int.Parse throw.
        int iDuplicateReleaseDays = 0;
        //This value should be equal to the 5 Release Batch Process days.
        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("OfferLimit")))
            iDuplicateReleaseDays = int.Parse(ConfigurationManager.AppSettings.Get("OfferLimit"));

        // Example: OfferLimit "5" gives both the cookie value and the expiry as midnight five days
        // from today. CheckDuplicatePurchase only tests whether the cookie is present, not what
        // its value says.
        SaveCookie(HttpContext.Current.Response, "rb_offer_expire", DateTime.Now.Date.AddDays(iDuplicateReleaseDays).ToString(), DateTime.Now.Date.AddDays(iDuplicateReleaseDays));
    }

    /// <summary>
    /// This function checks the system DB if the Current Customer has an active offer
    /// </summary>
    /// <param name="strEmailAddress"></param>
    /// <param name="strCCNumber"></param>
    /// <returns></returns>
    public static bool CheckDuplicatePurchase(string strEmailAddress, string strCCNumber)
    {
        // Returns true when the purchase may go ahead and false when a recent purchase is found.
        // The checks run only when DuplicateCheck is exactly "1"; otherwise the method always
        // returns true.
        string serverDuplicateCheck = ConfigurationManager.AppSettings["DuplicateCheck"];
        DataTable dtbl;

        if (serverDuplicateCheck == "1")
        {
            int iDuplicateReleaseDays = 0;
            //This value should be equal to the 5 Release Batch Process days.

            string strDuplicateCookie = GetCookieValue(System.Web.HttpContext.Current.Request, "rb_offer_expire");
            // The browser drops the cookie once it expires, so any non-empty value means this
            // browser bought within the OfferLimit window.
            if (!string.IsNullOrEmpty(strDuplicateCookie)) //Duplicate
            {
                return false;
            }
            else //first time customer or duplicate cookie has expired.
            {
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("OfferLimit")))
                    int.TryParse(ConfigurationManager.AppSettings.Get("OfferLimit"), out iDuplicateReleaseDays);

                // The first lookup uses the email alone, with an empty card argument.
                if (!string.IsNullOrEmpty(strEmailAddress))
                {
                    dtbl = GetCCAndEmailBoughtRecently(strEmailAddress, "");
                    if (dtbl.Rows.Count > 0)
                    {
                        return false;
                    }
                }

                // The second lookup passes the encrypted card number together with the same email,
                // so it can find matches that the email-only lookup did not.
                if (!string.IsNullOrEmpty(strCCNumber))
                {
                    string encryptedNum = "";
                    if (strCCNumber.Length > 0)
                    {
                        EncryptionRC4 objEnc = new EncryptionRC4();
                        // The card number is encrypted with EncryptionRC4 and its EncKey before
                        // the lookup, so the raw number is never placed in the SQL string.
                        encryptedNum = objEnc.Encrypt(strCCNumber, objEnc.EncKey);
                        DataTable dtbl2 = GetCCAndEmailBoughtRecently(strEmailAddress, encryptedNum);

                        if (dtbl2.Rows.Count > 0)
                        {
                            return false;
                        }
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// This will return a Datatable of the Order within the Date range Specified
    /// </summary>
    /// <param name="strEmailAddress"></param>
    /// <param name="dtmMaxDate"></param>
    /// <returns></returns>
    public static DataTable GetEmailBoughtRecently(string strEmailAddress, DateTime dtmMaxDate)
    {
        // Looks up orders for an email up to a cut-off date. Example: the date is sent as text
        // such as "2000-01-31 23:59:00", in 24-hour form. A failure returns an empty table, which
        // reads as "no recent order".
        StringBuilder sbSproc = new StringBuilder();

        SQLServer db = new SQLServer();

        sbSproc.Append("proc_GetEmailBoughtRecently ");
        sbSproc.Append(db.FormatSql(strEmailAddress, false));
        sbSproc.Append(", ");
        // The fixed "yyyy-MM-dd HH:mm:ss" pattern gives the same text whatever the server's date
        // settings are.
        sbSproc.Append(db.FormatSql(dtmMaxDate.ToString("yyyy-MM-dd HH:mm:ss"), false));

        try
        {
            return db.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                    "Functions.GetEmailBoughtRecently");
            // Because an empty table comes back on error, a failed lookup is indistinguishable
            // from a customer with no orders.
            return new DataTable();
        }
    }

    /// <summary>
    /// This will return a Datatable of the trial Orders matching the email or card number for the configured product class
    /// </summary>
    /// <param name="strEmailAddress"></param>
    /// <param name="strCCNumber"></param>
    /// <returns></returns>
    public static DataTable GetCCAndEmailBoughtRecently(string strEmailAddress, string strCCNumber)
    {
        // The ProductClassID setting limits the search to one product class. A missing setting
        // yields null, which is passed to FormatSql as it is.
        string deviceProductClassId = ConfigurationManager.AppSettings.Get("ProductClassID");
        StringBuilder sbSproc = new StringBuilder();

        SQLServer db = new SQLServer();

        sbSproc.Append("proc_GetEmailAndCCBoughtTrialByProductClassID ");
        sbSproc.Append(db.FormatSql(strEmailAddress, false));
        sbSproc.Append(", ");
        sbSproc.Append(db.FormatSql(strCCNumber, false));
        sbSproc.Append(", ");
        // Argument order is email, card, product class; the procedure receives them by position.
        sbSproc.Append(db.FormatSql(deviceProductClassId, false));

        try
        {
            return db.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                    "Functions.GetCCBoughtRecently");
            // On error an empty table comes back, so CheckDuplicatePurchase treats a failed lookup
            // as "no duplicate" and allows the purchase.
            return new DataTable();
        }
    }
    //#3212 Duplicate Check - End
    #endregion

    #region "Mobile Detection"

    public static bool IsMobileDevice()
    {
        // The user agent is lower-cased before matching, so the MobileDevices pattern must be
        // written in lower case. A request without a user agent throws at ToLower.
        return Regex.IsMatch(HttpContext.Current.Request.UserAgent.ToLower(), GetAppSettingValue("MobileDevices"));
    }

    #endregion "Mobile Detection"

    #region " Save Cookie Information on Customer Machine "

    /// <summary>
    /// Returns "" for a missing cookie, so callers can use string.IsNullOrEmpty without a separate
    /// null check.
    /// </summary>
    public static string GetCookieValue(HttpRequest HttpReq, string CookieName)
    {
        HttpCookie myCookie = HttpReq.Cookies[CookieName];
        if (myCookie != null)
        {
            return myCookie.Value;
        }
        return "";
    }

    /// <summary>
    /// Sets the cookie to expire fifty years from now.
    /// </summary>
    public static void SaveCookie(HttpResponse HttpResp, string CookieName, string CookieValue)
    {
        //When System Fail to Create Cookie. Dont Handle. Loss Cookie is normal
        HttpCookie myCookie = new HttpCookie(CookieName);
        myCookie.Value = CookieValue;
        // Fifty years makes the cookie last in practice until the browser clears it.
        myCookie.Expires = DateTime.Now.AddYears(50);
        HttpResp.AppendCookie(myCookie);
    }

    public static void SaveCookie(HttpResponse HttpResp, string CookieName, string CookieValue, DateTime dtDateExpire)
    {
        //When System Fail to Create Cookie. Dont Handle. Loss Cookie is normal
        HttpCookie myCookie = new HttpCookie(CookieName);
        myCookie.Value = CookieValue;
        // The caller controls expiry. A date already passed makes the browser discard the cookie.
        myCookie.Expires = dtDateExpire;
        HttpResp.AppendCookie(myCookie);
    }

    /// <summary>
    /// Writes rb_DropOffEnabled="0" for one day.
    /// </summary>
    public static void DisableDropOffCookie(HttpResponse HttpResp)
    {
        //When System Fail to Create Cookie. Dont Handle. Loss Cookie is normal
        HttpCookie myCookie = new HttpCookie("rb_DropOffEnabled");
        myCookie.Value = "0";
        // Relative to server time, the cookie expires 24 hours after it is set.
        myCookie.Expires = DateTime.Now.AddDays(1);
        HttpResp.AppendCookie(myCookie);
    }
    #endregion " Save Cookie Information on Customer Machine "

    #region " Page Version Variation "

    /// <summary>
    /// Get Information about A/B Testing Setting
    /// </summary>
    /// <param name="VariationID"></param>
    /// <returns></returns>
    public static System.Data.DataTable GetVersionVariationInfo(int VariationID)
    {
        // Loads the variation row that GetPageVariation reads; that method uses only the P1Name
        // and P2Name columns of the first row.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        // The id is formatted with the numeric flag of FormatSql, unlike the string arguments
        // elsewhere.
        sbSproc.Append("proc_GetWebsiteVersionVariation " + objdb.FormatSql(VariationID.ToString(), true));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.GetVersionVariationInfo");
            return new System.Data.DataTable();
        }
    }
    #endregion " Page Version Variation "

    #region " Insert ContactInfo  "

    /// <summary>
    /// Save Contact Info in Order Processing Sytem
    /// </summary>
    /// <param name="VisitID"></param>
    /// <param name="PageID"></param>
    /// <param name="FirstName"></param>
    /// <param name="Lastname"></param>
    /// <param name="Address1"></param>
    /// <param name="Address2"></param>
    /// <param name="City"></param>
    /// <param name="County"></param>
    /// <param name="Zip"></param>
    /// <param name="Email"></param>
    /// <param name="Phone"></param>
    /// <param name="StatusID"></param>
    /// <param name="StatusErrorMsg"></param>
    /// <returns></returns>
    public static long InsertContactInfo(int VisitID, int PageID, string FirstName, string Lastname, string Address1,
            string Address2, string City, string County, string Zip, string Email, string Phone, int StatusID,
            string StatusErrorMsg)
    {
        // Each argument is placed by position, so the Append order must match the parameter order
        // of proc_InsertContact. Numeric values use FormatSql(..., true) and text uses false.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_InsertContact ");

        // The website id comes first, followed by the visit and page ids that tie the contact to a
        // tracked visit.
        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PageID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(FirstName, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Lastname, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Address1, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Address2, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(City, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(County, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Zip, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Email, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Phone, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(StatusID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(StatusErrorMsg, false));

        try
        {
            // Returns the ExecNonQuery result widened to long. What that number means depends on
            // SQLServer and the procedure.
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.InsertContactInfo");
            // Zero is the failure value, so callers cannot tell a failed call from a call that
            // affected no rows.
            return 0;
        }
    }

    public static long UpdateContactInfo(int ContactID, string FirstName, string Lastname, string Address1, string Address2, string City, string County,
            string Zip, string Email, string Phone)
    {
        // Updates an existing contact by ContactID. Unlike the insert, it sends no website, visit,
        // page or status values.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_UpdateContact ");
        sbSproc.Append(objdb.FormatSql(ContactID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(FirstName, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Lastname, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Address1, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Address2, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(City, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(County, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Zip, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Email, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Phone, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.UpdateContactInfo");
            return 0;
        }
    }
    #endregion " Insert ContactInfo  "

    #region " Insert CreditCardInfo "

    /// <summary>
    /// Insert into the Database the Credit Card Information
    /// </summary>
    /// <param name="VisitID"></param>
    /// <param name="PageID"></param>
    /// <param name="UserIDKey"></param>
    /// <param name="CCType"></param>
    /// <param name="PromoCode"></param>
    /// <param name="NameOnCard"></param>
    /// <param name="IIN"></param>
    /// <param name="ExpMonth"></param>
    /// <param name="ExpYear"></param>
    /// <param name="bAgree"></param>
    /// <param name="StatusID"></param>
    /// <param name="StatusErrorMsg"></param>
    /// <returns></returns>
    public static long InsertCreditCardInfo(int VisitID, int PageID, string UserIDKey, string CCType, string PromoCode,
            string NameOnCard, string IIN, string ExpMonth, string ExpYear, bool bAgree, int StatusID,
            string StatusErrorMsg)
    {
        // Only the IIN, name, type, promo and expiry are sent; this signature takes no full card
        // number or security code.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_InsertCreditCard ");

        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PageID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(UserIDKey, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(CCType, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PromoCode, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(NameOnCard, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(IIN, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExpMonth, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExpYear, false));
        sbSproc.Append(", ");

        // The agreement flag is written as a bare 1 or 0 instead of going through FormatSql.
        if (bAgree == true)
        {
            sbSproc.Append("1");
        }
        else
        {
            sbSproc.Append("0");
        }

        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(StatusID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(StatusErrorMsg, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.InsertContactInfo");
            return 0;
        }
    }

    /// <summary>
    /// The same call as InsertCreditCardInfo, with intBinID appended as the last, numeric argument
    /// of a different procedure.
    /// </summary>
    public static long InsertCreditCardInfoWithBIN(int VisitID, int PageID, string UserIDKey, string CCType,
            string PromoCode, string NameOnCard, string IIN, string ExpMonth, string ExpYear, bool bAgree, int StatusID,
            string StatusErrorMsg, int intBinID)
    {
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_InsertCreditCardWithBIN ");

        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PageID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(UserIDKey, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(CCType, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PromoCode, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(NameOnCard, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(IIN, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExpMonth, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExpYear, false));
        sbSproc.Append(", ");

        if (bAgree == true)
        {
            sbSproc.Append("1");
        }
        else
        {
            sbSproc.Append("0");
        }

        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(StatusID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(StatusErrorMsg, false));
        sbSproc.Append(", ");
        // The BIN id goes last, after the status message, to match that procedure's parameter
        // order.
        sbSproc.Append(objdb.FormatSql(intBinID.ToString(), true));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.InsertContactInfo");
            return 0;
        }
    }

    /// <summary>
    /// ContactID is the second parameter of this method, yet it is appended as the very last SQL
    /// argument. The SQL order, not the method signature, is what the procedure sees.
    /// </summary>
    public static long InsertCreditCardInfoWithBINOPGR(int VisitID, int ContactID, int PageID, string UserIDKey,
            string CCType, string PromoCode, string NameOnCard, string IIN, string ExpMonth, string ExpYear, bool bAgree,
            int StatusID, string StatusErrorMsg, int intBinID)
    {
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_InsertCreditCardWithBIN1 ");

        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PageID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(UserIDKey, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(CCType, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PromoCode, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(NameOnCard, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(IIN, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExpMonth, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExpYear, false));
        sbSproc.Append(", ");

        if (bAgree == true)
        {
            sbSproc.Append("1");
        }
        else
        {
            sbSproc.Append("0");
        }

        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(StatusID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(StatusErrorMsg, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(intBinID.ToString(), true));
        sbSproc.Append(", ");
        // The last argument links the card row to the contact.
        sbSproc.Append(objdb.FormatSql(ContactID.ToString(), true));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                            "Functions.InsertCreditCardInfoWithBINOPGR");
            return 0;
        }
    }
    #endregion " Insert CreditCardInfo "


    #region " Update Billing Address "

    public static long UpdateBillingInfo(int VisitID, string BAddress1, string BAddress2, string BCity, string BCounty,
            string BZip)
    {
        // Stores the billing address against the visit, not against a contact or card id.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        sbSproc.Append("proc_SaveBillingAddress ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(BAddress1, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(BAddress2, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(BCity, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(BCounty, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(BZip, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName(System.Web.HttpContext.Current.Request.Url.AbsolutePath), 0, ex,
                            "Functions.UpdateBillingInfo");
            return 0;
        }
    }
    #endregion " Update Billing Address "

    #region " Update Optin Info "

    public static long UpdateOptinInfo(int VisitID, string OptinName, string OptinEmail)
    {
        // Saves the opt-in name and email for the visit. Zero comes back on failure.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_SaveOptinInfo ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(OptinName, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(OptinEmail, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                            "Functions.UpdateOptinInfo");
            return 0;
        }
    }
    #endregion " Update Optin Info "

    #region " Invoice Information "

    public static long InsertNewInvoiceDetail(int OrderID, int SaleProcessDetailID, string OrderNotes,
                        string ExternalOrderID)
    {
        // Adds a detail row to an existing order. OrderID and SaleProcessDetailID are numeric; the
        // notes and external id are quoted text.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_InsertNewInvoiceDetail ");
        sbSproc.Append(objdb.FormatSql(OrderID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SaleProcessDetailID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(OrderNotes, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExternalOrderID, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                            "Functions.InsertNewInvoiceDetail");
            return 0;
        }
    }

    public static DataTable InsertOrderUsingSaleProcessDetail(int VisitID, int SaleProcessDetailID, string Notes)
    {
        // Returns the rows produced by the procedure. An empty table is the failure result, so
        // callers must check Rows.Count before reading a new order's data.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_InsertOrderUsingSaleProcessDetail ");

        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SaleProcessDetailID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Notes, false));

        try
        {
            // GetDataTable is used instead of ExecNonQuery because the procedure's result set is
            // what the caller needs.
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.InsertOrderUsingSaleProcessDetail");
            return new DataTable();
        }
    }

    public static DataTable InsertOrderUsingSaleProcessDetailWithPromo(int VisitID, int SaleProcessDetailID,
            string PromoCode, string Notes, string ExternalOrderID)
    {
        // Adds the promo code and an external order id to the plain order insert. Argument order:
        // website, visit, sale detail, promo, notes, external id.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_InsertOrderUsingSaleProcessDetailWithPromo ");

        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SaleProcessDetailID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PromoCode, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Notes, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExternalOrderID, false));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                            "Functions.InsertOrderUsingSaleProcessDetail");
            return new DataTable();
        }
    }

    public static DataTable InsertOrderUsingSaleProcessDetailWithPromoOPGR(int VisitID, int CTID, int SaleProcessDetailID,
                string PromoCode, string Notes)
    {
        // Adds a numeric CTID between the visit and the sale-detail id. This procedure takes no
        // external order id.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_InsertOrderUsingSaleProcessDetailWithPromoOPGR ");

        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        // Here CTID is sent as a number, while SaveVisitCTID sends it as quoted text.
        sbSproc.Append(objdb.FormatSql(CTID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SaleProcessDetailID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PromoCode, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Notes, false));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                            "Functions.InsertOrderUsingSaleProcessDetailWithPromoOPGR");
            return new DataTable();
        }
    }


    public static DataTable GetOrderInfo(int OrderID)
    {
        // CheckPixelOrderInfo reads CardID, TotalProductBilledAmount and TotalShippingBilledAmount
        // from the first row of this result.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_GetOrderInfo " + objdb.FormatSql(OrderID.ToString(), true));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.GetOrderInfo");
            return new DataTable();
        }
    }

    public static DataTable GetContactInfo(int ContactID)
    {
        // Fetches one contact by id. On failure an empty table comes back.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_GetContactInfo " + objdb.FormatSql(ContactID.ToString(), true));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.GetContactInfo");
            return new DataTable();
        }
    }

    public static DataTable GetContactInfo1(int ContactID)
    {
        // The same lookup as GetContactInfo but through proc_GetContactInfo_1. Its error report
        // uses the same tag as GetContactInfo.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_GetContactInfo_1 " + objdb.FormatSql(ContactID.ToString(), true));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.GetContactInfo");
            return new DataTable();
        }
    }

    public static DataTable GetContactByVisit(int VisitID)
    {
        // Finds the contact saved for a visit, so pages that only hold a visit id can reload the
        // visitor's details.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_GetContactByVisitID " + objdb.FormatSql(VisitID.ToString(), true));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.GetContactByVisit");
            return new DataTable();
        }
    }

    public static DataTable GetBillingInfoByVisit(int VisitID)
    {
        // Reads back the billing address saved by UpdateBillingInfo for the same visit.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_GetBillingInfoByVisitID " + objdb.FormatSql(VisitID.ToString(), true));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.proc_GetBillingInfoByVisitID");
            return new DataTable();
        }
    }

    public static DataTable GetInvoiceDetails(int OrderID)
    {
        // Returns the detail rows of an order, or an empty table on failure.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_GetInvoiceDetails " + objdb.FormatSql(OrderID.ToString(), true));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.GetInvoiceDetails");
            return new DataTable();
        }
    }
    #endregion " Invoice Information "

    #region " Insert Service Logs "

    public static long InsertCRMLog(int VisitID, string RequestAction, string RequestString, int ResponseCode,
            string ResponseResult, string ResponseReason, string ResponseString, string GUID)
    {
        // Logs one CRM request and its response. The response code is numeric; the other fields,
        // GUID included, are quoted text.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_InsertCRMLog ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(RequestAction, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(RequestString, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseCode.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseResult, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseReason, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseString, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(GUID, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.InsertCRMLog");
            return 0;
        }
    }

    public static long InsertOmsLog(int VisitID, string RequestAction, int ResponseCode, string ResponseResult,
            string ResponseReason, string GUID)
    {
        // A shorter log than InsertCRMLog: no request or response bodies, just the action, code,
        // result, reason and GUID.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_InsertOmsLog ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(RequestAction, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseCode.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseResult, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseReason, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(GUID, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.InsertOmsLog");
            return 0;
        }
    }

    public static DataTable GetVisitInfo(int intVisitID)
    {
        // CheckUDF compares every column name of this result with *token* names in pixel URLs, and
        // reads only the first row.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_GetVisitInfo " + objdb.FormatSql(intVisitID.ToString(), true));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.GetOrderInfo");
            return new DataTable();
        }
    }

    public static long InsertEpgLog(int VisitID, string RequestAction, string RequestString, int ResponseCode,
            string ResponseResult, string ResponseAuthCode, string ResponseTranID, string ResponseTrackID,
            string ResponseString)
    {
        // Logs a payment call, including the auth code and the transaction and tracking ids. Only
        // VisitID and ResponseCode are numeric.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_InsertEpgLog ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(RequestAction, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(RequestString, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseCode.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseResult, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseAuthCode, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseTranID, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseTrackID, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ResponseString, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.InsertEpgLog");
            return 0;
        }
    }
    #endregion " Insert Service Logs "

    //#3159: Promo Code - Start
    #region " Promo Codes "

    public static DataTable GetSalePriceWithSaleProcessDetail(int SaleProcessDetailID, string PromoCode)
    {
        // Returns the price rows for a sale detail with a promo code applied. An empty table means
        // either no price or a failed query.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_GetSalePriceWithSaleProcessDetail ");
        sbSproc.Append(objdb.FormatSql(SaleProcessDetailID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PromoCode, false));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.proc_GetSalePriceWithSaleProcessDetail");
            return new DataTable();
        }
    }

    public static long SaveCustGUIDInfo(int VisitID, string CustGUID)
    {
        // Links a customer GUID to the visit. Zero comes back on failure.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        sbSproc.Append("proc_SaveCustGUIDInfo ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(CustGUID, false));


        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.SaveCustGUIDInfo");
            return 0;
        }
    }

    public static DataTable GetPromoDiscount(string PromoCode)
    {
        // Looks up the discount for a promo code. Callers should treat an empty table as "no
        // discount".
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_GetPromoDiscount ");
        sbSproc.Append(objdb.FormatSql(PromoCode, false));


        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.GetPromoDiscount");
            return new DataTable();
        }
    }
    #endregion
    //3159: Promo Code - End

    //#3173: Extra Rebill Orders - Start
    public static long SaveVisitCTID(int VisitID, string CTID)
    {
        // Stores the CTID against the visit as quoted text. A failure is reported and returns 0.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        sbSproc.Append("proc_UpdateVisit_CTID ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        // Because FormatSql's string flag is used, a non-numeric CTID is still passed through
        // here.
        sbSproc.Append(objdb.FormatSql(CTID, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.SaveVisitCTID");
            return 0;
        }
    }
    //#3173: Extra Rebill Orders - End

    #region " Visit Tracking Info " #bug 103


    public static DataTable TrackVisit(string VersionID, string SessionID, string HttpReferer, string IPAddress,
            string Browser, string OriginalVisitID, string QueryString, NameValueCollection RequestQuery)
    {
        // Each slot keeps "" unless its query key is present and non-empty, so missing keys reach
        // the procedure as empty strings rather than nulls.
        string AffID = "";
        string SubID1 = "";
        string SubID2 = "";
        string SubID3 = "";
        string SubID4 = "";
        string SubID5 = "";
        string SubID6 = "";
        string SubID7 = "";
        string SubID8 = "";
        string SubID9 = "";
        string SubID10 = "";

        string SubID11 = "";
        string SubID12 = "";
        string SubID13 = "";
        string SubID14 = "";
        string SubID15 = "";
        string SubID16 = "";
        string SubID17 = "";
        string SubID18 = "";
        string SubID19 = "";


        // The PID key feeds AffID, while the AffID key feeds SubID3. Query names and slot names do
        // not line up: CID, CRID, AffID, SubID1, SubID2, CRID2, PMID, PMID2, wVID and UDF1..UDF10
        // map in order to SubID1..SubID19.
        if (RequestQuery.Get("PID") != null && RequestQuery.Get("PID").Length > 0)
        {
            AffID = RequestQuery.Get("PID");
        }
        if (RequestQuery.Get("CID") != null && RequestQuery.Get("CID").Length > 0)
        {
            SubID1 = RequestQuery.Get("CID");
        }
        if (RequestQuery.Get("CRID") != null && RequestQuery.Get("CRID").Length > 0)
        {
            SubID2 = RequestQuery.Get("CRID");
        }
        // Example: "?PID=9&AffID=x" sets AffID="9" and SubID3="x".
        if (RequestQuery.Get("AffID") != null && RequestQuery.Get("AffID").Length > 0)
        {
            SubID3 = RequestQuery.Get("AffID");
        }
        if (RequestQuery.Get("SubID1") != null && RequestQuery.Get("SubID1").Length > 0)
        {
            SubID4 = RequestQuery.Get("SubID1");
        }
        if (RequestQuery.Get("SubID2") != null && RequestQuery.Get("SubID2").Length > 0)
        {
            SubID5 = RequestQuery.Get("SubID2");
        }
        if (RequestQuery.Get("CRID2") != null && RequestQuery.Get("CRID2").Length > 0)
        {
            SubID6 = RequestQuery.Get("CRID2");
        }
        if (RequestQuery.Get("PMID") != null && RequestQuery.Get("PMID").Length > 0)
        {
            SubID7 = RequestQuery.Get("PMID");
        }
        if (RequestQuery.Get("PMID2") != null && RequestQuery.Get("PMID2").Length > 0)
        {
            SubID8 = RequestQuery.Get("PMID2");
        }


        int intWVID;
        // wVID is taken only when it parses as an int, because SubID9 is later sent with the
        // numeric flag. Example: "wVID=12" is kept; "wVID=abc" leaves SubID9 empty. The original
        // text is sent, not the parsed value.
        if (RequestQuery.Get("wVID") != null && RequestQuery.Get("wVID").Length > 0 &&
            int.TryParse(RequestQuery.Get("wVID"), out intWVID))
        {
            SubID9 = RequestQuery.Get("wVID");
        }
        // UDF1 to UDF10 land in SubID10 to SubID19, one slot each.
        if (RequestQuery.Get("UDF1") != null && RequestQuery.Get("UDF1").Length > 0)
        {
            SubID10 = RequestQuery.Get("UDF1");
        }
        if (RequestQuery.Get("UDF2") != null && RequestQuery.Get("UDF2").Length > 0)
        {
            SubID11 = RequestQuery.Get("UDF2");
        }
        if (RequestQuery.Get("UDF3") != null && RequestQuery.Get("UDF3").Length > 0)
        {
            SubID12 = RequestQuery.Get("UDF3");
        }
        if (RequestQuery.Get("UDF4") != null && RequestQuery.Get("UDF4").Length > 0)
        {
            SubID13 = RequestQuery.Get("UDF4");
        }
        if (RequestQuery.Get("UDF5") != null && RequestQuery.Get("UDF5").Length > 0)
        {
            SubID14 = RequestQuery.Get("UDF5");
        }
        if (RequestQuery.Get("UDF6") != null && RequestQuery.Get("UDF6").Length > 0)
        {
            SubID15 = RequestQuery.Get("UDF6");
        }
        if (RequestQuery.Get("UDF7") != null && RequestQuery.Get("UDF7").Length > 0)
        {
            SubID16 = RequestQuery.Get("UDF7");
        }
        if (RequestQuery.Get("UDF8") != null && RequestQuery.Get("UDF8").Length > 0)
        {
            SubID17 = RequestQuery.Get("UDF8");
        }
        if (RequestQuery.Get("UDF9") != null && RequestQuery.Get("UDF9").Length > 0)
        {
            SubID18 = RequestQuery.Get("UDF9");
        }
        if (RequestQuery.Get("UDF10") != null && RequestQuery.Get("UDF10").Length > 0)
        {
            SubID19 = RequestQuery.Get("UDF10");
        }

        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        // The procedure receives its arguments by position. SubID1..SubID5 come before VersionID
        // and AffID, and SubID6..SubID19 come after them, so adding a slot means changing both
        // this order and the procedure.
        sbSproc.Append("proc_TrackVisitWithUDF ");
        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SessionID, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(HttpReferer, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(IPAddress, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Browser, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(OriginalVisitID, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(QueryString, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID1, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID2, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID3, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID4, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID5, false));
        sbSproc.Append(", ");
        // VersionID and AffID sit between SubID5 and SubID6 in the argument list.
        sbSproc.Append(objdb.FormatSql(VersionID, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(AffID, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID6, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID7, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID8, false));
        sbSproc.Append(", ");
        // This is the only SubID sent as a number, which is why wVID was checked for being an
        // integer above.
        sbSproc.Append(objdb.FormatSql(SubID9, true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID10, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID11, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID12, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID13, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID14, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID15, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID16, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID17, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID18, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(SubID19, false));


        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.proc_TrackVisit");
            return new DataTable();
        }
    }
    #endregion " Visit Tracking Info "

    #region " Tracking Page Visit "

    public static void TrackPageVisit(int VisitID, int PageID, NameValueCollection RequestQuery)
    {
        // FPID stays 0 when it is missing, empty or not an integer. int.TryParse accepts
        // surrounding spaces and a sign, so " 5" gives 5.
        int intPageVID = 0;
        if (RequestQuery.Get("FPID") != null && RequestQuery.Get("FPID").Length > 0 && int.TryParse(RequestQuery.Get("FPID"), out intPageVID))
        {
            intPageVID = int.Parse(RequestQuery.Get("FPID"));
        }

        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();

        sbSproc.Append("proc_TrackPageVisit ");
        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PageID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(intPageVID.ToString(), true));

        try
        {
            // The result is discarded, and failures are only reported, so page tracking never
            // interrupts the page.
            objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.TrackPageVisit");
        }
    }

    #region " Track Objects "

    public static void TrackObjectClick(int VisitID, int PageID, int ObjectID)
    {
        // Records a click on an object for the visit and page. Failures are reported and otherwise
        // ignored.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        sbSproc.Append("proc_TrackObjectClick ");
        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PageID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ObjectID.ToString(), true));

        try
        {
            objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.TrackObjectClick");
        }
    }

    public static void TrackObjectHover(int VisitID, int PageID, int ObjectID)
    {
        // The same arguments as TrackObjectClick, sent to the hover procedure.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        sbSproc.Append("proc_TrackObjectHover ");

        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PageID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ObjectID.ToString(), true));

        try
        {
            objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.TrackObjectHover");
        }
    }
    #endregion
    #endregion " Tracking Page Visit "

    #region " Track Exited Customer "

    public static long TrackExitContactInfo(int VisitID, int PageID, string FirstName, string Lastname,
            string Address1, string Address2, string City, string County, string Zip, string Email, string Phone)
    {
        // Saves whatever contact details a visitor had entered before leaving. The argument order
        // matches InsertContactInfo, without status fields.
        SQLServer objdb = new SQLServer();

        StringBuilder sbSproc = new StringBuilder();
        //Start SQL
        sbSproc.Append("proc_InsertExitContact ");

        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PageID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(FirstName, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Lastname, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Address1, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Address2, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(City, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(County, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Zip, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Email, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(Phone, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.TrackExitContactInfo");
            return 0;
        }
    }

    public static long TrackExitBillingInfo(int VisitID, int PageID, string CCType, string CCNumber, string NameOnCard,
            string CVV2, string ExpMonth, string ExpYear, string IIN)
    {
        // The card number and security code are encrypted before being placed in the SQL string;
        // the other fields are sent as given.
        SQLServer objdb = new SQLServer();
        StringBuilder sbSproc = new StringBuilder();
        EncryptionRC4 objEnc = new EncryptionRC4();

        //Start SQL
        sbSproc.Append("proc_InsertExitBilling ");

        sbSproc.Append(objdb.FormatSql(GetWebsiteID(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(VisitID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(PageID.ToString(), true));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(CCType, false));
        sbSproc.Append(", ");
        // A null card number becomes "" before encryption, so Encrypt always receives a string.
        // The same applies to CVV2 below.
        sbSproc.Append(objdb.FormatSql(objEnc.Encrypt(CCNumber ?? "", objEnc.EncKey), false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(NameOnCard, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(objEnc.Encrypt(CVV2 ?? "", objEnc.EncKey), false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExpMonth, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(ExpYear, false));
        sbSproc.Append(", ");
        sbSproc.Append(objdb.FormatSql(IIN, false));

        try
        {
            return objdb.ExecNonQuery(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.TrackExitBillingInfo");
            return 0;
        }
    }
    #endregion " Track Exited Customer "

    #region " Function Area "
    //Validate Credit Card Number using Luhn check
    public static bool ValidateCreditCardNumber(string creditCardNumber)
    {
        // Non-digits are stripped first, so "1000 0000 0000 9" is checked as "1000000000009".
        creditCardNumber = Regex.Replace(creditCardNumber, @"[^0-9]", "");

        int len = creditCardNumber.Length;
        // Only 13 to 16 digits are accepted; 12 or 17 digits fail without running the checksum.
        if (len >= 13 && len <= 16)
        {
            int numSum = 0;
            int oddSum = 0;
            char[] digit = creditCardNumber.ToCharArray();
            // Reversing puts the check digit at index 0. Even indices are added as they are, and
            // odd indices are doubled.
            Array.Reverse(digit, 0, len);
            for (int i = 0; i < len; i++)
            {
                if ((i % 2 == 0))
                {
                    // Subtracting 48, the code of '0', turns the digit character into its value.
                    numSum += Convert.ToInt32(digit.GetValue(i)) - 48;
                }
                else
                {
                    // Doubled digits above 9 lose 9: a 7 becomes 14, then 5.
                    int tmp = (Convert.ToInt32(digit[i]) - 48) * 2;
                    if (tmp > 9)
                        tmp -= 9;

                    oddSum += tmp;
                }
            }

            // Trace for "1000000000009": index 0 holds 9 and index 12 holds 1, both undoubled, so
            // the total is 10 and the number is accepted.
            if ((numSum + oddSum) % 10 == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

    }

    public static bool CreditCardCheckDigit(string sCCNumber)
    {
        // Computes the check digit from every character except the last and compares it with the
        // last character. Non-digit characters add nothing but still count as positions.
        int index = 0;
        int check = 0;
        int sum = 0;
        int check2 = 0;

        sCCNumber = sCCNumber.Trim();

        // check is 0 for an even length and 2 for an odd one. Adding it to index % 2 in the switch
        // flips which positions get doubled, so the digit just left of the check digit is always
        // doubled.
        check = 2 * (sCCNumber.Length % 2);

        // index runs from the last position down to 1 and reads the character at index-1, so the
        // final (check) character is never summed.
        for (index = sCCNumber.Length - 1; index >= 1; index -= 1)
        {
            string strChar = sCCNumber.Substring(index - 1, 1);
            if (int.TryParse(strChar, out check2))
            {

                // Cases 0 and 3 add the digit, and cases 1 and 2 double it. Example for
                // "1000000000009" (odd length, check=2): the '1' at index 1 gives 1+2=3, so it is
                // added, and the sum is 1.
                switch (index % 2 + check)
                {
                    case 0:
                    case 3:
                        sum = sum + int.Parse(strChar);
                        break;
                    case 1:
                    case 2:
                    default:
                        strChar = (int.Parse(strChar) * 2).ToString();
                        if (int.Parse(strChar) > 9)
                        {
                            // For a doubled value d above 9 this adds 1 + (d-10), which equals
                            // d-9: 8 doubles to 16 and adds 7.
                            sum = (sum + int.Parse(strChar) / 10) + (int.Parse(strChar) - 10);
                        }
                        else
                        {
                            sum = sum + int.Parse(strChar);
                        }
                        break;
                }

            }
        }

        // In the example, sum 1 gives 10-1=9. A sum that is a multiple of 10 would give 10, which
        // is turned into 0.
        sum = 10 - (sum % 10);
        if (sum > 9)
        {
            sum = 0;
        }

        // The expected digit is compared as text with the last character, so "9" matches
        // "1000000000009". An empty string makes Substring throw.
        return System.Convert.ToString(sum) == sCCNumber.Substring(sCCNumber.Length - 1);
    }

    public static string CreditCardTyp(string CardNumber)
    {

        // Each pattern only tests the start of the string. The patterns are tried top to bottom
        // and the first match decides the returned label.
        const string PATTERN_Amex = @"^(34|37)";
        const string PATTERN_MasterCard = @"^(51|52|53|54|55)";
        const string PATTERN_Visa = @"^(4)";
        const string PATTERN_Diners = @"^(300|301|302|303|304|305|36|38)";
        const string PATTERN_enRoute = @"^(2014|2149)";
        const string PATTERN_Discover = @"^(6011)";
        // This pattern matches any leading 3. It is tried after the narrower 34/37 and
        // 300-305/36/38 patterns, so only other 3-prefixes, such as 35, reach it. Moving it
        // earlier would hide those narrower labels.
        const string PATTERN_JBC = @"^(3)";
        const string PATTERN_JBC1 = @"^(2131|1800)";


        // The number is not cleaned first, so a leading space or dash gives "Unknown".
        if (Regex.IsMatch(CardNumber, PATTERN_Amex))
        {
            return "Amex";
        }
        else if (Regex.IsMatch(CardNumber, PATTERN_MasterCard))
        {
            return "MasterCard";
        }
        else if (Regex.IsMatch(CardNumber, PATTERN_Visa))
        {
            return "Visa";
        }
        else if (Regex.IsMatch(CardNumber, PATTERN_Diners))
        {
            return "Diners";
        }
        else if (Regex.IsMatch(CardNumber, PATTERN_enRoute))
        {
            return "enRoute";
        }
        else if (Regex.IsMatch(CardNumber, PATTERN_Discover))
        {
            return "Discover";
        }
        else if (Regex.IsMatch(CardNumber, PATTERN_JBC))
        {
            return "JBC";
        }
        else if (Regex.IsMatch(CardNumber, PATTERN_JBC1))
        {
            return "JBC";
        }
        else
        {
            // Reached when no prefix matches, for example with a number starting with 9.
            return "Unknown";
        }
    }

    public static DataTable CreditCardTypeDB(string CardNumber)
    {
        // The first six characters are used as the BIN. A number shorter than six characters makes
        // Substring throw before the try block.
        string strBIN = CardNumber.Substring(0, 6);

        StringBuilder sbSproc = new StringBuilder();
        SQLServer objdb = new SQLServer();

        sbSproc.Append("proc_GetCCEGPTypeByBIN ");
        sbSproc.Append(objdb.FormatSql(strBIN, false));

        try
        {
            return objdb.GetDataTable(sbSproc.ToString(), GetDBConn());
        }
        catch (Exception ex)
        {
            SendException(System.IO.Path.GetFileName((System.Web.HttpContext.Current.Request.Url.AbsolutePath)), 0, ex,
                        "Functions.CreditCardTypeDB");
            return new DataTable();
        }
    }
    #region "Validate Form"

    /// <summary>
    /// Checks every contact field independently, so one post reports all failures at once. Each
    /// failure adds its localized message plus "&lt;br&gt;" and appends " error" to the control's
    /// class. Each pass removes every "error" substring from the class. An empty return means the
    /// form is valid.
    /// </summary>
    public static string ValidateContactForm(Label LbErrorMsg,
            TextBox FirstName,
            HtmlGenericControl lbFirstName,
            TextBox Lastname,
            HtmlGenericControl lbLastName,
            TextBox Address1,
            HtmlGenericControl lbAddress1,
            TextBox Address2,
            HtmlGenericControl lbAddress2,
            TextBox City,
            HtmlGenericControl lbCity,
            DropDownList County,
            HtmlGenericControl lbCounty,
            TextBox Zip,
            HtmlGenericControl lbZip,
            TextBox Phone,
            HtmlGenericControl lbPhone,
            TextBox Email,
            HtmlGenericControl lbEmail)
    {
        string strMsg = "";

        //STEP: VALIDATION - Personal Information - Start

        //VALIDATE FIRST NAME
        if (!Regex.IsMatch(FirstName.Text, @"^[a-zA-Z\s\'\.\-]+$"))
        {
            // Every failed field costs a GetErrorMsg database call, and so does the summary
            // message at the end.
            strMsg = strMsg + GetErrorMsg("ValidationFN") + "<br>";
            // Only the first-name label is recoloured; the other fields mark just their input
            // control.
            lbFirstName.Style["color"] = "#4da6ff ";
            // A control with no class attribute gets " error". On the passing branch, ?. leaves a
            // missing class as null.
            FirstName.Attributes["class"] = FirstName.Attributes["class"] + " error";
        }
        else
            FirstName.Attributes["class"] = FirstName.Attributes["class"]?.Replace("error", "");

        //VALIDATE LAST NAME
        if (!Regex.IsMatch(Lastname.Text, @"^[a-zA-Z\s\'\.\-]+$"))
        {
            strMsg = strMsg + GetErrorMsg("ValidationLN") + "<br>";
            Lastname.Attributes["class"] = Lastname.Attributes["class"] + " error";
        }
        else
            Lastname.Attributes["class"] = Lastname.Attributes["class"]?.Replace("error", "");

        //VALIDATE ADDRESS1
        if (!Regex.IsMatch(Address1.Text, @"^[A-Za-z0-9]"))
        {
            // The address pattern requires only a letter or digit as the first character; nothing
            // after it is checked.
            strMsg = strMsg + GetErrorMsg("ValidationAddress1") + "<br>";
            Address1.Attributes["class"] = Address1.Attributes["class"] + " error";
        }
        else
            Address1.Attributes["class"] = Address1.Attributes["class"]?.Replace("error", "");

        //VALIDATE ADDRESS2
        if (Address2.Text.Length > 0)
        {
            if (!Regex.IsMatch(Address2.Text, @"^[A-Za-z0-9]"))
            {
                strMsg = strMsg + GetErrorMsg("ValidationAddress2") + "<br>";
                Address2.Attributes["class"] = Address2.Attributes["class"] + " error";
            }
            else
                Address2.Attributes["class"] = Address2.Attributes["class"]?.Replace("error", "");
        }

        //VALIDATE CITY
        if (!Regex.IsMatch(City.Text, @"^[a-zA-Z\s\'\-]+$"))
        {
            // Town names allow letters, spaces, apostrophes and hyphens, but no periods or digits,
            // so "St. Ives" fails.
            strMsg = strMsg + GetErrorMsg("ValidationCity") + "<br>";
            City.Attributes["class"] = City.Attributes["class"] + " error";
        }
        else
            City.Attributes["class"] = City.Attributes["class"]?.Replace("error", "");

        //validate county
        if (string.IsNullOrEmpty(County.SelectedValue))
        {
            // An empty SelectedValue, such as a placeholder item with value "", counts as no
            // county chosen.
            strMsg = strMsg + GetErrorMsg("ValidationCounty") + "<br>";
            County.Attributes["class"] = County.Attributes["class"] + " error";
        }
        else
            County.Attributes["class"] = County.Attributes["class"]?.Replace("error", "");


        //VALIDATE ZIP
        if (!Regex.IsMatch(Zip.Text, @"^([A-Za-z]{1,2}[0-9]{1,2}|[A-Za-z]{3}|[A-Za-z]{1,2}[0-9][A-Za-z])( |-|)[0-9][A-Za-z]{2}$"))
        {
            // The postcode pattern allows an optional single space or hyphen before a digit and
            // two letters, so "M1 1AE", "SW1A 1AA" and "M1-1AE" pass, while "12345" fails.
            strMsg = strMsg + GetErrorMsg("ValidationZip") + "<br>";
            Zip.Attributes["class"] = Zip.Attributes["class"] + " error";
        }
        else
            Zip.Attributes["class"] = Zip.Attributes["class"]?.Replace("error", "");

        //VALIDATE PHONE
        if (!Regex.IsMatch(Phone.Text, @"^[0-9\(\)\+\.\s-]{11,}$"))
        {
            // The phone needs at least 11 characters from digits, spaces, parentheses, '+', '.'
            // and '-'. "020 7946 0000" passes; "12345" fails.
            strMsg = strMsg + GetErrorMsg("ValidationPhone") + "<br>";
            Phone.Attributes["class"] = Phone.Attributes["class"] + " error";
        }
        else
            Phone.Attributes["class"] = Phone.Attributes["class"]?.Replace("error", "");

        //VALIDATE EMAIL 

        if (!Regex.IsMatch(Email.Text, @"^[\-\.a-zA-Z\d_]+[\@][\-a-zA-Z\d]+[\.][\.a-zA-Z]+$"))
        {
            strMsg = strMsg + GetErrorMsg("ValidationEmail") + "<br>";
            Email.Attributes["class"] = Email.Attributes["class"] + " error";
        }
        else
            Email.Attributes["class"] = Email.Attributes["class"]?.Replace("error", "");

        // The summary label is set only when something failed. A valid form leaves any earlier
        // summary text in place.
        if (strMsg.Length > 0)
        {
            LbErrorMsg.Text = GetErrorMsg("ValidationAllFields");
        }
        return strMsg;
        //END: VALIDATION - Personal Information -End

    }

    /// <summary>
    /// Validates the card holder's name, card number, expiry, security code and agreement box, in
    /// the same accumulate-and-mark style as ValidateContactForm.
    /// </summary>
    public static string ValidateCCForm(Label LbErrorMsg, TextBox NameOnCard, HtmlGenericControl lbNameOnCard,
            TextBox CardNumber, HtmlGenericControl lbCardNumber, DropDownList ExpMonth, DropDownList ExpYear,
                HtmlGenericControl lbExpDate, TextBox SecurityCode, HtmlGenericControl lbSecurityCode, CheckBox bAuthorize,
                HtmlGenericControl lbAuthorize)
    {
        string strMsg = "";
        // Int64.TryParse is used only as a digits-only gate. Spaces inside the number make it
        // fail, even though ValidateCreditCardNumber itself would strip them.
        long numCardNumber = 0;

        //VALIDATE Name On Card
        if (!Regex.IsMatch(NameOnCard.Text, @"^[a-zA-Z\s\'\.\-]+$"))
        {
            strMsg = strMsg + GetErrorMsg("ValidationCardName") + "<br>";
            NameOnCard.Attributes["class"] = NameOnCard.Attributes["class"] + " error";
        }
        else
            NameOnCard.Attributes["class"] = NameOnCard.Attributes["class"]?.Replace("error", "");

        //Card Number
        if (!Int64.TryParse(CardNumber.Text, out numCardNumber))
        {
            // The same message is used whether the card number is not numeric or fails the
            // checksum.
            strMsg = strMsg + GetErrorMsg("ValidationCardNumber") + "<br>";
            CardNumber.Attributes["class"] = CardNumber.Attributes["class"] + " error";
        }
        else
        {
            // Numbers that parse still need 13 to 16 digits and a valid checksum from
            // ValidateCreditCardNumber.
            if (!ValidateCreditCardNumber(CardNumber.Text))
            {
                strMsg = strMsg + GetErrorMsg("ValidationCardNumber") + "<br>";
                CardNumber.Attributes["class"] = CardNumber.Attributes["class"] + " error";
            }
            else
                CardNumber.Attributes["class"] = CardNumber.Attributes["class"]?.Replace("error", "");

        }

        //Expire Date
        DateTime dtToDay, ExpireDate;
        // The dropdown texts must be numeric and the month must be 1 to 12, otherwise int.Parse or
        // the DateTime constructor throws out of this method.
        ExpireDate = new DateTime(int.Parse(ExpYear.Text), int.Parse(ExpMonth.Text), 1);

        // Both dates are pinned to the first of the month, so only year and month take part in the
        // comparison.
        dtToDay = new DateTime(DateTime.Now.Year, System.DateTime.Now.Month, 1);
        long num_months;

        // DateDiff is asked for a month difference from today's month to the expiry month. A
        // negative result is treated as an expired card.
        num_months = DatesClass.DateDiff(DatesClass.DateInterval.Month, dtToDay, ExpireDate);
        // Both dropdowns are marked together, because either one could hold the wrong part of the
        // date.
        if (num_months < 0)
        {
            //the credit card is expired
            strMsg = strMsg + GetErrorMsg("ValidationCardExpire") + "<br>";
            ExpYear.Attributes["class"] = ExpYear.Attributes["class"] + " error";
            ExpMonth.Attributes["class"] = ExpMonth.Attributes["class"] + " error";
        }
        else
        {
            ExpYear.Attributes["class"] = ExpYear.Attributes["class"]?.Replace("error", "");
            ExpMonth.Attributes["class"] = ExpMonth.Attributes["class"]?.Replace("error", "");
        }

        //Security Code
        if (!Regex.IsMatch(SecurityCode.Text, @"^[0-9]{3,4}$"))
        {
            // The security code must be exactly three or four digits.
            strMsg = strMsg + GetErrorMsg("ValidationCardCVV") + "<br>";
            SecurityCode.Attributes["class"] = SecurityCode.Attributes["class"] + " error";
        }
        else
            SecurityCode.Attributes["class"] = SecurityCode.Attributes["class"]?.Replace("error", "");

        //Authorize
        if (!bAuthorize.Checked)
        {
            // The error class goes on the checkbox control itself, not on its label.
            strMsg = strMsg + GetErrorMsg("ValidationCardAgreeCheck") + "<br>";
            bAuthorize.Attributes["class"] = bAuthorize.Attributes["class"] + " error";
        }
        else
        {
            // Passing only recolours the label white; it does not remove an error class added on
            // an earlier post.
            lbAuthorize.Style["color"] = "#ffffff";
        }

        if (strMsg.Length > 0)
        {
            LbErrorMsg.Text = GetErrorMsg("ValidationAllFields");
        }
        return strMsg;
    }


    /// <summary>
    /// A narrower overload for forms with no name field and no agreement box. It checks the number,
    /// expiry and security code with the same rules.
    /// </summary>
    public static string ValidateCCForm(Label LbErrorMsg, TextBox CardNumber, HtmlGenericControl lbCardNumber,
            DropDownList ExpMonth, DropDownList ExpYear, HtmlGenericControl lbExpDate, TextBox SecurityCode,
                HtmlGenericControl lbSecurityCode)
    {
        string strMsg = "";
        long numCardNumber = 0;

        //Card Number
        if (!Int64.TryParse(CardNumber.Text, out numCardNumber))
        {
            strMsg = strMsg + GetErrorMsg("ValidationCardNumber") + "<br>";
            CardNumber.Attributes["class"] = CardNumber.Attributes["class"] + " error";
        }
        else
        {
            if (!ValidateCreditCardNumber(CardNumber.Text))
            {
                strMsg = strMsg + GetErrorMsg("ValidationCardNumber") + "<br>";
                CardNumber.Attributes["class"] = CardNumber.Attributes["class"] + " error";
            }
            else
                CardNumber.Attributes["class"] = CardNumber.Attributes["class"]?.Replace("error", "");
        }

        //Expire Date
        DateTime dtToDay, ExpireDate;
        // The same expiry handling as the full overload: non-numeric dropdown text throws.
        ExpireDate = new DateTime(int.Parse(ExpYear.Text), int.Parse(ExpMonth.Text), 1);

        dtToDay = new DateTime(DateTime.Now.Year, System.DateTime.Now.Month, 1);
        long num_months;

        num_months = DatesClass.DateDiff(DatesClass.DateInterval.Month, dtToDay, ExpireDate);
        if (num_months < 0)
        {
            //the credit card is expired
            strMsg = strMsg + GetErrorMsg("ValidationCardExpire") + "<br>";
            ExpYear.Attributes["class"] = ExpYear.Attributes["class"] + " error";
            ExpMonth.Attributes["class"] = ExpMonth.Attributes["class"] + " error";
        }
        else
        {
            ExpYear.Attributes["class"] = ExpYear.Attributes["class"]?.Replace("error", "");
            ExpMonth.Attributes["class"] = ExpMonth.Attributes["class"]?.Replace("error", "");
        }

        //Security Code
        if (!Regex.IsMatch(SecurityCode.Text, @"^[0-9]{3,4}$"))
        {
            strMsg = strMsg + GetErrorMsg("ValidationCardCVV") + "<br>";
            SecurityCode.Attributes["class"] = SecurityCode.Attributes["class"] + " error";
        }
        else
        {
            SecurityCode.Attributes["class"] = SecurityCode.Attributes["class"]?.Replace("error", "");
        }

        if (strMsg.Length > 0)
        {
            LbErrorMsg.Text = GetErrorMsg("ValidationAllFields");
        }
        return strMsg;
    }


    /// <summary>
    /// Unlike the other card validators, this one uses CreditCardCheckDigit, fixed English messages
    /// and label colours instead of CSS classes, and it makes no database calls for messages.
    /// </summary>
    public static string ValidateCCFormWithoutCardHolder(Label LbErrorMsg, TextBox CardNumber,
            HtmlGenericControl lbCardNumber, DropDownList ExpMonth, DropDownList ExpYear, HtmlGenericControl lbExpDate,
                TextBox SecurityCode, HtmlGenericControl lbSecurityCode, CheckBox bAuthorize, HtmlGenericControl lbAuthorize)
    {
        string strMsg = "";
        long numCardNumber = 0;

        // VALIDATION - Credit Card Information

        if (!Int64.TryParse(CardNumber.Text, out numCardNumber))
        {
            // A non-numeric number returns this message wrapped in list markup, while a failing
            // checksum below uses the "- ...<br>" form.
            strMsg = strMsg + "<ul><li> Card Number is either missing or invalid.</li></ul>";
            lbCardNumber.Style["color"] = "#ff3000";
        }
        else
        {
            // CreditCardCheckDigit checks only the checksum digit, with no 13-16 length limit, so
            // a short number with a matching check digit passes here.
            if (!CreditCardCheckDigit(CardNumber.Text))
            {
                strMsg = strMsg + "- Card Number is either missing or invalid.<br>";
                lbCardNumber.Style["color"] = "#ff3000";
            }
            else
            {
                lbCardNumber.Style["color"] = "#ffffff";
            }
        }

        // Is expiredate valid
        DateTime dtToDay, ExpireDate;
        // Non-numeric dropdown text throws here, exactly as in ValidateCCForm.
        ExpireDate = new DateTime(int.Parse(ExpYear.Text), int.Parse(ExpMonth.Text), 1);

        dtToDay = new DateTime(DateTime.Now.Year, System.DateTime.Now.Month, 1);
        long num_months;

        num_months = DatesClass.DateDiff(DatesClass.DateInterval.Month, dtToDay, ExpireDate);
        if (num_months < 0)
        {
            //the credit card is expired
            strMsg = strMsg + "This Credit Card is already expired.<br>";
            lbExpDate.Style["color"] = "#ff3000";
        }
        else
        {
            // A valid expiry sets the label to black, while the other fields reset to white.
            lbExpDate.Style["color"] = "#000000";
        }

        // Valid Security Number
        if (!Regex.IsMatch(SecurityCode.Text, @"^[0-9]{3,4}$"))
        {
            strMsg = strMsg + "- Security Code is either missing or contains invalid characters.<br>";
            lbSecurityCode.Style["color"] = "#ff3000";
        }
        else
        {
            lbSecurityCode.Style["color"] = "#ffffff";
        }
        if (!bAuthorize.Checked)
        {
            strMsg = strMsg + "- You must agree to the Terms and Conditions<br>";
            lbAuthorize.Style["color"] = "#ff3000";
        }
        else
        {
            lbAuthorize.Style["color"] = "#ffffff";
        }

        if (strMsg.Length > 0)
        {
            // A fixed English summary replaces the GetErrorMsg lookup used by the other
            // validators.
            LbErrorMsg.Text = "Fields are Required *";
        }
        return strMsg;
    }

    #endregion


    #region "Email Exception"
    /// <summary>
    /// Builds a text report, writes the exception to the event log and emails the report to the
    /// configured recipients. Every failure inside is swallowed, so the catch blocks that call this
    /// can never throw from it. A failure part-way, such as a missing mail setting, means no email
    /// is sent.
    /// </summary>
    public static void SendException(string PageName, int ErrorNo, Exception ex, string suppMessage)
    {

        StringBuilder strExMsg = new StringBuilder();
        // The try covers everything, including the report text, so a failure while building the
        // report also drops the email.
        try
        {
            strExMsg.Append("Page Name : " + PageName + Environment.NewLine);
            strExMsg.Append("ErrorNo : " + ErrorNo.ToString() + Environment.NewLine);
            if (suppMessage != null)
            {
                strExMsg.Append("Message : " + suppMessage + Environment.NewLine + Environment.NewLine);
            }

            if (ex != null)
            {
                strExMsg.Append("-- Exception Info --" + Environment.NewLine);
                // Exception details are added only when ex is not null. Otherwise the report holds
                // just the page, number and message.
                GetExceptionInfo(ref ex, ref strExMsg);

                // Only one level of inner exception is added; deeper inner exceptions are not
                // walked.
                if (ex.InnerException != null)
                {
                    strExMsg.Append(Environment.NewLine + "-- Inner Exception Info --" + Environment.NewLine);
                    Exception inEx = ex.InnerException;
                    GetExceptionInfo(ref inEx, ref strExMsg);
                }

                // Logging runs before the mail is built, so the event-log entry is written even
                // when sending fails.
                LogException(ref ex);
            }

            // ErrorRecipientEmail is a comma-separated list, and each entry becomes one To
            // address. A missing setting throws at Split, and that ends the report.
            string[] arrMails = ConfigurationManager.AppSettings.Get("ErrorRecipientEmail").Split(',');

            using System.Net.Mail.MailMessage newMail = new System.Net.Mail.MailMessage();
            // The sender address and display name both come from settings, and a malformed address
            // throws.
            newMail.From = new MailAddress(ConfigurationManager.AppSettings.Get("ErrorSenderEmail"), ConfigurationManager.AppSettings.Get("ErrorSenderEmailName"));
            foreach (string mail in arrMails)
            {
                newMail.To.Add(mail);
            }
            newMail.Subject = ConfigurationManager.AppSettings.Get("ErrorSubjectEmail");
            newMail.Body = strExMsg.ToString();

            //To send email via External SMPT
            if (ConfigurationManager.AppSettings.Get("ErrorSMTPtoUse") == "External")
            {
                using SmtpClient client = new SmtpClient(ConfigurationManager.AppSettings.Get("ExternalSMTP_Host"), int.Parse(ConfigurationManager.AppSettings.Get("ExternalSMTP_Port")))
                {
                    EnableSsl = bool.Parse(ConfigurationManager.AppSettings.Get("ExternalSMTP_EnableSsl")),
                    Credentials = new NetworkCredential(ConfigurationManager.AppSettings.Get("ExternalSMTP_Username"),
                                                    ConfigurationManager.AppSettings.Get("ExternalSMTP_Password"))
                };
                // The external host, port, SSL flag and credentials all come from settings. A
                // missing or malformed port or SSL value makes int.Parse or bool.Parse throw,
                // which the outer catch swallows.
                client.Send(newMail);
            }
            else
            {
                //To send email via Exchnage server (IIS)
                using SmtpClient MailClient = new SmtpClient("127.0.0.1");
                // Otherwise the mail goes to an SMTP server on the loopback interface of this
                // machine.
                MailClient.Send(newMail);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Writes the message and stack trace to the Application event log under a fixed source name,
    /// creating that source when it is missing. Any failure returns false, for example lacking the
    /// rights to create the source; SendException ignores the result.
    /// </summary>
    private static bool LogException(ref Exception ex)
    {
        System.Diagnostics.EventLog Ev = new System.Diagnostics.EventLog();
        try
        {
            // Creating a source needs administrative rights, so on a restricted account this step,
            // or SourceExists itself, can throw into the catch below.
            if (!System.Diagnostics.EventLog.SourceExists("GALREDEX"))
            {
                System.Diagnostics.EventLog.CreateEventSource("GALREDEX", "Application");
            }

            Ev.Source = "GALREDEX";
            // Only the outer exception is logged here; inner exceptions appear only in the emailed
            // report.
            Ev.WriteEntry(ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace, System.Diagnostics.EventLogEntryType.Error);

            return true;
        }
        catch (Exception)
        {
            // Logging errors are hidden so that SendException can still try to send the email.
            return false;
        }
    }

    /// <summary>
    /// Appends the exception's message, help link, source, target method and stack trace, each on
    /// its own line, then its Data entries. Exceptions are passed by ref but are not changed.
    /// </summary>
    private static void GetExceptionInfo(ref Exception ex, ref StringBuilder sb)
    {
        sb.Append("Message : " + ex.Message + Environment.NewLine);
        sb.Append("HelpLink : " + ex.HelpLink + Environment.NewLine);
        sb.Append("Source : " + ex.Source + Environment.NewLine);
        // TargetSite can be null for an exception that was never thrown, and ToString would then
        // throw. The exception propagates to SendException's catch, which drops the whole report.
        sb.Append("TargetSite : " + ex.TargetSite.ToString() + Environment.NewLine);
        sb.Append("Stack Trace : " + ex.StackTrace + Environment.NewLine);

        // Each Data entry is written as "key: value". The block is added only when entries exist.
        if (ex.Data != null && ex.Data.Count > 0)
        {
            sb.Append("Extra details : " + Environment.NewLine);
            foreach (DictionaryEntry item in ex.Data)
            {
                sb.Append(item.Key.ToString() + ": " + item.Value.ToString() + Environment.NewLine);
            }
            sb.Append(Environment.NewLine);
        }
    }
    #endregion
    #endregion "Function Area"
}
