// Stand-in for the Windows domain's directory (Active Directory over LDAP) used by this project: a small LDAP v3
// listener for the program's System.DirectoryServices (Mono's, on Novell.Directory.Ldap). Its users come from a
// small data file (users.txt: user name:password:display name), each an entry CN=<display name>,CN=Users,DC=hrm,
// DC=local of objectClass user with sAMAccountName, name, cn, displayName, mail (<user name>@hrm.local) and
// distinguishedName. It answers a simple bind whose name is the bare user name (as Mono's DirectoryEntry sends it;
// DOMAIN\name, name@hrm.local and the entry's DN are taken too) and refuses a wrong password (49 invalidCredentials)
// or an empty one (53); it answers base, one-level and subtree searches with their filters, attribute lists and size
// limit; an anonymous connection may read the root DSE only, as on a domain controller. No writes.
//   dotnet stubs/Ldap/bin/Debug/net10.0/Ldap.dll [PORT (default 3389)] [USERS FILE (default ./users.txt)]
// LDAP_TRACE=1 prints each request to stderr.
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Serves LDAP on a loopback TCP port, one background thread per connection; each connection keeps
/// its own stream and bound entry, and all connections share the user list and root DSE built once
/// in Main. Each request is read as BER through Tlv and Ber, sent by its operation tag to Bind or
/// Search, and answered with BER built by the same helpers. Search picks entries by base and scope,
/// keeps those the filter matches, and trims each entry's attributes to the requested list.
/// </summary>
record Entry(string Dn, Dictionary<string, string[]> Attrs, string User, string Password);

class Server
{
    const string Suffix = "DC=hrm,DC=local", Users = "CN=Users," + Suffix, NetBios = "HRM";
    static readonly bool trace = Environment.GetEnvironmentVariable("LDAP_TRACE") != null;
    static List<Entry> entries;
    static Entry rootDse;

    static void Main(string[] a)
    {
        int port = a.Length > 0 ? int.Parse(a[0]) : 3389;
        string file = a.Length > 1 ? a[1] : "users.txt";
        entries = File.ReadAllLines(file).Where(l => l.Trim() != "" && !l.StartsWith('#')).Select(l => l.Split(':', 3))
            .Select(f => User(f[0].Trim(), f[1], f[2].Trim())).ToList();
        // The root DSE here holds only these four attributes, while Active Directory's also lists
        // supported controls, capabilities, dnsHostName and more, so a client that reads those
        // gets nothing from this stub.
        rootDse = new Entry("", Attrs(("objectClass", new[] { "top" }), ("namingContexts", new[] { Suffix }),
            ("defaultNamingContext", new[] { Suffix }), ("supportedLDAPVersion", new[] { "3", "2" })), null, null);
        var l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        Console.WriteLine($"LDAP stand-in listening on 127.0.0.1:{port}, {entries.Count} users from {file}");
        while (true)
        {
            var c = l.AcceptTcpClient();
            new Thread(() => new Server().Run(c)) { IsBackground = true }.Start();
        }
    }

    static Entry User(string name, string password, string display)
    {
        string dn = "CN=" + EscapeRdn(display) + "," + Users;
        return new Entry(dn, Attrs(("objectClass", new[] { "top", "person", "organizationalPerson", "user" }), ("cn", new[] { display }),
            ("name", new[] { display }), ("displayName", new[] { display }), ("sAMAccountName", new[] { name }),
            ("mail", new[] { name + "@hrm.local" }), ("distinguishedName", new[] { dn })), name, password);
    }

    static Dictionary<string, string[]> Attrs(params (string, string[])[] a) =>
        a.ToDictionary(x => x.Item1, x => x.Item2, StringComparer.OrdinalIgnoreCase);

    static string EscapeRdn(string v) => string.Concat(v.Select(ch => ",+\"\\<>;=#".Contains(ch) ? "\\" + ch : ch.ToString()));

    static string NormDn(string dn) => string.Join(",", dn.Split(',').Select(p => p.Trim())).ToLowerInvariant();

    Stream s; Entry bound;

    void Run(TcpClient c)
    {
        s = c.GetStream();
        try { while (Serve()) { } }
        catch (Exception e) when (e is IOException or EndOfStreamException or SocketException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { c.Close(); }
    }

    // One LDAPMessage: SEQUENCE { messageID INTEGER, protocolOp, [0] controls OPTIONAL }.
    bool Serve()
    {
        var msg = new Ber(ReadTlv().Value);
        int id = (int)msg.Read().Int();
        // The controls that may follow the operation are never read, so a paged-results request
        // gets every match in one reply, unlike Active Directory, which honours that control.
        var op = msg.Read();
        var r = new Ber(op.Value);
        switch (op.Tag)
        {
            case 0x60: Bind(id, r); return true;
            case 0x63: Search(id, r); return true;
            case 0x50: return true;                                        // abandon: nothing to answer
            // Every extended operation, StartTLS included, gets protocolError here, although
            // Active Directory supports StartTLS.
            case 0x77: Send(id, Result(0x78, 2, "", "unsupported extended operation")); return true;
            // Add, modify, delete and any other unlisted operation close the connection without a
            // response here, whereas Active Directory answers each with an LDAP result.
            default: if (trace) Console.Error.WriteLine($"op 0x{op.Tag:x2}: connection closed"); return false; // unbind, writes
        }
    }

    // BindRequest { version, name, authentication CHOICE { simple [0] } }
    void Bind(int id, Ber r)
    {
        int version = (int)r.Read().Int();
        string name = r.Read().Text();
        var auth = r.Read();
        string password = Encoding.UTF8.GetString(auth.Value);
        if (trace) Console.Error.WriteLine($"bind v{version} \"{name}\"");
        bound = null;
        if (auth.Tag != 0x80) { Send(id, Result(0x61, 7, "", "only simple bind")); return; }
        if (name == "" && password == "") { Send(id, Result(0x61, 0, "", "")); return; }   // anonymous
        if (password == "") { Send(id, Result(0x61, 53, "", "unauthenticated bind refused")); return; }
        string user = name.Contains('\\') ? name[(name.IndexOf('\\') + 1)..] : name.EndsWith("@hrm.local", StringComparison.OrdinalIgnoreCase) ? name[..name.IndexOf('@')] : name;
        var e = entries.FirstOrDefault(x => string.Equals(x.User, user, StringComparison.OrdinalIgnoreCase) || NormDn(x.Dn) == NormDn(name));
        if (e == null || e.Password != password) { Send(id, Result(0x61, 49, "", "invalid credentials")); return; }
        bound = e;
        Send(id, Result(0x61, 0, "", ""));
    }

    // SearchRequest { baseObject, scope, derefAliases, sizeLimit, timeLimit, typesOnly, filter, attributes }
    void Search(int id, Ber r)
    {
        string b = r.Read().Text();
        int scope = (int)r.Read().Int();
        r.Read();
        int limit = (int)r.Read().Int();
        r.Read();
        bool typesOnly = r.Read().Value.Any(x => x != 0);
        var filter = r.Read();
        var want = new List<string>();
        for (var list = new Ber(r.Read().Value); list.More;) want.Add(list.Read().Text());
        if (trace) Console.Error.WriteLine($"search base \"{b}\" scope {scope} filter {Show(filter)} attrs [{string.Join(",", want)}]");

        string nb = NormDn(b);
        bool container = nb == "" || nb == NormDn(Users) || nb == NormDn(Suffix);
        List<Entry> found;
        if (scope == 0 && nb == "") found = new() { rootDse };
        else if (bound == null) { Send(id, Result(0x65, 1, "", "a successful bind must be completed on the connection")); return; }
        else if (scope == 0) found = entries.Where(x => NormDn(x.Dn) == nb).ToList();
        else if (scope == 1) found = entries.Where(x => NormDn(x.Dn)[(NormDn(x.Dn).IndexOf(',') + 1)..] == nb).ToList();
        else found = entries.Where(x => nb == "" || NormDn(x.Dn) == nb || NormDn(x.Dn).EndsWith("," + nb)).ToList();
        if (found.Count == 0 && !container) { Send(id, Result(0x65, 32, "", "no such object")); return; }
        int n = 0;
        foreach (var e in found.Where(x => Match(filter, x)))
        {
            if (limit > 0 && n == limit) { Send(id, Result(0x65, 4, "", "size limit exceeded")); return; }
            bool all = want.Count == 0 || want.Contains("*");
            var attrs = e.Attrs.Where(x => all || want.Contains(x.Key, StringComparer.OrdinalIgnoreCase))
                .Select(x => Ber.Tlv(0x30, Ber.Str(x.Key), Ber.Tlv(0x31, typesOnly ? Array.Empty<byte[]>() : x.Value.Select(Ber.Str).ToArray())));
            Send(id, Ber.Tlv(0x64, Ber.Str(e.Dn), Ber.Tlv(0x30, attrs.ToArray())));
            n++;
        }
        Send(id, Result(0x65, 0, "", ""));
    }

    // Filter CHOICE: and [0], or [1], not [2], equalityMatch [3], substrings [4], >= [5], <= [6], present [7], approx [8].
    static bool Match(Tlv f, Entry e)
    {
        var r = new Ber(f.Value);
        string[] Vals(string attr) => e.Attrs.TryGetValue(attr, out var v) ? v : Array.Empty<string>();
        switch (f.Tag)
        {
            case 0xa0: { bool ok = true; while (r.More) ok &= Match(r.Read(), e); return ok; }
            case 0xa1: { bool ok = false; while (r.More) ok |= Match(r.Read(), e); return ok; }
            case 0xa2: return !Match(r.Read(), e);
            case 0xa3: case 0xa8: { var (a, v) = (r.Read().Text(), r.Read().Text()); return Vals(a).Any(x => string.Equals(x, v, StringComparison.OrdinalIgnoreCase)); }
            case 0xa5: { var (a, v) = (r.Read().Text(), r.Read().Text()); return Vals(a).Any(x => string.Compare(x, v, StringComparison.OrdinalIgnoreCase) >= 0); }
            case 0xa6: { var (a, v) = (r.Read().Text(), r.Read().Text()); return Vals(a).Any(x => string.Compare(x, v, StringComparison.OrdinalIgnoreCase) <= 0); }
            case 0x87: return Vals(Encoding.UTF8.GetString(f.Value)).Length > 0;
            case 0xa4:
                {
                    string a = r.Read().Text();
                    var parts = new List<Tlv>();
                    for (var p = new Ber(r.Read().Value); p.More;) parts.Add(p.Read());
                    return Vals(a).Any(x =>
                    {
                        int at = 0;
                        foreach (var p in parts)
                        {
                            string v = p.Text();
                            if (p.Tag == 0x80) { if (!x.StartsWith(v, StringComparison.OrdinalIgnoreCase)) return false; at = v.Length; }
                            else if (p.Tag == 0x81) { int i = x.IndexOf(v, at, StringComparison.OrdinalIgnoreCase); if (i < 0) return false; at = i + v.Length; }
                            else if (x.Length - v.Length < at || !x.EndsWith(v, StringComparison.OrdinalIgnoreCase)) return false;
                        }
                        return true;
                    });
                }
            // Extensible matches, such as Active Directory's bitwise matching rules, never match
            // here, so inside a not filter they match every entry.
            default: return false;                                        // extensible match: undefined
        }
    }

    static string Show(Tlv f)
    {
        var r = new Ber(f.Value);
        string Kids() { var sb = new StringBuilder(); while (r.More) sb.Append(Show(r.Read())); return sb.ToString(); }
        return f.Tag switch
        {
            0xa0 => "(&" + Kids() + ")", 0xa1 => "(|" + Kids() + ")", 0xa2 => "(!" + Kids() + ")",
            0x87 => "(" + Encoding.UTF8.GetString(f.Value) + "=*)",
            0xa3 => "(" + r.Read().Text() + "=" + r.Read().Text() + ")",
            _ => $"(filter 0x{f.Tag:x2})"
        };
    }

    static byte[] Result(byte tag, int code, string matched, string message) =>
        Ber.Tlv(tag, Ber.Int(0x0a, code), Ber.Str(matched), Ber.Str(message));

    void Send(int id, byte[] op)
    {
        var b = Ber.Tlv(0x30, Ber.Int(0x02, id), op);
        s.Write(b); s.Flush();
    }

    Tlv ReadTlv()
    {
        int tag = s.ReadByte();
        if (tag < 0) throw new EndOfStreamException();
        int len = s.ReadByte();
        if (len < 0) throw new EndOfStreamException();
        if (len > 0x80) { int n = len & 0x7f; len = 0; for (int i = 0; i < n; i++) len = len << 8 | s.ReadByte(); }
        var v = new byte[len];
        s.ReadExactly(v);
        return new Tlv((byte)tag, v);
    }
}

record Tlv(byte Tag, byte[] Value)
{
    public long Int() { long v = Value.Length > 0 && (Value[0] & 0x80) != 0 ? -1 : 0; foreach (var b in Value) v = v << 8 | b; return v; }
    public string Text() => Encoding.UTF8.GetString(Value);
}

// BER as LDAP uses it: one-byte tags, definite lengths.
class Ber(byte[] d)
{
    int p;
    public bool More => p < d.Length;
    public Tlv Read()
    {
        byte tag = d[p++];
        int len = d[p++];
        if (len > 0x80) { int n = len & 0x7f; len = 0; for (int i = 0; i < n; i++) len = len << 8 | d[p++]; }
        var v = d[p..(p + len)];
        p += len;
        return new Tlv(tag, v);
    }

    public static byte[] Tlv(byte tag, params byte[][] parts)
    {
        int len = parts.Sum(x => x.Length);
        var o = new List<byte> { tag };
        if (len < 0x80) o.Add((byte)len);
        else { var l = BitConverter.GetBytes(len).Reverse().SkipWhile(x => x == 0).ToArray(); o.Add((byte)(0x80 | l.Length)); o.AddRange(l); }
        foreach (var x in parts) o.AddRange(x);
        return o.ToArray();
    }

    public static byte[] Str(string v) => Tlv(0x04, Encoding.UTF8.GetBytes(v));

    public static byte[] Int(byte tag, int v)
    {
        var b = BitConverter.GetBytes(v).Reverse().ToList();
        while (b.Count > 1 && (b[0] == 0 && (b[1] & 0x80) == 0 || b[0] == 0xff && (b[1] & 0x80) != 0)) b.RemoveAt(0);
        return Tlv(tag, b.ToArray());
    }
}
