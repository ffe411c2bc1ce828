// SQL Server stand-in. SQL Server can't be had here, so this small TDS listener on 127.0.0.1 lets
// System.Data.SqlClient connect as to SQL Server (pre-login without encryption, login, SQL batches).
// Each batch must be `name arg, arg, ...`, the args as SQLServer.FormatSql writes them ('text' with ''
// for a quote, numbers, NULL); it runs as CALL name(?, ...) on MariaDB with the args as parameters and
// sends back every result set, the affected-row count and MariaDB's errors as TDS errors.
// It is not SQL Server: no T-SQL beyond that form is understood.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySqlConnector;

static class Program
{
    // The one place for the listening port and the MariaDB connection.
    const int Port = 1433;
    const string MariaDb = "Server=127.0.0.1;Port=3306;Database=backend;User ID=backend;Password=backend;";

    static void Main()
    {
        var listener = new TcpListener(IPAddress.Loopback, Port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + Port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new TdsSession(client.GetStream(), MariaDb).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection: TDS packets in, tokens out.</summary>
class TdsSession
{
    const byte SqlBatch = 0x01, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12, TabularResult = 0x04;
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly Stream m_oStream;
    readonly string m_sMariaDb;
    int m_iPacketSize = 4096;
    byte m_bPacketId;

    public TdsSession(Stream stream, string mariaDb)
    {
        m_oStream = stream;
        m_sMariaDb = mariaDb;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                byte[] message = ReadMessage(out byte type);
                if (message == null)
                    return;
                if (type == PreLogin)
                    Send(PreLoginResponse());
                else if (type == Login7)
                    Send(LoginResponse(message));
                else if (type == SqlBatch)
                    Send(RunBatch(message));
                else if (type == Attention)
                    Send(Done(DoneAttention, 0, 0));
                else
                    Send(Error(0, "The stand-in takes SQL batches only.", Done(DoneError, 0, 0)));
            }
        }
        catch (IOException)
        {
        }
        finally
        {
            m_oStream.Dispose();
        }
    }

    #region Packets

    byte[] ReadMessage(out byte type)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadExactly(header))
                return null;
            type = header[0];
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExactly(body))
                return null;
            message.Write(body, 0, body.Length);
            if ((header[1] & 0x01) != 0)
                return message.ToArray();
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
        {
            n = m_oStream.Read(buffer, read, buffer.Length - read);
            if (n == 0)
                return false;
        }
        return true;
    }

    void Send(byte[] message)
    {
        int chunk = m_iPacketSize - 8;
        for (int offset = 0; offset < message.Length || offset == 0; offset += chunk)
        {
            int length = Math.Min(chunk, message.Length - offset);
            bool last = offset + length >= message.Length;
            var packet = new byte[length + 8];
            packet[0] = TabularResult;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)(packet.Length >> 8);
            packet[3] = (byte)packet.Length;
            packet[6] = ++m_bPacketId;
            Array.Copy(message, offset, packet, 8, length);
            m_oStream.Write(packet, 0, packet.Length);
            if (last)
                break;
        }
        m_oStream.Flush();
    }

    #endregion

    #region Login

    static byte[] PreLoginResponse()
    {
        // Options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then their data.
        byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        var w = new MemoryStream();
        int offset = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++)
        {
            w.Write(new[] { (byte)i, (byte)(offset >> 8), (byte)offset, (byte)0, (byte)data[i].Length }, 0, 5);
            offset += data[i].Length;
        }
        w.WriteByte(0xFF);
        foreach (byte[] d in data)
            w.Write(d, 0, d.Length);
        return w.ToArray();
    }

    /// <summary>
    /// Every login is accepted without checking the user name or password, unlike SQL Server, which
    /// rejects a wrong login with error 18456.
    /// </summary>
    byte[] LoginResponse(byte[] login)
    {
        int requested = BitConverter.ToInt32(login, 8);
        var w = new BinaryWriter(new MemoryStream());

        // The current database is always reported as "backend", whatever database the login asked
        // for, where SQL Server switches to the requested one.
        EnvChange(w, 1, BVarChar("backend"), BVarChar("master"));
        EnvChange(w, 7, Prefixed(Collation), new byte[] { 0 });

        var ack = new BinaryWriter(new MemoryStream());
        ack.Write((byte)1);
        ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        ack.Write(BVarChar("SQL Server stand-in"));
        ack.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        WriteToken(w, 0xAD, ((MemoryStream)ack.BaseStream).ToArray());

        if (requested >= 512 && requested <= 32767)
        {
            EnvChange(w, 4, BVarChar(requested.ToString()), BVarChar(m_iPacketSize.ToString()));
            m_iPacketSize = requested;
        }
        w.Write(Done(0, 0, 0));
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
    {
        var body = new byte[1 + newValue.Length + oldValue.Length];
        body[0] = type;
        newValue.CopyTo(body, 1);
        oldValue.CopyTo(body, 1 + newValue.Length);
        WriteToken(w, 0xE3, body);
    }

    static void WriteToken(BinaryWriter w, byte token, byte[] body)
    {
        w.Write(token);
        w.Write((ushort)body.Length);
        w.Write(body);
    }

    static byte[] BVarChar(string s)
    {
        return Prefixed(Encoding.Unicode.GetBytes(s), s.Length);
    }

    static byte[] Prefixed(byte[] bytes, int length = -1)
    {
        var result = new byte[bytes.Length + 1];
        result[0] = (byte)(length < 0 ? bytes.Length : length);
        bytes.CopyTo(result, 1);
        return result;
    }

    #endregion

    #region Batches

    byte[] RunBatch(byte[] message)
    {
        // ALL_HEADERS first: its total length, then the batch text in UCS-2.
        int headers = BitConverter.ToInt32(message, 0);
        string text = Encoding.Unicode.GetString(message, headers, message.Length - headers);
        var w = new BinaryWriter(new MemoryStream());
        try
        {
            List<object> args = Batch.Parse(text, out string name);
            using (var connection = new MySqlConnection(m_sMariaDb))
            {
                connection.Open();
                var command = new MySqlCommand("CALL `" + name + "`(" + string.Join(", ", args.ConvertAll(a => "?")) + ")", connection);
                foreach (object arg in args)
                    command.Parameters.Add(new MySqlParameter { Value = arg });
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount > 0)
                            WriteResultSet(w, reader);
                    }
                    while (reader.NextResult());
                    int affected = reader.RecordsAffected;
                    w.Write(Done(affected >= 0 ? DoneCount : (ushort)0, 0xC3, Math.Max(affected, 0)));
                }
            }
        }
        catch (Exception ex) when (ex is MySqlException || ex is FormatException)
        {
            // MariaDB's own error numbers are passed through unchanged, so they differ from SQL
            // Server's: a duplicate key comes back as 1062 here, where SQL Server sends 2627.
            int number = ex is MySqlException my ? my.Number : 102;
            w.Write(Error(number, ex.Message, Done(DoneError, 0, 0)));
        }
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    static void WriteResultSet(BinaryWriter w, MySqlDataReader reader)
    {
        var columns = new Column[reader.FieldCount];
        var schema = reader.GetColumnSchema();
        w.Write((byte)0x81);
        w.Write((ushort)columns.Length);
        for (int i = 0; i < columns.Length; i++)
        {
            columns[i] = Column.For(reader.GetFieldType(i), schema[i].NumericScale ?? 0);
            w.Write(0);                 // user type
            w.Write((ushort)0x0009);    // nullable, updateable unknown
            w.Write(columns[i].TypeInfo);
            w.Write(BVarChar(reader.GetName(i)));
        }

        long rows = 0;
        while (reader.Read())
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < columns.Length; i++)
                columns[i].Write(w, reader.IsDBNull(i) ? null : reader.GetValue(i));
            rows++;
        }
        w.Write(Done(DoneMore | DoneCount, 0xC1, rows));
    }

    static byte[] Done(ushort status, ushort command, long rows)
    {
        var w = new BinaryWriter(new MemoryStream());
        w.Write((byte)0xFD);
        w.Write(status);
        w.Write(command);
        w.Write(rows);
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    static byte[] Error(int number, string text, byte[] done)
    {
        var body = new BinaryWriter(new MemoryStream());
        body.Write(number);
        body.Write((byte)1);            // state
        body.Write((byte)16);           // class: an error the user can correct
        body.Write((ushort)text.Length);
        body.Write(Encoding.Unicode.GetBytes(text));
        body.Write(BVarChar("stand-in"));
        body.Write(BVarChar(""));
        body.Write(1);                  // line
        var w = new BinaryWriter(new MemoryStream());
        WriteToken(w, 0xAA, ((MemoryStream)body.BaseStream).ToArray());
        w.Write(done);
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    #endregion
}

/// <summary>A column's TDS type and how its values are written.</summary>
class Column
{
    public byte[] TypeInfo;
    public Action<BinaryWriter, object> Write;

    public static Column For(Type type, int scale)
    {
        if (type == typeof(bool))
            return Fixed(new byte[] { 0x68, 1 }, (w, v) => w.Write(Convert.ToBoolean(v)));
        if (type == typeof(int) || type == typeof(short) || type == typeof(sbyte) || type == typeof(byte) || type == typeof(ushort))
            return Fixed(new byte[] { 0x26, 4 }, (w, v) => w.Write(Convert.ToInt32(v)));
        if (type == typeof(long) || type == typeof(uint) || type == typeof(ulong))
            return Fixed(new byte[] { 0x26, 8 }, (w, v) => w.Write(Convert.ToInt64(v)));
        if (type == typeof(double) || type == typeof(float))
            return Fixed(new byte[] { 0x6D, 8 }, (w, v) => w.Write(Convert.ToDouble(v)));
        // Precision is always sent as 38 and only the scale follows the column, whereas SQL Server
        // reports each decimal column's declared precision.
        if (type == typeof(decimal))
            return new Column { TypeInfo = new byte[] { 0x6A, 17, 38, (byte)scale }, Write = (w, v) => WriteDecimal(w, v, scale) };
        if (type == typeof(DateTime))
            return Fixed(new byte[] { 0x6F, 8 }, (w, v) =>
            {
                DateTime d = (DateTime)v;
                w.Write((d.Date - new DateTime(1900, 1, 1)).Days);
                w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
            });

        // Everything else as nvarchar(max) text, sent in PLP chunks.
        return new Column
        {
            TypeInfo = new byte[] { 0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34 },
            Write = (w, v) =>
            {
                if (v == null)
                {
                    w.Write(ulong.MaxValue);
                    return;
                }
                // Convert.ToString gives a byte[] as its type name and a Guid as its text, so
                // binary and GUID columns reach the client as strings, unlike SQL Server, which
                // sends varbinary and uniqueidentifier values.
                byte[] bytes = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                w.Write((ulong)bytes.Length);
                if (bytes.Length > 0)
                {
                    w.Write(bytes.Length);
                    w.Write(bytes);
                }
                w.Write(0);
            }
        };
    }

    static Column Fixed(byte[] typeInfo, Action<BinaryWriter, object> write)
    {
        byte length = typeInfo[1];
        return new Column
        {
            TypeInfo = typeInfo,
            Write = (w, v) =>
            {
                w.Write(v == null ? (byte)0 : length);
                if (v != null)
                    write(w, v);
            }
        };
    }

    static void WriteDecimal(BinaryWriter w, object v, int scale)
    {
        if (v == null)
        {
            w.Write((byte)0);
            return;
        }
        decimal d = Math.Round(Convert.ToDecimal(v), scale);
        decimal unscaled = decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, scale));
        int[] bits = decimal.GetBits(unscaled);
        w.Write((byte)17);
        w.Write((byte)(d < 0 ? 0 : 1));
        w.Write(bits[0]);
        w.Write(bits[1]);
        w.Write(bits[2]);
        w.Write(0);
    }
}

/// <summary>The one batch form: a procedure name, then literal arguments separated by commas.</summary>
static class Batch
{
    public static List<object> Parse(string text, out string name)
    {
        int i = 0;
        SkipSpace(text, ref i);
        int start = i;
        while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
            i++;
        name = text.Substring(start, i - start);
        if (name.Length == 0)
            throw new FormatException("Expected a procedure name: " + text);

        var args = new List<object>();
        SkipSpace(text, ref i);
        while (i < text.Length)
        {
            if (args.Count > 0)
            {
                if (text[i] != ',')
                    throw new FormatException("Expected ',' at " + i + ": " + text);
                i++;
                SkipSpace(text, ref i);
            }
            args.Add(ReadLiteral(text, ref i));
            SkipSpace(text, ref i);
        }
        return args;
    }

    static object ReadLiteral(string text, ref int i)
    {
        if (i < text.Length && text[i] == '\'')
        {
            var value = new StringBuilder();
            for (i++; i < text.Length; i++)
            {
                if (text[i] == '\'')
                {
                    if (i + 1 < text.Length && text[i + 1] == '\'')
                        i++;
                    else
                    {
                        i++;
                        return value.ToString();
                    }
                }
                value.Append(text[i]);
            }
            throw new FormatException("Unclosed quotation mark: " + text);
        }

        int start = i;
        while (i < text.Length && text[i] != ',' && !char.IsWhiteSpace(text[i]))
            i++;
        string token = text.Substring(start, i - start);
        if (token.Equals("NULL", StringComparison.OrdinalIgnoreCase))
            return DBNull.Value;
        if (long.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long integer))
            return integer;
        if (decimal.TryParse(token, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number))
            return number;
        if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out double real))
            return real;
        throw new FormatException("Not a literal: '" + token + "' in " + text);
    }

    static void SkipSpace(string text, ref int i)
    {
        while (i < text.Length && char.IsWhiteSpace(text[i]))
            i++;
    }
}
