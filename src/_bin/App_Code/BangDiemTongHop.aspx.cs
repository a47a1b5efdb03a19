/*
 * Builds a report for one tblPhongThi entry chosen in cboPhongThi and shows it in RpView. The
 * report uses tblDSDuThi rows joined to account, tblLopNienChe, tblWriting and tblCauHoi, fed into
 * RpBangDiemTongHop. The first request only fills the combo, using the user_id query value. Every
 * later postback, and the button and combo handlers, call HienBangDiem, which rebuilds the report
 * from the current state of the controls.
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

public partial class BangDiemTongHop : BasePage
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
		// A missing user_id becomes an empty string, and single quotes are doubled so the value
		// stays inside the SQL literal; rows whose Locked equals 1 are not listed.
		string sSql = String.Format("SELECT ID,Ten FROM tblPhongThi WHERE IDQuanLyThi='{0}' and Locked<>1 ORDER BY ID", (Request["user_id"] ?? "").Replace("'", "''"));
		ut.LoadComboBox(cboPhongThi, sSql, 0, "[Chọn phòng thi]", true);
	}
	protected void btnThoat_Click(object sender, EventArgs e)
	{
		Response.Redirect(Utils.HomeURL);
	}
	private void HienBangDiem()
	{
		int idPhongThi = ut.getInt(ut.getValueComboBox(cboPhongThi));
		// A combo value that getInt reads as 0 stops here, so no query runs and RpView is not
		// rebound.
		if (idPhongThi == 0)
			return;
		// Starting from 1=0 lets each checked box add an OR term: neither box checked gives a
		// filter that matches nothing, and both checked match every TrangThai compared against 4.
		string sWhereClause = "1=0";
		if (chkDaThi.Checked)
			sWhereClause += " or tblDSDuThi.TrangThai=4";
		if (chkChuaThi.Checked)
			sWhereClause += " or tblDSDuThi.TrangThai<>4";
		sWhereClause = "(" + sWhereClause + ") and tblDSDuThi.IDPhongThi = " + idPhongThi;
		// tblWriting and tblCauHoi are right-outer-joined onto the account and tblDSDuThi rows, so
		// a row with no tblWriting record still appears with null DiemWritting and TenCauHoi, and
		// a row with several records appears once per record.
		string sSql = String.Format(@"SELECT     tblDSDuThi.SoBaoDanh AS SBD, 
                      account.HoDem + ' ' + account.Ten AS HoTen, account.NgaySinh, 
                      CASE WHEN account.GioiTinh = 0 THEN N'Nam' ELSE N'Nữ' END AS GioiTinh, tblLopNienChe.name AS TenLop, 
                      tblDSDuThi.Diem, tblWriting.Diem AS DiemWritting, tblCauHoi.Ten As TenCauHoi
FROM         tblCauHoi INNER JOIN
                      tblWriting ON tblCauHoi.ID = tblWriting.IDCauHoi RIGHT OUTER JOIN
                      account INNER JOIN
                      tblLopNienChe ON 
                      account.tblLopNienChe_id = tblLopNienChe.id INNER JOIN
                      tblDSDuThi ON account.id = tblDSDuThi.NguoiDung ON 
                      tblWriting.IDDSDuThi = tblDSDuThi.ID
WHERE  {0}
ORDER BY tblDSDuThi.SoBaoDanh", sWhereClause);
		DataTable dt = ut.getDataTable(sSql);
		// This name is the same string given to rp.DataMember below.
		dt.TableName = "BangDiemTongHop";
		ut.fView(dt, new string[] { "HoTen", "TenLop", "TenCauHoi" });
		var rp = new RpBangDiemTongHop();
		rp.Report.DataSource = dt;
		rp.DataMember = "BangDiemTongHop";
		rp.FillDataSource();
		rp.CreateDocument();
		RpView.Report = rp;
		RpView.DataBind();
	}
	protected void btnChon_Click(object sender, EventArgs e)
	{
		HienBangDiem();
	}
	protected void cboPhongThi_SelectedIndexChanged(object sender, EventArgs e)
	{
		HienBangDiem();
	}
}
