// Stand-in for SQL Server used by this project: rewrites the few T-SQL forms the application sends that MariaDB
// lacks (see README.md), before the statement is forwarded to MariaDB. Holds no data and no canned answers.
using System.Text.RegularExpressions;

record Arg(string Name, string Sql, object Value, bool Out, TI Type);

static class Sql
{
    const RegexOptions O = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;
    // strings, quoted names and block comments are kept; "--" comments and dbo. prefixes dropped
    static readonly Regex Tok = new(@"(?<k>'(?:[^']|'')*'|""[^""]*""|`[^`]*`|/\*.*?\*/)|(?<d>--[^\r\n]*|\[dbo\]\s*\.\s*|\bdbo\s*\.\s*)|(?<k>\[[^\]]*\])"
        + @"|\b(?<i>isnull)\s*\(|\b(?<g>getdate\s*\(\s*\))|\bfrom\s+(?<f>\[[^\]]+\]|\w+)\s*\(\s*\)", O);
    // if exists (select * from sysobjects where ...) drop function X  /  CREATE FUNCTION X() RETURNS @t TABLE (...) AS BEGIN INSERT INTO @t(cols) SELECT ... RETURN END
    static readonly Regex DropFn = new(@"^\s*if\s+exists\s*\(\s*select\b.*?\bsysobjects\b.*?\)\s*\)\s*drop\s+function\s+(\[?\w+\]?)[\s;]*$", O);
    static readonly Regex CreateFn = new(@"^\s*create\s+function\s+(\[?\w+\]?)\s*\(\s*\)\s*returns\s+@(\w+)\s+table\s*\(.*?\)\s*(?:with\s+encryption\s+)?as\s+begin\s+"
        + @"insert\s+into\s+@\2\s*(\([^)]*\))\s*(select\b.*?)[\s;]*return[\s;]*end[\s;]*$", O);
    static readonly Regex CallRx = new(@"^\s*(exec(?:ute)?\s+)?(\[[^\]]+\]|[\w.]+)(?:\s+(.*?))?[\s;]*$", O);
    static readonly Regex Kw = new(@"^(select|insert|update|delete|with|if|create|drop|alter|set|declare|begin|commit|rollback|start|call|show|use|truncate|grant|revoke|"
        + @"replace|do|explain|describe|desc|lock|unlock|values|table|savepoint|release|prepare|execute|deallocate|rename|analyze|optimize|flush|kill|load|handler|xa|while|return)$", O);
    static readonly Regex ArgRx = new(@"(?:'(?:[^']|'')*'|\([^()]*\)|[^,'(])+", O), Named = new(@"^@(\w+)\s*=\s*(.*)$", O), OutRx = new(@"\s+out(put)?$", O);

    public static string Rewrite(string q)
    {
        q = Tok.Replace(q, m => m.Groups["k"].Success ? m.Value : m.Groups["d"].Success ? "" : m.Groups["i"].Success ? "ifnull("
            : m.Groups["g"].Success ? "now()" : "from " + m.Groups["f"].Value);
        q = DropFn.Replace(q, "DROP VIEW IF EXISTS $1");
        return CreateFn.Replace(q, "CREATE OR REPLACE VIEW $1 $3 AS $4");
    }

    // "EXEC p args", "p args", "[p] args": the procedure name and its arguments as SQL text (named or positional)
    public static (string Name, List<Arg> Args)? ProcCall(string q)
    {
        var m = CallRx.Match(q);
        if (!m.Success || !m.Groups[1].Success && Kw.IsMatch(m.Groups[2].Value)) return null;
        var args = ArgRx.Matches(m.Groups[3].Value).Select(a => OutRx.Replace(a.Value.Trim(), "")).Select(a => Named.Match(a) is { Success: true } n
            ? new Arg("@" + n.Groups[1].Value, n.Groups[2].Value, null, false, default) : new Arg(null, a, null, false, default)).ToList();
        return (Name(m.Groups[2].Value), args);
    }

    public static string Name(string n) => n.Replace("[", "").Replace("]", "").Split('.')[^1];

    // procedure parameter p_X (or X) receives the client's @X
    public static bool Same(string p, string a) => p.Equals("p_" + a.TrimStart('@'), StringComparison.OrdinalIgnoreCase)
        || p.Equals(a.TrimStart('@'), StringComparison.OrdinalIgnoreCase);
}
