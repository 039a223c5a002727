-- Databases RalneNix and PerfectCS2008 of 010_PerfectCS2008Example (seed of the SQL Server stand-in).
CREATE TABLE dbo.Table_Cities (
    Name NCHAR(10) NOT NULL PRIMARY KEY,
    JapanaseName NCHAR(10),
    Latitude FLOAT,
    Longitude FLOAT
);
CREATE TABLE dbo.Table_CityMonthlyTemperatures (
    Id NCHAR(20) NOT NULL PRIMARY KEY,
    CityName NCHAR(10),
    Month INT,
    MaxTemp FLOAT,
    MinTemp FLOAT,
    Mark NCHAR(10)
);
INSERT INTO dbo.Table_Cities (Name, JapanaseName, Latitude, Longitude) VALUES
    (N'Tokyo', N'東京', 35.41, 139.45),
    (N'Rome', N'ローマ', 41.53, 12.30);
INSERT INTO dbo.Table_CityMonthlyTemperatures (Id, CityName, Month, MaxTemp, MinTemp, Mark) VALUES
    (N'Tokyo01', N'Tokyo', 1, 9.8, 2.1, NULL),
    (N'Tokyo02', N'Tokyo', 2, 10.0, 2.4, NULL),
    (N'Tokyo03', N'Tokyo', 3, 12.9, 5.1, NULL),
    (N'Tokyo04', N'Tokyo', 4, 18.4, 10.5, NULL),
    (N'Tokyo05', N'Tokyo', 5, 22.7, 15.1, NULL),
    (N'Tokyo06', N'Tokyo', 6, 25.2, 18.9, NULL),
    (N'Tokyo07', N'Tokyo', 7, 29.0, 22.5, NULL),
    (N'Tokyo08', N'Tokyo', 8, 30.8, 24.2, NULL),
    (N'Tokyo09', N'Tokyo', 9, 26.8, 20.7, NULL),
    (N'Tokyo10', N'Tokyo', 10, 21.6, 15.0, NULL),
    (N'Tokyo11', N'Tokyo', 11, 16.7, 9.5, NULL),
    (N'Tokyo12', N'Tokyo', 12, 12.3, 4.6, NULL),
    (N'Rome01', N'Rome', 1, 12.0, 3.0, NULL),
    (N'Rome02', N'Rome', 2, 13.0, 4.0, NULL),
    (N'Rome03', N'Rome', 3, 15.0, 5.0, NULL),
    (N'Rome04', N'Rome', 4, 19.0, 7.0, NULL),
    (N'Rome05', N'Rome', 5, 23.0, 12.0, NULL),
    (N'Rome06', N'Rome', 6, 28.0, 15.0, NULL),
    (N'Rome07', N'Rome', 7, 31.0, 18.0, NULL),
    (N'Rome08', N'Rome', 8, 31.0, 18.0, NULL),
    (N'Rome09', N'Rome', 9, 28.0, 15.0, NULL),
    (N'Rome10', N'Rome', 10, 22.0, 11.0, NULL),
    (N'Rome11', N'Rome', 11, 17.0, 7.0, NULL),
    (N'Rome12', N'Rome', 12, 13.0, 4.0, NULL);
