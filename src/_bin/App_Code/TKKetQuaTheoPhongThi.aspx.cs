/*
 * Summarises scores for one tblPhongThi entry. It counts tblDSDuThi rows with TrangThai 4 in five
 * Diem bands, adds a Total row, and gives each row a percentage of that total. The result is bound
 * to gView, and the five bands are drawn as a pie chart in ChartKQ. The combo is filled on the
 * first request. Every postback rebuilds the grid and the chart through HienBangDiem.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DRAVATRO.Library;
using QLTour.Library;
using DRAVATRO.Library.Common;
using DevExpress.Web;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;

public partial class TKKetQuaTheoPhongThi : BasePage
{
	Utils ut = new Utils();

	protected override void PageLoad(object sender, EventArgs e)
	{
		if (!IsPostBack)
			LoadData();
		else
			HienBangDiem();
	}

	private void LoadData()
	{
		string sSql = String.Format("SELECT ID,Ten FROM tblPhongThi ORDER BY ID DESC");
		ut.LoadComboBox(cboPhongThi, sSql, 0, "[Chọn phòng thi]", true);
	}
	protected void btnThoat_Click(object sender, EventArgs e)
	{
		Response.Redirect(Utils.HomeURL);
	}
	private void HienBangDiem()
	{
		int idPhongThi = ut.getInt(ut.getValueComboBox(cboPhongThi));
		// A value of 0 from the combo stops here, so neither the grid nor the chart is rebuilt.
		if (idPhongThi == 0)
			return;
        string sWhereClause = "1=0 or tblDSDuThi.TrangThai=4";
        sWhereClause = "(" + sWhereClause + ") and tblDSDuThi.IDPhongThi = " + idPhongThi;
        // sl1 is the filtered row count used as the denominator for every TiLe. It is queried
        // separately so the band query can embed it as a literal in the Total row.
        string str = String.Format("SELECT COUNT(ID) AS SL FROM tblDSDuThi WHERE {0}", sWhereClause);
        DataTable dt1 = ut.getDataTable(str);
        int sl1 = ut.getInt(dt1.Rows[0][0]);

        // The bands are half-open, so a Diem of exactly 7 falls in [7-8), not [5-7). Rows with a
        // null Diem meet no band condition, so the five band counts can add up to less than Total.
        // Each row starts with TiLe '0', which the loop below replaces.
        string sSql = String.Format(@"
SELECT '<5' AS XepLoai, COUNT(ID) AS SL, '0' AS TiLe
FROM tblDSDuThi
WHERE Diem<5 and {0}
UNION All SELECT '[5-7)' AS XepLoai, COUNT(ID) AS SL, '0' AS TiLe
FROM tblDSDuThi
WHERE Diem>=5 and Diem <7 and {0}
UNION All SELECT '[7-8)' AS XepLoai, COUNT(ID) AS SL, '0' AS TiLe
FROM tblDSDuThi
WHERE Diem>=7 and Diem <8 and {0}
UNION All SELECT '[8-9)' AS XepLoai, COUNT(ID) AS SL, '0' AS TiLe
FROM tblDSDuThi
WHERE Diem>=8 and Diem <9 and {0}
UNION All SELECT '>=9' AS XepLoai, COUNT(ID) AS SL, '0' AS TiLe
FROM tblDSDuThi
WHERE Diem>=9 and {0}
UNION All SELECT 'Total' AS XepLoai, {1} AS SL, '0' AS TiLe
",sWhereClause,sl1);
        DataTable dt = ut.getDataTable(sSql);
        // TiLe becomes a two-decimal percent string: 3 rows out of 12 gives 0.25, shown as 25.00%.
        // The Total row, whose SL equals sl1, gives 100.00%.
        foreach (DataRow r in dt.Rows)
        {
            r["TiLe"] = String.Format("{0:0.00%}", (ut.getInt(r["SL"]) * 1.0) / sl1);
        }
        gView.DataSource = dt;
		gView.DataBind();
		lbTongSo.Text = String.Format("Tổng số: {0}", sl1);

        // Series and titles are cleared first because this runs on every postback, and each run
        // adds a new series and a new title.
        ChartKQ.Series.Clear();
        Series series1 = new Series("A Pie Series", ViewType.Pie);
        // {A} makes each legend entry show only the band label, and the point values are formatted
        // as percentages of the pie.
        series1.LegendPointOptions.Pattern = "{A}";
        series1.PointOptions.ValueNumericOptions.Format = NumericFormat.Percent;


        // Specify the chart title.
        ChartKQ.Titles.Clear();
        ChartKQ.Titles.Add(new ChartTitle());
        ChartKQ.Titles[0].Text = String.Format("BIỂU ĐỒ THỐNG KÊ");

        // Only rows 0 to 4, the five bands, become slices; row 5 is the Total row and is left out
        // so it is not counted twice in the pie.
        for (int p = 0; p < 5; p++)
            series1.Points.Add(new SeriesPoint(dt.Rows[p]["XepLoai"].ToString(), new double[] { ut.getDouble(dt.Rows[p]["SL"]) }));

        ChartKQ.Series.Add(series1);
    }
	protected void btnChon_Click(object sender, EventArgs e)
	{
		HienBangDiem();
	}
	protected void cboPhongThi_SelectedIndexChanged(object sender, EventArgs e)
	{
		HienBangDiem();
	}
	void Export(string ExportType)
	{
		// The RTF title header is reused for the export, with the combo's display text inserted
		// unchanged.
		string sTitle = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Times New Roman;}}
\viewkind4\uc1\pard\qc\b\f0\fs28 B\u7842?NG \u272?I\u7874?M\b0\par
Ph\'f2ng thi: " + cboPhongThi.Text + "\\par}";
		Common.ExportToExcel(this.Page, gView, sTitle, "BangDiem", ExportType);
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
	protected void gView_CustomColumnDisplayText(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
	{
		// TT shows a 1-based position among visible rows, so VisibleRowIndex 0 reads 1.
		if (e.Column.Name == "TT")
			e.DisplayText = (e.VisibleRowIndex + 1).ToString();
	}
}
