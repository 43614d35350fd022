-- Tables and stored procedures that the data layer (QuadeRix) calls.

CREATE TABLE Numerador (
    NumID char(3) NOT NULL PRIMARY KEY,
    NumNum int NOT NULL
);
GO
INSERT INTO Numerador (NumID, NumNum) VALUES ('REC', 0);
INSERT INTO Numerador (NumID, NumNum) VALUES ('CIB', 0);
GO

-- Customer files and the cash desk each is collected at.
CREATE TABLE Carpeta (
    CarID int NOT NULL PRIMARY KEY,
    CajID int NULL
);
GO

CREATE TABLE ReciboPagoFacil (
    CarID int NOT NULL,
    CobRecNro int NOT NULL,
    CobFecha datetime NOT NULL,
    CobMonto money NOT NULL,
    CajID int NOT NULL,
    NumeroCodigoBarras varchar(255) NULL,
    CobTcpNum int NOT NULL
);
GO

CREATE TABLE Recibo1PagoFacil (
    CarID int NOT NULL,
    CobRecNro int NOT NULL,
    CobFecha datetime NOT NULL,
    CobMonto money NOT NULL,
    CajID int NOT NULL,
    NumeroCodigoBarras varchar(255) NULL,
    CobTcpNum int NOT NULL
);
GO

CREATE PROCEDURE spCPUpdateNumerator @NumID char(3)
AS
    UPDATE Numerador SET NumNum = NumNum + 1 OUTPUT inserted.NumNum WHERE NumID = @NumID;
GO

CREATE PROCEDURE spCPSelectObtainNumerator @NumID char(3)
AS
    SELECT NumNum FROM Numerador WHERE NumID = @NumID;
GO

CREATE PROCEDURE spCPSelectCajIDByCarID @CarID int
AS
    SELECT CajID FROM Carpeta WHERE CarID = @CarID;
GO

CREATE PROCEDURE spCPAddReciboPagoFacil
    @CarID int, @CobRecNro int, @CobFecha datetime, @CobMonto money,
    @CajID int, @NumeroCodigoBarras varchar(255), @CobTcpNum int
AS
    INSERT INTO ReciboPagoFacil (CarID, CobRecNro, CobFecha, CobMonto, CajID, NumeroCodigoBarras, CobTcpNum)
    VALUES (@CarID, @CobRecNro, @CobFecha, @CobMonto, @CajID, @NumeroCodigoBarras, @CobTcpNum);
GO

CREATE PROCEDURE spCPAddRecibo1PagoFacil
    @CarID int, @CobRecNro int, @CobFecha datetime, @CobMonto money,
    @CajID int, @NumeroCodigoBarras varchar(255), @CobTcpNum int
AS
    INSERT INTO Recibo1PagoFacil (CarID, CobRecNro, CobFecha, CobMonto, CajID, NumeroCodigoBarras, CobTcpNum)
    VALUES (@CarID, @CobRecNro, @CobFecha, @CobMonto, @CajID, @NumeroCodigoBarras, @CobTcpNum);
GO
