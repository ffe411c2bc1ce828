/*
 * Checks how SQLServer.FormatSql turns a value into a SQL literal. Null, empty and int.MinValue
 * give NULL. A true second argument leaves numbers bare. Anything else is quoted, with embedded
 * single quotes doubled.
 */
using Xunit;

public class SqlServerTests
{
    [Fact]
    public void FormatSqlWritesLiterals()
    {
        var objdb = new SQLServer();

        Assert.Equal("NULL", objdb.FormatSql(null, false));
        Assert.Equal("NULL", objdb.FormatSql("", true));
        Assert.Equal("NULL", objdb.FormatSql(int.MinValue.ToString(), true));
        Assert.Equal("42", objdb.FormatSql("42", true));
        Assert.Equal("1.5E3", objdb.FormatSql("1.5E3", true));
        Assert.Equal("'42'", objdb.FormatSql("42", false));
        Assert.Equal("'abc'", objdb.FormatSql("abc", true));
        Assert.Equal("'O''Neil'", objdb.FormatSql("O'Neil", false));
    }
}
