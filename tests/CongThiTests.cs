/*
 * Drives the exam pages over HTTP. Each test opens a page with Trang.Mo, posts it back with
 * Trang.Gui (the hidden form state plus chosen field values), and asserts on fragments of the
 * decoded HTML or on the download headers. Most tests pick a room first through ChonPhong. Later
 * posts reuse the returned Trang, so its view state carries over. Expected strings pin exact cell
 * order and number format, so reordering columns or rows on a page breaks a match even when the
 * data is right.
 */
using Xunit;

// The pages through the served site, on the rows of tests/data.sql.
public class CongThiTests
{
    /// <summary>
    /// Posting this name with the caption "Chọn" stands for pressing the select button, as ASP.NET
    /// reads a button's name, value pair from the form.
    /// </summary>
    const string Chon = "btnChon";

    /// <summary>
    /// Setting __EVENTTARGET to cboPhongThi makes the post look like an automatic postback from the
    /// room combo box, and "on" ticks chkDaThi, so the page lists the chosen room's finished
    /// candidates.
    /// </summary>
    static Trang ChonPhong(string url, string phong)
    {
        return Trang.Mo(url).Gui("__EVENTTARGET", "cboPhongThi", "cboPhongThi", phong, "chkDaThi", "on");
    }

    [Fact]
    public void BangDiem_DiemWritingTrungBinhCacGiamKhao_VaLocChuaThi()
    {
        Trang t = ChonPhong("CongThi/BangDiem.aspx", "1");
        // The writing cell adds the two parts, 7.5 + 3 = 10.5, and the last cell adds 4.5 + 10.5 =
        // 15.
        Assert.Contains("<td>1</td><td>1</td><td>SBD01</td><td>Nguyễn Văn An</td><td>2000-05-17</td><td>Nam</td><td>Lớp 10A</td>"
            + "<td>4.5</td><td>10.5</td><td>-Viết đoạn văn: 7.5/10 \n-Viết thư: 3/5 \n</td><td>15</td>", t.Html);
        Assert.Contains("<td>2</td><td>2</td><td>SBD02</td><td>Trần Thị Bình</td>", t.Html);
        Assert.Contains("Tổng số: 3", t.Html);
        // Only chkChuaThi is sent here, so chkDaThi goes unticked. This leaves SBD04 alone with
        // the row index back at 1 and a total of 1.
        t = t.Gui("cboPhongThi", "1", "chkChuaThi", "on", Chon, "Chọn");
        Assert.Contains("<td>1</td><td>4</td><td>SBD04</td>", t.Html);
        Assert.Contains("Tổng số: 1", t.Html);
    }

    [Fact]
    public void TraCuuKetQuaCaNhan_BaiThiXongTheoSoCMT()
    {
        Trang t = Trang.Mo("DesktopModules/CongThi/BangDiem.aspx");
        // A CMT of one space must yield no table at all.
        Assert.DoesNotContain("<table", t.Gui("txtSoCMT", " ", Chon, "Chọn").Html);
        t = t.Gui("txtSoCMT", "111", Chon, "Chọn");
        // All three rows for CMT 111 carry it in their own CMT cell.
        Assert.Contains("<td>1</td><td>1</td><td>SBD01</td><td>Nguyễn Văn An</td><td>2000-05-17</td><td>Nam</td><td>6</td><td>Phòng 1</td><td>111</td>", t.Html);
        Assert.Contains("<td>3</td><td>6</td><td>SBD06</td>", t.Html);
        Assert.Contains("Tổng số: 3", t.Html);
    }

    [Fact]
    public void ExportKetQuaTheoPhongThi_ThiXongTheoSBD()
    {
        Trang t = ChonPhong("_bin/App_Code/ExportKetQuaTheoPhongThi.aspx", "1");
        // (?s) lets . cross newlines, so this checks that SBD01 comes before SBD03.
        Assert.Matches("(?s)<td>1</td><td>1</td><td>SBD01</td>.*<td>3</td><td>3</td><td>SBD03</td>", t.Html);
        Assert.Contains("Tổng số: 3", t.Html);
    }

    [Fact]
    public void InKetQuaCaNhan_PhongChuaKhoa_MoiNhatTruoc()
    {
        Trang t = ChonPhong("_bin/App_Code/InKetQuaCaNhan.aspx", "1");
        Assert.DoesNotContain("Phòng 2", t.Html);
        // Order is reversed here: SBD03 is row 1 and SBD01 is row 3.
        Assert.Matches("(?s)<td>1</td><td>3</td><td>SBD03</td>.*<td>3</td><td>1</td><td>SBD01</td>", t.Html);
    }

    [Fact]
    public void InKetQuaCaNhanCTiet_PhieuKetQuaHaiBan()
    {
        Trang t = Trang.Mo("_bin/App_Code/InKetQuaCaNhanCTiet.aspx?id=1");
        Assert.Contains("<span id=\"lbHoTen1\">Nguyễn Văn An</span>", t.Html);
        // The slip shows birth dates as 17/05/2000, where the grids show 2000-05-17. Candidate 3
        // gets an empty date.
        Assert.Contains("<span id=\"lbNgaySinh\">17/05/2000</span>", t.Html);
        Assert.Contains("<span id=\"lbNoiSinh1\">Hà Nội</span>", t.Html);
        Assert.Contains("<span id=\"lbDiem\">6</span>", t.Html);
        Assert.Contains("<span id=\"lbNgaySinh1\"></span>", Trang.Mo("_bin/App_Code/InKetQuaCaNhanCTiet.aspx?id=3").Html);
    }

    [Fact]
    public void TKKetQuaTheoDeThi_CacPhongCuaCauTruc()
    {
        Trang t = Trang.Mo("CongThi/TKKetQuaTheoDeThi.aspx").Gui("__EVENTTARGET", "cboDeThi", "cboDeThi", "1");
        // Buckets are half-open ranges. With 4 results, 0 in [7-8) gives 0.00% and 1 at >=9 gives
        // 1/4 = 25.00%.
        Assert.Contains("<td>3</td><td>[7-8)</td><td>0</td><td>0.00%</td>", t.Html);
        Assert.Contains("<td>5</td><td>>=9</td><td>1</td><td>25.00%</td>", t.Html);
        Assert.Contains("<td>6</td><td>Total</td><td>4</td><td>100.00%</td>", t.Html);
        Assert.Contains("<h3>BIỂU ĐỒ THỐNG KÊ</h3>", t.Html);
        // The chart legend repeats each bucket's percentage.
        Assert.Contains(">[8-9): 25.00%</li>", t.Html);
    }

    [Fact]
    public void TKKetQuaTheoThoiGian_NgayThangKhoangNgay()
    {
        Trang t = Trang.Mo("CongThi/TKKetQuaTheoThoiGian.aspx");
        // The three modes share the radio group "kieu". Here 15 March has 2 results and 16 March
        // has 1.
        Assert.Contains("<td>Total</td><td>2</td>", t.Gui("kieu", "opt1", "dtNgay", "2026-03-15", Chon, "Chọn").Html);
        Assert.Contains("<td>Total</td><td>1</td>", t.Gui("kieu", "opt1", "dtNgay", "2026-03-16", Chon, "Chọn").Html);
        t = t.Gui("kieu", "opt2", "spinNam", "2026", "cboThang", "3", Chon, "Chọn");
        Assert.Contains("<td>Total</td><td>3</td>", t.Html);
        Assert.Contains("Tổng số: 3", t.Html);
        // A month of 0 yields 4, more than March's 3.
        Assert.Contains("<td>Total</td><td>4</td>", t.Gui("kieu", "opt2", "spinNam", "2026", "cboThang", "0", Chon, "Chọn").Html);
        t = t.Gui("kieu", "opt3", "dtTuNgay", "2026-03-16", "dtDenNgay", "2026-04-02", Chon, "Chọn");
        // From 16 March to 2 April there are 2 results: 1 under 5 (50.00%) and 1 at >=9.
        Assert.Contains("<td>1</td><td><5</td><td>1</td><td>50.00%</td>", t.Html);
        Assert.Contains(">>=9: 50.00%</li>", t.Html);
    }

    [Fact]
    public void TKKetQuaTheoPhongThi_MotPhong()
    {
        Trang t = ChonPhong("_bin/App_Code/TKKetQuaTheoPhongThi.aspx", "1");
        // One of room 1's three results is under 5: 1/3 shows as 33.33%.
        Assert.Contains("<td>1</td><td><5</td><td>1</td><td>33.33%</td>", t.Html);
        Assert.Contains("<td>6</td><td>Total</td><td>3</td><td>100.00%</td>", t.Html);
        Assert.Contains("><5: 33.33%</li>", t.Html);
        Assert.Contains("Tổng số: 3", t.Html);
    }

    [Fact]
    public void BangDiemTongHop_PhongChuaKhoaCuaNguoiQuanLy()
    {
        Trang t = Trang.Mo("_bin/App_Code/BangDiemTongHop.aspx?user_id=gv1");
        Assert.DoesNotContain("Phòng 2", t.Html);
        Assert.DoesNotContain("Phòng 3", t.Html);
        t = t.Gui("__EVENTTARGET", "cboPhongThi", "cboPhongThi", "1", "chkDaThi", "on");
        // There is one row per candidate and writing question, so SBD01 appears twice, scoring 7.5
        // and 3.
        Assert.Contains("<td>SBD01</td><td>Nguyễn Văn An</td><td>2000-05-17</td><td>Nam</td><td>Lớp 10A</td><td>6</td><td>7.5</td><td>Viết đoạn văn</td>", t.Html);
        Assert.Contains("<td>3</td><td>Viết thư</td>", t.Html);
        Assert.Contains("<td>SBD03</td>", t.Html);
        // Exactly five <tr> tags, counting any header row.
        Assert.Equal(5, System.Text.RegularExpressions.Regex.Matches(t.Html, "<tr>").Count);
    }

    [Fact]
    public void TKKetQuaTungCauHoi_MoiDapAnDuocChon()
    {
        Trang t = Trang.Mo("prinotix/Admin/Admin/TKKetQuaTungCauHoi.aspx");
        // The option text for this type starts with a space.
        Assert.Contains("<option value=\"2\"> Thì động từ</option>", t.Html);
        t = t.Gui("txtDiemTu", "0", "txtDiemDen", "10", Chon, "Chọn");
        // The last two cells are the answer's correct flag and how often it was chosen: A. is is 1
        // and 3, B. are is 0 and 1.
        Assert.Contains("<td>1</td><td>Ngữ pháp</td><td>Câu 1</td><td>Chọn từ đúng</td><td>A. is</td><td>1</td><td>3</td>", t.Html);
        Assert.Contains("<td>B. are</td><td>0</td><td>1</td>", t.Html);
        t = t.Gui("dtTuNgay", "2026-03-16", "dtDenNgay", "2026-03-16", "txtDiemTu", "0", "txtDiemDen", "10", Chon, "Chọn");
        // Limiting to 16 March drops A. is to 1 pick and B. are to 0.
        Assert.Contains("<td>A. is</td><td>1</td><td>1</td>", t.Html);
        Assert.Contains("<td>B. are</td><td>0</td><td>0</td>", t.Html);
    }

    [Fact]
    public void TKKetQuaTungCauHoi_LoaiConPhongCuaCauTrucKhoangDiem()
    {
        Trang t = Trang.Mo("prinotix/Admin/Admin/TKKetQuaTungCauHoi.aspx");
        // Choosing structure 2 removes Phòng 1 from the room list.
        Assert.DoesNotContain("Phòng 1", t.Gui("__EVENTTARGET", "cboDeThi", "cboDeThi", "2").Html);
        t = t.Gui("cboLoaiCauHoi", "1", "txtDiemTu", "0", "txtDiemDen", "10", Chon, "Chọn");
        Assert.Contains("<td>Câu 2</td>", t.Html);
        Assert.DoesNotContain("<td>Câu 1</td>", t.Gui("cboLoaiCauHoi", "2", "txtDiemTu", "0", "txtDiemDen", "10", Chon, "Chọn").Html);
        t = t.Gui("cboDeThi", "1", "txtDiemTu", "5", "txtDiemDen", "10", Chon, "Chọn");
        // A score range of 5 to 10 cuts A. is from 3 picks to 2.
        Assert.Contains("<td>A. is</td><td>1</td><td>2</td>", t.Html);
    }

    [Fact]
    public void XuatExcel_CacDongCuaPhong()
    {
        Trang t = ChonPhong("CongThi/BangDiem.aspx", "1").Gui("cboPhongThi", "1", "chkDaThi", "on", "btnExportToExcel", "Xuất Excel");
        // The Excel download is identified by content type and a file name ending BangDiem.xls,
        // and its rows still come back as table markup.
        Assert.Equal("application/vnd.ms-excel", t.Loai);
        Assert.EndsWith("BangDiem.xls", t.Tep);
        Assert.Contains("<tr><td>1</td><td>1</td><td>SBD01</td><td>Nguyễn Văn An</td>", t.Html);
    }

    [Fact]
    public void XuatWord_TieuDeRoiCacDong()
    {
        Trang t = ChonPhong("_bin/App_Code/ExportKetQuaTheoPhongThi.aspx", "1").Gui("cboPhongThi", "1", "btnExportToWord", "Xuất Word");
        Assert.EndsWith("BangDiem.rtf", t.Tep);
        Assert.StartsWith(@"{\rtf1\ansi", t.Html);
        // The RTF holds the title, then the room line, then tab-separated rows.
        Assert.Contains(@"B\u7842?NG \u272?I\u7874?M\b0\par" + "\nPh\\'f2ng thi: Ph\\u242?ng 1", t.Html);
        Assert.Contains(@"\par 3\tab 3\tab SBD03\tab L\u234? V\u259?n C\u432?\u7901?ng", t.Html);
    }

    [Fact]
    public void XuatPDF_CacDongKhongDau()
    {
        Trang t = ChonPhong("_bin/App_Code/InKetQuaCaNhan.aspx", "1").Gui("cboPhongThi", "1", "btnExportToPDF", "Xuất PDF");
        Assert.Equal("application/pdf", t.Loai);
        Assert.StartsWith("%PDF-1.4", t.Html);
        // The PDF text drops diacritics and joins cells with " | ". Its first row starts "3 | 1 |
        // SBD01", which follows this page's reversed order.
        Assert.Contains("(3 | 1 | SBD01 | Nguyen Van An | 2000-05-17 | Nam | Lop 10A | 6 |", t.Html);
        Assert.EndsWith("%%EOF\n", t.Html);
    }
}
