/*
 * Tests the request-bound helpers in Functions against a System.Web HttpContext built by
 * Web.Request. That context also becomes HttpContext.Current, so calls without a request argument,
 * such as SavePurchaseCookie and IsMobileDevice, read it. Cookies arrive through the Cookie header
 * and are checked in Response.Cookies. Session tests attach an in-process session.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Xunit;

public class RequestTests
{
    [Fact]
    public void CookiesAreReadFromTheRequestAndWrittenToTheResponse()
    {
        var context = Web.Request(cookie: "rb_DropOffEnabled=1");

        Assert.Equal("1", Functions.GetCookieValue(context.Request, "rb_DropOffEnabled"));
        // A missing cookie gives an empty string, not null.
        Assert.Equal("", Functions.GetCookieValue(context.Request, "missing"));

        Functions.SaveCookie(context.Response, "forever", "a");
        Functions.SaveCookie(context.Response, "dated", "b", new DateTime(2030, 1, 2));
        Functions.DisableDropOffCookie(context.Response);

        Assert.Equal("a", context.Response.Cookies["forever"].Value);
        // A cookie saved without a date gets an expiry more than 49 years ahead.
        Assert.True(context.Response.Cookies["forever"].Expires > DateTime.Now.AddYears(49));
        Assert.Equal(new DateTime(2030, 1, 2), context.Response.Cookies["dated"].Expires);
        Assert.Equal("0", context.Response.Cookies["rb_DropOffEnabled"].Value);
        // Disabling overwrites the drop-off cookie with 0 and an expiry within two days.
        Assert.True(context.Response.Cookies["rb_DropOffEnabled"].Expires < DateTime.Now.AddDays(2));
    }

    [Fact]
    public void SavePurchaseCookieLastsTheOfferLimit()
    {
        var context = Web.Request();

        Functions.SavePurchaseCookie();

        HttpCookie cookie = context.Response.Cookies["rb_offer_expire"];
        // The offer cookie expires five days after today's midnight, and its value is that same
        // date as text in the current culture.
        Assert.Equal(DateTime.Now.Date.AddDays(5), cookie.Expires);
        Assert.Equal(DateTime.Now.Date.AddDays(5).ToString(), cookie.Value);
    }

    [Fact]
    public void IsAjaxSecuredAcceptsOnlyTheSitesOwnReferrer()
    {
        // shop.example and localhost on any port are accepted. A foreign host is refused even when
        // the site's name appears in its path, and so is an empty referrer.
        Assert.True(Functions.isAjaxSecured("http://shop.example/billing.aspx"));
        Assert.True(Functions.isAjaxSecured("http://localhost:8080/Default.aspx"));
        Assert.False(Functions.isAjaxSecured("http://elsewhere.test/shop.example"));
        Assert.False(Functions.isAjaxSecured(""));
    }

    [Fact]
    public void IsTestModeReadsTm()
    {
        Assert.True(Functions.IsTestMode(Web.Request("tm=1").Request));
        // Any tm value other than 0, text included, counts as test mode, while no tm at all does
        // not.
        Assert.True(Functions.IsTestMode(Web.Request("tm=Pixel").Request));
        Assert.False(Functions.IsTestMode(Web.Request("tm=0").Request));
        Assert.False(Functions.IsTestMode(Web.Request().Request));
    }

    [Fact]
    public void IsMobileDeviceMatchesTheUserAgent()
    {
        Web.Request(userAgent: "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X)");
        Assert.True(Functions.IsMobileDevice());

        Web.Request(userAgent: "Mozilla/5.0 (X11; Linux x86_64) Firefox/120.0");
        Assert.False(Functions.IsMobileDevice());
    }

    [Fact]
    public void CheckReferrerLetsThroughOnceThenRedirects()
    {
        var context = Web.Request(session: true);
        context.Session["RefPage"] = "Default.aspx";

        // The first call finds RefPage in the session, clears it and lets the request through with
        // status 200.
        Functions.CheckReferrer(context.Request, context.Response);
        Assert.Null(context.Session["RefPage"]);
        Assert.Equal(200, context.Response.StatusCode);

        // The second call finds no RefPage and redirects. The redirect can end the request by
        // aborting the thread, so the abort is reset and the test goes on to check the 302.
        try
        {
            Functions.CheckReferrer(context.Request, context.Response);
        }
        catch (System.Threading.ThreadAbortException)
        {
            System.Threading.Thread.ResetAbort();
        }
        Assert.Equal(302, context.Response.StatusCode);
        Assert.EndsWith("Default.aspx", context.Response.RedirectLocation);
    }

    [Fact]
    public void StartNewSessionAbandonsTheSession()
    {
        var context = Web.Request(session: true);
        HttpSessionState session = context.Session;

        // The session is passed by ref. Afterwards its timeout is 1440 and the session cookie in
        // the response is blank.
        Functions.StartNewSession(ref session, context.Response);

        Assert.Equal(1440, session.Timeout);
        Assert.Equal("", context.Response.Cookies["ASP.NET_SessionId"].Value);
    }
}
