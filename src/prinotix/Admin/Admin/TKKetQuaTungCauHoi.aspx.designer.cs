public partial class TKKetQuaTungCauHoi
{
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cboDeThi;
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cboPhongThi;
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cboLoaiCauHoi;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit dtTuNgay;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit dtDenNgay;
    protected global::System.Web.UI.WebControls.TextBox txtDiemTu;
    protected global::System.Web.UI.WebControls.TextBox txtDiemDen;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView gView;
}
