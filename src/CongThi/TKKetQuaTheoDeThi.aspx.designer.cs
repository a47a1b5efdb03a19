public partial class TKKetQuaTheoDeThi
{
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cboDeThi;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView gView;
    protected global::System.Web.UI.WebControls.Label lbNhan;
    protected global::DevExpress.XtraCharts.Web.WebChartControl ChartKQ;
}
