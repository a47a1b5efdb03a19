<%@ Page Language="C#" Inherits="TKKetQuaTheoThoiGian" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Thống kê kết quả theo thời gian</title></head>
<body><form runat="server">
<h2>Thống kê kết quả theo thời gian</h2>
<asp:RadioButton ID="opt1" runat="server" GroupName="kieu" Text="Ngày" Checked="true" />
<dx:ASPxDateEdit ID="dtNgay" runat="server" /><br>
<asp:RadioButton ID="opt2" runat="server" GroupName="kieu" Text="Năm" />
<dx:ASPxSpinEdit ID="spinNam" runat="server" /> Tháng
<dx:ASPxComboBox ID="cboThang" runat="server"><asp:ListItem Value="0" Text="Cả năm" />
<asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /><asp:ListItem Value="9" Text="9" /><asp:ListItem Value="10" Text="10" /><asp:ListItem Value="11" Text="11" /><asp:ListItem Value="12" Text="12" /></dx:ASPxComboBox><br>
<asp:RadioButton ID="opt3" runat="server" GroupName="kieu" Text="Từ ngày" />
<dx:ASPxDateEdit ID="dtTuNgay" runat="server" /> đến ngày <dx:ASPxDateEdit ID="dtDenNgay" runat="server" />
<asp:Button ID="btnChon" runat="server" Text="Chọn" OnClick="btnChon_Click" />
<dx:ASPxGridView ID="gView" runat="server" OnCustomColumnDisplayText="gView_CustomColumnDisplayText">
<Columns><dx:GridViewDataTextColumn Name="TT" HeaderText="TT" /></Columns></dx:ASPxGridView>
<asp:Label ID="lbTongSo" runat="server" />
<dx:WebChartControl ID="ChartKQ" runat="server" />
<asp:Button ID="btnThoat" runat="server" Text="Thoát" OnClick="btnThoat_Click" />
</form></body></html>
