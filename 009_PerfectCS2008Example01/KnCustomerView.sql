-- Database KnCustomerView of 009_PerfectCS2008Example01 (seed of the SQL Server stand-in).
CREATE TABLE dbo.KnCustomerView_Products (
    ProductID INT NOT NULL PRIMARY KEY,
    ProductName NVARCHAR(50) NOT NULL,
    UnitPrice DECIMAL(10, 2),
    Discontinued BIT
);
INSERT INTO dbo.KnCustomerView_Products (ProductID, ProductName, UnitPrice, Discontinued) VALUES
    (1, N'Coffee', 450.00, 0),
    (2, N'Tea', 380.00, 0),
    (3, N'Cocoa', 520.50, 1);
