-- The SP_V1 database: readings saved by Global.Monitoring, the archive's view of them, and the operators.
CREATE TABLE Teploty ([Time] DATETIME, T1 FLOAT, T2 FLOAT, T3 FLOAT, T4 FLOAT, T5 FLOAT, T6 FLOAT, T7 FLOAT)
GO
CREATE VIEW ArchyvTeploty AS SELECT * FROM Teploty
GO
CREATE TABLE Users ([Meno] NVARCHAR(50) NOT NULL, [Heslo] NVARCHAR(50) NOT NULL)
GO
