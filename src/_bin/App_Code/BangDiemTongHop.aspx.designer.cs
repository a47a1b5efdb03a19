public partial class BangDiemTongHop
{
    protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cboPhongThi;
    protected global::System.Web.UI.WebControls.CheckBox chkDaThi;
    protected global::System.Web.UI.WebControls.CheckBox chkChuaThi;
    protected global::DevExpress.XtraReports.Web.ReportViewer RpView;
}
