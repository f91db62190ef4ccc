/*
 * Tests instance configuration and licence checking through the same static calls that the
 * instance form's buttons make. IN_MultiInstance creates, numbers, finds, updates and deletes
 * instances, which are read back from registry keys such as KursyWalut\Instancja1 under the
 * current user. Connect copies settings into the static LoginModel fields before calling
 * SQL.refreshSqlConnection, then reports SQL.IsServerConnected. LoginModel, SQL.SqlConnection and
 * the registry all outlive a single test, so each test starts with TestDb.Reset and builds the
 * instances it needs.
 */
using AktualizatorKursuWalut.Controllers;
using AktualizatorKursuWalut.Models;
using AktualizatorKursówWalut.Controllers;
using AktualizatorKursówWalut.Models;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace AktualizatorKursowWalut.Tests
{
    /// <summary>
    /// Konfiguracja instancji (frmInstances) przez to, co wywołują jej przyciski, oraz sprawdzanie licencji.
    /// </summary>
    public class InstanceTests
    {
        /// <summary>
        /// xUnit creates a new InstanceTests for every [Fact], so Reset runs before each test and
        /// no test inherits instances from another one.
        /// </summary>
        public InstanceTests()
        {
            TestDb.Reset();
        }

        //Ustawienia połączenia tak jak w saveBtn_Click i TestSqlConnectBtn_Click
        static bool Connect(string server, string database, string user, string password, LoginModelDto.Authentication authentication = LoginModelDto.Authentication.UwierzytelnianieSql)
        {
            // All five fields are set before refreshSqlConnection is called. They stay set
            // afterwards, so later code in the same test sees the last values passed here.
            LoginModel.Authentication = authentication;
            LoginModel.SQLserver = server;
            LoginModel.SQLdatabase = database;
            LoginModel.loginSQL = user;
            LoginModel.passwordSQL = password;
            SQL.refreshSqlConnection();
            return SQL.IsServerConnected();
        }

        [Fact]
        public void Konfiguracja_tworzy_DEMO_dodaje_zapisuje_i_usuwa_instancje()
        {
            IN_MultiInstance.CreateDemoInstanceIfNotExist();
            // ToString gives the number, a dot and the name, so the DEMO instance created above is
            // instance 0.
            Assert.Equal(new[] { "0. DEMO" }, IN_MultiInstance.GetAllInstances().Select(i => i.ToString()));

            // With only DEMO (0) present, the next number is expected to be 1. That is why the new
            // instance is later updated and deleted as index 1 and read from the registry key
            // Instancja1.
            string number = IN_MultiInstance.GetNumberToNewInstance().ToString();
            IN_MultiInstance.CreateInstanceInRegistry("Instancja" + number, number, "", "", "", "", "", "", "");
            Assert.Equal(2, IN_MultiInstance.GetAllInstances().Count);

            Assert.True(Connect(TestDb.Server, TestDb.Database, TestDb.User, TestDb.Password));
            // User and Password are stored encrypted with LoginModel.keyAes. The assertions below
            // expect GetAllInstances to return them decrypted, while the raw registry value
            // differs from the plain password.
            LoginModelDto login = new LoginModelDto { Name = "Firma", NIP = "5250001234", Server = TestDb.Server, Database = TestDb.Database, Licence = "", IndexOfInstance = 1, User = AES.EncryptString(LoginModel.keyAes, TestDb.User), Password = AES.EncryptString(LoginModel.keyAes, TestDb.Password) };
            IN_MultiInstance.UpdateInstance(login, 1);
            LoginModelDto saved = IN_MultiInstance.GetAllInstances().Single(i => i.IndexOfInstance == 1);
            Assert.Equal(("1. Firma", TestDb.User, TestDb.Password), (saved.ToString(), saved.User, saved.Password));
            Assert.NotEqual(TestDb.Password, Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"KursyWalut\Instancja1").GetValue("Password"));

            // Deleting index 1 must leave DEMO as the only instance.
            IN_MultiInstance.DeleteInstance(1);
            Assert.Equal(new[] { "0. DEMO" }, IN_MultiInstance.GetAllInstances().Select(i => i.ToString()));
        }

        [Fact]
        public void Numeracja_i_wyszukiwanie_instancji()
        {
            IN_MultiInstance.CreateDemoInstanceIfNotExist();
            IN_MultiInstance.CreateInstanceInRegistry("Sklep", "3", "", "", "", "", "", "", "");
            IN_MultiInstance.CreateInstanceInRegistry("Hurtownia", "7", "", "", "", "", "", "", "L7");

            // Taking numbers 0, 3 and 7 gives 8, which is the highest number plus one, not the
            // lowest free number (1).
            Assert.Equal(8, IN_MultiInstance.GetNumberToNewInstance());
            Assert.Equal("Instancja7", IN_MultiInstance.GetRegisterNameByInstanceNumber(7), ignoreCase: true);
            // A number with no instance gives null, not an exception.
            Assert.Null(IN_MultiInstance.GetRegisterNameByInstanceNumber(5));
            Assert.Equal("Instancja3", IN_MultiInstance.GetRegisterNameByInstanceName("Sklep"), ignoreCase: true);
            Assert.True(IN_MultiInstance.IsNumberExist("3"));
            // Numbers are compared as text, so "03" does not match "3".
            Assert.False(IN_MultiInstance.IsNumberExist("03"));
            Assert.True(IN_MultiInstance.IsNameExist("Hurtownia"));
            Assert.False(IN_MultiInstance.IsNameExist("Biuro"));
            InstanceDto dto = IN_MultiInstance.GetInstanceDtoByIndex("7");
            // The last argument of CreateInstanceInRegistry comes back as InstanceLicence.
            Assert.Equal(("Hurtownia", "7", "L7"), (dto.InstanceName, dto.InstanceNumber, dto.InstanceLicence));
            Assert.Equal("7", IN_MultiInstance.ReturnDtoByInstanceName("Hurtownia").InstanceNumber);
            // GetInstanceDtoByInstanceName takes the registry key name, unlike
            // ReturnDtoByInstanceName, which takes the display name.
            Assert.Equal("Sklep", IN_MultiInstance.GetInstanceDtoByInstanceName("Instancja3").InstanceName);
        }

        [Fact]
        public void DEMO_zachowuje_nazwe_i_nie_dostaje_NIP_ani_licencji()
        {
            IN_MultiInstance.CreateDemoInstanceIfNotExist();
            // DEMO is updated with another name, a NIP and a licence, and the create call is
            // repeated. Only one instance may result: the name stays DEMO and NIP and licence stay
            // empty, but Server "s" is kept.
            IN_MultiInstance.UpdateInstance(new LoginModelDto { Name = "Inna", NIP = "5250001234", Licence = "L", Server = "s", Database = "d", User = "", Password = "" }, 0);
            IN_MultiInstance.CreateDemoInstanceIfNotExist();

            LoginModelDto demo = IN_MultiInstance.GetAllInstances().Single();
            Assert.Equal(("0. DEMO", "", "", "s"), (demo.ToString(), demo.NIP, demo.Licence, demo.Server));
        }

        [Fact]
        public void Test_polaczenia_odroznia_dobre_dane_od_zlych()
        {
            Assert.True(Connect(TestDb.Server, TestDb.Database, TestDb.User, TestDb.Password));
            Assert.False(Connect(TestDb.Server, TestDb.Database, TestDb.User, "zle"));
            // A wrong password and a database that does not exist ("Brak") must both make the
            // connection test fail.
            Assert.False(Connect(TestDb.Server, "Brak", TestDb.User, TestDb.Password));
            // Uwierzytelnianie Windows wymaga domeny, której tu nie ma
            Assert.False(Connect(TestDb.Server, TestDb.Database, "", "", LoginModelDto.Authentication.UwierzytelnianieWindows));
            // Even though the Windows login fails, the connection string must have been switched
            // to integrated security.
            Assert.Contains("Integrated Security=True", SQL.SqlConnection.ConnectionString);
        }

        [Fact]
        public void CheckFirma_odrzuca_brak_licencji_nieczytelna_i_obca()
        {
            TestDb.SetDemo();
            // CheckFirma is called only after SetDemo and after loading the Instancja0
            // configuration.
            IN_MultiInstance.LoadConfiguration("Instancja0");
            // A missing licence and text that cannot be decrypted are both rejected, not thrown.
            Assert.False(IN_MultiInstance.CheckFirma(new InstanceDto("Firma", "1", null)));
            Assert.False(IN_MultiInstance.CheckFirma(new InstanceDto("Firma", "1", "to nie jest licencja")));
            // Licencja zaszyfrowana innym kluczem niż klucz programu
            Assert.False(IN_MultiInstance.CheckFirma(new InstanceDto("Firma", "1", AES.EncryptString("inny klucz", "AKW|5250001234|1|Firma"))));
        }
    }
}
