public partial class ExportKetQuaTheoPhongThi
{
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cboPhongThi;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView gView;
    protected global::System.Web.UI.WebControls.Label lbTongSo;
}
