/*
 * Runs raw SQL command text against SQL Server through ADO.NET SqlClient. Each call opens its own
 * connection, from the stored or the passed connection string, and sets the shared Timeout as the
 * command timeout. The non-query and scalar calls close that connection in a finally block, while
 * the reader call hands it to the caller through the returned reader. FormatSql turns a string
 * into a SQL literal for building such command text.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;



public class SQLServer
{
    private string m_sConnectionString = "";

    /// <summary>
    /// Seconds, applied to each command created here; set it before the call for it to take effect.
    /// </summary>
    private int m_iTimeout = 120;

    public int Timeout
    {
        get => m_iTimeout;
        set => m_iTimeout = value;
    }

    public string ConnectionString
    {
        get => m_sConnectionString;
        set => m_sConnectionString = value;
    }

    public SQLServer(string p_sConnectionString)
    {
        ConnectionString = p_sConnectionString;
    }

    public SQLServer()
    {
    }

    /// <summary>
    /// This overload uses ConnectionString, so that must already be set through the constructor or
    /// the property.
    /// </summary>
    public virtual long ExecNonQuery(string psCommandText)
    {
        return ExecNonQuery(psCommandText, ConnectionString);
    }

    public virtual long ExecNonQuery(string psCommandText, string psConnectionString)
    {
        var oSqlCommand = new SqlCommand(psCommandText, new SqlConnection(psConnectionString));
        oSqlCommand.CommandTimeout = m_iTimeout;

        oSqlCommand.Connection.Open();
        long lRows;
        try
        {
            // Rows affected, widened from int; SQL Server reports -1 for statements that return no
            // count.
            lRows = oSqlCommand.ExecuteNonQuery();
        }
        finally
        {
            oSqlCommand.Connection.Close();
        }
        return lRows;
    }
    
    public virtual SqlDataReader GetDataReader(string psCommandText)
    {
        return GetDataReader(psCommandText, ConnectionString);
    }

    public virtual SqlDataReader GetDataReader(string psCommandText, string psConnectionString)
    {
        var oSqlCommand = new SqlCommand(psCommandText, new SqlConnection(psConnectionString));
        oSqlCommand.CommandTimeout = m_iTimeout;

        oSqlCommand.Connection.Open();
        SqlDataReader oSqlReader;
        try
        {
            // With CloseConnection, closing or disposing the returned reader also closes the
            // connection, so the caller owns both.
            oSqlReader = oSqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
        }
        catch
        {
            oSqlCommand.Connection.Close();
            throw;
        }
        return oSqlReader;
    }

    public virtual object GetScalar(string psCommandText, string psConnectionString)
    {
        var oSqlCommand = new SqlCommand(psCommandText, new SqlConnection(psConnectionString));
        oSqlCommand.CommandTimeout = m_iTimeout;
        oSqlCommand.Connection.Open();
        object oRetval;
        try
        {
            // First column of the first row, or null when the query returns no rows.
            oRetval = oSqlCommand.ExecuteScalar();
        }
        finally
        {
            oSqlCommand.Connection.Close();
        }
        return oRetval;
    }

    public virtual DataSet GetDataSet(string psCommandText, string psConnectionString)
    {
        // The adapter opens and closes its own connection during Fill.
        var oDataAdapter = new SqlDataAdapter(psCommandText, psConnectionString);
        var oDataSet = new DataSet();
        oDataAdapter.SelectCommand.CommandTimeout = m_iTimeout;
        oDataAdapter.Fill(oDataSet);
        return oDataSet;
    }

    public virtual DataTable GetDataTable(string psCommandText, string psConnectionString)
    {
        var data = GetDataSet(psCommandText, psConnectionString);
        // Only the first result set is returned, or null when the command produced none.
        if (data.Tables.Count > 0)
        {
            return data.Tables[0];
        }

        return null;
    }

    /// <summary>
    /// Null or empty input, and the text of int.MinValue, become NULL. With pbNumber,
    /// invariant-culture numbers such as "3.5" or "1e3" pass unquoted. Any other text is wrapped in
    /// single quotes with inner quotes doubled, so O'Brien becomes 'O''Brien'.
    /// </summary>
    public virtual string FormatSql(string psParam, bool pbNumber)
    {
        if (string.IsNullOrEmpty(psParam))
            return "NULL";
        if (Convert.IsDBNull(psParam))
            return "''";
        if (psParam.Length == 0)
            return "''";
        if (psParam == Convert.ToString(int.MinValue))
            return "NULL";
        if (pbNumber && double.TryParse(psParam, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            return psParam;
        
        if (pbNumber == false || true)
        {
            return "'" + psParam.Replace("'", "''") + "'";
        }

        return psParam;
    }
    public enum ExecCommandType
    {
        SelectCommand,
        InserCommand,
        UpdateCommand,
        DeleteCommand
    }

}
