<%@ Page Language="C#" Inherits="TKKetQuaTungCauHoi" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Thống kê kết quả từng câu hỏi</title></head>
<body><form runat="server">
<h2>Thống kê kết quả từng câu hỏi</h2>
<dx:ASPxComboBox ID="cboDeThi" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboDeThi_SelectedIndexChanged" />
<dx:ASPxComboBox ID="cboPhongThi" runat="server" />
<dx:ASPxComboBox ID="cboLoaiCauHoi" runat="server" /><br>
Từ ngày <dx:ASPxDateEdit ID="dtTuNgay" runat="server" /> đến ngày <dx:ASPxDateEdit ID="dtDenNgay" runat="server" /><br>
Điểm từ <asp:TextBox ID="txtDiemTu" runat="server" /> đến <asp:TextBox ID="txtDiemDen" runat="server" />
<asp:Button ID="btnChon" runat="server" Text="Chọn" OnClick="btnChon_Click" />
<asp:Button ID="btnExportToExcel" runat="server" Text="Xuất Excel" OnClick="btnExportToExcel_Click" />
<dx:ASPxGridView ID="gView" runat="server" OnCustomColumnDisplayText="gView_CustomColumnDisplayText">
<Columns><dx:GridViewDataTextColumn Name="TT" HeaderText="TT" /></Columns></dx:ASPxGridView>
<asp:Button ID="btnThoat" runat="server" Text="Thoát" OnClick="btnThoat_Click" />
</form></body></html>
