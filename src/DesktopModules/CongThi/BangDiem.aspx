<%@ Page Language="C#" Inherits="TraCuuKetQuaCaNhan" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Tra cứu kết quả cá nhân</title></head>
<body><form runat="server">
<h2>Tra cứu kết quả cá nhân</h2>
Số CMT: <asp:TextBox ID="txtSoCMT" runat="server" />
<asp:Button ID="btnChon" runat="server" Text="Chọn" OnClick="btnChon_Click" />
<dx:ASPxGridView ID="gView" runat="server" OnCustomColumnDisplayText="gView_CustomColumnDisplayText">
<Columns><dx:GridViewDataTextColumn Name="TT" HeaderText="TT" /></Columns></dx:ASPxGridView>
<asp:Label ID="lbTongSo" runat="server" />
<asp:Button ID="btnThoat" runat="server" Text="Thoát" OnClick="btnThoat_Click" />
</form></body></html>
