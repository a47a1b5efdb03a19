/*
 * Builds a score table for one exam room chosen in cboPhongThi. The first request only fills the
 * room list, and every postback runs HienBangDiem to rebuild the grid. HienBangDiem reads one row
 * per candidate, then runs a second query per row to add up averaged writing marks. It writes the
 * results into placeholder columns that the first query creates. The export handlers send the
 * bound grid, with an RTF header holding the room name, to Common.ExportToExcel.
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

public partial class BangDiem : BasePage
{
    private Utils ut = new Utils();

    protected override void PageLoad(object sender, EventArgs e)
    {
        // On the first request only the combo box is filled; on every postback the table is
        // rebuilt from the current room and checkbox choices.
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
        string query = string.Format(@"SELECT ID,Ten FROM tblPhongThi ORDER BY ID");
        ut.LoadComboBox(cboPhongThi, query, 0, "[Chọn phòng thi]", true);

    }



    protected void btnThoat_Click(object sender, EventArgs e)
    {
        Response.Redirect(Utils.HomeURL);
    }

    private void HienBangDiem()
    {
        // No selection, or the placeholder entry, gives 0 here, and the method returns before
        // running any query.
        int phongthi = ut.getInt(ut.getValueComboBox(cboPhongThi));
        if (phongthi==0)
        {
            return;
        }

        // The filter starts as the always-false "1=0" so each checkbox can append an "or" term;
        // with neither box checked nothing matches, and with both checked every row with a
        // non-null TrangThai matches.
        string filter = "1=0";
        if (chkDaThi.Checked)
        {
            filter += " or tblDSDuThi.TrangThai=4";
        }
        if (chkChuaThi.Checked)
        {
            filter += " or tblDSDuThi.TrangThai<>4";
        }
        // The or-group is put in parentheses so the room condition applies to every branch, e.g.
        // "(1=0 or tblDSDuThi.TrangThai=4) and tblDSDuThi.IDPhongThi = 7".
        filter = string.Format("({0}) and tblDSDuThi.IDPhongThi = {1}", filter, phongthi);

        // DiemWriting, Writing and TongDiem are selected as constants only so the DataTable has
        // these columns for the loop below to fill; Diem comes from TongDiemTraLoi.
        string query = string.Format(@"SELECT  tblDSDuThi.ID as IDDuThi,   tblDSDuThi.SoBaoDanh AS SBD, account.HoDem + ' ' + account.Ten AS HoTen, 
                      account.NgaySinh, CASE WHEN account.GioiTinh = 0 THEN N'Nam' ELSE N'Nữ' END AS GioiTinh, 
                      tblLopNienChe.name AS TenLop, tblDSDuThi.TongDiemTraLoi As Diem, 0.0 as DiemWriting, '' as Writing, 0.0 as TongDiem
FROM         account INNER JOIN
                      tblLopNienChe ON 
                      account.tblLopNienChe_id = tblLopNienChe.id INNER JOIN
                      tblDSDuThi ON account.id = tblDSDuThi.NguoiDung
WHERE  {0}
ORDER BY tblDSDuThi.SoBaoDanh", filter);

        DataTable tbl = ut.getDataTable(query);

        string query2;
        DataTable tbl2;
        double d;
        string w;
        foreach  (DataRow row in tbl.Rows)
        {
            // Gives one row per writing answer of this candidate, holding the average of its
            // marks; marks below zero are left out, so an answer with only negative marks produces
            // no row.
            query2 = string.Format(@"SELECT  tblCauHoi.Ten, tblCauHoi.Diem AS DiemCH, 
                      AVG(tblWriting_ChamThi.Diem) AS Diem, tblWriting.id
                    FROM         tblCauHoi INNER JOIN
                                          tblWriting ON tblCauHoi.ID = tblWriting.IDCauHoi INNER JOIN
                                          tblWriting_ChamThi ON 
                                          tblWriting.id = tblWriting_ChamThi.WritingID
                    WHERE     (tblWriting_ChamThi.Diem >= 0) and IDDSDuThi={0}
                    GROUP BY tblCauHoi.Ten, tblCauHoi.Diem, tblWriting.id
                    ORDER BY tblWriting.id", row["IDDuThi"]);

            tbl2=ut.getDataTable(query2);
            d=0;
            w = "";
            ut.fView(tbl2, new string[] { "Ten" });

            // Example: rows (6.5 of 10) and (7 of 10) give d = 13.5 and w = "-Ten1: 6.5/10
            // \n-Ten2: 7/10 \n".
            for ( int i=0;i<tbl2.Rows.Count;i++)
            {
                d += ut.getDouble(tbl2.Rows[i]["Diem"]);
                w += string.Format("-{0}: {1}/{2} \n", tbl2.Rows[i]["Ten"], tbl2.Rows[i]["Diem"], tbl2.Rows[i]["DiemCH"]);
            }

            row["DiemWriting"] = d;
            row["Writing"] = w;
            // The total is the stored answer score plus the writing sum, and it is 0 + d when Diem
            // cannot be read as a number.
            row["TongDiem"] = ut.getDouble(row["Diem"]) + d;


        }

        ut.fView(tbl, new string[] { "HoTen", "TenLop" });

        gView.DataSource = tbl;
        gView.DataBind();

        // The count is the number of rows returned, after the checkbox filter.
        lbTongSo.Text = string.Format("Tổng số: {0}", tbl.Rows.Count);
    }

    protected void btnChon_Click(object sender, EventArgs e)
    {
        HienBangDiem();
    }

    protected void cboPhongThi_SelectedIndexChanged(object sender, EventArgs e)
    {
        HienBangDiem();
    }

    /// <summary>
    /// The Excel, Word and PDF buttons all come here; only the ExportType string differs, and the
    /// room text is inserted into the RTF header as it stands.
    /// </summary>
    private void Export(string ExportType)
    {
        

        string header = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Times New Roman;}}
\viewkind4\uc1\pard\qc\b\f0\fs28 B\u7842?NG \u272?I\u7874?M\b0\par
Ph\'f2ng thi: " + cboPhongThi.Text + @"\par}";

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

    private string fixNhay(string s)
    {
        return s.Replace("'", "''");
    }
    /// <summary>
    /// The TT column shows a 1-based running number taken from the visible row index, not a
    /// database value.
    /// </summary>
    protected void gView_CustomColumnDisplayText(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
    {
        if (e.Column.Name == "TT")
        {
            e.DisplayText = (e.VisibleRowIndex + 1).ToString();
        }
    }
}
