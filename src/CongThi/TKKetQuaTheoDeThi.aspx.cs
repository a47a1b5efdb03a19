/*
 * Summarises the results of finished candidates (TrangThai=4) across all rooms that use the exam
 * structure chosen in cboDeThi. HienBangDiem first counts those candidates. A second query then
 * counts them in five score bands and appends a Total row that carries the first count.
 * Percentages are filled in C#, and the five band rows feed a pie chart. Every postback rebuilds
 * the grid and the chart.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using OTN.Library.Common;
using OTN.Library.Common.Resources;
using QLTour.Library.Member;
using DevExpress.Web.ASPxGridView;
using OTN.Library.Common.Languages;
using DevExpress.Web.ASPxEditors;

using OTN.Library.ExceptionManager;
using DevExpress.XtraCharts;

public partial class TKKetQuaTheoDeThi : BasePage
{
    private Utils ut = new Utils();

    protected override void PageLoad(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadData();
        }
        else
        {
            HienBangDiem();
        }
    }
    private void LoadData()
    {
        string query = string.Format(@"SELECT ID,Ten FROM tblCauTrucDeThi ORDER BY ID DESC");
        ut.LoadComboBox(cboDeThi, query, 0, "[Chọn cấu trúc đề thi]", true);

    }



    protected void btnThoat_Click(object sender, EventArgs e)
    {
        Response.Redirect(Utils.HomeURL);
    }

    private void HienBangDiem()
    {
        // A missing or placeholder choice gives 0, and nothing is queried or rebound.
        int idcautrucde = ut.getInt(ut.getValueComboBox(cboDeThi));
        if (idcautrucde == 0)
        {
            return;
        }

        // The "1=0 or" part has no effect, so only TrangThai=4 filters here.
        string filter = "(1=0 or tblDSDuThi.TrangThai=4)";
       
        filter = filter + " and tblPhongThi.IDCauTrucDeThi = " + idcautrucde;

        string tables = @" tblDSDuThi INNER JOIN
                      tblPhongThi ON tblDSDuThi.IDPhongThi = tblPhongThi.id";

        // COUNT always returns exactly one row, so Rows[0] below exists even when no candidate
        // matches.
        string query = string.Format("SELECT COUNT(tblDSDuThi.ID) AS SL FROM {1} WHERE {0}", filter, tables);
        DataTable tbl = ut.getDataTable(query);
        int tongso = ut.getInt(tbl.Rows[0][0]);

        // The bands on Diem are half-open, so a score belongs to at most one band, e.g. 7 falls in
        // [7-8). A null Diem falls in none, so the band counts can add up to less than Total. TiLe
        // is selected as text so it can hold the formatted percentage.
        query = string.Format(@"
SELECT '<5' AS XepLoai, COUNT(tblDSDuThi.ID) AS SL, '0' AS TiLe
FROM {1}
WHERE Diem<5 and {0}
UNION All SELECT '[5-7)' AS XepLoai, COUNT(tblDSDuThi.ID) AS SL, '0' AS TiLe
FROM {1}
WHERE Diem>=5 and Diem <7 and {0}
UNION All SELECT '[7-8)' AS XepLoai, COUNT(tblDSDuThi.ID) AS SL, '0' AS TiLe
FROM {1}
WHERE Diem>=7 and Diem <8 and {0}
UNION All SELECT '[8-9)' AS XepLoai, COUNT(tblDSDuThi.ID) AS SL, '0' AS TiLe
FROM {1}
WHERE Diem>=8 and Diem <9 and {0}
UNION All SELECT '>=9' AS XepLoai, COUNT(tblDSDuThi.ID) AS SL, '0' AS TiLe
FROM {1}
WHERE Diem>=9 and {0}
UNION All SELECT 'Total' AS XepLoai, {2} AS SL, '0' AS TiLe
", filter, tables, tongso);


        tbl = ut.getDataTable(query);

        foreach (DataRow row in tbl.Rows)
        {
            // Example: SL 3 out of tongso 12 gives 0.25, shown as "25.00%". When tongso is 0 the
            // division is floating-point, so it gives NaN or infinity rather than an exception.
            row["TiLe"] = string.Format("{0:0.00%}", (1.0 * ut.getInt(row["SL"])) / tongso);
        }

        gView.DataSource = tbl;
        gView.DataBind();
        lbNhan.Text = "KẾT QUẢ THỐNG KÊ";

        ChartKQ.Series.Clear();
        // The legend pattern "{A}" shows each band label, and point values are displayed as
        // percentages of the pie.
        Series series = new Series("A Pie Series", ViewType.Pie);
        series.LegendPointOptions.Pattern = "{A}";
        series.PointOptions.ValueNumericOptions.Format = NumericFormat.Percent;

        ChartKQ.Titles.Clear();
        ChartKQ.Titles.Add(new DevExpress.XtraCharts.ChartTitle());
        ChartKQ.Titles[0].Text = string.Format("BIỂU ĐỒ THỐNG KÊ");
       

        // Only the first five rows are charted, taken in the order the SELECTs are written; the
        // sixth row, Total, is left out.
        for (int i = 0; i < 5; i++)
            series.Points.Add(new SeriesPoint(tbl.Rows[i]["XepLoai"].ToString(), ut.getDouble(tbl.Rows[i]["SL"])));

        ChartKQ.Series.Add(series);
    }

    protected void btnChon_Click(object sender, EventArgs e)
    {
        HienBangDiem();
    }

    protected void cboPhongThi_SelectedIndexChanged(object sender, EventArgs e)
    {
        HienBangDiem();
    }

    private void Export(string ExportType)
    {


        // The header uses the text of the exam-structure combo box.
        string header = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Times New Roman;}}
\viewkind4\uc1\pard\qc\b\f0\fs28 B\u7842?NG \u272?I\u7874?M\b0\par
Ph\'f2ng thi: " + cboDeThi.Text + @"\par}";

        Common.ExportToExcel(this.Page, gView, header, "BangDiem", ExportType);

    }


    protected void btnExportToExcel_Click(object sender, EventArgs e)
    {
        Export("Excel");
    }

    protected void btnExportToWord_Click(object sender, EventArgs e)
    {
        Export("Word");
    }

    protected void btnExportToPDF_Click(object sender, EventArgs e)
    {
        Export("PDF");
    }

    /// <summary>
    /// TT shows a 1-based running number from the visible row index.
    /// </summary>
    protected void gView_CustomColumnDisplayText(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
    {
        if (e.Column.Name == "TT")
        {
            e.DisplayText = (e.VisibleRowIndex + 1).ToString();
        }
    }

}
