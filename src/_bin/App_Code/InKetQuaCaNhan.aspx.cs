/*
 * Lists, in gView, the tblDSDuThi rows with TrangThai 4 for one tblPhongThi entry picked in
 * cboPhongThi, with a count label. The grid can be exported to Excel, Word or PDF. The combo is
 * loaded once, on the first request. After that, every postback and each button or combo event
 * rebuilds the grid through HienBangDiem.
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

public partial class InKetQuaCaNhan : BasePage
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
		// Rows whose Locked equals 1 are left out, and the highest IDs come first, so the newest
		// entries head the list.
		string sSql = String.Format("SELECT ID,Ten FROM tblPhongThi WHERE Locked<>1 ORDER BY ID DESC");
		ut.LoadComboBox(cboPhongThi, sSql, 0, "[Chọn phòng thi]", true);
	}
	protected void btnThoat_Click(object sender, EventArgs e)
	{
		Response.Redirect(Utils.HomeURL);
	}
	private void HienBangDiem()
	{
		int idPhongThi = ut.getInt(ut.getValueComboBox(cboPhongThi));
		// A combo value that getInt turns into 0 returns early, leaving the previous grid and
		// count in place.
		if (idPhongThi == 0)
			return;
        // 1=0 OR TrangThai=4 is just TrangThai=4, and the chosen room ID is then added with AND.
        string sWhereClause = "1=0 or tblDSDuThi.TrangThai=4";
		sWhereClause = "(" + sWhereClause + ") and tblDSDuThi.IDPhongThi = " + idPhongThi;
        // Rows are ordered by T_KetThuc descending, so the latest T_KetThuc comes first rather
        // than SBD order. DiemWriting, Writing and TongDiem are constants (0.0, an empty string
        // and 0.0) on every row.
        string sSql = String.Format(@"SELECT  tblDSDuThi.ID as IDDuThi,   tblDSDuThi.SoBaoDanh AS SBD, account.HoDem + ' ' + account.Ten AS HoTen, 
                      account.NgaySinh, CASE WHEN account.GioiTinh = 0 THEN N'Nam' ELSE N'Nữ' END AS GioiTinh, 
                      tblLopNienChe.name AS TenLop, tblDSDuThi.Diem, 0.0 as DiemWriting, '' as Writing, 0.0 as TongDiem
FROM         account INNER JOIN
                      tblLopNienChe ON 
                      account.tblLopNienChe_id = tblLopNienChe.id INNER JOIN
                      tblDSDuThi ON account.id = tblDSDuThi.NguoiDung
WHERE  {0}
ORDER BY tblDSDuThi.T_KetThuc DESC", sWhereClause);
		DataTable dt = ut.getDataTable(sSql);
		ut.fView(dt, new string[] { "HoTen", "TenLop" });
		gView.DataSource = dt;
		gView.DataBind();
		// The total counts the rows of the bound table, which matches the number of grid rows.
		lbTongSo.Text = String.Format("Tổng số: {0}", dt.Rows.Count);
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
		// An RTF header is used as the export title, and cboPhongThi.Text is spliced into it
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
		// TT shows VisibleRowIndex plus one, so the first visible row reads 1 whatever sort the
		// grid has.
		if (e.Column.Name == "TT")
			e.DisplayText = (e.VisibleRowIndex + 1).ToString();
	}
}
