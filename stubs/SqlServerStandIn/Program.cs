// Stand-in for Microsoft SQL Server, which cannot run here. A small TDS listener (default
// 127.0.0.1:1433, STANDIN_PORT to change) that hands every login, batch, sp_executesql call and
// transaction request on to MariaDB (MARIADB_HOST, default 127.0.0.1:3306) through MySqlConnector,
// translating only the T-SQL that TransferData's own SQL uses.
using System.Buffers.Binary;
using System.Data.Common;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

int port = int.Parse(Environment.GetEnvironmentVariable("STANDIN_PORT") ?? "1433");
// This stub binds to the loopback address only, while SQL Server can be set to accept remote
// connections.
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new TdsSession(client).Run());
}

class TdsSession(TcpClient client)
{
    readonly NetworkStream net = client.GetStream();
    MySqlConnection db;
    MySqlTransaction tx;
    string loginDb;
    long txId;

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, status, msg) = ReadMessage();
                if (msg == null) break;
                // The reset-connection flag only rolls back an open transaction here. SQL Server
                // also resets the rest of the session state, such as SET options and the current
                // database.
                if ((status & 0x08) != 0 && tx != null) { tx.Rollback(); tx = null; }
                switch (type)
                {
                    case 0x12: Send(PreLoginReply()); break;
                    case 0x10: Send(Login(msg)); break;
                    case 0x01: Send(Batch(Encoding.Unicode.GetString(msg, SkipHeaders(msg), msg.Length - SkipHeaders(msg)), null, false)); break;
                    case 0x03: Send(Rpc(msg)); break;
                    case 0x0E: Send(TransactionRequest(msg)); break;
                    case 0x06: var t = new Tokens(); t.Done(0x20, 0, 0xFD); Send(t.ToArray()); break;
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db?.Dispose(); client.Dispose(); }
    }

    (byte, byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        byte type = 0, status = 0, first = 0;
        var head = new byte[8];
        do
        {
            if (!ReadExactly(head)) return (0, 0, null);
            type = head[0]; status = head[1];
            if (body.Length == 0) first = status;
            var data = new byte[BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(2)) - 8];
            if (!ReadExactly(data)) return (0, 0, null);
            body.Write(data);
        } while ((status & 0x01) == 0);
        return (type, first, body.ToArray());
    }

    bool ReadExactly(byte[] buffer)
    {
        try { net.ReadExactly(buffer); return true; } catch (EndOfStreamException) { return false; }
    }

    void Send(byte[] payload)
    {
        const int max = 4096 - 8;
        byte packet = 1;
        for (int off = 0; off < payload.Length || off == 0; off += max)
        {
            int len = Math.Min(max, payload.Length - off);
            var head = new byte[8];
            head[0] = 0x04;
            head[1] = (byte)(off + len >= payload.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(head.AsSpan(2), (ushort)(len + 8));
            head[6] = packet++;
            net.Write(head);
            net.Write(payload, off, len);
            if (payload.Length == 0) break;
        }
    }

    /// <summary>
    /// A client that requires an encrypted connection cannot connect, whereas SQL Server can
    /// negotiate TLS.
    /// </summary>
    static byte[] PreLoginReply()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator.
        byte[][] values = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        var ms = new MemoryStream();
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            ms.WriteByte((byte)i);
            ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
            ms.WriteByte(0); ms.WriteByte((byte)values[i].Length);
            offset += values[i].Length;
        }
        ms.WriteByte(0xFF);
        foreach (var v in values) ms.Write(v);
        return ms.ToArray();
    }

    byte[] Login(byte[] m)
    {
        string Field(int at, bool password = false)
        {
            int off = BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(at)), len = BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(at + 2)) * 2;
            var bytes = m.AsSpan(off, len).ToArray();
            if (password)
                for (int i = 0; i < bytes.Length; i++) { int b = bytes[i] ^ 0xA5; bytes[i] = (byte)((b << 4 | b >> 4) & 0xFF); }
            return Encoding.Unicode.GetString(bytes);
        }
        // Only the database, user name and password are taken from the login record; every other
        // field is ignored. The packet size is always announced as 4096 rather than negotiated as
        // SQL Server does.
        loginDb = Field(68);
        var host = (Environment.GetEnvironmentVariable("MARIADB_HOST") ?? "127.0.0.1:3306").Split(':');
        var csb = new MySqlConnectionStringBuilder
        {
            Server = host[0], Port = uint.Parse(host[1]), UserID = Field(40), Password = Field(44, true),
            Database = loginDb, SslMode = MySqlSslMode.None, Pooling = false, ConvertZeroDateTime = true
        };
        var t = new Tokens();
        try
        {
            db = new MySqlConnection(csb.ConnectionString);
            db.Open();
        }
        catch (Exception e)
        {
            t.Error(18456, "Login failed: " + e.Message, 14);
            t.Done(0x02, 0, 0xFD);
            return t.ToArray();
        }
        t.EnvChange(1, loginDb);
        t.EnvChangeBytes(7, Tokens.Collation, Array.Empty<byte>());
        t.EnvChange(4, "4096");
        var ack = new Tokens();
        ack.Byte(1); ack.Bytes(0x74, 0x00, 0x00, 0x04); ack.BVarChar("Microsoft SQL Server"); ack.Bytes(11, 0, 0, 0);
        t.Byte(0xAD); t.UShort((ushort)ack.Length); t.Bytes(ack.ToArray());
        t.Done(0, 0, 0xFD);
        return t.ToArray();
    }

    static int SkipHeaders(byte[] m) => BinaryPrimitives.ReadInt32LittleEndian(m);

    byte[] TransactionRequest(byte[] m)
    {
        int p = SkipHeaders(m);
        int request = BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(p));
        var t = new Tokens();
        var id = new byte[8];
        if (request == 5)
        {
            tx = db.BeginTransaction();
            BinaryPrimitives.WriteInt64LittleEndian(id, ++txId);
            t.EnvChangeBytes(8, id, Array.Empty<byte>());
        }
        else if (request == 7 || request == 8)
        {
            if (request == 7) tx?.Commit(); else tx?.Rollback();
            tx = null;
            BinaryPrimitives.WriteInt64LittleEndian(id, txId);
            t.EnvChangeBytes((byte)(request == 7 ? 9 : 10), Array.Empty<byte>(), id);
        }
        t.Done(0, 0, 0xFD);
        return t.ToArray();
    }

    byte[] Rpc(byte[] m)
    {
        var r = new Reader(m) { Pos = SkipHeaders(m) };
        // Only procedures called by id are accepted. A call by procedure name throws and ends the
        // session, where SQL Server would run the procedure.
        if (r.UShort() == 0xFFFF) r.UShort(); else throw new NotSupportedException("named procedure");
        r.UShort();
        string sql = null;
        var parameters = new List<MySqlParameter>();
        for (int i = 0; r.Pos < m.Length; i++)
        {
            string name = r.BVarChar();
            r.Byte();
            object value = r.TypedValue();
            // The second parameter, the declaration list, is skipped, so MariaDB gets the values
            // without their declared types. Output parameters are never returned, unlike with SQL
            // Server.
            if (i == 0) sql = (string)value;
            else if (i > 1) parameters.Add(new MySqlParameter(name, value is string s ? IsoDate(s) ?? s : value));
        }
        return Batch(sql, parameters, true);
    }

    byte[] Batch(string sql, List<MySqlParameter> parameters, bool rpc)
    {
        var t = new Tokens();
        ushort doneToken = (ushort)(rpc ? 0xFF : 0xFD);
        var statements = Translate(sql);
        try
        {
            if (statements.Count == 0) t.Done(0, 0, doneToken);
            for (int i = 0; i < statements.Count; i++)
            {
                ushort more = (ushort)(i < statements.Count - 1 ? 0x01 : 0);
                using var cmd = new MySqlCommand(statements[i], db, tx);
                if (parameters != null) foreach (var p in parameters) cmd.Parameters.Add(p.Clone());
                using var reader = cmd.ExecuteReader();
                if (reader.FieldCount == 0) { t.Done((ushort)(more | 0x10), reader.RecordsAffected, doneToken); continue; }
                var columns = reader.GetColumnSchema();
                t.ColMetadata(columns);
                long rows = 0;
                while (reader.Read()) { t.Row(reader, columns); rows++; }
                t.Done((ushort)(more | 0x10), rows, doneToken);
            }
        }
        catch (MySqlException e)
        {
            // Every MariaDB error is reported with number 50000 and severity 16, so callers never
            // see SQL Server's own error numbers. Other exception types end the whole session.
            t.Error(50000, e.Message, 16);
            t.Done(0x02, 0, doneToken);
        }
        if (rpc) { t.Byte(0x79); t.Int(0); t.Done(0, 0, 0xFE); }
        return t.ToArray();
    }

    static readonly Regex Usa = new(@"^(\d{1,2})/(\d{1,2})/(\d{4})(?: (\d{1,2}):(\d{2})(?::(\d{2}))?(?: ?([AP]M))?)?$");

    /// <summary>m/d/yyyy [h:mm[:ss] [AM|PM]] text as ISO text, or null for any other text.</summary>
    static string IsoDate(string s)
    {
        var m = Usa.Match(s.Trim());
        if (!m.Success) return null;
        int hour = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0;
        if (m.Groups[7].Value == "PM" && hour < 12) hour += 12;
        if (m.Groups[7].Value == "AM" && hour == 12) hour = 0;
        return $"{m.Groups[3].Value}-{int.Parse(m.Groups[1].Value):00}-{int.Parse(m.Groups[2].Value):00} {hour:00}:{(m.Groups[5].Success ? m.Groups[5].Value : "00")}:{(m.Groups[6].Success ? m.Groups[6].Value : "00")}";
    }

    /// <summary>Splits a batch on ';' and rewrites the T-SQL that the program uses for MariaDB.</summary>
    static List<string> Translate(string sql)
    {
        var statements = new List<string>();
        var sb = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'')
            {
                int end = i + 1;
                while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\''))) end += sql[end] == '\'' ? 2 : 1;
                string literal = sql.Substring(i + 1, Math.Max(0, end - i - 1));
                string iso = IsoDate(literal);
                sb.Append('\'').Append(iso ?? literal).Append('\'');
                i = end;
            }
            else if (c == '[') sb.Append('`');
            else if (c == ']') sb.Append('`');
            else if (c == ';') { statements.Add(sb.ToString()); sb.Clear(); }
            else sb.Append(c);
        }
        statements.Add(sb.ToString());
        var result = new List<string>();
        foreach (var raw in statements)
        {
            string s = raw.Trim();
            // SET IDENTITY_INSERT is dropped instead of run. MariaDB accepts explicit
            // auto-increment values whether or not it was switched on, while SQL Server rejects
            // them when it is off.
            if (s.Length == 0 || Regex.IsMatch(s, @"^set\s+IDENTITY_INSERT\b", RegexOptions.IgnoreCase)) continue;
            s = Regex.Replace(s, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bGETDATE\(\)", "NOW()", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"`?\bSysDatabases\b`?", "(SELECT SCHEMA_NAME AS Name FROM information_schema.SCHEMATA) AS SysDatabases", RegexOptions.IgnoreCase);
            result.Add(s);
        }
        return result;
    }
}

/// <summary>Reads the parameter values of an RPC request.</summary>
class Reader(byte[] m)
{
    public int Pos;
    public byte Byte() => m[Pos++];
    public ushort UShort() { var v = BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(Pos)); Pos += 2; return v; }
    public byte[] Take(int n) { var v = m.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string BVarChar() => Encoding.Unicode.GetString(Take(Byte() * 2));

    public object TypedValue()
    {
        byte type = Byte();
        switch (type)
        {
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
            {
                ushort max = UShort();
                if (type != 0xA5 && type != 0xAD) Take(5);
                byte[] data;
                if (max == 0xFFFF)
                {
                    ulong total = BitConverter.ToUInt64(Take(8));
                    if (total == ulong.MaxValue) return DBNull.Value;
                    var ms = new MemoryStream();
                    for (int chunk; (chunk = BitConverter.ToInt32(Take(4))) != 0;) ms.Write(Take(chunk));
                    data = ms.ToArray();
                }
                else
                {
                    ushort len = UShort();
                    if (len == 0xFFFF) return DBNull.Value;
                    data = Take(len);
                }
                if (type == 0xA5 || type == 0xAD) return data;
                return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
            }
            case 0x6A: case 0x6C:
            {
                Byte(); Byte(); byte scale = Byte();
                int len = Byte();
                if (len == 0) return DBNull.Value;
                bool positive = Byte() == 1;
                var mag = new BigInteger(Take(len - 1), isUnsigned: true);
                decimal d = (decimal)mag / (decimal)Math.Pow(10, scale);
                return positive ? d : -d;
            }
            case 0x28:
            {
                int len = Byte();
                return len == 0 ? DBNull.Value : new DateTime(1, 1, 1).AddDays(Int24(Take(3)));
            }
            case 0x2A:
            {
                byte scale = Byte();
                int len = Byte();
                if (len == 0) return DBNull.Value;
                var time = Take(len - 3);
                ulong units = 0;
                for (int i = time.Length - 1; i >= 0; i--) units = units << 8 | time[i];
                return new DateTime(1, 1, 1).AddDays(Int24(Take(3))).AddTicks((long)(units * (ulong)Math.Pow(10, 7 - scale)));
            }
            default:
            {
                int max = Byte(), len = Byte();
                if (len == 0) return DBNull.Value;
                var b = Take(len);
                switch (type)
                {
                    case 0x26: return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b) : len == 4 ? BitConverter.ToInt32(b) : BitConverter.ToInt64(b);
                    case 0x68: return b[0] != 0;
                    case 0x6D: return len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
                    case 0x24: return new Guid(b);
                    case 0x6E: return (len == 4 ? BitConverter.ToInt32(b) : (long)BitConverter.ToUInt32(b, 4) | (long)BitConverter.ToInt32(b, 0) << 32) / 10000m;
                    case 0x6F:
                        return len == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
                    default: throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
                }
            }
        }
    }

    static int Int24(byte[] b) => b[0] | b[1] << 8 | b[2] << 16;
}

/// <summary>Writes TDS reply tokens.</summary>
class Tokens
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly MemoryStream ms = new();
    public long Length => ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void Byte(byte b) => ms.WriteByte(b);
    public void Bytes(params byte[] b) => ms.Write(b);
    public void UShort(ushort v) => Bytes(BitConverter.GetBytes(v));
    public void Int(int v) => Bytes(BitConverter.GetBytes(v));
    public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string value)
    {
        var v = Encoding.Unicode.GetBytes(value);
        Byte(0xE3); UShort((ushort)(3 + v.Length)); Byte(type); Byte((byte)value.Length); Bytes(v); Byte(0);
    }

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
    {
        Byte(0xE3); UShort((ushort)(3 + newValue.Length + oldValue.Length)); Byte(type);
        Byte((byte)newValue.Length); Bytes(newValue); Byte((byte)oldValue.Length); Bytes(oldValue);
    }

    public void Done(ushort status, long rows, ushort token)
    {
        Byte((byte)token); UShort(status); UShort(0xC1); Bytes(BitConverter.GetBytes(rows));
    }

    public void Error(int number, string message, byte severity)
    {
        var body = new Tokens();
        body.Int(number); body.Byte(1); body.Byte(severity);
        body.UShort((ushort)message.Length); body.Bytes(Encoding.Unicode.GetBytes(message));
        body.BVarChar("standin"); body.BVarChar(""); body.Int(1);
        Byte(0xAA); UShort((ushort)body.Length); Bytes(body.ToArray());
    }

    public void ColMetadata(IReadOnlyList<DbColumn> columns)
    {
        Byte(0x81); UShort((ushort)columns.Count);
        foreach (var c in columns)
        {
            Int(0); UShort(0x0009);
            var t = c.DataType;
            // Columns are described only by their .NET type, so every small integer type is sent
            // as a 4-byte integer, every decimal with precision 38, and all unmatched types as
            // unbounded Unicode text. SQL Server reports each column's declared type.
            if (t == typeof(bool)) Bytes(0x68, 1);
            else if (t == typeof(long) || t == typeof(ulong) || t == typeof(uint)) Bytes(0x26, 8);
            else if (t == typeof(int) || t == typeof(short) || t == typeof(ushort) || t == typeof(sbyte) || t == typeof(byte)) Bytes(0x26, 4);
            else if (t == typeof(double) || t == typeof(float)) Bytes(0x6D, 8);
            else if (t == typeof(decimal)) Bytes(0x6A, 17, 38, (byte)Math.Min(c.NumericScale ?? 0, 38));
            else if (t == typeof(DateTime)) Bytes(0x6F, 8);
            else if (t == typeof(Guid)) Bytes(0x24, 16);
            else if (t == typeof(byte[])) { Byte(0xA5); UShort(0xFFFF); }
            else { Byte(0xE7); UShort(0xFFFF); Bytes(Collation); }
            BVarChar(c.ColumnName);
        }
    }

    public void Row(DbDataReader r, IReadOnlyList<DbColumn> columns)
    {
        Byte(0xD1);
        for (int i = 0; i < columns.Count; i++)
        {
            var t = columns[i].DataType;
            bool isNull = r.IsDBNull(i);
            object v = isNull ? null : r.GetValue(i);
            if (t == typeof(bool)) { if (isNull) Byte(0); else Bytes(1, (byte)(Convert.ToBoolean(v) ? 1 : 0)); }
            else if (t == typeof(long) || t == typeof(ulong) || t == typeof(uint)) { if (isNull) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToInt64(v))); } }
            else if (t == typeof(int) || t == typeof(short) || t == typeof(ushort) || t == typeof(sbyte) || t == typeof(byte)) { if (isNull) Byte(0); else { Byte(4); Int(Convert.ToInt32(v)); } }
            else if (t == typeof(double) || t == typeof(float)) { if (isNull) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); } }
            else if (t == typeof(decimal))
            {
                if (isNull) { Byte(0); continue; }
                decimal d = (decimal)v;
                int scale = Math.Min(columns[i].NumericScale ?? 0, 38);
                var mag = BigInteger.Abs(new BigInteger(Math.Round(d, scale) * (decimal)Math.Pow(10, scale)));
                var bytes = new byte[16];
                mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                Byte(17); Byte((byte)(d < 0 ? 0 : 1)); Bytes(bytes);
            }
            else if (t == typeof(DateTime))
            {
                if (isNull) { Byte(0); continue; }
                var dt = (DateTime)v;
                Byte(8); Int((dt.Date - new DateTime(1900, 1, 1)).Days);
                Bytes(BitConverter.GetBytes((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3)));
            }
            else if (t == typeof(Guid)) { if (isNull) Byte(0); else { Byte(16); Bytes(((Guid)v).ToByteArray()); } }
            else
            {
                if (isNull) { Bytes(BitConverter.GetBytes(ulong.MaxValue)); continue; }
                var data = v is byte[] b ? b : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                Bytes(BitConverter.GetBytes((ulong)data.Length));
                if (data.Length > 0) { Int(data.Length); Bytes(data); }
                Int(0);
            }
        }
    }
}
