public partial class InKetQuaCaNhanCTiet
{
    protected global::System.Web.UI.WebControls.Label lbCMT;
    protected global::System.Web.UI.WebControls.Label lbHoTen;
    protected global::System.Web.UI.WebControls.Label lbNgaySinh;
    protected global::System.Web.UI.WebControls.Label lbNoiSinh;
    protected global::System.Web.UI.WebControls.Label lbDiem;
    protected global::System.Web.UI.WebControls.Label lbCMT1;
    protected global::System.Web.UI.WebControls.Label lbHoTen1;
    protected global::System.Web.UI.WebControls.Label lbNgaySinh1;
    protected global::System.Web.UI.WebControls.Label lbNoiSinh1;
    protected global::System.Web.UI.WebControls.Label lbDiem1;
}
