public partial class BangDiem
{
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cboPhongThi;
    protected global::System.Web.UI.WebControls.CheckBox chkDaThi;
    protected global::System.Web.UI.WebControls.CheckBox chkChuaThi;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView gView;
    protected global::System.Web.UI.WebControls.Label lbTongSo;
}
