-- Tabele bazy firmy, które aktualizator czyta i zapisuje. Tabelę logów cdn.ProLog tworzy sam program (SQL.checkLogTable).
CREATE SCHEMA cdn
GO
CREATE TABLE cdn.Firma (
    Frm_FrmId int IDENTITY(1,1) PRIMARY KEY,
    Frm_Nazwa nvarchar(255) NOT NULL,
    Frm_nip nvarchar(20) NOT NULL
);
CREATE TABLE cdn.Zadania (
    Zad_ZadId int IDENTITY(1,1) PRIMARY KEY,
    Zad_Nazwa nvarchar(255) NOT NULL
);
CREATE TABLE cdn.Waluty (
    Wal_WalId int IDENTITY(1,1) PRIMARY KEY,
    Wal_Symbol nvarchar(3) NOT NULL,
    Wal_Nazwa nvarchar(50) NOT NULL
);
CREATE TABLE cdn.WalKursy (
    WKu_WKuId int IDENTITY(1,1) PRIMARY KEY,
    WKu_WalId int NOT NULL,
    WKu_Data datetime NOT NULL,
    WKu_Kurs decimal(18,4) NOT NULL
);
GO
