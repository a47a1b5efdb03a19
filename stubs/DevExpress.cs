// Stand-in for the DevExpress controls the pages use (DevExpress is not available here):
// plain System.Web controls with only the members the pages call.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors
{
    public class ASPxComboBox : DropDownList
    {
        /// <summary>
        /// Gives the selected value as a string, and "" when nothing is selected, unlike
        /// DevExpress, where Value is the item's value object and null with no selection.
        /// </summary>
        public object Value { get { return SelectedValue; } }
        public override string Text { get { return SelectedItem == null ? "" : SelectedItem.Text; } }
    }

    public class ASPxSpinEdit : TextBox
    {
        /// <summary>
        /// Value is the box's text as a string here, unlike DevExpress, where a spin edit's Value
        /// is a decimal number.
        /// </summary>
        public object Value { get { return Text; } set { Text = Convert.ToString(value); } }
    }

    public class ASPxDateEdit : TextBox
    {
        public DateTime Date
        {
            get { DateTime d; DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d); return d; }
            set { Text = value.ToString("yyyy-MM-dd"); }
        }
    }
}

namespace DevExpress.Web.ASPxGridView
{
    public class GridViewDataTextColumn : DataControlField
    {
        public string Name { get; set; }
        protected override DataControlField CreateField() { return new GridViewDataTextColumn(); }
    }

    public class ASPxGridViewColumnDisplayTextEventArgs : EventArgs
    {
        public GridViewDataTextColumn Column;
        public int VisibleRowIndex;
        public string DisplayText;
    }

    public delegate void ASPxGridViewColumnDisplayTextEventHandler(object sender, ASPxGridViewColumnDisplayTextEventArgs e);

    public class ASPxGridView : GridView
    {
        public event ASPxGridViewColumnDisplayTextEventHandler CustomColumnDisplayText;

        protected override void OnRowDataBound(GridViewRowEventArgs e)
        {
            base.OnRowDataBound(e);
            if (e.Row.RowType != DataControlRowType.DataRow || CustomColumnDisplayText == null) return;
            for (int i = 0; i < Columns.Count; i++)
            {
                var c = Columns[i] as GridViewDataTextColumn;
                if (c == null) continue;
                var a = new ASPxGridViewColumnDisplayTextEventArgs { Column = c, VisibleRowIndex = e.Row.RowIndex, DisplayText = e.Row.Cells[i].Text };
                CustomColumnDisplayText(this, a);
                e.Row.Cells[i].Text = a.DisplayText;
            }
        }
    }
}

namespace DevExpress.Web.ASPxGridView.Export
{
    // Writes the rows a grid shows as .xls (an HTML table), .rtf (after the RTF header) or .pdf.
    public class ASPxGridViewExporter : Control
    {
        public string GridViewID { get; set; }
        public string Header { get; set; }

        List<string[]> Rows()
        {
            var g = (GridView)NamingContainer.FindControl(GridViewID);
            var rows = new List<GridViewRow>();
            if (g.HeaderRow != null) rows.Add(g.HeaderRow);
            rows.AddRange(g.Rows.Cast<GridViewRow>());
            return rows.Select(r => r.Cells.Cast<TableCell>().Select(c => HttpUtility.HtmlDecode(c.Text).Trim()).ToArray()).ToList();
        }

        void Send(string fileName, string contentType, byte[] data)
        {
            HttpResponse r = HttpContext.Current.Response;
            r.Clear();
            r.ContentType = contentType;
            r.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
            r.BinaryWrite(data);
            r.End();
        }

        public void WriteXlsToResponse(string fileName)
        {
            var s = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\">");
            foreach (string[] r in Rows())
                s.Append("<tr><td>" + string.Join("</td><td>", r.Select(HttpUtility.HtmlEncode)) + "</td></tr>");
            Send(fileName + ".xls", "application/vnd.ms-excel", Encoding.UTF8.GetBytes(s + "</table></body></html>"));
        }

        public void WriteRtfToResponse(string fileName)
        {
            string h = string.IsNullOrEmpty(Header) ? @"{\rtf1\ansi}" : Header;
            var s = new StringBuilder(h.Substring(0, h.LastIndexOf('}')) + @"\pard\ql");
            foreach (string[] r in Rows())
                s.Append(@"\par " + string.Join(@"\tab ", r.Select(c => c.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}"))));
            var rtf = new StringBuilder();
            foreach (char c in s + @"\par}")
                rtf.Append(c < 128 ? c.ToString() : @"\u" + (short)c + "?");
            Send(fileName + ".rtf", "application/rtf", Encoding.ASCII.GetBytes(rtf.ToString()));
        }

        public void WritePdfToResponse(string fileName)
        {
            // Each row becomes one line of text joined by " | ", with 45 lines on each A4
            // landscape page, rather than the grid layout DevExpress draws.
            var lines = Rows().Select(r => Latin1(string.Join(" | ", r))).ToList();
            var objs = new List<string> { "<</Type/Catalog/Pages 2 0 R>>", "", "<</Type/Font/Subtype/Type1/BaseFont/Helvetica/Encoding/WinAnsiEncoding>>" };
            var kids = new List<string>();
            for (int i = 0; i == 0 || i < lines.Count; i += 45)
            {
                string text = "BT /F1 9 Tf 12 TL 30 565 Td" + string.Concat(lines.Skip(i).Take(45).Select(l => " (" + l + ") '")) + " ET";
                kids.Add(objs.Count + 1 + " 0 R");
                objs.Add("<</Type/Page/Parent 2 0 R/MediaBox[0 0 842 595]/Resources<</Font<</F1 3 0 R>>>>/Contents " + (objs.Count + 2) + " 0 R>>");
                objs.Add("<</Length " + text.Length + ">>stream\n" + text + "\nendstream");
            }
            objs[1] = "<</Type/Pages/Kids[" + string.Join(" ", kids) + "]/Count " + kids.Count + ">>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var xref = new StringBuilder("xref\n0 " + (objs.Count + 1) + "\n0000000000 65535 f \n");
            for (int i = 0; i < objs.Count; i++)
            {
                xref.Append(pdf.Length.ToString("D10") + " 00000 n \n");
                pdf.Append(i + 1 + " 0 obj\n" + objs[i] + "\nendobj\n");
            }
            pdf.Append(xref + "trailer\n<</Size " + (objs.Count + 1) + "/Root 1 0 R>>\nstartxref\n" + pdf.Length + "\n%%EOF\n");
            Send(fileName + ".pdf", "application/pdf", Encoding.GetEncoding(28591).GetBytes(pdf.ToString()));
        }

        // Helvetica knows Latin-1 only: other letters lose their marks.
        static string Latin1(string s)
        {
            var b = new StringBuilder();
            foreach (char c in s.Replace('đ', 'd').Replace('Đ', 'D').Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    b.Append(c > 255 ? '?' : char.IsWhiteSpace(c) ? ' ' : c);
            return b.ToString().Normalize(NormalizationForm.FormC).Replace(@"\", @"\\").Replace("(", @"\(").Replace(")", @"\)");
        }
    }
}

namespace DevExpress.XtraCharts
{
    public enum ViewType { Pie }
    public enum NumericFormat { General, Percent }
    public class NumericOptions { public NumericFormat Format; }
    public class PointOptions { public string Pattern = "{A}"; public NumericOptions ValueNumericOptions = new NumericOptions(); }
    public class ChartTitle { public string Text; }

    public class SeriesPoint
    {
        public string Argument;
        public double[] Values;
        public SeriesPoint(string argument, params double[] values) { Argument = argument; Values = values; }
    }

    public class Series
    {
        public string Name;
        public ViewType View;
        public PointOptions LegendPointOptions = new PointOptions(), PointOptions = new PointOptions();
        public List<SeriesPoint> Points = new List<SeriesPoint>();
        public Series(string name, ViewType view) { Name = name; View = view; }
    }
}

namespace DevExpress.XtraCharts.Web
{
    // Draws each pie as a CSS conic gradient, with its title and legend.
    public class WebChartControl : Control
    {
        static readonly string[] Mau = { "#4e79a7", "#f28e2b", "#e15759", "#76b7b2", "#59a14f", "#edc948" };
        public List<Series> Series = new List<Series>();
        public List<ChartTitle> Titles = new List<ChartTitle>();

        protected override void Render(HtmlTextWriter w)
        {
            w.Write("<div id=\"" + ClientID + "\">");
            foreach (ChartTitle t in Titles) w.Write("<h3>" + HttpUtility.HtmlEncode(t.Text) + "</h3>");
            foreach (Series s in Series)
            {
                double tong = s.Points.Sum(p => p.Values[0]), den = 0;
                var pie = new List<string>();
                w.Write("<ul>");
                for (int i = 0; i < s.Points.Count; i++)
                {
                    double v = s.Points[i].Values[0], tu = den;
                    den += tong == 0 ? 0 : v / tong;
                    pie.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.####%} {2:0.####%}", Mau[i % Mau.Length], tu, den));
                    string gt = s.PointOptions.ValueNumericOptions.Format == NumericFormat.Percent ? (tong == 0 ? 0 : v / tong).ToString("0.00%") : v.ToString();
                    w.Write("<li style=\"color:" + Mau[i % Mau.Length] + "\">" + HttpUtility.HtmlEncode(s.LegendPointOptions.Pattern.Replace("{A}", s.Points[i].Argument)) + ": " + gt + "</li>");
                }
                w.Write("</ul><div style=\"width:200px;height:200px;border-radius:50%;background:conic-gradient(" + string.Join(",", pie) + ")\"></div>");
            }
            w.Write("</div>");
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    // A report's document is the table its data member names.
    public class XtraReport
    {
        public object DataSource;
        public string DataMember;
        public DataTable Document;
        public XtraReport Report { get { return this; } }

        // The data source comes filled from the page: there is no adapter to fill it from.
        public void FillDataSource() { }

        public void CreateDocument()
        {
            var ds = DataSource as DataSet;
            // Document is only the chosen table here, unlike DevExpress, where CreateDocument lays
            // the report out into pages.
            Document = ds != null ? ds.Tables[DataMember] : (DataTable)DataSource;
        }
    }
}

namespace DevExpress.XtraReports.Web
{
    public class ReportViewer : Control
    {
        public DevExpress.XtraReports.UI.XtraReport Report { get; set; }

        protected override void Render(HtmlTextWriter w)
        {
            if (Report == null || Report.Document == null) return;
            // The viewer shows the report's table as a plain grid, not as laid-out report pages.
            var g = new GridView { ID = ID, DataSource = Report.Document };
            g.DataBind();
            g.RenderControl(w);
        }
    }
}
