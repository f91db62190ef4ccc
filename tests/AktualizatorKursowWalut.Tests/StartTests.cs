/*
 * Each test runs the program as a separate Mono process, drives its windows with xdotool searches
 * and clicks on the X display, and then checks window counts, process exit and database rows.
 * xUnit builds a new instance for each test, so the constructor resets the registry and database
 * and writes the DEMO instance and NBP address before every test. The processes are kept in the
 * fields so that Dispose can kill any still running, even after a failed assertion.
 */
using AktualizatorKursuWalut.Controllers;
using AktualizatorKursuWalut.Models;
using AktualizatorKursówWalut.Controllers;
using Microsoft.Win32;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace AktualizatorKursowWalut.Tests
{
    /// <summary>
    /// Uruchomienia programu jako osobnego procesu pod Mono; okna odczytuje xdotool z ekranu DISPLAY.
    /// </summary>
    public class StartTests : IDisposable
    {
        const string Menu = "Kursy Walut: Menu", Config = "Kursy Walut: Ustawienie instancji";
        readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AktualizatorKursowWalut.exe");
        Process first, second;

        public StartTests()
        {
            TestDb.Reset();
            TestDb.SetDemo();
            // Restores the address from the test assembly's own settings, because one test below
            // points the program's config at an address that cannot be reached.
            TestDb.SetNbp(ConfigurationManager.AppSettings["NbpTabelaA"]);
        }

        public void Dispose()
        {
            // Either field may be null when a test started only one process or none.
            foreach (Process p in new[] { first, second })
                if (p != null && !p.HasExited)
                {
                    p.Kill();
                    p.WaitForExit();
                }
        }

        /// <summary>
        /// The program path goes first, in quotes, so a path with spaces stays one argument, and
        /// the test's own arguments follow it.
        /// </summary>
        Process Start(string args = "")
        {
            // Mono pod nazwą programu (kopię przygotowuje tests/run.sh), jak w start.sh
            return Process.Start(new ProcessStartInfo(Path.ChangeExtension(exe, null), $"\"{exe}\" {args}") { UseShellExecute = false });
        }

        static string Xdotool(string args)
        {
            Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Reading all output before WaitForExit keeps xdotool from blocking on a full pipe.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // Trim drops the trailing newline, so no matching window gives an empty string.
            return output.Trim();
        }

        //Czeka, aż pojawią się okna o danym tytule, i zwraca ich liczbę
        static int WaitForWindows(string title, int seconds = 20)
        {
            // Polls four times a second, so the default 20 seconds gives 80 searches and 1 second
            // gives 4. The sleep sits in the loop's step, so it runs only after a search that
            // found nothing. The pattern is anchored with ^ and $, so a title that merely contains
            // the text does not match.
            for (int i = 0; i < seconds * 4; i++, Thread.Sleep(250))
            {
                string found = Xdotool($"search --onlyvisible --name \"^{title}$\"");
                if (found != "")
                    return found.Split('\n').Length;
            }
            return 0;
        }

        //Klika przycisk o danym napisie; każda kontrolka Mono jest osobnym oknem X z tym napisem
        static void Click(string text)
        {
            // Okno komunikatu Mono ustawia swoje położenie już po pokazaniu
            Thread.Sleep(500);
            // %1 is the first window from the search; the pointer moves 5,5 into it and presses
            // the left button.
            Xdotool($"search --onlyvisible --name \"^{text}$\" mousemove --window %1 5 5 click 1");
        }

        [Fact]
        public void Bez_argumentow_otwiera_menu_a_z_niego_wybor_instancji()
        {
            first = Start();
            Assert.Equal(1, WaitForWindows(Menu));
            Click("Aktualizuj kursy walut");
            Assert.Equal(1, WaitForWindows("Wyb.+r instancji"));
        }

        [Fact]
        public void Dodanie_instancji_zostawia_okno_konfiguracji()
        {
            first = Start();
            Assert.Equal(1, WaitForWindows(Menu));
            Click("Konfiguracja instancji");
            Assert.Equal(1, WaitForWindows(Config));
            Click("Dodaj now.+ instancj.+");
            Assert.Equal(1, WaitForWindows("Komunikat"));
            Click("OK");
            // Zaznaczenie poza końcem listy rzucało wyjątek i okno konfiguracji znikało
            Thread.Sleep(2000);
            // With the 1-second limit, a window that has already closed gives 0 instead of being
            // waited for.
            Assert.Equal(1, WaitForWindows(Config, 1));
        }

        [Fact]
        public void Drugi_egzemplarz_jest_odrzucany()
        {
            first = Start();
            Assert.Equal(1, WaitForWindows(Menu));
            second = Start();
            // The second process shows a message with an OK button, while the first still has
            // exactly one menu.
            Assert.Equal(1, WaitForWindows("OK"));
            Assert.Equal(1, WaitForWindows(Menu));
            Click("OK");
            Assert.True(second.WaitForExit(10000));
        }

        [Fact]
        public void Argument_bez_InstanceNumber_jest_odrzucany()
        {
            first = Start("foo");
            // The argument lacks InstanceNumber=, so an error message appears, the process ends
            // after OK and no menu is opened.
            Assert.Equal(1, WaitForWindows("B.+d"));
            Click("OK");
            Assert.True(first.WaitForExit(10000));
            Assert.Equal(0, WaitForWindows(Menu, 1));
        }

        [Fact]
        public void Nieznany_numer_instancji_otwiera_menu()
        {
            // No registry key exists for instance 7.
            first = Start("InstanceNumber=7");
            Assert.Equal(1, WaitForWindows(Menu));
        }

        [Fact]
        public void Instancja_bez_licencji_dziala_jako_demo()
        {
            // Instance 5 is written with an empty last value, and the child process shows a
            // message before running the update.
            IN_MultiInstance.CreateInstanceInRegistry("Firma", "5", "5250001234", "0", TestDb.Database, TestDb.Server, AES.EncryptString(LoginModel.keyAes, TestDb.User), AES.EncryptString(LoginModel.keyAes, TestDb.Password), "");
            // The registry is flushed so the separate process can read the new key at once.
            Registry.CurrentUser.OpenSubKey(@"KursyWalut\Instancja5").Flush();

            first = Start("InstanceNumber=5");
            Assert.Equal(1, WaitForWindows("Komunikat"));
            Click("OK");

            Assert.True(first.WaitForExit(30000));
            // Four rate rows plus the demo task row show the update ran in demo mode.
            Assert.Equal(4, Convert.ToInt32(TestDb.Scalar("select count(*) from cdn.WalKursy")));
            Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("select count(*) from cdn.Zadania where Zad_Nazwa = @p", "@p", TestDb.DemoTask)));
        }

        [Fact]
        public void Bez_polaczenia_z_NBP_kursy_nie_sa_zapisywane()
        {
            // No data can come from this address, yet the process still ends with code 0, saves no
            // rates and leaves one Error row in ProLog.
            TestDb.SetNbp("http://127.0.0.1:1/api/exchangerates/tables/A/?format=xml");

            first = Start("InstanceNumber=0");

            Assert.True(first.WaitForExit(30000));
            Assert.Equal(0, first.ExitCode);
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select count(*) from cdn.WalKursy")));
            Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("select count(*) from cdn.ProLog where Log_Typ = @p", "@p", "Error")));
        }
    }
}
