/*
 * Holds the connection settings of database instances. InstanceDto carries an instance's name,
 * number and licence. LoginModelDto describes one configured instance: server, database,
 * credentials, licence, authentication mode and its position in the list. The static LoginModel
 * keeps the currently loaded settings as process-wide shared fields, so loading a new instance
 * overwrites them for every reader.
 */
using System;
using AktualizatorKursówWalut.Models;

namespace AktualizatorKursówWalut.Models
{
    public class InstanceDto
    {
        public string InstanceName { get; set; }
        public string InstanceNumber { get; set; }
        public string InstanceLicence { get; set; }
        public InstanceDto(string instanceName, string instanceNumber, string instanceLicence)
        {
            InstanceName = instanceName;
            InstanceNumber = instanceNumber;
            InstanceLicence = instanceLicence;
        }
    }

    public class LoginModelDto
    {
        /// <summary>
        /// Chooses between SQL Server logins (User/Password) and Windows authentication.
        /// </summary>
        public enum Authentication
        {
            UwierzytelnianieSql,
            UwierzytelnianieWindows
        }

        public string Name { set; get; }
        public string NIP { set; get; }
        public string Server { set; get; }
        public string Database { set; get; }
        public string User { set; get; }
        public string Password { set; get; }
        public string Licence { set; get; }
        public Authentication AuthenticationFiled { set; get; }
        public int IndexOfInstance { set; get; }
        /// <summary>
        /// Builds the display text from position and name, e.g. IndexOfInstance 3 and Name "Firma"
        /// give "3. Firma".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}. {1}", IndexOfInstance, Name);
        }
    }
}

namespace AktualizatorKursuWalut.Models
{
    /// <summary>
    /// Ustawienia połączenia bieżącej instancji, z których korzystają klasy SQL i licencji.
    /// </summary>
    public static class LoginModel
    {
        //Stały klucz programu do szyfrowania użytkownika, hasła i licencji instancji
        public static string keyAes = "Wk7$Kursy#Walut!2019";
        //Podpis programu zapisany na początku licencji
        public static string SignatureShort = "AKW";
        //Podpis programu w logach
        public static string signature = "Aktualizator kursów walut ";
        /// <summary>
        /// These fields stay null until a configuration is loaded into them.
        /// </summary>
        public static string SQLserver;
        public static string SQLdatabase;
        public static string loginSQL;
        public static string passwordSQL;
        public static string licence;
        public static string NIP;
        /// <summary>
        /// Until assigned, this holds the enum default UwierzytelnianieSql, its first member.
        /// </summary>
        public static LoginModelDto.Authentication Authentication;
    }
}
