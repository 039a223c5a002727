-- Database AdventureWorks of 007_Fundamental (seed of the SQL Server stand-in): the two tables that
-- SampleForm reads and writes.
CREATE TABLE Sales.Store (
    BusinessEntityID INT NOT NULL PRIMARY KEY,
    Name NVARCHAR(50) NOT NULL,
    ModifiedDate DATETIME NOT NULL
);
INSERT INTO Sales.Store (BusinessEntityID, Name, ModifiedDate) VALUES
    (292, N'Next-Door Bike Store', '2014-09-12 11:15:07'),
    (294, N'Professional Sales and Service', '2014-09-12 11:15:07'),
    (296, N'Riders Company', '2014-09-12 11:15:07'),
    (2051, N'A Bicycle Association', '2014-09-12 11:15:07'),
    (2053, N'Trailblazing Sports', '2014-09-12 11:15:07');
CREATE TABLE Production.Culture (
    CultureID NCHAR(6) NOT NULL PRIMARY KEY,
    Name NVARCHAR(50) NOT NULL,
    ModifiedDate DATETIME NOT NULL
);
INSERT INTO Production.Culture (CultureID, Name, ModifiedDate) VALUES
    (N'ar', N'Arabic', '2008-04-30 00:00:00'),
    (N'en', N'English', '2008-04-30 00:00:00'),
    (N'es', N'Spanish', '2008-04-30 00:00:00'),
    (N'fr', N'French', '2008-04-30 00:00:00'),
    (N'he', N'Hebrew', '2008-04-30 00:00:00'),
    (N'th', N'Thai', '2008-04-30 00:00:00');
