/*
 * Runs the updater inside the test process against the test database, calling Program.Main,
 * Currencies.AddCurrencies, SQL.checkLogTable and IN_NLog directly and then counting rows.
 * Program, SQL and Currencies keep static state, such as isDemo, tableLogConfiguration and the
 * list of rate messages. The constructor therefore clears that state and rebuilds DEMO before each
 * test, and the test assembly runs tests one at a time. Most tests must connect through SelectDemo
 * before they touch the database.
 */
using AktualizatorKursuWalut;
using AktualizatorKursuWalut.Controllers;
using AktualizatorKursówWalut.Controllers;
using AktualizatorKursówWalut.Views;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using Xunit;

namespace AktualizatorKursowWalut.Tests
{
    /// <summary>
    /// Aktualizacja kursów: uruchomienie zaplanowane, wybór instancji (frmSelectInstance), logi ProLog.
    /// </summary>
    public class UpdateTests
    {
        /// <summary>
        /// The date the served NBP table is expected to carry.
        /// </summary>
        static readonly DateTime TableDate = new DateTime(2026, 12, 11);

        public UpdateTests()
        {
            TestDb.Reset();
            TestDb.SetDemo();
        }

        static int Count(string sql, object value = null)
        {
            return Convert.ToInt32(TestDb.Scalar(sql, "@p", value));
        }

        //Wczytanie DEMO i połączenie jak w selectInstanceBtn_Click
        static void SelectDemo()
        {
            // Loads DEMO by its registry name and rebuilds the connection; CheckProLog and
            // AddCurrencies depend on it.
            IN_MultiInstance.LoadConfiguration(IN_MultiInstance.GetRegisterNameByInstanceName("DEMO"));
            SQL.refreshSqlConnection();
            Assert.True(SQL.IsServerConnected());
        }

        [Fact]
        public void InstanceNumber_0_loguje_usuwa_stara_informacje_i_zapisuje_kursy()
        {
            // The demo task is inserted beforehand, so a count of 1 afterwards shows the old row
            // was removed before a new one was written.
            TestDb.Exec("insert into cdn.Zadania (Zad_Nazwa) values (@p)", "@p", TestDb.DemoTask);

            Program.Main(new[] { "InstanceNumber=0" });

            Assert.True(Program.isDemo);
            Assert.Equal(1, Count("select count(*) from cdn.Zadania where Zad_Nazwa = @p", TestDb.DemoTask));
            Assert.Equal(4, Count("select count(*) from cdn.WalKursy where WKu_Data = @p", TableDate));
            Assert.True(Count("select count(*) from cdn.ProLog") > 0);
        }

        [Fact]
        public void Wybor_instancji_zapisuje_kursy_i_pokazuje_je_w_oknie()
        {
            Assert.False(IN_MultiInstance.CheckFirma(IN_MultiInstance.ReturnDtoByInstanceName("DEMO")));
            SelectDemo();
            Program.CheckProLog();
            Assert.True(SQL.tableLogConfiguration);

            new Currencies().AddCurrencies();

            Assert.Equal(TableDate, CurrencyReader.CurrencyDateTimeNow);
            Assert.Equal(4.2395m, TestDb.Scalar("select WKu_Kurs from cdn.WalKursy join cdn.Waluty on Wal_WalId = WKu_WalId where Wal_Symbol = @p", "@p", "EUR"));
            // Five messages but only four rows: VND gets a message saying it is missing from table
            // A and no rate row.
            Assert.Equal(new[] { "EUR", "USD", "CHF", "GBP", "VND" }, Currencies.ListOfWalMessage.Select(line => line.Substring(0, 3)));
            Assert.Equal("VND: brak kursu w tabeli A NBP", Currencies.ListOfWalMessage.Last());
            // The form's only label ends with the table date.
            using (frmWal frm = new frmWal(Currencies.ListOfWalMessage))
                Assert.EndsWith(TableDate.ToString(), frm.Controls.OfType<LabelControl>().Single().Text);
        }

        [Fact]
        public void Logi_trafiaja_do_ProLog_dopiero_po_sprawdzeniu_tabeli()
        {
            SelectDemo();
            // Logged before CheckProLog while tableLogConfiguration is still false, so it never
            // reaches ProLog; the later Error does, next to CheckProLog's own success row.
            IN_NLog.Info(5, "Test", "przed", 0);
            Program.CheckProLog();
            IN_NLog.Error(5, "Test", "po", -1);

            Assert.Equal(0, Count("select count(*) from cdn.ProLog where Log_Opis = @p", "przed"));
            Assert.Equal("Error", TestDb.Scalar("select Log_Typ from cdn.ProLog where Log_Opis = @p", "@p", "po"));
            Assert.Equal(1, Count("select count(*) from cdn.ProLog where Log_Opis = @p", "Udało się poprawnie dodać tabele ProLog"));
        }

        [Fact]
        public void checkLogTable_tworzy_uzupelnia_i_odrzuca_tabele()
        {
            SelectDemo();
            // Reset dropped the table, so the first call creates it (2) and the second finds it
            // complete (1).
            Assert.Equal(2, SQL.checkLogTable());
            Assert.Equal(1, SQL.checkLogTable());

            // The table is rebuilt without Log_Wynik, which gives 3 and then 1 once the column has
            // been added.
            TestDb.Exec("drop table cdn.ProLog; create table cdn.ProLog (Log_LogId int IDENTITY(1,1) PRIMARY KEY, Log_Data datetime, Log_Typ nvarchar(10), Log_Kod int, Log_Operacja nvarchar(100), Log_Opis nvarchar(1000))");
            Assert.Equal(3, SQL.checkLogTable());
            Assert.Equal(1, SQL.checkLogTable());

            // Log_Kod now has a different type; checkLogTable gives -1 and CheckProLog leaves
            // logging off.
            TestDb.Exec("drop table cdn.ProLog; create table cdn.ProLog (Log_LogId int, Log_Data datetime, Log_Typ nvarchar(10), Log_Kod nvarchar(10), Log_Operacja nvarchar(100), Log_Opis nvarchar(1000), Log_Wynik int)");
            Assert.Equal(-1, SQL.checkLogTable());
            Program.CheckProLog();
            Assert.False(SQL.tableLogConfiguration);
        }

        [Fact]
        public void Kurs_z_tego_samego_dnia_jest_aktualizowany_a_zadanie_dodaje_tylko_demo()
        {
            SelectDemo();
            Program.isDemo = false;
            new Currencies().AddCurrencies();
            Assert.Equal(0, Count("select count(*) from cdn.Zadania"));

            // Every rate is set to 1; after a second run on the same day there are still four rows
            // and none equal 1, so they were updated in place, and only the demo run added a task.
            TestDb.Exec("update cdn.WalKursy set WKu_Kurs = @p", "@p", 1m);
            Program.isDemo = true;
            new Currencies().AddCurrencies();

            Assert.Equal(4, Count("select count(*) from cdn.WalKursy"));
            Assert.Equal(0, Count("select count(*) from cdn.WalKursy where WKu_Kurs = @p", 1m));
            Assert.Equal(1, Count("select count(*) from cdn.Zadania where Zad_Nazwa = @p", TestDb.DemoTask));
        }
    }
}
