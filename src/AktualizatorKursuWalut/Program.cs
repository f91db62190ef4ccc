/*
 * Starts the application: it refuses to run a second copy, then reads an optional InstanceNumber=N
 * argument to pick a stored instance. With no argument or an unknown number it opens frmMenu. With
 * a known number it loads that instance into LoginModel and decides full or demo mode from
 * CheckFirma. It then sets up the ProLog table and, when the database is reachable, removes a
 * fixed task entry from cdn.Zadania and runs Currencies.AddCurrencies without showing the menu.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using AktualizatorKursuWalut.Controllers;
using AktualizatorKursuWalut.Models;
using System;
using AktualizatorKursówWalut.Controllers;
using AktualizatorKursówWalut.Models;

namespace AktualizatorKursuWalut
{
    static class Program
    {
        /// <summary>
        /// Starts as true and is cleared only when the selected instance's licence passes
        /// CheckFirma.
        /// </summary>
        public static bool isDemo = true;

        /// <summary>
        /// Punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string thisprocessname = Process.GetCurrentProcess().ProcessName;

            // Counts every running process with this name, this one included, so a count above one
            // means another copy is already running.
            if (Process.GetProcesses().Count(p => p.ProcessName == thisprocessname) > 1)
            {
                MessageBox.Show("Aplikacja jest już uruchomiona");
                return;
            }
            // Arguments are joined and lowercased, so InstanceNumber=10 becomes instancenumber=10;
            // any other non-empty text is rejected with the list of known numbers.
            var param = string.Join("", args).ToLower();
            List<int> numberList = IN_MultiInstance.GetNumbers();
            if (!param.Contains("instancenumber=") && param != "")
            {
                if (numberList == null)
                    numberList = new List<int>();

                MessageBox.Show($"Aplikacja nie rozpoznaje parametru {param}. Przykład prawidłowego parametru InstanceNumber=10, \nTwoje numery instancji {string.Join(",",numberList)}", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var number_param = param.Replace("instancenumber=", "");
            // A parse failure leaves num at 0, so instancenumber=abc selects the demo instance
            // when number 0 exists.
            int.TryParse(number_param, out var num);

            // The menu opens when no instances are stored, no argument was given or the number is
            // unknown, so the next branch is reached only for a stored number.
            if (numberList == null || param == "" || !numberList.Contains(num))
            {
                frmMenu frm = new frmMenu();
                frm.ShowDialog();
            }
            else if (numberList.Contains(num))
            {
                // The instance is loaded into LoginModel before the licence check and before the
                // database connection is refreshed.
                IN_MultiInstance.LoadConfiguration(IN_MultiInstance.GetRegisterNameByInstanceNumber(num));

                    InstanceDto dto = IN_MultiInstance.GetInstanceDtoByIndex(num.ToString());
                    // The local isDemo is true when the licence is valid; it only decides
                    // Program.isDemo, which ends up as its opposite.
                    bool isDemo = IN_MultiInstance.CheckFirma(dto);

                    if (isDemo)
                        Program.isDemo = false;
                    else
                    {
                        // The activation notice is skipped for the instance named DEMO and shown
                        // for any other instance whose licence fails.
                        if (dto.InstanceName != "DEMO")
                        {

                            MessageBox.Show(
                            "Instancja nie jest aktywowana, skonfiguruj poprawnie instancję lub użyj instancji DEMO", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                        }
                        Program.isDemo = true;
                    }
                    Program.CheckProLog();
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    SQL.refreshSqlConnection();

                    if (SQL.IsServerConnected())
                    {
                        // Deletes task rows whose Zad_Nazwa equals this exact text, before the
                        // currencies are added.
                        string queryDeleteCdn = "Delete from cdn.Zadania where Zad_Nazwa = 'Kursy walut zakutalizowane za pomocą Akutalizatora Kursu Walut, firmy Valdavan. Pełna wersja znajduje się na stronie kursywalut.example' ";
                        using (System.Data.SqlClient.SqlCommand cmdsql = new System.Data.SqlClient.SqlCommand(queryDeleteCdn, SQL.SqlConnection))
                            cmdsql.ExecuteNonQuery();
                        Currencies currencies = new Currencies();
                        currencies.AddCurrencies();
                    }

            }

        }

        /// <summary>
        /// Funkcja sprawdza czy jest dostep do bazy danych i jeśli jest to sprawdza lub dodaje tabelę logów ProLog
        /// </summary>
        public static void CheckProLog()
        {

            // Refreshes the connection itself, so callers need not prepare SQL first; without a
            // connection only a start entry without host and user is logged.
            SQL.refreshSqlConnection();
            if (SQL.IsServerConnected())
            {
                String hostname = SQL.SQL_hostname();
                String username = SQL.SQL_username();

                IN_NLog.Info(1, "Uruchomienie aplikacji", LoginModel.signature + hostname + username, 0);
                // Result codes: below 0 means a ProLog table exists with the wrong structure, 0 an
                // error while adding it, 1 a correct table already exists, 2 it was created and 3
                // a column was added. Only 1 to 3 set tableLogConfiguration, and any other value
                // leaves it unchanged.
                int successAddingTableProLog = SQL.checkLogTable();
                if (successAddingTableProLog < 0)
                {
                    Console.WriteLine("Istnieje już tabela logów ProLog, ale o błędnej konfiguracji");
                    IN_NLog.Error(2, "Sprawdzanie tabeli ProLog", "Istnieje już tabela logów ProLog, ale o błędnej konfiguracji", successAddingTableProLog);
                }

                else if (successAddingTableProLog == 0)
                {
                    Console.WriteLine("Wyjątek lub błąd przy dodawaniu tabeli ProLog do bazy");
                }
                else if (successAddingTableProLog == 1)
                {
                    SQL.tableLogConfiguration = true;
                    Console.WriteLine("Jest już tabela ProLog o poprawnej strukturze. Program może działać poprawnie");
                    IN_NLog.Info(2, "Sprawdzanie tabeli ProLog", "Jest już tabela ProLog o poprawnej strukturze. Program może działać poprawnie", 0);
                }
                else if (successAddingTableProLog == 2)
                {
                    SQL.tableLogConfiguration = true;
                    Console.WriteLine("Udało się poprawnie dodać tabele ProLog");
                    IN_NLog.Info(2, "Sprawdzanie tabeli ProLog", "Udało się poprawnie dodać tabele ProLog", successAddingTableProLog);

                }
                else if (successAddingTableProLog == 3)
                {
                    SQL.tableLogConfiguration = true;
                    Console.WriteLine("Udało się poprawnie dodać nową kolumnę do tabeli ProLog");
                    IN_NLog.Info(2, "Sprawdzanie tabeli ProLog", "Udało się poprawnie dodać nową kolumnę do tabeli ProLog", successAddingTableProLog);
                }
            }
            else
            {
                IN_NLog.Info(1, "Uruchomienie aplikacji", "Brak usera i hosta z powodu braku połączenia z bazą SQL", 0);
            }

        }

    }
}
