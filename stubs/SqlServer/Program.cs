// Zastępnik SQL Server dla aktualizatora kursów walut: mały serwer TDS 7.4 na 127.0.0.1, który
// przekazuje polecenia T-SQL do plików SQLite (jeden plik na bazę w folderze danych).
//   dotnet SqlServer.dll --data DIR --login użytkownik:hasło [--login ...] [--port 1433]
//   dotnet SqlServer.dll init --data DIR --db NAZWA plik.sql [plik.sql ...]
using System.Net;
using System.Net.Sockets;

static class Program
{
    static int Main(string[] args)
    {
        int port = 1433;
        string data = "data", db = null;
        var logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var files = new List<string>();
        bool init = args.Length > 0 && args[0] == "init";
        for (int i = init ? 1 : 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[++i]); break;
                case "--data": data = args[++i]; break;
                case "--db": db = args[++i]; break;
                case "--login":
                    string[] login = args[++i].Split(':', 2);
                    logins[login[0]] = login[1];
                    break;
                default: files.Add(args[i]); break;
            }
        }
        if (init)
        {
            Database.Create(data, db, files);
            return 0;
        }

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"Zastępnik SQL Server nasłuchuje na 127.0.0.1:{port}, dane w {Path.GetFullPath(data)}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new TdsSession(client, data, logins).Run()) { IsBackground = true }.Start();
        }
    }
}
