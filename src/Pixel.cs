/*
 * Reads and writes publisher pixel rows by building stored-procedure calls as text. Each method
 * appends the procedure name, then its arguments passed through SQLServer.FormatSql and joined by
 * ", ", and runs the result on the connection from Functions.GetDBConn. Failures are reported
 * through Functions.SendException and turned into an empty table or 0. An error therefore looks
 * the same to callers as an empty result or a result of 0.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Configuration;

public class Pixel
{
    /// <summary>
    /// Arguments are positional: the order of the appends must match the procedure's parameter
    /// order. For example, three values a, b and c give "proc_GetPublisherPixel " followed by the
    /// formatted a, b and c, joined by ", ".
    /// </summary>
    public static DataTable GetPublisherPixel(string strPValue, string strPageType, string strVersionID)
    {
        StringBuilder strSQLBuilder = new StringBuilder();
        SQLServer objSQLServer = new SQLServer();

        strSQLBuilder.Append("proc_GetPublisherPixel ");
        // FormatSql gets false for text values; the integer values in the methods below get true.
        strSQLBuilder.Append(objSQLServer.FormatSql(strPValue, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strPageType, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strVersionID, false));
        
        try
        {
            return objSQLServer.GetDataTable(strSQLBuilder.ToString(), Functions.GetDBConn());
        }
        catch (Exception ex)
        {
            Functions.SendException(Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath), 0, ex, "Functions.GetOrderInfo");

            // A new empty table with no columns stands for any failure.
            return new DataTable();
        }
    }

    /// <summary>
    /// Sends the five values in the order listed and returns ExecNonQuery's result.
    /// </summary>
    public static long InsertPublisherPixel(string strPID, string strPageType, string strPixelURL, string strPixelType, string strMode)
    {
        StringBuilder strSQLBuilder = new StringBuilder();
        SQLServer objSQLServer = new SQLServer();

        strSQLBuilder.Append("proc_InsertPublisherPixel ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strPID, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strPageType, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strPixelURL, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strPixelType, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strMode, false));

        try
        {
            return objSQLServer.ExecNonQuery(strSQLBuilder.ToString(), Functions.GetDBConn());
        }
        catch (Exception ex)
        {
            Functions.SendException(Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath), 0, ex, "Functions.InsertPublisherPixel");
            // 0 is returned on failure.
            return 0;
        }
    }

    /// <summary>
    /// The three ids are converted to strings and formatted with true, and the two text values with
    /// false.
    /// </summary>
    public static long InsertPublisherPixelLog(int intPixelID, int intVisitID, int intStatusID, string strErrormsg, string FiredPixelString)
    {
        StringBuilder strSQLBuilder = new StringBuilder();
        SQLServer objSQLServer = new SQLServer();

        strSQLBuilder.Append("proc_InsertPublisherPixelLog ");
        strSQLBuilder.Append(objSQLServer.FormatSql(intPixelID.ToString(), true));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(intVisitID.ToString(), true));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(intStatusID.ToString(), true));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strErrormsg, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(FiredPixelString, false));

        try
        {
            // Returns ExecNonQuery's result, or 0 if it throws.
            return objSQLServer.ExecNonQuery(strSQLBuilder.ToString(), Functions.GetDBConn());
        }
        catch (Exception ex)
        {
            Functions.SendException(Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath), 0, ex, "Functions.InsertPublisherPixelLog");
            return 0;
        }
    }

    /// <summary>
    /// Takes the same values as the insert, with the pixel id added first as the leading argument.
    /// </summary>
    public static long UpdatePublisherPixel(int intPixelID, string strPID, string strPageType, string strPixelURL, string strPixelType, string strMode)
    {
        StringBuilder strSQLBuilder = new StringBuilder();
        SQLServer objSQLServer = new SQLServer();

        strSQLBuilder.Append("proc_UpdatePublisherPixel ");
        strSQLBuilder.Append(objSQLServer.FormatSql(intPixelID.ToString(), true));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strPID, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strPageType, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strPixelURL, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strPixelType, false));
        strSQLBuilder.Append(", ");
        strSQLBuilder.Append(objSQLServer.FormatSql(strMode, false));

        try
        {
            // Returns ExecNonQuery's result, or 0 if it throws.
            return objSQLServer.ExecNonQuery(strSQLBuilder.ToString(), Functions.GetDBConn());
        }
        catch (Exception ex)
        {
            Functions.SendException(Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath), 0, ex, "Functions.UpdatePulbisherPixel");
            return 0;
        }
    }
}
