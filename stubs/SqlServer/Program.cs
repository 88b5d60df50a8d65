// Stand-in for SQL Server, not the real server: it speaks as much TDS 7.4 as System.Data.SqlClient
// sends for this project, on 127.0.0.1, and hands the SQL to SQLite.
// Usage: SqlServer <port> <schema.sql>. Each start creates a fresh database from the schema script.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

int port = int.Parse(args[0]);
string file = Path.Combine(Path.GetTempPath(), $"sqlserver-stand-in-{port}.db");
File.Delete(file);
string connStr = "Data Source=" + file;
using (var db = new SqliteConnection(connStr))
{
    db.Open();
    var create = db.CreateCommand();
    create.CommandText = Session.Translate(File.ReadAllText(args[1]), db, null);
    create.ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new Session(client.GetStream(), connStr).Run()).Start();
}

class Session(NetworkStream net, string connStr)
{
    const string ServerName = "SQL Server stand-in";
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly SqliteConnection db = new(connStr);
    SqliteTransaction? tx;
    long txCount;

    // T-SQL that SQLite reads otherwise: IDENTITY columns, and an insert with no column list that leaves the identity out.
    public static string Translate(string sql, SqliteConnection db, SqliteTransaction? tx)
    {
        sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s+primary\s+key", "integer primary key autoincrement", RegexOptions.IgnoreCase);
        var insert = Regex.Match(sql, @"^\s*insert\s+into\s+(\w+)\s+values\b", RegexOptions.IgnoreCase);
        if (!insert.Success) return sql;
        var info = db.CreateCommand();
        info.Transaction = tx;
        info.CommandText = "select group_concat(iif(pk = 1 and type = 'INTEGER', null, name)), max(pk = 1 and type = 'INTEGER') from pragma_table_info($t)";
        info.Parameters.AddWithValue("$t", insert.Groups[1].Value);
        using var r = info.ExecuteReader();
        r.Read();
        return r.IsDBNull(1) || r.GetInt64(1) == 0 ? sql : $"insert into {insert.Groups[1].Value} ({r.GetString(0)}) values" + sql[insert.Length..];
    }

    public void Run()
    {
        using (db)
        using (net)
        {
            db.Open();
            try
            {
                while (true) Handle();
            }
            catch (Exception e)
            {
                if (e is not (EndOfStreamException or IOException)) Console.Error.WriteLine(e);
            }
        }
    }

    void Handle()
    {
        var (type, d) = Receive();
        var o = new MemoryStream();
        var w = new BinaryWriter(o, Encoding.Unicode);
        int p = type is 1 or 3 or 0x0E ? BitConverter.ToInt32(d, 0) : 0;
        switch (type)
        {
            case 0x12: // PRELOGIN: VERSION, and ENCRYPTION = not supported
                w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
                break;
            case 0x10: // LOGIN7
                // Any login is answered with success, without checking the user name or password,
                // unlike SQL Server, which rejects a bad login.
                EnvChange(w, 7, Collation, Array.Empty<byte>());
                w.Write((byte)0xAD);
                w.Write((ushort)(10 + ServerName.Length * 2));
                w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
                BVarChar(w, ServerName);
                w.Write(new byte[] { 16, 0, 0, 0 });
                Done(w, 0xFD, 0, 0);
                break;
            case 1: // SQL batch
                Execute(w, Encoding.Unicode.GetString(d, p, d.Length - p), new List<(string, object)>(), false);
                break;
            case 3: // RPC: sp_executesql @stmt, @params, then the named parameters
                p += BitConverter.ToUInt16(d, p) == 0xFFFF ? 6 : 4 + 2 * BitConverter.ToUInt16(d, p);
                var values = new List<(string, object)>();
                while (p < d.Length) values.Add(ReadParameter(d, ref p));
                Execute(w, (string)values[0].Item2, values.Skip(2).ToList(), true);
                break;
            case 0x0E: // transaction manager: 5 begin, 7 commit, 8 rollback
                int request = BitConverter.ToUInt16(d, p);
                var descriptor = BitConverter.GetBytes(request == 5 ? ++txCount : txCount);
                if (request == 5)
                {
                    tx = db.BeginTransaction();
                    EnvChange(w, 8, descriptor, Array.Empty<byte>());
                }
                else
                {
                    if (request == 7) tx?.Commit(); else tx?.Rollback();
                    tx = null;
                    EnvChange(w, request == 7 ? 9 : 10, Array.Empty<byte>(), descriptor);
                }
                Done(w, 0xFD, 0, 0);
                break;
            case 6: // attention
                // Only acknowledges the attention. Requests are handled one at a time here, so
                // nothing is cancelled, whereas SQL Server stops the running request.
                Done(w, 0xFD, 0x20, 0);
                break;
        }
        Send(o.ToArray());
    }

    (int, byte[]) Receive()
    {
        var message = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            net.ReadExactly(header);
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            net.ReadExactly(body);
            message.Write(body);
            if ((header[1] & 1) != 0) return (header[0], message.ToArray());
        }
    }

    void Send(byte[] data)
    {
        int off = 0;
        do
        {
            int n = Math.Min(4088, data.Length - off);
            bool last = off + n == data.Length;
            net.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 });
            net.Write(data, off, n);
            off += n;
        } while (off < data.Length);
    }

    static (string, object) ReadParameter(byte[] d, ref int p)
    {
        string name = Encoding.Unicode.GetString(d, p + 1, d[p] * 2);
        p += 2 + d[p] * 2; // name, status
        byte type = d[p++];
        object value = DBNull.Value;
        if (type == 0x26) // INTN
        {
            int len = d[p + 1];
            p += 2;
            if (len > 0) value = len == 8 ? BitConverter.ToInt64(d, p) : len == 4 ? BitConverter.ToInt32(d, p) : len == 2 ? BitConverter.ToInt16(d, p) : d[p];
            p += len;
        }
        else if (type == 0x63) // NTEXT
        {
            int len = BitConverter.ToInt32(d, p + 9);
            p += 13;
            if (len >= 0) value = Encoding.Unicode.GetString(d, p, len);
            p += Math.Max(len, 0);
        }
        else if (type == 0xE7 && BitConverter.ToUInt16(d, p) == 0xFFFF) // NVARCHAR(MAX), in PLP chunks
        {
            bool isNull = BitConverter.ToInt64(d, p + 7) == -1;
            p += 15;
            var text = new MemoryStream();
            for (int chunk; !isNull && (chunk = BitConverter.ToInt32(d, p)) != 0; p += 4 + chunk) text.Write(d, p + 4, chunk);
            if (!isNull) { p += 4; value = Encoding.Unicode.GetString(text.ToArray()); }
        }
        else if (type == 0xE7) // NVARCHAR
        {
            int len = BitConverter.ToUInt16(d, p + 7);
            p += 9;
            if (len != 0xFFFF) { value = Encoding.Unicode.GetString(d, p, len); p += len; }
        }
        else throw new NotSupportedException($"TDS type 0x{type:X2}");
        return (name, value);
    }

    void Execute(BinaryWriter w, string sql, List<(string, object)> parameters, bool rpc)
    {
        byte done = (byte)(rpc ? 0xFF : 0xFD);
        int more = rpc ? 1 : 0, status;
        long count = 0;
        try
        {
            using var cmd = db.CreateCommand();
            cmd.Transaction = tx;
            cmd.CommandText = Translate(sql, db, tx);
            foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, value);
            using var r = cmd.ExecuteReader();
            do
            {
                if (r.FieldCount > 0) WriteResult(w, r, done);
            } while (r.NextResult());
            r.Close();
            status = r.RecordsAffected >= 0 ? 0x10 : 0;
            count = Math.Max(r.RecordsAffected, 0);
        }
        catch (Exception e) when (e is SqliteException or InvalidOperationException)
        {
            // Every SQLite failure goes out with one fixed error number and SQLite's own message
            // text, whereas SQL Server gives each error its own number and wording.
            w.Write((byte)0xAA);
            var message = Encoding.Unicode.GetBytes(e.Message);
            w.Write((ushort)(4 + 1 + 1 + 2 + message.Length + 1 + 2 * ServerName.Length + 1 + 4));
            w.Write(50000);
            w.Write(new byte[] { 1, 16 });
            w.Write((ushort)(message.Length / 2));
            w.Write(message);
            BVarChar(w, ServerName);
            w.Write((byte)0);
            w.Write(1);
            status = 2;
        }
        Done(w, done, status | more, count);
        if (rpc) Done(w, 0xFE, status & 2, 0);
    }

    static void WriteResult(BinaryWriter w, SqliteDataReader r, byte done)
    {
        int n = r.FieldCount;
        var declared = Enumerable.Range(0, n).Select(i => r.GetDataTypeName(i)).ToArray();
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[n];
            r.GetValues(row);
            rows.Add(row);
        }
        // A column is int when its values are integers, or, with no values, when its declared type says so.
        var isInt = Enumerable.Range(0, n).Select(i => rows.Any(row => row[i] is long)
            ? rows.All(row => row[i] is long or DBNull)
            : declared[i].Contains("int", StringComparison.OrdinalIgnoreCase)).ToArray();
        w.Write((byte)0x81);
        w.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            w.Write(0);
            w.Write((ushort)0x0009);
            // Each column goes out as a 4-byte int or as nvarchar(max), judged from its values.
            // SQL Server sends the declared type instead, so decimal or date columns reach
            // SqlClient here as strings.
            if (isInt[i]) w.Write(new byte[] { 0x26, 4 });
            else { w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); }
            BVarChar(w, r.GetName(i));
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < n; i++)
            {
                if (isInt[i])
                {
                    w.Write((byte)(row[i] is DBNull ? 0 : 4));
                    if (row[i] is long v) w.Write((int)v);
                }
                else if (row[i] is DBNull) w.Write(-1L);
                else
                {
                    var text = Encoding.Unicode.GetBytes(Convert.ToString(row[i])!);
                    w.Write((long)text.Length);
                    if (text.Length > 0) { w.Write(text.Length); w.Write(text); }
                    w.Write(0);
                }
            }
        }
        Done(w, done, 0x11, rows.Count);
    }

    static void EnvChange(BinaryWriter w, int type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + newValue.Length + oldValue.Length));
        w.Write((byte)type);
        w.Write((byte)newValue.Length);
        w.Write(newValue);
        w.Write((byte)oldValue.Length);
        w.Write(oldValue);
    }

    static void BVarChar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    static void Done(BinaryWriter w, byte token, int status, long count)
    {
        w.Write(token);
        w.Write((ushort)status);
        w.Write((ushort)0);
        w.Write(count);
    }
}
