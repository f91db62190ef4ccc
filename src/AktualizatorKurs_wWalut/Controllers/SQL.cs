/*
 * Holds the shared database connection and builds it from the LoginModel settings, using either
 * Windows authentication or a SQL login. refreshSqlConnection must run after those settings
 * change, because the shared connection keeps the string it was created with. IsServerConnected
 * opens that connection on demand. GetStringValue runs one-off queries on a separate connection of
 * its own. checkLogTable creates or extends cdn.ProLog to match columnsProLog and reports the
 * outcome as a number.
 */
using AktualizatorKursuWalut.Models;
using AktualizatorKursówWalut.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace AktualizatorKursuWalut.Controllers
{
    /// <summary>
    /// Wspólne połączenie z bazą firmy, budowane z ustawień w LoginModel.
    /// </summary>
    public static class SQL
    {
        /// <summary>
        /// This starts with an empty connection string, so opening it fails until
        /// refreshSqlConnection has run. IsServerConnected then returns false.
        /// </summary>
        public static SqlConnection SqlConnection = new SqlConnection();

        //Ustawiane przez Program.CheckProLog, gdy tabela ProLog ma poprawną strukturę - dopiero wtedy logi trafiają do bazy
        public static bool tableLogConfiguration = false;

        //Kolumny tabeli logów ProLog i ich typy
        private static readonly Dictionary<string, string> columnsProLog = new Dictionary<string, string>
        {
            { "Log_LogId", "int IDENTITY(1,1) PRIMARY KEY" },
            { "Log_Data", "datetime" },
            { "Log_Typ", "nvarchar(10)" },
            { "Log_Kod", "int" },
            { "Log_Operacja", "nvarchar(100)" },
            { "Log_Opis", "nvarchar(1000)" },
            { "Log_Wynik", "int" }
        };

        private static string ConnectionString()
        {
            // Null settings become empty strings because the builder's setters reject null.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
            {
                DataSource = LoginModel.SQLserver ?? "",
                InitialCatalog = LoginModel.SQLdatabase ?? ""
            };
            // Any mode other than Windows authentication is treated as a SQL login with a user
            // name and password.
            if (LoginModel.Authentication == LoginModelDto.Authentication.UwierzytelnianieWindows)
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = LoginModel.loginSQL ?? "";
                builder.Password = LoginModel.passwordSQL ?? "";
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Tworzy nowe połączenie z bieżących ustawień LoginModel
        /// </summary>
        public static void refreshSqlConnection()
        {
            SqlConnection = new SqlConnection(ConnectionString());
        }

        /// <summary>
        /// Otwiera zamknięte połączenie i zwraca true, jeśli jest otwarte
        /// </summary>
        public static bool IsServerConnected()
        {
            try
            {
                if (SqlConnection.State == ConnectionState.Closed)
                    SqlConnection.Open();
                // Only Open counts as connected. A Broken connection is neither reopened nor
                // reported as connected.
                return SqlConnection.State == ConnectionState.Open;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Wykonuje zapytanie na nowym połączeniu z ustawień LoginModel i zwraca pierwszą wartość jako tekst
        /// </summary>
        public static string GetStringValue(SqlCommand cmd)
        {
            // The separate connection closes when the using block ends, so these queries never
            // change the shared connection's state. Any connection already on the command is
            // replaced.
            using (SqlConnection connection = new SqlConnection(ConnectionString()))
            {
                connection.Open();
                cmd.Connection = connection;
                // No rows gives null, while a database NULL gives an empty string.
                return cmd.ExecuteScalar()?.ToString();
            }
        }

        public static string SQL_hostname()
        {
            return GetStringValue(new SqlCommand("select HOST_NAME()"));
        }

        public static string SQL_username()
        {
            return GetStringValue(new SqlCommand("select SUSER_SNAME()"));
        }

        /// <summary>
        /// Sprawdza tabelę logów cdn.ProLog: ujemna liczba - tyle kolumn ma błędny typ, 0 - błąd,
        /// 1 - tabela jest poprawna, 2 - tabela została utworzona, 3 - dodano brakujące kolumny
        /// </summary>
        public static int checkLogTable()
        {
            try
            {
                SqlCommand cmdTable = new SqlCommand("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_SCHEMA = @schema and TABLE_NAME = @table", SqlConnection);
                cmdTable.Parameters.AddWithValue("@schema", "cdn");
                cmdTable.Parameters.AddWithValue("@table", "ProLog");
                // A count of 0 means the table is missing, so it is built from every entry of
                // columnsProLog, for example "Log_LogId int IDENTITY(1,1) PRIMARY KEY, Log_Data
                // datetime, ...".
                if (Convert.ToInt32(cmdTable.ExecuteScalar()) == 0)
                {
                    string create = "create table cdn.ProLog (" + string.Join(", ", columnsProLog.Select(c => c.Key + " " + c.Value)) + ")";
                    new SqlCommand(create, SqlConnection).ExecuteNonQuery();
                    return 2;
                }

                SqlCommand cmdColumns = new SqlCommand("select COLUMN_NAME, DATA_TYPE from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = @schema and TABLE_NAME = @table", SqlConnection);
                cmdColumns.Parameters.AddWithValue("@schema", "cdn");
                cmdColumns.Parameters.AddWithValue("@table", "ProLog");
                // The lookup ignores case, so a column stored as log_data still matches Log_Data.
                Dictionary<string, string> columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                using (SqlDataReader reader = cmdColumns.ExecuteReader())
                {
                    while (reader.Read())
                        columns[reader.GetString(0)] = reader.GetString(1);
                }

                int wrongColumns = 0;
                List<string> missingColumns = new List<string>();
                foreach (var column in columnsProLog)
                {
                    // The expected type is the definition's first word before "(" or a space, so
                    // "nvarchar(100)" compares as "nvarchar" and "int IDENTITY(1,1) PRIMARY KEY"
                    // as "int". Lengths are not compared. Each mismatch lowers the count by one.
                    if (!columns.ContainsKey(column.Key))
                        missingColumns.Add(column.Key);
                    else if (!string.Equals(columns[column.Key], column.Value.Split('(', ' ')[0], StringComparison.OrdinalIgnoreCase))
                        wrongColumns--;
                }
                // Any wrong type returns before columns are added. For example, two mismatches
                // give -2 and leave the table unchanged.
                if (wrongColumns < 0)
                    return wrongColumns;

                // Missing columns are added with their full definitions. The result is 3 when at
                // least one was added and 1 when none was missing.
                foreach (string column in missingColumns)
                    new SqlCommand("alter table cdn.ProLog add " + column + " " + columnsProLog[column], SqlConnection).ExecuteNonQuery();
                return missingColumns.Count > 0 ? 3 : 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Any database error, including a closed shared connection, gives 0.
                return 0;
            }
        }
    }
}
