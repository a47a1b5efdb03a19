/*
 * Gives the same score-band statistics for finished candidates (TrangThai=4), selected by when
 * their exam ended instead of by room or structure. T_KetThuc is turned into a date by adding that
 * many seconds to '1970-01-01 07:00:00'. The result is then matched against a single day, a year
 * with an optional month, or a date range, depending on which option is checked. A total count
 * comes first, then a union of band counts plus a Total row. That feeds the grid, the percentage
 * column, the total label and a pie chart.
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


public partial class TKKetQuaTheoThoiGian : BasePage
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
        // Only the year spinner and the single-day picker get defaults; the range pickers keep
        // whatever the markup gives them.
        spinNam.Value = DateTime.Today.Year;
        dtNgay.Date = DateTime.Today;
        

    }



    protected void btnThoat_Click(object sender, EventArgs e)
    {
        Response.Redirect(Utils.HomeURL);
    }

    private void HienBangDiem()
    {
        

        // Each mode below appends an "and" condition to this base.
        string filter = "tblDSDuThi.TrangThai=4";

        if (opt1.Checked)
        {//ngay
            // Day mode compares day, month and year of the converted end time separately, so the
            // time of day does not matter.
            filter += string.Format(@" and (DAY(DATEADD(s, T_KetThuc, '1970-01-01 07:00:00'))={0} 
                                and MONTH(DATEADD(s, T_KetThuc, '1970-01-01 07:00:00'))={1}
                                and YEAR(DATEADD(s, T_KetThuc, '1970-01-01 07:00:00'))={2})", dtNgay.Date.Day,dtNgay.Date.Month,dtNgay.Date.Year);
        }
        else if (opt2.Checked)
        {//thang
            filter += string.Format(" and YEAR(DATEADD(s, T_KetThuc, '1970-01-01 07:00:00'))={0}", spinNam.Value);
            // A month value of 0 or one that does not parse keeps the filter to the whole year.
            if (ut.getInt(cboThang.Value) > 0)
            {
                filter += string.Format(" and MONTH(DATEADD(s, T_KetThuc, '1970-01-01 07:00:00'))={0}", ut.getInt(cboThang.Value));
            }
        }
        else
        {//tu ngay
            // Format "u" yields "yyyy-MM-dd HH:mm:ssZ" and Substring(0, 10) keeps the date part.
            // The end date is moved forward a day and compared with <=, so the whole last day is
            // included, plus the exact midnight after it.
            filter += string.Format(@" and DATEADD(s, T_KetThuc, '1970-01-01 07:00:00')>='{0}'
                                 and DATEADD(s, T_KetThuc, '1970-01-01 07:00:00')<='{1}'", string.Format("{0:u}", dtTuNgay.Date).Substring(0,10), string.Format("{0:u}", dtDenNgay.Date.AddDays(1)).Substring(0, 10));
        }

        // One row always comes back, so Rows[0] is present.
        string query = string.Format("SELECT COUNT(ID) AS SL FROM tblDSDuThi WHERE {0}", filter);
        DataTable tbl = ut.getDataTable(query);
        int tongso = ut.getInt(tbl.Rows[0][0]);

        // Same half-open bands as the structure page; rows with a null Diem are counted in Total
        // only.
        query = string.Format(@"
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
", filter, tongso);


        tbl = ut.getDataTable(query);

        foreach (DataRow row in tbl.Rows)
        {
            // When tongso is 0 the floating-point division yields NaN or infinity instead of
            // throwing.
            row["TiLe"] = string.Format("{0:0.00%}", (1.0*ut.getInt(row["SL"])) / tongso);
        }

        gView.DataSource = tbl;
        gView.DataBind();

        // The label shows the filtered candidate count, not the number of grid rows, which is
        // always six.
        lbTongSo.Text = string.Format("Tổng số: {0}", tongso);

        ChartKQ.Series.Clear();
        Series series = new Series("A Pie Series", ViewType.Pie);
        series.LegendPointOptions.Pattern = "{A}";
        series.PointOptions.ValueNumericOptions.Format = NumericFormat.Percent;

        ChartKQ.Titles.Clear();
        ChartKQ.Titles.Add(new DevExpress.XtraCharts.ChartTitle());
        ChartKQ.Titles[0].Text = string.Format("BIỂU ĐỒ THỐNG KÊ");
        

        // The five band rows make the pie, and the Total row is left out.
        for (int i = 0; i < 5; i++)
            series.Points.Add(new SeriesPoint(tbl.Rows[i]["XepLoai"].ToString(), ut.getDouble( tbl.Rows[i]["SL"])));

        ChartKQ.Series.Add(series);
        
    }

    protected void btnChon_Click(object sender, EventArgs e)
    {
        HienBangDiem();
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
