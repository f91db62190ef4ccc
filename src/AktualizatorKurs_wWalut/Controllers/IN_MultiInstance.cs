/*
 * Keeps a set of named database configurations under HKEY_CURRENT_USER. Each one is a subkey named
 * from a prefix plus a number, holding name, number, tax ID, authentication mode, server,
 * database, credentials and licence values. Most lookups open the root key, walk every subkey and
 * compare the stored InstanceNumber or InstanceName values, so a subkey's name and its stored
 * number can drift apart after an update. Instance 0 is the DEMO entry, and it is created only
 * when the root key is absent. LoadConfiguration copies one instance into LoginModel's static
 * fields and sets CurrentInstance. CheckFirma checks an instance's licence against the company tax
 * ID read from the database.
 */
using AktualizatorKursuWalut.Controllers;
using AktualizatorKursuWalut.Models;
using AktualizatorKursówWalut.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace AktualizatorKursówWalut.Controllers
{
    public class IN_MultiInstance
    {
        /// <summary>
        /// Number of the instance last loaded by LoadConfiguration; it stays 0 until then, which is
        /// the same value as the DEMO instance.
        /// </summary>
        public static int CurrentInstance = 0;
        /// <summary>
        /// Name of the root key under HKEY_CURRENT_USER that holds one subkey per instance.
        /// </summary>
        static string RegistryKey = @"KursyWalut";
        /// <summary>
        /// Prefix of each instance subkey name; CreateInstanceInRegistry appends the number, so
        /// instance 3 lives in Instancja3 and the demo in Instancja0.
        /// </summary>
        static string InstanceKeyPrefix = @"Instancja";

        /// <summary>
        /// Funkcja zwraca true jeżeli licencja instancji jest poprawna
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static bool CheckFirma(InstanceDto dto)
        {
            // Any exception during decryption, splitting or the database query, including a
            // licence with fewer than four fields, ends in false, so callers only ever get a yes
            // or no.
            try
            {
                if (dto.InstanceLicence != null)
                {
                    // The stored licence is decrypted with AES.DecryptString under
                    // LoginModel.keyAes, and the result must hold four '|'-separated fields:
                    // signature, tax ID, instance number and company name.
                    String encriptedDataString = AES.DecryptString(LoginModel.keyAes, dto.InstanceLicence);


                    // For example, a decrypted text S|1234567890|3|Firma yields signature S, tax
                    // ID 1234567890, number 3 and name Firma; fields beyond the fourth are
                    // ignored.
                    string[] array = encriptedDataString.Split('|');
                    string signature = array[0];
                    string NIPencript = array[1];
                    string NumerInstancji = array[2];
                    string companyName = array[3];

                    // All three must match exactly, case included: the expected short signature,
                    // and the name and number stored with this instance, so a licence copied to
                    // another instance fails on number or name.
                    if (signature != LoginModel.SignatureShort || companyName != dto.InstanceName || NumerInstancji != dto.InstanceNumber)
                        return false;

                    // Reads the company tax ID from the database, to compare with the one embedded
                    // in the licence.
                    SqlCommand cmd_nip = new SqlCommand("select top 1 Frm_nip from cdn.Firma ");
                    string NIP = SQL.GetStringValue(cmd_nip);
                    // Dashes are stripped before comparing, so a stored 123-456-78-90 matches a
                    // licence field of 1234567890; other separators such as spaces are kept.
                    NIP = NIP.Replace("-", "");
                    if (NIPencript == NIP)
                        return true;
                    else
                        return false;

                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes all values as text into the subkey prefix plus number, and does nothing when the
        /// root key does not exist yet, so CreateDemoInstanceIfNotExist has to run first. User and
        /// Password are stored exactly as passed, while GetAllInstances and LoadConfiguration
        /// decrypt them on read, so callers must pass the encrypted forms.
        /// </summary>
        public static void CreateInstanceInRegistry(string name, string number, string nip, string authentication, string db, string server, string user, string password, string licence)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key != null)
            {
                var key_path = InstanceKeyPrefix + number;
                // CreateSubKey opens the subkey if it already exists, so reusing a number replaces
                // that instance's values instead of adding a second entry.
                key = Registry.CurrentUser.OpenSubKey(RegistryKey, true).CreateSubKey(key_path, true);
                key.SetValue("InstanceName", name);
                key.SetValue("InstanceNumber", number);
                key.SetValue("Nip", nip);
                key.SetValue("Authentication", authentication);
                key.SetValue("Database", db);
                key.SetValue("Server", server);
                key.SetValue("User", user);
                key.SetValue("Password", password);
                key.SetValue("Licence", licence);

            }
        }

        /// <summary>
        /// Funkcja powinna wywoływać przez startem aplikacji
        /// </summary>
        /// <returns>Funkcja zwraca true jeśli instancja demo istnieje</returns>
        public static bool CheckDemoInstanceExist()
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
            {
                return false;
            }
            else
            {
                // Checks for the demo subkey by its name, not by scanning stored InstanceNumber
                // values as the other lookups do.
                var instance = Registry.CurrentUser.OpenSubKey(RegistryKey).OpenSubKey(InstanceKeyPrefix + "0");
                if (instance == null)
                {
                    return false;
                }
                else
                    return true;

            }
        }

        /// <summary>
        /// Builds one LoginModelDto per instance subkey, in the order GetSubKeyNames returns them,
        /// or returns null when the root key is missing; User and Password are decrypted on the way
        /// out, while the licence stays encrypted.
        /// </summary>
        public static List<LoginModelDto> GetAllInstances()
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return null;
            else
            {
                string[] subKeyNames = key.GetSubKeyNames();
                List<LoginModelDto> KeyList = new List<LoginModelDto>();
                if (subKeyNames != null)
                    foreach (string s in subKeyNames)
                    {
                        var instance = key.OpenSubKey(s);

                        LoginModelDto dto = new LoginModelDto
                        {
                            Name = instance.GetValue("InstanceName").ToString(),
                            NIP = instance.GetValue("Nip").ToString(),
                            Server = instance.GetValue("Server").ToString(),
                            Database = instance.GetValue("Database").ToString(),
                            User = AES.DecryptString(LoginModel.keyAes, instance.GetValue("User").ToString()),
                            Password = AES.DecryptString(LoginModel.keyAes, instance.GetValue("Password").ToString()),
                            Licence = instance.GetValue("Licence").ToString(),
                        };
                        int index;
                        // A number or authentication value that does not parse becomes 0; the demo
                        // entry, written with an empty Authentication, therefore reads back as
                        // enumeration value 0.
                        int.TryParse(instance.GetValue("InstanceNumber").ToString(), out index);
                        dto.IndexOfInstance = index;
                        // The dto is added before its authentication mode is set; the list holds
                        // the same object, so the later assignment still shows up in it.
                        KeyList.Add(dto);

                        int auth;
                        int.TryParse(instance.GetValue("Authentication").ToString(), out auth);
                        dto.AuthenticationFiled = (LoginModelDto.Authentication)auth;
                        instance.Close();
                    }
                key.Close();
                return KeyList;
            }
        }


        /// <summary>
        /// Removes every subkey whose stored InstanceNumber text equals the given index, so
        /// duplicates with that number all go; the match is on the stored value, not on the subkey
        /// name.
        /// </summary>
        public static void DeleteInstance(int index)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return;
            else
            {
                string[] subKeyNames = key.GetSubKeyNames();
                if (subKeyNames != null)
                    foreach (string s in subKeyNames)
                    {
                        var instance = Registry.CurrentUser.OpenSubKey(RegistryKey).OpenSubKey(s);
                        var i = instance.GetValue("InstanceNumber").ToString();
                        if (i == index.ToString())
                        {
                            // The scan uses read-only handles, so a separate writable handle to
                            // the root is opened for the delete.
                            RegistryKey parent_key = Registry.CurrentUser.OpenSubKey(RegistryKey, true);
                            parent_key.DeleteSubKey(s);
                        }
                    }
            }
        }

        public static void UpdateInstance(LoginModelDto dto, int index)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return;
            else
            {
                string[] subKeyNames = key.GetSubKeyNames();
                if (subKeyNames != null)
                {
                    // Index 0 deletes and rewrites the demo entry as DEMO with empty tax ID and
                    // licence, keeping only authentication and connection settings from dto; any
                    // other index updates matching subkeys in place.
                    if (index == 0)
                    {
                        DeleteInstance(index);
                        CreateInstanceInRegistry("DEMO", "0", "", ((int)dto.AuthenticationFiled).ToString(), dto.Database, dto.Server, dto.User, dto.Password, "");
                    }
                    else
                        foreach (string s in subKeyNames)
                        {
                            // Values go into the existing subkey, whose name keeps the old number
                            // even when InstanceNumber changes, so later lookups have to go by the
                            // stored value.
                            var instance = key.OpenSubKey(s, true);
                            var i = instance.GetValue("InstanceNumber").ToString();
                            if (i == index.ToString())
                            {
                                // IndexOfInstance is an int and is stored as a number value, while
                                // CreateInstanceInRegistry stores text; readers call ToString, so
                                // both compare as the same digits.
                                instance.SetValue("InstanceNumber", dto.IndexOfInstance);
                                instance.SetValue("Authentication", ((int)dto.AuthenticationFiled).ToString());
                                instance.SetValue("InstanceName", dto.Name);
                                instance.SetValue("Nip", dto.NIP);
                                instance.SetValue("Database", dto.Database);
                                instance.SetValue("Server", dto.Server);
                                // User and Password are written as held in dto; GetAllInstances
                                // returns them decrypted, so a dto taken from there needs them
                                // encrypted again before being passed here.
                                instance.SetValue("User", dto.User);
                                instance.SetValue("Password", dto.Password);
                                instance.SetValue("Licence", dto.Licence);
                            }
                            instance.Close();
                        }
                }
                key.Close();
            }
        }


        /// <summary>
        /// Funkcja zwraca liste nazwa instacji
        /// </summary>
        /// <returns></returns>
        public static List<string> GetListOfInstances()
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return null;
            else
            {
                List<string> list = new List<string>();
                // Names come back in subkey order, and two subkeys sharing a name both appear.
                string[] subKeyNames = key.GetSubKeyNames();
                foreach (string s in subKeyNames)
                {
                    var instance = Registry.CurrentUser.OpenSubKey(RegistryKey).OpenSubKey(s);
                    var name = instance.GetValue("InstanceName").ToString();
                    list.Add(name);
                }
                return list;
            }
        }

        /// <summary>
        /// Funkcja szuka instancji o numerze pliku i zwraca nazwę instancji z rejestru
        /// </summary>
        /// <returns></returns>
        public static string GetRegisterNameByInstanceNumber(int index)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return null;
            else
            {
                string[] subKeyNames = key.GetSubKeyNames();
                // Returns the subkey name, such as Instancja3, of the first subkey whose stored
                // number parses to index; an unparsable number counts as 0, so index 0 can also
                // match such a subkey.
                foreach (string s in subKeyNames)
                {
                    var instance = Registry.CurrentUser.OpenSubKey(RegistryKey).OpenSubKey(s);
                    int number;
                    int.TryParse(instance.GetValue("InstanceNumber").ToString(), out number);
                    if (index == number)
                        return s;
                }
                return null;
            }
        }
        /// <summary>
        /// Funkcja szuka instancji o podanej nazwie i zwraca nazwę instancji z rejestru
        /// </summary>
        /// <returns></returns>
        public static string GetRegisterNameByInstanceName(string instanceName)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return null;
            else
            {
                string[] subKeyNames = key.GetSubKeyNames();
                // The comparison is exact and case-sensitive, and the first matching subkey wins.
                foreach (string s in subKeyNames)
                {
                    var instance = Registry.CurrentUser.OpenSubKey(RegistryKey).OpenSubKey(s);
                    string name = instance.GetValue("InstanceName").ToString();
                    if (name == instanceName)
                        return s;
                }
                return null;
            }
        }

        /// <summary>
        /// Takes a subkey name as returned by GetRegisterNameByInstanceNumber, copies that
        /// instance's settings into LoginModel's static fields and records its number in
        /// CurrentInstance; credentials are decrypted here, while the licence stays encrypted for
        /// CheckFirma.
        /// </summary>
        public static void LoadConfiguration(String instance)
        {
            var root = Registry.CurrentUser.OpenSubKey(RegistryKey, true);
            var i = root.OpenSubKey(instance, true);

            LoginModel.SQLserver = i.GetValue("Server").ToString();
            LoginModel.SQLdatabase = i.GetValue("Database").ToString();
            LoginModel.loginSQL = AES.DecryptString(LoginModel.keyAes, i.GetValue("User").ToString());
            LoginModel.passwordSQL = AES.DecryptString(LoginModel.keyAes, i.GetValue("Password").ToString());
            LoginModel.licence = i.GetValue("Licence").ToString();
            int auth;
            int.TryParse(i.GetValue("Authentication").ToString(), out auth);
            LoginModel.Authentication = (LoginModelDto.Authentication)auth;

            int.TryParse(i.GetValue("InstanceNumber").ToString(), out int index);
            CurrentInstance = index;
            i.Close();
            root.Close();
        }

        public static bool IsNameExist(string instanceName)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey, true);
            if (key == null)
                return false;
            else
            {
                // Exact, case-sensitive match on InstanceName across all subkeys; the result is
                // also false when no instances are stored at all.
                string[] subKeyNames = key.GetSubKeyNames();
                foreach (string s in subKeyNames)
                {
                    var instance = key.OpenSubKey(s, true);
                    var name = instance.GetValue("InstanceName").ToString();
                    if (instanceName == name)
                        return true;
                }
                return false;
            }
        }

        public static bool IsNumberExist(string instanceNumber)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey, true);
            if (key == null)
                return false;
            else
            {
                // Compares the stored number as text, so "05" does not match an instance stored as
                // 5.
                string[] subKeyNames = key.GetSubKeyNames();
                foreach (string s in subKeyNames)
                {
                    var instance = key.OpenSubKey(s, true);
                    var number = instance.GetValue("InstanceNumber").ToString();
                    if (number == instanceNumber)
                        return true;
                }
                return false;
            }
        }

        public static void CreateDemoInstanceIfNotExist()
        {
            // The root key and the demo subkey are created together, but only when the root key is
            // absent; if the root exists without Instancja0, nothing is added.
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey, true);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(RegistryKey).CreateSubKey(InstanceKeyPrefix + "0");
                key.SetValue("InstanceName", "DEMO");
                // Stored as a number value, unlike the text values CreateInstanceInRegistry
                // writes; readers call ToString and get "0" either way.
                key.SetValue("InstanceNumber", 0);
                key.SetValue("Nip", "");
                key.SetValue("Authentication", "");
                key.SetValue("Database", "");
                key.SetValue("Server", "");
                key.SetValue("User", "");
                key.SetValue("Password", "");
                key.SetValue("Licence", "");
            }
        }

        /// <summary>
        /// Funkcja zwraca listę liczb wszytskich instancji
        /// </summary>
        /// <returns></returns>
        public static List<int> GetNumbers()
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return null;
            else
            {
                List<int> list = new List<int>();
                string[] subKeyNames = key.GetSubKeyNames();
                foreach (string s in subKeyNames)
                {
                    var instance = Registry.CurrentUser.OpenSubKey(RegistryKey).OpenSubKey(s);
                    // A number that fails to parse is listed as 0, the same as the demo entry.
                    int.TryParse(instance.GetValue("InstanceNumber").ToString(), out int number);
                    list.Add(number);
                }
                return list;
            }
        }
        /// <summary>
        /// Funkcja zwraca liczbę o jeden większą od największego numeru instancji
        /// </summary>
        /// <returns></returns>
        public static int GetNumberToNewInstance()
        {
            // For stored numbers 0, 2 and 5 this returns 6; gaps left by deleted instances are not
            // reused.
            var list = GetNumbers();
            var max = list.Max();
            return max + 1;
        }
        /// <summary>
        /// Zwraca dto instancji na podstawie jej indexu - demo->0, pierwszej instancji-> 1
        /// </summary>
        /// <param name="index">Index instancji</param>
        /// <returns></returns>
        public static InstanceDto GetInstanceDtoByIndex(string index)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return null;
            else
            {
                string[] subKeyNames = key.GetSubKeyNames();
                foreach (string s in subKeyNames)
                {
                    var instance = Registry.CurrentUser.OpenSubKey(RegistryKey).OpenSubKey(s);
                    string firstkey = instance.GetValue("InstanceNumber").ToString();
                    // Matches on the stored text, so index must be written the way it was saved:
                    // "3" finds instance 3 but "03" does not.
                    if (firstkey == index)
                    {
                        var name = instance.GetValue("InstanceName").ToString();
                        var number = instance.GetValue("InstanceNumber").ToString();
                        var licence = instance.GetValue("Licence").ToString();

                        return new InstanceDto(name, number.ToString(), licence);
                    }

                }
                return null;
            }
        }
        /// <summary>
        /// Zwraca dto instancji na podstawie nazwy jej klucza w rejestrze
        /// </summary>
        /// <param name="instanceNameInRegisterKey">Nazwa klucza instancji w rejestrze</param>
        /// <returns></returns>
        public static InstanceDto GetInstanceDtoByInstanceName(string instanceNameInRegisterKey)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return null;
            else
            {

                // Opens the named subkey directly without scanning; the argument is a subkey name
                // such as Instancja3, not the InstanceName value.
                var instance = Registry.CurrentUser.OpenSubKey(RegistryKey).OpenSubKey(instanceNameInRegisterKey);
                var name = instance.GetValue("InstanceName").ToString();
                var number = instance.GetValue("InstanceNumber").ToString();
                var licence = instance.GetValue("Licence").ToString();

                return new InstanceDto(name, number.ToString(), licence);

            }
        }
        /// <summary>
        /// Zwraca dto instancji na podstawie nazwy instancji
        /// </summary>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public static InstanceDto ReturnDtoByInstanceName(string instanceName)
        {
            var key = Registry.CurrentUser.OpenSubKey(RegistryKey);
            if (key == null)
                return null;
            else
            {
                // Unlike GetRegisterNameByInstanceName, this returns the instance's name, number
                // and licence rather than its subkey name.
                string[] subKeyNames = key.GetSubKeyNames();
                foreach (string s in subKeyNames)
                {
                    var instance = Registry.CurrentUser.OpenSubKey(RegistryKey).OpenSubKey(s);
                    var name = instance.GetValue("InstanceName").ToString();
                    if (instanceName == name)
                    {
                        var hardName = instance.GetValue("InstanceName").ToString();
                        var number = instance.GetValue("InstanceNumber").ToString();
                        var licence = instance.GetValue("Licence").ToString();

                        return new InstanceDto(hardName, number.ToString(), licence);
                    }
                }
                return null;
            }
        }
    }
}
