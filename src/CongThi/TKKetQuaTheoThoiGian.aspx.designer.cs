public partial class TKKetQuaTheoThoiGian
{
    protected global::System.Web.UI.WebControls.RadioButton opt1;
    protected global::System.Web.UI.WebControls.RadioButton opt2;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit dtNgay;
    protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit spinNam;
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cboThang;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit dtTuNgay;
    protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit dtDenNgay;
    protected global::DevExpress.Web.ASPxGridView.ASPxGridView gView;
    protected global::System.Web.UI.WebControls.Label lbTongSo;
    protected global::DevExpress.XtraCharts.Web.WebChartControl ChartKQ;
}
