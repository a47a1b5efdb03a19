<%@ Page Language="C#" Inherits="BangDiemTongHop" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Bảng điểm tổng hợp</title></head>
<body><form runat="server">
<h2>Bảng điểm tổng hợp</h2>
<dx:ASPxComboBox ID="cboPhongThi" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboPhongThi_SelectedIndexChanged" />
<asp:CheckBox ID="chkDaThi" runat="server" Text="Đã thi" Checked="true" />
<asp:CheckBox ID="chkChuaThi" runat="server" Text="Chưa thi" />
<asp:Button ID="btnChon" runat="server" Text="Chọn" OnClick="btnChon_Click" />
<dx:ReportViewer ID="RpView" runat="server" />
<asp:Button ID="btnThoat" runat="server" Text="Thoát" OnClick="btnThoat_Click" />
</form></body></html>
