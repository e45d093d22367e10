// Stand-in for SQL Server used by this project: a TDS 7.x listener for the application's System.Data.SqlClient that
// forwards every statement to MariaDB through MySqlConnector. It holds no data and no canned answers (see README.md).
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using MySqlConnector;

record struct TI(byte T, int Len, byte P = 0, byte S = 0); // TDS TYPE_INFO
class SqlErr(int n, string m) : Exception(m) { public int N = n; }

class Server
{
    static string host, defDb; static uint port; static readonly bool trace = Environment.GetEnvironmentVariable("TDS_TRACE") != null;
    static readonly byte[] Coll = { 9, 4, 0xD0, 0, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly DateTime Base = new(1900, 1, 1);
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static void Main(string[] a)
    {
        string Opt(int i, string env, string def) => a.Length > i && a[i] != "" ? a[i] : Environment.GetEnvironmentVariable(env) ?? def;
        int listen = int.Parse(Opt(0, "TDS_PORT", "1433"));
        var m = Opt(1, "MARIADB", "127.0.0.1:3306").Split(':');
        (host, port, defDb) = (m[0], m.Length > 1 ? uint.Parse(m[1]) : 3306, Opt(2, "MARIADB_DATABASE", ""));
        // The listener binds only to the loopback address, so unlike SQL Server it cannot be
        // reached from another machine, whatever port is given.
        var l = new TcpListener(IPAddress.Loopback, listen);
        l.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{listen}, forwarding to MariaDB {host}:{port}");
        while (true)
        {
            var c = l.AcceptTcpClient();
            new Thread(() => new Server().Run(c)) { IsBackground = true }.Start();
        }
    }

    Stream s; MySqlConnection db; int pkt = 4096; long tran, mark; byte fin;
    readonly MemoryStream o = new(); BinaryWriter w; readonly byte[] hdr = new byte[8];
    readonly Dictionary<string, List<(string N, string M)>> procs = new(StringComparer.OrdinalIgnoreCase);

    void Run(TcpClient c)
    {
        s = c.GetStream(); w = new BinaryWriter(o);
        try { while (Serve()) { } }
        catch (Exception e) when (e is IOException or EndOfStreamException or SocketException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db?.Dispose(); c.Close(); }
    }

    bool Serve()
    {
        var ms = new MemoryStream(); byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            s.ReadExactly(hdr);
            if (first) (type, status) = (hdr[0], hdr[1]);
            var b = new byte[(hdr[2] << 8 | hdr[3]) - 8]; s.ReadExactly(b); ms.Write(b);
            if ((hdr[1] & 1) != 0) break;
        }
        var d = ms.ToArray();
        fin = (byte)(type == 3 ? 0xFE : 0xFD); mark = 0;
        try
        {
            if ((status & 8) != 0 && db != null) { db.ResetConnectionAsync().AsTask().GetAwaiter().GetResult(); procs.Clear(); } // pooled connection reused
            switch (type)
            {
                // The prelogin answer always reports encryption as not supported, so clients that
                // require TLS cannot connect, whereas SQL Server can negotiate encryption.
                case 18: w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2, 0, 0 }); break; // PRELOGIN: ENCRYPT_NOT_SUP
                case 16: return Login(d);
                case 1: Batch(Encoding.Unicode.GetString(d, Hdr(d), d.Length - Hdr(d)), new(), false); break;
                case 3: Rpc(d); break;
                case 14: Tm(d); break;
                case 6: Done(0xFD, 0x20, 0); break; // attention acknowledged
            }
        }
        catch (Exception e) when (e is not IOException)
        {
            o.SetLength(mark); o.Position = mark;
            // MariaDB's deadlock (1213) and lock-wait timeout (1205) become SQL Server's 1205 and
            // 1222; any other MariaDB number is passed through as is, not translated to a SQL
            // Server number.
            int n = e is MySqlException me ? (me.Number == 1213 ? 1205 : me.Number == 1205 ? 1222 : me.Number) : e is SqlErr se ? se.N : 50000;
            if (trace) Console.Error.WriteLine($"error {n}: {e.Message}");
            // Every failure is reported with severity 16, unlike SQL Server, whose severity
            // depends on the error.
            Error(n, e.Message, 16); Done(fin, 2, 0);
        }
        Send(true);
        return db == null || db.State == ConnectionState.Open;
    }

    bool Login(byte[] d)
    {
        string F(int at, bool pw = false)
        {
            int off = U16(d, at), n = U16(d, at + 2) * 2; var b = d[off..(off + n)];
            if (pw) for (int i = 0; i < n; i++) { int x = b[i] ^ 0xA5; b[i] = (byte)(x << 4 | x >> 4); }
            return Encoding.Unicode.GetString(b);
        }
        string user = F(40), dbn = F(68) is "" ? defDb : F(68);
        try
        {
            db = new MySqlConnection(new MySqlConnectionStringBuilder
            {
                Server = host, Port = port, UserID = user, Password = F(44, true), Database = dbn, AllowUserVariables = true, GuidFormat = MySqlGuidFormat.None,
                ConvertZeroDateTime = true, Pooling = false, DefaultCommandTimeout = 0, SslMode = MySqlSslMode.None
            }.ConnectionString);
            db.Open();
        }
        catch (Exception e)
        {
            db = null; Error(18456, $"Login failed for user '{user}'. {e.Message}", 14); Done(0xFD, 2, 0); Send(true); return false;
        }
        int size = BitConverter.ToInt32(d, 8); size = size < 512 ? 4096 : Math.Min(size, 32767);
        Env(1, U(dbn), U("master"), 2); Env(7, Coll, [], 1); Env(2, U("us_english"), [], 2); Env(4, U(size + ""), U("4096"), 2);
        var pn = U("SQL Server stand-in (MariaDB)");
        w.Write((byte)0xAD); w.Write((ushort)(10 + pn.Length)); w.Write((byte)1);
        w.Write(new[] { d[7], d[6], d[5], d[4] }); // the client's TDS version, big-endian
        w.Write((byte)(pn.Length / 2)); w.Write(pn); w.Write(new byte[] { 11, 0, 0, 0 });
        Done(0xFD, 0, 0); Send(true); pkt = size;
        return true;
    }

    void Rpc(byte[] d)
    {
        int p = Hdr(d), nl = U16(d, p), id = 0; p += 2; string name = null;
        if (nl == 0xFFFF) { id = U16(d, p); p += 2; } else { name = Encoding.Unicode.GetString(d, p, nl * 2); p += nl * 2; }
        p += 2; var args = new List<Arg>();
        while (p < d.Length && d[p] < 0x80)
        {
            int n = d[p++]; var pn = Encoding.Unicode.GetString(d, p, n * 2); p += n * 2; byte st = d[p++];
            var t = ReadType(d, ref p); var v = ReadVal(t, d, ref p);
            if ((st & 2) == 0) args.Add(new Arg(pn == "" ? null : pn, null, v, (st & 1) != 0, t)); // 2 = "use default": not sent
        }
        // Of the numbered system procedures, only id 10 (sp_executesql) is handled; SQL Server
        // also accepts the others, such as the prepare and cursor procedures, which fail here with
        // error 2812.
        if (id == 10 || "sp_executesql".Equals(name, StringComparison.OrdinalIgnoreCase))
            Batch((string)args[0].Value, args.Skip(2).Select(a => new MySqlParameter(a.Name, a.Value)).ToList(), true);
        else if (name == null) throw new SqlErr(2812, $"RPC procedure id {id} is not supported by the SQL Server stand-in.");
        else Call(Sql.Name(name), args, new(), true);
    }

    void Tm(byte[] d)
    {
        int p = Hdr(d), req = U16(d, p);
        if (req == 5)
        {
            // Snapshot (5) is run as REPEATABLE READ, because MariaDB has no snapshot level; on
            // SQL Server these two levels behave differently.
            var iso = d[p + 2] switch { 1 => "READ UNCOMMITTED", 2 => "READ COMMITTED", 3 or 5 => "REPEATABLE READ", 4 => "SERIALIZABLE", _ => null };
            Exec((iso == null ? "" : $"SET TRANSACTION ISOLATION LEVEL {iso};") + "START TRANSACTION");
            Env(8, BitConverter.GetBytes(++tran), [], 1);
        }
        else if (req is 7 or 8) { Exec(req == 7 ? "COMMIT" : "ROLLBACK"); Env((byte)(req + 2), [], BitConverter.GetBytes(tran), 1); }
        Done(0xFD, 0, 0);
    }

    void Batch(string sql, List<MySqlParameter> ps, bool rpc)
    {
        sql = Sql.Rewrite(sql);
        if (trace) Console.Error.WriteLine(sql);
        if (Sql.ProcCall(sql) is { } c) { Call(c.Name, c.Args, ps, rpc); return; }
        using var cmd = new MySqlCommand(sql, db);
        cmd.Parameters.AddRange(ps.ToArray());
        long n = Results(cmd, rpc);
        // The return status is always 0, whereas SQL Server reports the value a procedure returns.
        if (rpc) { w.Write((byte)0x79); w.Write(0); }
        Done(fin, n >= 0 ? 0x10 : 0, Math.Max(n, 0));
    }

    // CALL name(...) with the arguments mapped by name or position onto the procedure's parameters; OUT/INOUT through user variables
    void Call(string name, List<Arg> args, List<MySqlParameter> ps, bool rpc)
    {
        if (!procs.TryGetValue(name, out var pl))
        {
            using var q = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() "
                + "AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", db);
            q.Parameters.AddWithValue("@n", name);
            using var r = q.ExecuteReader();
            for (procs[name] = pl = new(); r.Read();) pl.Add((r.GetString(0), r.GetString(1)));
        }
        using var cmd = new MySqlCommand("", db);
        cmd.Parameters.AddRange(ps.ToArray());
        var set = new StringBuilder(); var v = new string[pl.Count]; var outs = new List<(Arg A, int I, int K)>();
        for (int k = 0; k < args.Count && pl.Count > 0; k++)
        {
            var a = args[k]; int i = a.Name == null ? k : pl.FindIndex(p => Sql.Same(p.N, a.Name));
            if (i < 0) throw new SqlErr(8145, $"{a.Name} is not a parameter for procedure {name}.");
            if (i >= pl.Count) throw new SqlErr(8144, $"Procedure or function {name} has too many arguments specified.");
            var e = a.Sql;
            if (e == null) cmd.Parameters.AddWithValue(e = "@_p" + k, a.Value);
            if (pl[i].M != "IN" || a.Out) { set.Append($"SET @_o{i}={e};"); e = "@_o" + i; if (a.Out) outs.Add((a, i, k)); }
            v[i] = e;
        }
        for (int i = 0; i < v.Length; i++)
            if (v[i] == null && pl[i].M != "IN") set.Append($"SET @_o{i}=NULL;");
        cmd.CommandText = $"{set}CALL {name}({string.Join(",", v.Select((x, i) => x ?? (pl[i].M == "IN" ? "NULL" : "@_o" + i)))})";
        if (trace) Console.Error.WriteLine(cmd.CommandText);
        Results(cmd, true);
        // Always 0 here, even when SQL Server would return the procedure's own RETURN value.
        w.Write((byte)0x79); w.Write(0); // RETURNSTATUS 0
        if (outs.Count > 0)
        {
            using var q = new MySqlCommand("SELECT " + string.Join(",", outs.Select(x => "@_o" + x.I)), db);
            using var r = q.ExecuteReader(); r.Read();
            for (int j = 0; j < outs.Count; j++)
            {
                var t = Canon(outs[j].A.Type);
                w.Write((byte)0xAC); w.Write((ushort)outs[j].K); BV(outs[j].A.Name); w.Write((byte)1); w.Write(0); w.Write((ushort)0);
                Type(t); Val(t, r.GetValue(j));
            }
        }
        Done(fin, 0, 0);
    }

    long Results(MySqlCommand cmd, bool inProc)
    {
        using var r = cmd.ExecuteReader();
        do
        {
            if (r.FieldCount == 0) continue;
            var cs = r.GetColumnSchema(); var ts = new TI[cs.Count];
            w.Write((byte)0x81); w.Write((ushort)cs.Count);
            for (int i = 0; i < cs.Count; i++) { ts[i] = Col(r.GetFieldType(i), cs[i]); w.Write(0); w.Write((ushort)1); Type(ts[i]); BV(cs[i].ColumnName); }
            mark = o.Length; long n = 0;
            for (; r.Read(); n++)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < ts.Length; i++) Val(ts[i], r.GetValue(i));
                mark = o.Length;
                if (mark > pkt) Send(false);
            }
            Done(inProc ? 0xFF : 0xFD, 0x11, n);
        } while (r.NextResult());
        return r.RecordsAffected;
    }

    void Exec(string sql) { using var c = new MySqlCommand(sql, db); c.ExecuteNonQuery(); }

    // ---- TDS output
    void Send(bool eom)
    {
        var b = o.GetBuffer(); int n = (int)o.Length, p = 0, max = pkt - 8;
        while (n - p > max || eom)
        {
            int k = Math.Min(max, n - p); bool last = eom && p + k == n;
            s.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((k + 8) >> 8), (byte)(k + 8), 0, 0, 1, 0 }); s.Write(b, p, k); p += k;
            if (last) break;
        }
        Array.Copy(b, p, b, 0, n - p); o.SetLength(n - p); o.Position = mark = n - p;
    }

    void BV(string x) { x = x.Length > 128 ? x[..128] : x; w.Write((byte)x.Length); w.Write(U(x)); }
    void Done(int tok, int st, long n) { w.Write((byte)tok); w.Write((ushort)st); w.Write((ushort)0); w.Write(n); mark = o.Length; }
    void Env(byte t, byte[] nv, byte[] ov, int div)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + nv.Length + ov.Length)); w.Write(t);
        w.Write((byte)(nv.Length / div)); w.Write(nv); w.Write((byte)(ov.Length / div)); w.Write(ov);
    }
    void Error(int n, string m, byte cls)
    {
        var mb = U(m.Length > 4000 ? m[..4000] : m); var sv = U("SqlServer");
        w.Write((byte)0xAA); w.Write((ushort)(14 + mb.Length + sv.Length)); w.Write(n); w.Write((byte)1); w.Write(cls);
        w.Write((ushort)(mb.Length / 2)); w.Write(mb); w.Write((byte)(sv.Length / 2)); w.Write(sv); w.Write((byte)0); w.Write(1);
    }

    // MariaDB column -> TDS type: int stays int, TINYINT(1)/BIT(1) -> bit, dates -> datetime, text -> nvarchar, blobs -> varbinary
    static TI Col(Type f, DbColumn c)
    {
        int size = c.ColumnSize ?? -1;
        if (f == typeof(bool) || c.DataTypeName == "BIT" && size == 1) return new(0x68, 1);
        // TINYINT and SMALLINT columns are widened to a 4-byte int, while SQL Server keeps each
        // integer column at its own size.
        if (f == typeof(int) || f == typeof(short) || f == typeof(ushort) || f == typeof(sbyte) || f == typeof(byte)) return new(0x26, 4);
        if (f == typeof(long) || f == typeof(uint) || f == typeof(ulong)) return new(0x26, 8);
        if (f == typeof(decimal)) { int sc = Math.Min(c.NumericScale ?? 0, 28); return new(0x6A, 17, (byte)Math.Clamp(c.NumericPrecision ?? 38, Math.Max(sc, 1), 38), (byte)sc); }
        if (f == typeof(double) || f == typeof(float)) return new(0x6D, 8);
        if (f == typeof(DateTime)) return new(0x6F, 8);
        if (f == typeof(byte[])) return new(0xA5, size is > 0 and <= 8000 ? 8000 : 0xFFFF);
        // Every character column is sent as nvarchar with one fixed collation, while SQL Server
        // keeps varchar and char columns with their own types.
        return new(0xE7, size is > 0 and <= 4000 ? 8000 : 0xFFFF);
    }

    // the client's parameter type, as far as it is written back for an OUTPUT parameter
    static TI Canon(TI t) => t.T switch
    {
        0x26 or 0x68 or 0x6D => t, 0x6A or 0x6C => new(0x6A, 17, t.P, t.S), 0x6F => new(0x6F, 8), 0xA5 or 0xAD => new(0xA5, t.Len),
        _ => new(0xE7, t.T is 0xE7 or 0xEF ? t.Len : 0xFFFF)
    };

    void Type(TI t)
    {
        w.Write(t.T);
        if (t.T is 0xE7 or 0xA5) { w.Write((ushort)t.Len); if (t.T == 0xE7) w.Write(Coll); }
        else if (t.T == 0x6A) { w.Write((byte)17); w.Write(t.P); w.Write(t.S); }
        else w.Write((byte)t.Len);
    }

    void Val(TI t, object v)
    {
        bool max = t.Len == 0xFFFF && t.T is 0xE7 or 0xA5;
        if (v is DBNull or null) { if (max) w.Write(-1L); else if (t.T is 0xE7 or 0xA5) w.Write((ushort)0xFFFF); else w.Write((byte)0); return; }
        switch (t.T)
        {
            case 0xE7 or 0xA5:
                var b = t.T == 0xA5 && v is byte[] x ? x : U(v switch
                {
                    byte[] y => Encoding.UTF8.GetString(y), DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv), bool f => f ? "1" : "0",
                    _ => Convert.ToString(v, Inv)
                });
                if (max) { w.Write((long)b.Length); if (b.Length > 0) { w.Write(b.Length); w.Write(b); } w.Write(0); }
                else { int n = Math.Min(b.Length, t.Len); w.Write((ushort)n); w.Write(b, 0, n); }
                break;
            case 0x26:
                w.Write((byte)t.Len);
                if (t.Len == 8) w.Write(Convert.ToInt64(v, Inv)); else if (t.Len == 4) w.Write(Convert.ToInt32(v, Inv));
                else if (t.Len == 2) w.Write(Convert.ToInt16(v, Inv)); else w.Write(Convert.ToByte(v, Inv));
                break;
            case 0x68: w.Write((byte)1); w.Write(Convert.ToBoolean(v is string s && long.TryParse(s, out var l) ? l : v, Inv)); break;
            case 0x6D: if (t.Len == 4) { w.Write((byte)4); w.Write(Convert.ToSingle(v, Inv)); } else { w.Write((byte)8); w.Write(Convert.ToDouble(v, Inv)); } break;
            case 0x6A:
                var m = Math.Round(Convert.ToDecimal(v, Inv), t.S, MidpointRounding.AwayFromZero); var g = decimal.GetBits(m);
                var big = (new BigInteger((uint)g[2]) << 64 | new BigInteger((uint)g[1]) << 32 | (uint)g[0]) * BigInteger.Pow(10, t.S - (g[3] >> 16 & 0xFF));
                var mb = new byte[16]; big.TryWriteBytes(mb, out _, true);
                w.Write((byte)17); w.Write((byte)(m < 0 ? 0 : 1)); w.Write(mb);
                break;
            case 0x6F:
                // Dates before 1753 are clamped to 1753-01-01; SQL Server's datetime cannot hold
                // such values and would raise an error instead.
                var d = Convert.ToDateTime(v, Inv); if (d.Year < 1753) d = new DateTime(1753, 1, 1);
                w.Write((byte)8); w.Write((d.Date - Base).Days); w.Write((int)Math.Min(Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0), 25919999));
                break;
        }
    }

    // ---- TDS input (RPC parameters)
    static int U16(byte[] d, int p) => BitConverter.ToUInt16(d, p);
    static int Hdr(byte[] d) => BitConverter.ToInt32(d, 0); // skip ALL_HEADERS
    static byte[] U(string x) => Encoding.Unicode.GetBytes(x);

    static TI ReadType(byte[] d, ref int p)
    {
        byte t = d[p++];
        switch (t)
        {
            case 0x26 or 0x68 or 0x6D or 0x6F or 0x24: return new(t, d[p++]); // INTN BITN FLTN DATETIMN GUID
            case 0x6A or 0x6C: p += 3; return new(t, d[p - 3], d[p - 2], d[p - 1]); // DECIMALN NUMERICN
            case 0xE7 or 0xEF or 0xA7 or 0xAF: p += 7; return new(t, U16(d, p - 7)); // N/VARCHAR N/CHAR + collation
            case 0xA5 or 0xAD: p += 2; return new(t, U16(d, p - 2)); // VARBINARY BINARY
            case 0x63 or 0x23: p += 9; return new(t, -1); // NTEXT TEXT
            case 0x22: p += 4; return new(t, -1); // IMAGE
            // SQL Server also accepts other parameter types, such as date, time, datetime2 and
            // money, which fail here with error 8016.
            default: throw new SqlErr(8016, $"Parameter type 0x{t:X2} is not supported by the SQL Server stand-in.");
        }
    }

    static object ReadVal(TI t, byte[] d, ref int p)
    {
        if (t.T is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD or 0x63 or 0x23 or 0x22)
        {
            byte[] b;
            if (t.Len == 0xFFFF) // PLP
            {
                long total = BitConverter.ToInt64(d, p); p += 8;
                if (total == -1) return DBNull.Value;
                var ms = new MemoryStream();
                for (int c; (c = BitConverter.ToInt32(d, p)) != 0; p += c) { p += 4; ms.Write(d, p, c); }
                p += 4; b = ms.ToArray();
            }
            else
            {
                int n = t.Len < 0 ? BitConverter.ToInt32(d, p) : U16(d, p); p += t.Len < 0 ? 4 : 2;
                if (n == (t.Len < 0 ? -1 : 0xFFFF)) return DBNull.Value;
                b = d[p..(p += n)];
            }
            return t.T is 0xE7 or 0xEF or 0x63 ? Encoding.Unicode.GetString(b) : t.T is 0xA5 or 0xAD or 0x22 ? b : Encoding.Latin1.GetString(b);
        }
        int len = d[p++];
        if (len == 0) return DBNull.Value;
        var v = d.AsSpan(p, len); p += len;
        switch (t.T)
        {
            case 0x26: return len == 1 ? (object)v[0] : len == 2 ? BitConverter.ToInt16(v) : len == 4 ? BitConverter.ToInt32(v) : BitConverter.ToInt64(v);
            case 0x68: return v[0] != 0;
            case 0x6D: return len == 4 ? (object)BitConverter.ToSingle(v) : BitConverter.ToDouble(v);
            case 0x24: return new Guid(v);
            case 0x6F:
                return len == 4 ? Base.AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v[2..]))
                    : Base.AddDays(BitConverter.ToInt32(v)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v[4..]) / 0.3));
            default:
                var m = new byte[16]; v[1..].CopyTo(m);
                return new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), v[0] == 0, t.S);
        }
    }
}
