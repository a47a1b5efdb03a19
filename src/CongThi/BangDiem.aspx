<%@ Page Language="C#" Inherits="BangDiem" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Bảng điểm</title></head>
<body><form runat="server">
<h2>Bảng điểm</h2>
<dx:ASPxComboBox ID="cboPhongThi" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboPhongThi_SelectedIndexChanged" />
<asp:CheckBox ID="chkDaThi" runat="server" Text="Đã thi" Checked="true" />
<asp:CheckBox ID="chkChuaThi" runat="server" Text="Chưa thi" />
<asp:Button ID="btnChon" runat="server" Text="Chọn" OnClick="btnChon_Click" />
<dx:ASPxGridView ID="gView" runat="server" OnCustomColumnDisplayText="gView_CustomColumnDisplayText">
<Columns><dx:GridViewDataTextColumn Name="TT" HeaderText="TT" /></Columns></dx:ASPxGridView>
<asp:Label ID="lbTongSo" runat="server" />
<asp:Button ID="btnExportToExcel" runat="server" Text="Xuất Excel" OnClick="btnExportToExcel_Click" />
<asp:Button ID="btnExportToWord" runat="server" Text="Xuất Word" OnClick="btnExportToWord_Click" />
<asp:Button ID="btnExportToPDF" runat="server" Text="Xuất PDF" OnClick="btnExportToPDF_Click" />
<asp:Button ID="btnThoat" runat="server" Text="Thoát" OnClick="btnThoat_Click" />
</form></body></html>
