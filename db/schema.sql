-- CongThi exam database (T-SQL). Run with sqlcmd on SQL Server: sqlcmd -d CongThi -i db/schema.sql
CREATE TABLE tblLopNienChe (id int PRIMARY KEY, name nvarchar(200));
CREATE TABLE account (id int PRIMARY KEY, HoDem nvarchar(100), Ten nvarchar(50), NgaySinh nvarchar(20), GioiTinh int,
  tblLopNienChe_id int, Cmt nvarchar(20), QueQuan nvarchar(200));
CREATE TABLE tblCauTrucDeThi (ID int PRIMARY KEY, Ten nvarchar(200));
-- Locked: 1 = locked; IDQuanLyThi: the user who manages the room
CREATE TABLE tblPhongThi (ID int PRIMARY KEY, Ten nvarchar(200), IDCauTrucDeThi int, IDQuanLyThi nvarchar(50), Locked int);
-- TrangThai: 4 = finished; T_KetThuc: finish time in Unix seconds
CREATE TABLE tblDSDuThi (ID int PRIMARY KEY, IDPhongThi int, NguoiDung int, SoBaoDanh nvarchar(20), TrangThai int,
  TongDiemTraLoi float, Diem float, T_KetThuc int);
-- Ma: 3-digit parts joined by dots, a sub-type under its parent (001, 001.002)
CREATE TABLE tblLoaiCauHoi (ID int PRIMARY KEY, Ma nvarchar(60), Ten nvarchar(200));
CREATE TABLE tblCauHoi (ID int PRIMARY KEY, IDLoaiCauHoi int, Ten nvarchar(200), NoiDung nvarchar(4000), Diem float);
-- answers offered for a question (Dung: 1 = right) and answers chosen by a candidate
CREATE TABLE tblDapAn (ID int PRIMARY KEY, IDCauHoi int, NoiDung nvarchar(4000), Dung int);
CREATE TABLE tblTraLoi (ID int PRIMARY KEY, IDDSDuThi int, IDDapAn int);
CREATE TABLE tblWriting (id int PRIMARY KEY, IDDSDuThi int, IDCauHoi int, Diem float);
CREATE TABLE tblWriting_ChamThi (id int PRIMARY KEY, WritingID int, Diem float);
GO
-- For every answer offered for the questions of the types listed: how many finished candidates of the rooms
-- listed, finished between the times and scored between the bounds, chose it.
CREATE PROCEDURE ThongKe @DSLoaiCauHoi nvarchar(4000), @DSPhongThi nvarchar(4000), @TuNgay int, @DenNgay int, @DiemTu float, @DiemDen float
AS
SELECT tblLoaiCauHoi.Ten AS TenLoaiCauHoi, tblCauHoi.Ten AS TenCauHoi, tblCauHoi.NoiDung AS NoiDungCauHoi,
  tblDapAn.NoiDung AS NoiDungTraLoi, tblDapAn.Dung,
  (SELECT COUNT(*) FROM tblTraLoi INNER JOIN tblDSDuThi ON tblTraLoi.IDDSDuThi = tblDSDuThi.ID
   WHERE tblTraLoi.IDDapAn = tblDapAn.ID AND tblDSDuThi.TrangThai = 4
     AND ',' + @DSPhongThi + ',' LIKE '%,' + CAST(tblDSDuThi.IDPhongThi AS nvarchar(10)) + ',%'
     AND tblDSDuThi.T_KetThuc BETWEEN @TuNgay AND @DenNgay
     AND tblDSDuThi.Diem BETWEEN @DiemTu AND @DiemDen) AS SoLuong
FROM tblLoaiCauHoi INNER JOIN tblCauHoi ON tblCauHoi.IDLoaiCauHoi = tblLoaiCauHoi.ID
  INNER JOIN tblDapAn ON tblDapAn.IDCauHoi = tblCauHoi.ID
WHERE ',' + @DSLoaiCauHoi + ',' LIKE '%,' + CAST(tblLoaiCauHoi.ID AS nvarchar(10)) + ',%'
ORDER BY tblLoaiCauHoi.Ma, tblCauHoi.ID, tblDapAn.ID
