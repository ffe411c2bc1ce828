/*
 * Reads database messages and counties through Functions after setting up a request, including how
 * GetErrorMsg follows the static LPLanguage.
 */
using System.Data;
using Xunit;

public class ErrorMessageTests
{
    [Fact]
    public void GetErrorMsgFollowsLPLanguage()
    {
        Web.Request();
        Assert.Equal("- First name is missing or invalid.", Functions.GetErrorMsg("ValidationFN"));

        // LPLanguage is static and shared, so the finally block puts it back to "En" for other
        // tests.
        Functions.LPLanguage = "Fr";
        try
        {
            Assert.Equal("- Le prénom est manquant ou invalide.", Functions.GetErrorMsg("ValidationFN"));
        }
        finally
        {
            Functions.LPLanguage = "En";
        }
    }

    [Fact]
    public void GetCountiesListsTheCounties()
    {
        Web.Request();
        DataTable counties = Functions.GetCounties();

        // The list holds five counties, with Cornwall as the first row.
        Assert.Equal(5, counties.Rows.Count);
        Assert.Equal("Cornwall", counties.Rows[0]["CountyName"]);
    }
}
