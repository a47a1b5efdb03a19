/*
 * Looks up one person's finished results (TrangThai=4) by matching the trimmed text of txtSoCMT
 * exactly against account.Cmt. It lists one grid row per finished exam, with the room name shown
 * as DotThi. The list is rebuilt on every postback, and an empty or whitespace entry leaves the
 * query unrun.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web;
using System.Web.Security;
using OTN.Library.Common;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxGridView;
using OTN.Library.Common.Resources;
using OTN.Library.Common.Languages;
using DevExpress.Web.ASPxEditors;

using QLTour.Library.Member;
using OTN.Library.ExceptionManager;


public partial class TraCuuKetQuaCaNhan : BasePage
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


    }



    protected void btnThoat_Click(object sender, EventArgs e)
    {
        Response.Redirect(Utils.HomeURL);
    }

    private void HienBangDiem()
    {
        // A blank or whitespace-only entry returns before any query.
        if( txtSoCMT.Text.Trim()=="")
        {
            return;
        }

        string filter = "(1=0 or tblDSDuThi.TrangThai=4)";


        // Single quotes in the input are doubled so they stay part of the quoted SQL literal.
        filter += string.Format(" and account.Cmt = '{0}'", txtSoCMT.Text.Trim().Replace("'", "''"));

        // Joining tblPhongThi supplies the room name, and rows are ordered by room id.
        string query = string.Format(@"SELECT  tblDSDuThi.ID AS IDDuThi, tblDSDuThi.SoBaoDanh AS SBD, account.HoDem + ' ' + account.Ten AS HoTen, account.NgaySinh, 
                      CASE WHEN account.GioiTinh = 0 THEN N'Nam' ELSE N'Nữ' END AS GioiTinh, tblDSDuThi.Diem, tblPhongThi.Ten AS DotThi, 
                      account.Cmt AS CMT
FROM         account INNER JOIN
                      tblDSDuThi ON account.id = tblDSDuThi.NguoiDung INNER JOIN
                      tblPhongThi ON tblDSDuThi.IDPhongThi = tblPhongThi.id
WHERE  {0}
ORDER BY tblPhongThi.id", filter);

        DataTable tbl = ut.getDataTable(query);
        ut.fView(tbl, new string[] { "HoTen", "DotThi" });

        gView.DataSource = tbl;
        gView.DataBind();

        // The count equals the number of finished exams found for that value.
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
