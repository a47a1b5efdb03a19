/*
 * Gives the pages shared helpers for loose value conversion, vi-VN date parsing, combo box filling
 * and reading query results into a DataTable. Every query ends in Fill. Fill builds its command
 * from the provider factory named by the "CongThi" connection string and binds the values as @p0,
 * @p1 and so on. The data adapter then opens and closes a new connection for each call. The
 * procedure overload of getDataTable writes the EXEC text whose placeholders Fill binds, so both
 * sides must use the same "@p" + index naming.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;

public class Utils
{
    public static string HomeURL = "~/index.html";

    public void LoadComboBox(ASPxComboBox combo, string sql, object firstValue, string firstText, bool addFirst)
    {
        combo.Items.Clear();
        if (addFirst)
            combo.Items.Add(new ListItem(firstText, getString(firstValue)));
        // Column 0 of each row becomes the item's value and column 1 its text, so the query must
        // return at least two columns.
        foreach (DataRow row in getDataTable(sql).Rows)
            combo.Items.Add(new ListItem(getString(row[1]), getString(row[0])));
        if (addFirst)
            combo.SelectedIndex = 0;
    }

    public object getValueComboBox(ASPxComboBox combo)
    {
        return combo.Value;
    }

    public int getInt(object o)
    {
        // Whatever Convert.ToInt32 rejects, such as "abc" or "2.5", gives 0, as does null.
        try { return Convert.ToInt32(o); }
        catch { return 0; }
    }

    public double getDouble(object o)
    {
        try { return Convert.ToDouble(o); }
        catch { return 0; }
    }

    public string getString(object o)
    {
        return Convert.ToString(o);
    }

    public bool isDate(string s)
    {
        DateTime d;
        // vi-VN rules put the day before the month, so getDate, which throws where this returns
        // false, should only get text that isDate accepted.
        return DateTime.TryParse(s, CultureInfo.GetCultureInfo("vi-VN"), DateTimeStyles.None, out d);
    }

    public DateTime getDate(string s)
    {
        return DateTime.Parse(s, CultureInfo.GetCultureInfo("vi-VN"));
    }

    public DataTable getDataTable(string sql)
    {
        return Fill(sql, new object[0]);
    }

    // Runs the stored procedure with the values in order.
    public DataTable getDataTable(string procedureName, params object[] values)
    {
        // For two values this builds "EXEC name @p0, @p1", and Fill binds values[0] to @p0 and
        // values[1] to @p1.
        string[] names = new string[values.Length];
        for (int i = 0; i < values.Length; i++)
            names[i] = "@p" + i;
        return Fill("EXEC " + procedureName + " " + string.Join(", ", names), values);
    }

    DataTable Fill(string sql, object[] values)
    {
        ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["CongThi"];
        DbProviderFactory f = DbProviderFactories.GetFactory(cs.ProviderName);
        using (DbConnection cn = f.CreateConnection())
        {
            cn.ConnectionString = cs.ConnectionString;
            DbCommand cmd = f.CreateCommand();
            cmd.Connection = cn;
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter p = f.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i];
                cmd.Parameters.Add(p);
            }
            DbDataAdapter da = f.CreateDataAdapter();
            da.SelectCommand = cmd;
            DataTable tbl = new DataTable();
            da.Fill(tbl);
            return tbl;
        }
    }

    // Text stored as HTML by the editor becomes plain text to show.
    public void fView(DataTable tbl, params string[] columns)
    {
        foreach (DataRow row in tbl.Rows)
            foreach (string c in columns)
                if (row[c] is string)
                    row[c] = HttpUtility.HtmlDecode(Regex.Replace((string)row[c], "<[^>]*>", ""));
    }
}
