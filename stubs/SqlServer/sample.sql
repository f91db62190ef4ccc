-- Przykładowe dane bazy firmy dla zastępnika SQL Server (po pliku Schema.sql z kodu programu).
INSERT INTO cdn.Firma (Frm_Nazwa, Frm_nip) VALUES (N'Przykładowa Firma Sp. z o.o.', N'525-000-12-34');
INSERT INTO cdn.Waluty (Wal_Symbol, Wal_Nazwa) VALUES (N'EUR', N'euro');
INSERT INTO cdn.Waluty (Wal_Symbol, Wal_Nazwa) VALUES (N'USD', N'dolar amerykański');
INSERT INTO cdn.Waluty (Wal_Symbol, Wal_Nazwa) VALUES (N'CHF', N'frank szwajcarski');
INSERT INTO cdn.Waluty (Wal_Symbol, Wal_Nazwa) VALUES (N'GBP', N'funt szterling');
INSERT INTO cdn.Waluty (Wal_Symbol, Wal_Nazwa) VALUES (N'VND', N'dong wietnamski');
GO
