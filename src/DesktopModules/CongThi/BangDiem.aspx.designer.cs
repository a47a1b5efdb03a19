public partial class TraCuuKetQuaCaNhan
{
    protected global::System.Web.UI.WebControls.TextBox txtSoCMT;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView gView;
    protected global::System.Web.UI.WebControls.Label lbTongSo;
}
