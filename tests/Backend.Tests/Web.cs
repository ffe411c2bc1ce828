using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

// HttpContext.Current, the settings and LPLanguage are shared: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the System.Web request that a page of the site would run in, and makes it current.
/// </summary>
public static class Web
{
    class WorkerRequest : SimpleWorkerRequest
    {
        readonly string m_sUserAgent;
        readonly string m_sCookie;

        public WorkerRequest(string page, string query, string userAgent, string cookie)
            : base("/", Root, page, query, new StringWriter())
        {
            m_sUserAgent = userAgent;
            m_sCookie = cookie;
        }

        public override string MapPath(string virtualPath)
        {
            return Path.Combine(Root, virtualPath.TrimStart('/'));
        }

        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderUserAgent)
                return m_sUserAgent;
            return index == HeaderCookie ? m_sCookie : base.GetKnownRequestHeader(index);
        }
    }

    /// <summary>The site root, web/, that the request's MapPath and web configuration resolve into.</summary>
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "web", "Web.config")))
            dir = dir.Parent;
        string root = Path.Combine(dir.FullName, "web") + Path.DirectorySeparatorChar;
        AppDomain.CurrentDomain.SetData(".appPath", root);
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        // Mono's web configuration reads web/Web.config only for a hosted application.
        AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
        return root;
    }

    public static HttpContext Request(string query = "", string userAgent = "Mozilla/5.0 (X11; Linux x86_64)", bool session = false, string cookie = null)
    {
        var context = new HttpContext(new WorkerRequest("Default.aspx", query, userAgent, cookie));
        if (session)
        {
            var state = new HttpSessionStateContainer("test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(),
                20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            SessionStateUtility.AddHttpSessionStateToContext(context, state);
        }
        HttpContext.Current = context;
        return context;
    }
}
