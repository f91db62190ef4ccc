/*
 * Saves exchange rates into the company database. It fetches the rate table, keyed by currency
 * code, and reads every currency defined in cdn.Waluty. For each currency it updates the rate for
 * the table's effective date, or inserts a row when none exists yet. Each outcome becomes a line
 * in ListOfWalMessage and a log entry through IN_NLog. All commands run on the shared
 * SQL.SqlConnection, which must already be open.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace AktualizatorKursuWalut.Controllers
{
    /// <summary>
    /// Zapisuje kursy walut firmy z tabeli A NBP do bazy
    /// </summary>
    public class Currencies
    {
        //Linie wyświetlane w oknie frmWal, po jednej na walutę
        public static List<string> ListOfWalMessage = new List<string>();

        //Zadanie z informacją o wersji demo, usuwane przez Program.Main przed każdą aktualizacją
        private const string DemoTask = "Kursy walut zakutalizowane za pomocą Akutalizatora Kursu Walut, firmy Valdavan. Pełna wersja znajduje się na stronie kursywalut.example";

        /// <summary>
        /// Zapisuje kurs każdej waluty firmy na dzień tabeli NBP; ponowny zapis na ten sam dzień aktualizuje kurs
        /// </summary>
        public void AddCurrencies()
        {
            Dictionary<string, decimal> rates = CurrencyReader.ReadCurrencies();
            // Null means the download or parsing failed and was already logged, so nothing is
            // written.
            if (rates == null)
                return;
            // Read only after ReadCurrencies, which sets this date from the table it has just
            // parsed.
            DateTime date = CurrencyReader.CurrencyDateTimeNow;

            // The currencies are read fully into memory first because an open reader keeps the
            // shared connection busy, and the update and insert commands below could not run on it
            // meanwhile.
            List<KeyValuePair<int, string>> currencies = new List<KeyValuePair<int, string>>();
            using (SqlDataReader reader = new SqlCommand("select Wal_WalId, Wal_Symbol from cdn.Waluty", SQL.SqlConnection).ExecuteReader())
            {
                while (reader.Read())
                    currencies.Add(new KeyValuePair<int, string>(reader.GetInt32(0), reader.GetString(1)));
            }

            foreach (var currency in currencies)
            {
                // The lookup is case-sensitive and uses the symbol as stored, so "EUR" matches but
                // "eur" does not. A currency missing from the table is reported and skipped
                // without touching the database.
                if (!rates.TryGetValue(currency.Value, out decimal rate))
                {
                    ListOfWalMessage.Add($"{currency.Value}: brak kursu w tabeli A NBP");
                    IN_NLog.Error(3, "Aktualizacja kursów", $"Brak kursu waluty {currency.Value} w tabeli A NBP z dnia {date:yyyy-MM-dd}", -1);
                    continue;
                }

                SqlCommand update = new SqlCommand("update cdn.WalKursy set WKu_Kurs = @kurs where WKu_WalId = @walId and WKu_Data = @data", SQL.SqlConnection);
                update.Parameters.AddWithValue("@kurs", rate);
                update.Parameters.AddWithValue("@walId", currency.Key);
                update.Parameters.AddWithValue("@data", date);
                // Zero affected rows means there is no rate yet for this currency and date, so one
                // is inserted. Running twice on the same day therefore overwrites the rate instead
                // of adding a duplicate.
                if (update.ExecuteNonQuery() == 0)
                {
                    SqlCommand insert = new SqlCommand("insert into cdn.WalKursy (WKu_WalId, WKu_Data, WKu_Kurs) values (@walId, @data, @kurs)", SQL.SqlConnection);
                    insert.Parameters.AddWithValue("@walId", currency.Key);
                    insert.Parameters.AddWithValue("@data", date);
                    insert.Parameters.AddWithValue("@kurs", rate);
                    insert.ExecuteNonQuery();
                }
                ListOfWalMessage.Add($"{currency.Value}: {rate} PLN");
                IN_NLog.Info(3, "Aktualizacja kursów", $"Zapisano kurs {currency.Value} {rate} z dnia {date:yyyy-MM-dd}", 0);
            }

            // This runs on every run that got a rate table, even when no rate was saved.
            if (AktualizatorKursuWalut.Program.isDemo)
            {
                SqlCommand task = new SqlCommand("insert into cdn.Zadania (Zad_Nazwa) values (@nazwa)", SQL.SqlConnection);
                task.Parameters.AddWithValue("@nazwa", DemoTask);
                task.ExecuteNonQuery();
            }
        }
    }
}
