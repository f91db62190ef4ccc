using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace AktualizatorKursuWalut.Controllers
{
    /// <summary>
    /// Pobiera bieżącą tabelę A kursów średnich NBP z adresu w App.config (appSettings NbpTabelaA)
    /// </summary>
    public class CurrencyReader
    {
        //Data obowiązywania ostatnio pobranej tabeli
        public static DateTime CurrencyDateTimeNow;

        /// <summary>
        /// Zwraca kursy średnie według kodu waluty albo null, gdy tabeli nie udało się pobrać
        /// </summary>
        public static Dictionary<string, decimal> ReadCurrencies()
        {
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    XElement table = XDocument.Parse(client.DownloadString(ConfigurationManager.AppSettings["NbpTabelaA"])).Root.Element("ExchangeRatesTable");
                    CurrencyDateTimeNow = DateTime.ParseExact(table.Element("EffectiveDate").Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    return table.Element("Rates").Elements("Rate").ToDictionary(r => r.Element("Code").Value, r => decimal.Parse(r.Element("Mid").Value, CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
                IN_NLog.Error(3, "Pobieranie tabeli kursów NBP", ex.Message, -1);
                return null;
            }
        }
    }
}
