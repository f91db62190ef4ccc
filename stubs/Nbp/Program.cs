// Zastępnik serwisu kursów walut NBP: odpowiada w formacie XML NBP na zapytania o tabelę A
//   /api/exchangerates/tables/A/            bieżąca tabela: najnowsza z datą nie późniejszą niż dziś
//   /api/exchangerates/tables/A/today/      tabela z dzisiejszą datą
//   /api/exchangerates/tables/A/RRRR-MM-DD/ tabela z podanego dnia
// Tabele pochodzą z pliku tables.xml; czego nie ma, na to odpowiada 404 jak NBP.
//   dotnet Nbp.dll [--port 8090] [--data tables.xml]
using System.Net;
using System.Text;
using System.Xml.Linq;

int port = 8090;
string data = Path.Combine(AppContext.BaseDirectory, "tables.xml");
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    if (args[i] == "--data") data = args[i + 1];
}
XDocument tables = XDocument.Load(data);

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"Zastępnik NBP nasłuchuje na http://127.0.0.1:{port}/ z tabelami z {data}");
while (true)
{
    HttpListenerContext context = listener.GetContext();
    string[] path = context.Request.Url.AbsolutePath.ToLowerInvariant().Split('/', StringSplitOptions.RemoveEmptyEntries);
    string today = DateTime.Today.ToString("yyyy-MM-dd");
    XElement table = null;
    if (path.Length is 4 or 5 && string.Join("/", path.Take(4)) == "api/exchangerates/tables/a")
    {
        var dated = tables.Root.Elements("ExchangeRatesTable").Select(t => (date: t.Element("EffectiveDate").Value, table: t));
        string wanted = path.Length == 5 ? (path[4] == "today" ? today : path[4]) : null;
        table = wanted != null
            ? dated.FirstOrDefault(t => t.date == wanted).table
            : dated.Where(t => string.CompareOrdinal(t.date, today) <= 0).OrderBy(t => t.date).LastOrDefault().table;
    }
    string body;
    if (table == null)
    {
        context.Response.StatusCode = 404;
        context.Response.ContentType = "text/plain; charset=utf-8";
        body = "404 NotFound - Not Found - Brak danych";
    }
    else
    {
        context.Response.ContentType = "application/xml; charset=utf-8";
        body = new XDocument(new XElement(tables.Root.Name, tables.Root.Attributes(), table)).ToString();
    }
    Console.WriteLine($"{context.Request.Url.PathAndQuery} -> {context.Response.StatusCode}");
    byte[] bytes = Encoding.UTF8.GetBytes(body);
    context.Response.OutputStream.Write(bytes);
    context.Response.Close();
}
