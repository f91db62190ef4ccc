/*
 * Writes each log entry to the console. Once SQL.tableLogConfiguration is set, it also writes the
 * entry as a row in cdn.ProLog. Info and Error differ only in the type text stored. A database
 * failure is only reported on the console and is not thrown to the caller.
 */
using System;
using System.Data.SqlClient;

namespace AktualizatorKursuWalut.Controllers
{
    /// <summary>
    /// Logi aplikacji: zawsze linia w konsoli, a wiersz w cdn.ProLog, gdy tabela logów została sprawdzona
    /// </summary>
    public class IN_NLog
    {
        public static void Info(int code, string operation, string message, int result)
        {
            Log("Info", code, operation, message, result);
        }

        public static void Error(int code, string operation, string message, int result)
        {
            Log("Error", code, operation, message, result);
        }

        private static void Log(string type, int code, string operation, string message, int result)
        {
            Console.WriteLine($"{DateTime.Now} {type} {code} {operation}: {message} ({result})");
            // The flag is checked first, so nothing is written before the table is known to have
            // the expected columns. IsServerConnected also reopens a closed shared connection.
            if (!SQL.tableLogConfiguration || !SQL.IsServerConnected())
                return;
            try
            {
                // Log_Data comes from the server clock, not from the local time printed above.
                SqlCommand cmd = new SqlCommand("insert into cdn.ProLog (Log_Data, Log_Typ, Log_Kod, Log_Operacja, Log_Opis, Log_Wynik) values (GETDATE(), @typ, @kod, @operacja, @opis, @wynik)", SQL.SqlConnection);
                cmd.Parameters.AddWithValue("@typ", type);
                cmd.Parameters.AddWithValue("@kod", code);
                cmd.Parameters.AddWithValue("@operacja", operation);
                cmd.Parameters.AddWithValue("@opis", message);
                cmd.Parameters.AddWithValue("@wynik", result);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Nie udało się zapisać logu w tabeli ProLog: " + ex.Message);
            }
        }
    }
}
