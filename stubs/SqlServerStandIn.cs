// Stand-in for SQL Server (not available here): an ADO.NET provider that runs the product's T-SQL
// on PostgreSQL through Npgsql, after rewriting what PostgreSQL lacks.
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Npgsql;

public sealed class SqlServerStandIn : DbProviderFactory
{
    public static readonly SqlServerStandIn Instance = new SqlServerStandIn();

    const string Setup = @"
CREATE TABLE IF NOT EXISTS sqlserver_procedures (name text PRIMARY KEY, params text, body text);
CREATE OR REPLACE FUNCTION len(text) RETURNS int AS 'SELECT length(rtrim($1))' LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION dateadd(text, double precision, timestamp) RETURNS timestamp
  AS $$SELECT $3 + $2 * ('1 ' || CASE $1 WHEN 's' THEN 'second' ELSE $1 END)::interval$$ LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION day(timestamp) RETURNS int AS 'SELECT extract(day FROM $1)::int' LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION month(timestamp) RETURNS int AS 'SELECT extract(month FROM $1)::int' LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION year(timestamp) RETURNS int AS 'SELECT extract(year FROM $1)::int' LANGUAGE sql IMMUTABLE;
DO $$BEGIN CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat); EXCEPTION WHEN duplicate_function THEN END$$;";

    public override DbConnection CreateConnection() { return new NpgsqlConnection(); }
    public override DbCommand CreateCommand() { return new SqlServerCommand(); }
    public override DbParameter CreateParameter() { return new NpgsqlParameter(); }
    public override DbDataAdapter CreateDataAdapter() { return new NpgsqlDataAdapter(); }

    // Runs a T-SQL script file as sqlcmd would: batches split on GO lines.
    public static void RunScript(string connectionString, string path)
    {
        using (var cn = new NpgsqlConnection(connectionString))
        {
            cn.Open();
            new NpgsqlCommand(Setup, cn).ExecuteNonQuery();
            foreach (string batch in Regex.Split(File.ReadAllText(path), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (batch.Trim() != "")
                    new SqlServerCommand { Connection = cn, CommandText = batch }.ExecuteNonQuery();
        }
    }
}

public class SqlServerCommand : DbCommand
{
    readonly NpgsqlCommand cmd = new NpgsqlCommand();

    public override string CommandText { get; set; }
    public override int CommandTimeout { get { return cmd.CommandTimeout; } set { cmd.CommandTimeout = value; } }
    /// <summary>
    /// CommandType is kept but never read, so StoredProcedure has no effect, unlike SqlCommand,
    /// where CommandText is then taken as the procedure's name.
    /// </summary>
    public override CommandType CommandType { get; set; }
    public override bool DesignTimeVisible { get; set; }
    public override UpdateRowSource UpdatedRowSource { get; set; }
    protected override DbConnection DbConnection { get { return cmd.Connection; } set { cmd.Connection = (NpgsqlConnection)value; } }
    protected override DbParameterCollection DbParameterCollection { get { return cmd.Parameters; } }
    protected override DbTransaction DbTransaction { get { return cmd.Transaction; } set { cmd.Transaction = (NpgsqlTransaction)value; } }
    public override void Cancel() { cmd.Cancel(); }
    /// <summary>
    /// Prepare does nothing here, unlike SqlCommand.Prepare, which prepares the command on the
    /// server.
    /// </summary>
    public override void Prepare() { }
    protected override DbParameter CreateDbParameter() { return cmd.CreateParameter(); }
    public override int ExecuteNonQuery() { Rewrite(); return cmd.ExecuteNonQuery(); }
    public override object ExecuteScalar() { Rewrite(); return cmd.ExecuteScalar(); }
    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { Rewrite(); return cmd.ExecuteReader(behavior); }

    void Rewrite()
    {
        string sql = Regex.Replace(CommandText, @"\{\s*fn\s+(.*?)\s*\}", "$1");
        sql = Regex.Replace(sql, @"\bDATEADD\(\s*(\w+)\s*,", "DATEADD('$1',", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bnvarchar\b", "varchar", RegexOptions.IgnoreCase);
        var opt = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        Match m = Regex.Match(sql, @"^(?:\s*--[^\n]*\n)*\s*CREATE\s+PROC(?:EDURE)?\s+(\w+)(.*?)\bAS\b(.*)$", opt);
        if (m.Success)
            sql = string.Format("DELETE FROM sqlserver_procedures WHERE name = '{0}'; INSERT INTO sqlserver_procedures VALUES ('{0}', $proc${1}$proc$, $proc${2}$proc$)",
                m.Groups[1].Value.ToLower(), m.Groups[2].Value, m.Groups[3].Value);
        m = Regex.Match(sql, @"^\s*EXEC(?:UTE)?\s+(\w+)(.*)$", opt);
        // EXEC calls no server procedure: the stored body is run with each @name in it replaced by
        // the matching argument text, in order.
        if (m.Success)
        {
            var get = new NpgsqlCommand("SELECT params, body FROM sqlserver_procedures WHERE name = @name", cmd.Connection);
            get.Parameters.AddWithValue("name", m.Groups[1].Value.ToLower());
            using (var r = get.ExecuteReader())
            {
                r.Read();
                MatchCollection names = Regex.Matches(r.GetString(0), @"@\w+");
                string[] values = m.Groups[2].Value.Split(',');
                sql = r.GetString(1);
                for (int i = 0; i < names.Count; i++)
                    sql = Regex.Replace(sql, names[i].Value + @"\b", values[i].Trim(), RegexOptions.IgnoreCase);
            }
        }
        cmd.CommandText = sql;
    }
}
