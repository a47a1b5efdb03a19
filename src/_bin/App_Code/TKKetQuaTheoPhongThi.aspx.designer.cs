public partial class TKKetQuaTheoPhongThi
{
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cboPhongThi;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView gView;
    protected global::System.Web.UI.WebControls.Label lbTongSo;
    protected global::DevExpress.XtraCharts.Web.WebChartControl ChartKQ;
}
