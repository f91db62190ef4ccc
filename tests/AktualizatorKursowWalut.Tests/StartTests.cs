using System;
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
        const string Menu = "Kursy Walut: Menu";
        readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AktualizatorKursowWalut.exe");
        Process first, second;

        public StartTests()
        {
            TestDb.Reset();
            TestDb.SetDemo();
        }

        public void Dispose()
        {
            foreach (Process p in new[] { first, second })
                if (p != null && !p.HasExited)
                {
                    p.Kill();
                    p.WaitForExit();
                }
        }

        Process Start(string args = "")
        {
            // Mono pod nazwą programu (kopię przygotowuje tests/run.sh), jak w start.sh
            return Process.Start(new ProcessStartInfo(Path.ChangeExtension(exe, null), $"\"{exe}\" {args}") { UseShellExecute = false });
        }

        static string Xdotool(string args)
        {
            Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        //Czeka, aż pojawią się okna o danym tytule, i zwraca ich liczbę
        static int WaitForWindows(string title, int seconds = 20)
        {
            for (int i = 0; i < seconds * 4; i++, Thread.Sleep(250))
            {
                string found = Xdotool($"search --name \"^{title}$\"");
                if (found != "")
                    return found.Split('\n').Length;
            }
            return 0;
        }

        [Fact]
        public void Bez_argumentow_otwiera_menu_a_z_niego_wybor_instancji()
        {
            first = Start();
            Assert.Equal(1, WaitForWindows(Menu));
            Xdotool("key Return");
            Assert.Equal(1, WaitForWindows("Wyb.+r instancji"));
        }

        [Fact]
        public void Drugi_egzemplarz_jest_odrzucany()
        {
            first = Start();
            Assert.Equal(1, WaitForWindows(Menu));
            second = Start();
            Assert.Equal(1, WaitForWindows("OK"));
            Assert.Equal(1, WaitForWindows(Menu));
            Xdotool("key Return");
            Assert.True(second.WaitForExit(10000));
        }

        [Fact]
        public void Argument_bez_InstanceNumber_jest_odrzucany()
        {
            first = Start("foo");
            Assert.Equal(1, WaitForWindows("B.+d"));
            Xdotool("key Return");
            Assert.True(first.WaitForExit(10000));
            Assert.Equal(0, WaitForWindows(Menu, 1));
        }

        [Fact]
        public void Nieznany_numer_instancji_otwiera_menu()
        {
            first = Start("InstanceNumber=7");
            Assert.Equal(1, WaitForWindows(Menu));
        }
    }
}
