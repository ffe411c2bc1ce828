using MySqlConnector;

/// <summary>Reads and prepares rows in MariaDB directly, to check what the code's calls wrote.</summary>
public static class Db
{
    const string Connection = "Server=127.0.0.1;Port=3306;Database=backend;User ID=backend;Password=backend;";

    public static object Scalar(string sql, params object[] values)
    {
        using (var connection = new MySqlConnection(Connection))
        {
            connection.Open();
            var command = new MySqlCommand(sql, connection);
            foreach (object value in values)
                command.Parameters.Add(new MySqlParameter { Value = value });
            return command.ExecuteScalar();
        }
    }
}

/// <summary>A visit tracked the way a landing page tracks it.</summary>
public static class Visit
{
    public static int New(string query = "PID=p1")
    {
        var context = Web.Request(query);
        var table = Functions.TrackVisit("1", "session-1", "http://shop.example/", "127.0.0.1", "test browser", "",
            query, context.Request.QueryString);
        return System.Convert.ToInt32(table.Rows[0]["VisitID"]);
    }
}
