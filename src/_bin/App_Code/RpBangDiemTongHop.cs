// The consolidated score report: one line per candidate and writing question.
public class RpBangDiemTongHop : DevExpress.XtraReports.UI.XtraReport
{
}
