-- Database ReceiptModel of 002_EntityFramework (seed of the SQL Server stand-in): the receipts that
-- Insert(s_receiptTitles, s_shareReceiptDetails, 3) makes, dated New Year's Day.
CREATE TABLE dbo.Receipts (
    ID INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Date DATETIME NOT NULL,
    Title NVARCHAR(MAX) NOT NULL,
    Amount DECIMAL(18, 0) NOT NULL
);
CREATE TABLE dbo.ReceiptDetails (
    ID INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name NVARCHAR(MAX) NOT NULL,
    Value DECIMAL(18, 0) NOT NULL,
    Quantity INT NOT NULL,
    Price DECIMAL(18, 0) NOT NULL,
    Receipt_ID INT NOT NULL
);
INSERT INTO dbo.Receipts (ID, Date, Title, Amount) VALUES
    (1, '2014-01-01', N'パーフェクト銀行', 9680),
    (2, '2014-01-01', N'シーシャープ自動車', 4660),
    (3, '2014-01-01', N'ナルボ大学', 8910);
INSERT INTO dbo.ReceiptDetails (ID, Name, Value, Quantity, Price, Receipt_ID) VALUES
    (1, N'チャージ', 1050, 4, 4200, 1),
    (2, N'スペシャルカクテルA', 1370, 3, 4110, 1),
    (3, N'モヒート', 1370, 1, 1370, 1),
    (4, N'ドライフルーツ', 800, 1, 800, 2),
    (5, N'スペシャルカクテルB', 1580, 2, 3160, 2),
    (6, N'チョコレート', 700, 1, 700, 2),
    (7, N'ミックスナッツ', 600, 1, 600, 3),
    (8, N'チャージ', 1050, 4, 4200, 3),
    (9, N'スペシャルカクテルA', 1370, 3, 4110, 3);
