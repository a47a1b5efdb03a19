/*
 * Shows one tblDSDuThi row, selected by the id query value, joined to account, tblLopNienChe and
 * tblPhongThi. The same values fill two identical sets of labels. The query runs only on the first
 * request; postbacks do not requery.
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

public partial class InKetQuaCaNhanCTiet : BasePage
{
	Utils ut = new Utils();

	protected override void PageLoad(object sender, EventArgs e)
	{
		if (!IsPostBack)
			LoadData();
	}

	private void LoadData()
	{
		// getInt turns the id query value into an int before it is put into the SQL text, so only
		// a number reaches the WHERE clause.
		string sWhereClause = "tblDSDuThi.ID=" + ut.getInt(Request["id"]);
		string sSql = String.Format(@"SELECT     tblDSDuThi.ID AS IDDuThi, tblDSDuThi.SoBaoDanh AS SBD, 
                      account.HoDem + ' ' + account.Ten AS HoTen, account.NgaySinh, account.CMT,
                      CASE WHEN account.GioiTinh = 0 THEN N'Nam' ELSE N'Nữ' END AS GioiTinh, tblLopNienChe.name AS TenLop, 
                      tblDSDuThi.Diem, 0.0 AS DiemWriting, '' AS Writing, 0.0 AS TongDiem, 
                      tblPhongThi.Ten AS TenPhongThi,account.QueQuan As NoiSinh
FROM         account INNER JOIN
                      tblLopNienChe ON 
                      account.tblLopNienChe_id = tblLopNienChe.id INNER JOIN
                      tblDSDuThi ON account.id = tblDSDuThi.NguoiDung INNER JOIN
                      tblPhongThi ON tblDSDuThi.IDPhongThi = tblPhongThi.id
WHERE  {0}
ORDER BY tblDSDuThi.SoBaoDanh", sWhereClause);
		DataTable dt = ut.getDataTable(sSql);
		ut.fView(dt, new string[] { "HoTen", "TenPhongThi", "NoiSinh"  });

		// NgaySinh is read as text and trimmed. If isDate accepts it, it is rewritten with zero
		// padding, so 5 March 1990 becomes 05/03/1990; any other value shows as blank.
		string time = ut.getString(dt.Rows[0]["NgaySinh"]).Trim();

		if (ut.isDate(time))
		{
			DateTime dateTime = ut.getDate(time);
			time = string.Format("{0:00}/{1:00}/{2:0000}", dateTime.Day, dateTime.Month, dateTime.Year);
		}
			
		else
			time = "";
		// Both label sets, lb... and lb...1, get the same values from row 0, so the two copies on
		// the page always agree.
		lbCMT.Text = dt.Rows[0]["CMT"].ToString();
		lbHoTen.Text = dt.Rows[0]["HoTen"].ToString();
		lbNgaySinh.Text = time;
		lbNoiSinh.Text = dt.Rows[0]["NoiSinh"].ToString();
		lbDiem.Text = dt.Rows[0]["Diem"].ToString();

		lbCMT1.Text = dt.Rows[0]["CMT"].ToString();
		lbHoTen1.Text = dt.Rows[0]["HoTen"].ToString();
		lbNgaySinh1.Text = time;
		lbNoiSinh1.Text = dt.Rows[0]["NoiSinh"].ToString();
		lbDiem1.Text = dt.Rows[0]["Diem"].ToString();
	}
}
