/*
 * Calls SQLServer's execute and read methods directly, passing procedure calls as plain command
 * text, and checks row counts, first-table results, readers, scalars, data sets and the errors
 * raised on bad calls. A new instance per test means the constructor's request setup and
 * connection-string lookup run before every test.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;

public class DataAccessTests
{
    readonly SQLServer objdb = new SQLServer();
    readonly string conn;

    public DataAccessTests()
    {
        Web.Request();
        conn = Functions.GetDBConn();
    }

    [Fact]
    public void ExecNonQueryReturnsTheRowsAffected()
    {
        // The doubled quote inside the command text is stored as a single apostrophe, and the
        // insert affects one row.
        Assert.Equal(1, objdb.ExecNonQuery("proc_InsertCRMLog 7, 'Ping', 'req', 200, 'OK', NULL, 'it''s fine', 'g-1'", conn));
        Assert.Equal("it's fine", Db.Scalar("SELECT ResponseString FROM CRMLog WHERE GUID = ?", "g-1"));
        // No publisher row has ID -1, so nothing is updated and the count is 0.
        Assert.Equal(0, objdb.ExecNonQuery("proc_UpdatePublisherPixel -1, 'p', 'Default', 'u', 'img', 'Live'", conn));
    }

    [Fact]
    public void GetDataTableGivesTheFirstTableOrNull()
    {
        DataTable table = objdb.GetDataTable("Select_ErrorMessages 'ValidationFN'", conn);
        Assert.Equal("- First name is missing or invalid.", table.Rows[0]["MessageText_En"]);

        // A procedure that returns no result set gives null, not an empty table.
        Assert.Null(objdb.GetDataTable("proc_TrackObjectHover 1, 2, 3, 4", conn));
    }

    [Fact]
    public void ReaderScalarAndDataSetReadTheProceduresRows()
    {
        // This read goes through the GetEComm connection rather than conn, and the using block
        // disposes of the reader.
        using (SqlDataReader reader = objdb.GetDataReader("GetCounties", Functions.GetEComm()))
        {
            Assert.True(reader.Read());
            Assert.Equal("Cornwall", reader["CountyName"]);
            Assert.IsType<int>(reader["CountyID"]);
        }

        Assert.Equal("- Last name is missing or invalid.", objdb.GetScalar("Select_ErrorMessages 'ValidationLN'", conn));

        DataSet data = objdb.GetDataSet("proc_GetSalePriceWithSaleProcessDetail 1, 'SAVE10'", conn);
        Assert.Single(data.Tables);
        // Prices come back as decimal, so the literals carry the m suffix for Equal to match.
        Assert.Equal(19.95m, data.Tables[0].Rows[0]["ProductPrice"]);
        Assert.Equal(4.95m, data.Tables[0].Rows[0]["ShippingPrice"]);
    }

    [Fact]
    public void AnUnknownProcedureRaisesSqlException()
    {
        var ex = Assert.Throws<SqlException>(() => objdb.GetDataTable("proc_NoSuchProcedure 1", conn));
        Assert.Contains("proc_NoSuchProcedure", ex.Message);
        // Passing text where the procedure expects a number also surfaces as a SqlException rather
        // than a zero count.
        Assert.Throws<SqlException>(() => objdb.ExecNonQuery("proc_InsertOmsLog 'not a number', 'x', 1, 'x', 'x', 'x'", conn));
    }
}
