<%@ Page Language="C#" Inherits="InKetQuaCaNhanCTiet" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Phiếu kết quả thi</title>
<style>.phieu{border:1px solid;padding:1em;margin:1em;page-break-inside:avoid}</style></head>
<body><form runat="server">
<div class="phieu"><h3>PHIẾU KẾT QUẢ THI</h3><table>
<tr><td>Số CMT:</td><td><asp:Label ID="lbCMT" runat="server" /></td></tr>
<tr><td>Họ tên:</td><td><asp:Label ID="lbHoTen" runat="server" /></td></tr>
<tr><td>Ngày sinh:</td><td><asp:Label ID="lbNgaySinh" runat="server" /></td></tr>
<tr><td>Nơi sinh:</td><td><asp:Label ID="lbNoiSinh" runat="server" /></td></tr>
<tr><td>Điểm:</td><td><asp:Label ID="lbDiem" runat="server" /></td></tr>
</table></div>
<div class="phieu"><h3>PHIẾU KẾT QUẢ THI</h3><table>
<tr><td>Số CMT:</td><td><asp:Label ID="lbCMT1" runat="server" /></td></tr>
<tr><td>Họ tên:</td><td><asp:Label ID="lbHoTen1" runat="server" /></td></tr>
<tr><td>Ngày sinh:</td><td><asp:Label ID="lbNgaySinh1" runat="server" /></td></tr>
<tr><td>Nơi sinh:</td><td><asp:Label ID="lbNoiSinh1" runat="server" /></td></tr>
<tr><td>Điểm:</td><td><asp:Label ID="lbDiem1" runat="server" /></td></tr>
</table></div>
</form></body></html>
