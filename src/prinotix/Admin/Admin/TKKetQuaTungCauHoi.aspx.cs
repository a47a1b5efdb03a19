/*
 * Builds a per-question result statistics page. On first load it fills the filter combo boxes and
 * sets default date and score ranges. On request it turns the selections into comma-separated ID
 * lists of rooms and question types, passes them with a date window and score range to the ThongKe
 * call, and binds the returned table to the grid. Choosing an exam structure narrows the room
 * list, and export reruns the same query before writing the grid out.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Export;
using OTN.Library.Common;
using OTN.Library.DataAccess;
using DevExpress.Utils;
public partial class TKKetQuaTungCauHoi : BasePage
{
    Utils ut = new Utils();
    protected override void PageLoad(object sender, EventArgs e)
    {
        // Loading only on the first request keeps the user's filter choices across postbacks.
        if (!IsPostBack)
            LoadData();
    }
    private void LoadData()
    {
        String strSQL = String.Format("SELECT ID,Ten FROM tblCauTrucDeThi ORDER BY ID DESC");
        ut.LoadComboBox(cboDeThi, strSQL, 0, "[Chọn đề thi]", true);
        strSQL = String.Format("SELECT ID,Ten FROM tblPhongThi ORDER BY ID DESC");
        ut.LoadComboBox(cboPhongThi, strSQL, 0, "[Chọn phòng thi]", true);
        // Indents each type name by its code length: a code of 6 characters gives 6/3 - 1 = 1
        // leading space.
        strSQL = "SELECT     ID, { fn REPEAT(' ', LEN(Ma)/3 - 1) } + CAST(Ten AS nvarchar(200)) AS Expr1 FROM  tblLoaiCauHoi ORDER BY Ma";
        ut.LoadComboBox(cboLoaiCauHoi, strSQL, 0, "[Chọn loại câu hỏi]", true);
        dtTuNgay.Date = new DateTime(2016, 1, 1);
        dtDenNgay.Date = DateTime.Today;
        txtDiemTu.Text="0";
        txtDiemDen.Text="10";
    }
   
    protected void btnThoat_Click(object sender, EventArgs e)
    {
        Response.Redirect(Utils.HomeURL);
    }
     private void HienBangDiem()
    {
        DataTable dt;             
        String sql = "";

        // Both lists start with 0, so they are never empty. For example, rooms 5 and 7 give
        // "0,5,7".
        string strIDPhongThi = "0";
        string strIDLoaiCauHoi = "0";
        //Nếu có chọn phòng thi thì lấy danh sách phòng thi.
        //Nếu không có chọn phòng thi thì lấy danh sách phòng thi=0 và chọn tất cả hoặc chọn theo cấu trúc đề thi.
        int idphongthi = ut.getInt(ut.getValueComboBox(cboPhongThi));
        int idcautrucde = ut.getInt(ut.getValueComboBox(cboDeThi));
        int idloai = ut.getInt(ut.getValueComboBox(cboLoaiCauHoi));
        if (idphongthi > 0)
        {
            strIDPhongThi = idphongthi.ToString();
        }
        else
        {
            // With no room chosen, every room is used, or only the rooms of the chosen exam
            // structure.
            sql = "SELECT Id FROM tblPhongThi";
            if (idcautrucde > 0)
            {
                sql += String.Format(" WHERE IdCauTrucDeThi={0}", idcautrucde);
            }
            dt = ut.getDataTable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strIDPhongThi += String.Format(",{0}", dt.Rows[i][0]);
            }
        }
        //Lấy danh sách các loại câu hỏi dựa vào loại cha của mã.
        if (idloai > 0)
        {
            sql = String.Format("SELECT Ma FROM tblLoaiCauHoi Where Id={0}", idloai);
            dt = ut.getDataTable(sql);
            // This expects a row for the chosen Id. Single quotes are doubled so the code stays
            // inside the SQL literals below.
            String strMa = dt.Rows[0]["Ma"].ToString().Replace("'", "''");
            // Matches the chosen type and every type whose code starts with its code plus a dot.
            // For example, "01" matches "01" and "01.02" but not "011".
            sql = String.Format("SELECT Id FROM tblLoaiCauHoi WHERE Ma='{0}' or Ma Like '{0}.%'", strMa);
        }
        else
        {
            sql = "SELECT Id FROM tblLoaiCauHoi";
        }
        dt = ut.getDataTable(sql);

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            strIDLoaiCauHoi += String.Format(",{0}", dt.Rows[i][0]);
        }
        // Dates become seconds counted from 1970-01-01 07:00. The upper bound is the start of the
        // day after the end date, minus one second, so the whole end date is included.
        dt = ut.getDataTable("ThongKe", strIDLoaiCauHoi, strIDPhongThi, (int)(dtTuNgay.Date - new DateTime(1970, 1, 1, 7, 0, 0)).TotalSeconds, (int)(dtDenNgay.Date.AddDays(1) - new DateTime(1970, 1, 1, 7, 0, 0)).TotalSeconds - 1, ut.getDouble(txtDiemTu.Text), ut.getDouble(txtDiemDen.Text));
        ut.fView(dt, "TenLoaiCauHoi", "NoiDungCauHoi","TenCauHoi","NoiDungTraLoi");
        gView.DataSource = dt;
        gView.DataBind();
    }
     protected void btnChon_Click(object sender, EventArgs e)
     {
         HienBangDiem();
     }
     private void Export(String ExportType)
     {
         // The grid is rebound on this postback so the export has rows to write.
         HienBangDiem();         
         Common.ExportToExcel(Page, gView, "", "KetQua", ExportType);
     }
    protected void btnExportToExcel_Click(object sender, EventArgs e)
    {
        Export("Excel");
    }
    protected void gView_CustomColumnDisplayText(object sender, ASPxGridViewColumnDisplayTextEventArgs e)
    {
        if (e.Column.Name == "TT")
        {
            // The visible index starts at 0, so the first shown row displays 1.
            e.DisplayText = (e.VisibleRowIndex + 1).ToString();
        }
    }
    protected void cboDeThi_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A structure id of 0 or less restores the full room list.
        int idcautrucde = ut.getInt(ut.getValueComboBox(cboDeThi));
        String strSQL = "SELECT ID,Ten FROM tblPhongThi ORDER BY ID DESC";
        if (idcautrucde > 0)
        {
            strSQL = String.Format("SELECT ID,Ten FROM tblPhongThi WHERE IdCauTrucDeThi={0} ORDER BY ID DESC", idcautrucde);
        }
        ut.LoadComboBox(cboPhongThi, strSQL, 0, "[Chọn phòng thi]", true);
    }
}
