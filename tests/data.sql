DELETE FROM tblTraLoi; DELETE FROM tblDapAn; DELETE FROM tblWriting_ChamThi; DELETE FROM tblWriting; DELETE FROM tblCauHoi;
DELETE FROM tblLoaiCauHoi; DELETE FROM tblDSDuThi; DELETE FROM account; DELETE FROM tblLopNienChe; DELETE FROM tblPhongThi;
DELETE FROM tblCauTrucDeThi;
INSERT INTO tblCauTrucDeThi VALUES (1, N'Đề A'), (2, N'Đề B');
INSERT INTO tblPhongThi VALUES (1, N'Phòng 1', 1, 'gv1', 0), (2, N'Phòng 2', 1, 'gv1', 1), (3, N'Phòng 3', 2, 'gv2', 0);
INSERT INTO tblLopNienChe VALUES (1, N'Lớp 10A');
INSERT INTO account VALUES (1, N'Nguyễn Văn', N'An', '2000-05-17', 0, 1, '111', N'Hà Nội'),
  (2, N'Trần Thị', N'<b>Bình</b>', '17/05/2001', 1, 1, '222', N'Huế'), (3, N'Lê Văn', N'Cường', N'không rõ', 0, 1, '333', N'Đà Nẵng'),
  (4, N'Phạm Thị', N'Dung', '2001-01-01', 1, 1, '444', N'Vinh');
-- finished (4) at local times 2026-03-15 10:00, 2026-03-15 23:30, 2026-03-16 05:00, 2026-04-02 09:00, 2025-12-01 08:00
INSERT INTO tblDSDuThi VALUES (1, 1, 1, 'SBD01', 4, 4.5, 6, 1773543600), (2, 1, 2, 'SBD02', 4, 8, 8.5, 1773592200),
  (3, 1, 3, 'SBD03', 4, 3, 3, 1773612000), (4, 1, 4, 'SBD04', 1, 0, 0, 0), (5, 2, 1, 'SBD05', 4, 9.5, 9.5, 1775095200),
  (6, 3, 1, 'SBD06', 4, 7, 7.5, 1764550800);
INSERT INTO tblLoaiCauHoi VALUES (1, '001', N'Ngữ pháp'), (2, '001.001', N'Thì động từ'), (3, '002', N'Viết');
INSERT INTO tblCauHoi VALUES (10, 3, N'Viết đoạn văn', '', 10), (11, 3, N'Viết thư', '', 5),
  (20, 1, N'Câu 1', N'<p>Chọn từ đúng</p>', 1), (21, 2, N'Câu 2', 'He ___ home', 1);
INSERT INTO tblWriting VALUES (1, 1, 10, 7.5), (2, 1, 11, 3);
INSERT INTO tblWriting_ChamThi VALUES (1, 1, 7), (2, 1, 8), (3, 1, -1), (4, 2, 3);
INSERT INTO tblDapAn VALUES (1, 20, 'A. is', 1), (2, 20, 'B. are', 0), (3, 21, 'went', 1), (4, 21, 'go', 0);
INSERT INTO tblTraLoi VALUES (1, 1, 1), (2, 1, 3), (3, 2, 2), (4, 2, 3), (5, 3, 1), (6, 3, 4), (7, 5, 1), (8, 4, 2);
