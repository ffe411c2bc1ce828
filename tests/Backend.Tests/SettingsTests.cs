/*
 * Checks values that Functions reads from the site's Web.config under web/, which Web.Request sets
 * up as the current application.
 */
using Xunit;

public class SettingsTests
{
    [Fact]
    public void SettingsComeFromTheSiteConfig()
    {
        Web.Request();

        Assert.Equal("1", Functions.GetAppSettingValue("WebsiteID"));
        Assert.Equal("1", Functions.GetWebsiteID());
        Assert.Contains("127.0.0.1,1433", Functions.GetDBConn());
        Assert.Contains("127.0.0.1,1433", Functions.GetEComm());
        Assert.Equal("En", Functions.LPLanguage);
    }

    [Fact]
    public void EnableDropOffPathIsOffOnlyForListedPublishers()
    {
        Web.Request();

        // p5 and p6 switch the drop-off path off, while any other ID, even an empty one, leaves it
        // on.
        Assert.False(Functions.EnableDropOffPath("p6"));
        Assert.False(Functions.EnableDropOffPath("p5"));
        Assert.True(Functions.EnableDropOffPath("p1"));
        Assert.True(Functions.EnableDropOffPath(""));
    }
}
