using AktualizatorKursuWalut;
using AktualizatorKursuWalut.Controllers;
using AktualizatorKursuWalut.Models;
using AktualizatorKursówWalut.Controllers;
using AktualizatorKursówWalut.Models;
using Microsoft.Win32;
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AktualizatorKursowWalut.Tests
{
    /// <summary>
    /// Baza testowa na zastępniku SQL Server i zastępnik NBP, które uruchamia tests/run.sh;
    /// rejestr leży w tymczasowym katalogu domowym testów.
    /// </summary>
    static class TestDb
    {
        public const string Server = "127.0.0.1,14339", Database = "Firma", User = "sa", Password = "Kursy2026";
        public const string DemoTask = "Kursy walut zakutalizowane za pomocą Akutalizatora Kursu Walut, firmy Valdavan. Pełna wersja znajduje się na stronie kursywalut.example";

        //Czyści rejestr instancji, kursy, zadania i tabelę logów oraz stan statyczny programu
        public static void Reset()
        {
            Registry.CurrentUser.DeleteSubKeyTree("KursyWalut", false);
            Exec("delete from cdn.WalKursy; delete from cdn.Zadania; drop table if exists cdn.ProLog");
            SQL.tableLogConfiguration = false;
            Program.isDemo = true;
            Currencies.ListOfWalMessage.Clear();
        }

        //Instancja DEMO wskazująca bazę testową, zapisana tak jak robi to okno konfiguracji
        public static void SetDemo()
        {
            IN_MultiInstance.CreateDemoInstanceIfNotExist();
            IN_MultiInstance.UpdateInstance(new LoginModelDto { Server = Server, Database = Database, User = AES.EncryptString(LoginModel.keyAes, User), Password = AES.EncryptString(LoginModel.keyAes, Password) }, 0);
            //Rejestr Mono zapisuje zmiany na dysk z opóźnieniem, a program w osobnym procesie musi je widzieć od razu
            Registry.CurrentUser.OpenSubKey(@"KursyWalut\Instancja0").Flush();
        }

        public static object Scalar(string sql, string name = "@p", object value = null)
        {
            using (SqlConnection connection = Open())
            {
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue(name, value ?? "");
                return cmd.ExecuteScalar();
            }
        }

        public static void Exec(string sql, string name = "@p", object value = null)
        {
            using (SqlConnection connection = Open())
            {
                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.AddWithValue(name, value ?? "");
                cmd.ExecuteNonQuery();
            }
        }

        static SqlConnection Open()
        {
            SqlConnection connection = new SqlConnection($"Data Source={Server};Initial Catalog={Database};User ID={User};Password={Password}");
            connection.Open();
            return connection;
        }

        //Adres tabeli NBP w App.config programu uruchamianego w osobnym procesie
        public static void SetNbp(string address)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AktualizatorKursowWalut.exe.config") };
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            config.AppSettings.Settings["NbpTabelaA"].Value = address;
            config.Save();
        }
    }
}
