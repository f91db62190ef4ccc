// Zastępnik SQL Server: jedno połączenie klienta TDS (PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql).
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

class TdsSession
{
    const int PacketSize = 4096;
    readonly TcpClient client;
    readonly Stream stream;
    readonly string dataDir;
    readonly Dictionary<string, string> logins;
    SqliteConnection db;

    public TdsSession(TcpClient client, string dataDir, Dictionary<string, string> logins)
    {
        this.client = client;
        stream = client.GetStream();
        this.dataDir = dataDir;
        this.logins = logins;
    }

    public void Run()
    {
        try
        {
            while (ReadMessage(out byte type, out byte[] payload))
            {
                switch (type)
                {
                    case 0x12: Send(Prelogin()); break;
                    case 0x10: if (!Login(payload)) return; break;
                    case 0x01: Batch(payload); break;
                    case 0x03: Rpc(payload); break;
                    case 0x06: var w = new TokenWriter(); w.Done(0x20, 0, 0); Send(w); break;
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.WriteLine(e); }
        finally
        {
            db?.Dispose();
            client.Close();
        }
    }

    bool ReadMessage(out byte type, out byte[] payload)
    {
        var message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        payload = null;
        while (true)
        {
            if (!ReadExactly(header))
                return false;
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadExactly(body))
                return false;
            message.Write(body);
            if ((header[1] & 1) == 1)
                break;
        }
        payload = message.ToArray();
        return true;
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0)
                return false;
            read += n;
        }
        return true;
    }

    void Send(TokenWriter tokens) => Send(tokens.ToArray());

    void Send(byte[] data)
    {
        byte packetId = 1;
        int offset = 0;
        do
        {
            int length = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + length == data.Length;
            // This stub always puts SPID 0 in the packet header, whereas SQL Server sends the
            // session's id there.
            stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 });
            stream.Write(data, offset, length);
            offset += length;
        } while (offset < data.Length);
        stream.Flush();
    }

    static byte[] Prelogin()
    {
        // Opcje: VERSION, ENCRYPTION (2 = szyfrowanie nieobsługiwane), INSTOPT, THREADID, MARS
        byte[][] values = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        var result = new List<byte>();
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            result.AddRange(new[] { (byte)i, (byte)(offset >> 8), (byte)offset, (byte)(values[i].Length >> 8), (byte)values[i].Length });
            offset += values[i].Length;
        }
        result.Add(0xFF);
        foreach (byte[] value in values)
            result.AddRange(value);
        return result.ToArray();
    }

    bool Login(byte[] p)
    {
        string Field(int at) => Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, at), BitConverter.ToUInt16(p, at + 2) * 2);
        string host = Field(36), user = Field(40), app = Field(48), database = Field(68);
        int passwordAt = BitConverter.ToUInt16(p, 44);
        byte[] password = new byte[BitConverter.ToUInt16(p, 46) * 2];
        for (int i = 0; i < password.Length; i++)
        {
            byte b = (byte)(p[passwordAt + i] ^ 0xA5);
            password[i] = (byte)((b << 4) | (b >> 4));
        }
        var w = new TokenWriter();
        string file = Path.Combine(dataDir, database + ".db");
        // This stub checks only the logins given with --login, by name and plain password. A
        // Windows login sends no user name, so it fails here with 18456, whereas SQL Server would
        // continue with SSPI.
        if (!logins.TryGetValue(user, out string expected) || expected != Encoding.Unicode.GetString(password))
            w.Error(18456, 14, $"Login failed for user '{user}'.");
        else if (!File.Exists(file))
            w.Error(4060, 11, $"Cannot open database \"{database}\" requested by the login. The login failed.");
        else
        {
            db = Database.Open(file, user, host);
            Console.WriteLine($"Logowanie {user} z {host} ({app}) do bazy {database}");
            w.EnvChange(1, database, "master");
            // This stub always reports a packet size of 4096, whatever size the client requested
            // in LOGIN7.
            w.EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            w.Collation();
            w.LoginAck();
            w.Done(0, 0, 0);
            Send(w);
            return true;
        }
        w.Done(0x02, 0, 0);
        Send(w);
        return false;
    }

    static int SkipAllHeaders(byte[] p) => BitConverter.ToInt32(p, 0);

    void Batch(byte[] p)
    {
        int start = SkipAllHeaders(p);
        Execute(Encoding.Unicode.GetString(p, start, p.Length - start), new List<KeyValuePair<string, object>>());
    }

    void Rpc(byte[] p)
    {
        var r = new PayloadReader(p, SkipAllHeaders(p));
        int nameLength = r.UInt16();
        int procId = nameLength == 0xFFFF ? r.UInt16() : -1;
        if (procId == -1)
            r.Skip(nameLength * 2);
        r.Skip(2);
        var parameters = new List<KeyValuePair<string, object>>();
        while (!r.End)
        {
            string name = r.BVarChar();
            r.Skip(1);
            parameters.Add(new KeyValuePair<string, object>(name, r.Value()));
        }
        if (procId != 10 || parameters.Count < 2)
        {
            var w = new TokenWriter();
            w.Error(2812, 16, "Only sp_executesql is supported.");
            w.Done(0x02, 0, 0);
            Send(w);
            return;
        }
        Execute((string)parameters[0].Value, parameters.Skip(2).ToList());
    }

    void Execute(string sql, List<KeyValuePair<string, object>> parameters)
    {
        var w = new TokenWriter();
        try
        {
            using var cmd = db.CreateCommand();
            // Statements pass through Translate, so only the T-SQL forms it rewrites behave as
            // they do in SQL Server. Any other syntax reaches SQLite unchanged.
            cmd.CommandText = Database.Translate(sql);
            foreach (var parameter in parameters)
                cmd.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
            using var reader = cmd.ExecuteReader();
            do
            {
                if (reader.FieldCount > 0)
                    w.Done(0x11, 0xC1, w.ResultSet(reader));
            } while (reader.NextResult());
            if (reader.RecordsAffected >= 0)
                w.Done(0x10, 0xC3, reader.RecordsAffected);
            else
                w.Done(0, 0, 0);
        }
        catch (SqliteException e)
        {
            Console.WriteLine($"Błąd SQL: {e.Message}\n  {sql}");
            w = new TokenWriter();
            // Every SQLite error is reported as number 50000 with severity 16 and SQLite's
            // message, not with SQL Server's own error number and text.
            w.Error(50000, 16, e.Message);
            w.Done(0x02, 0, 0);
        }
        Send(w);
    }
}

/// <summary>
/// Odczyt parametrów RPC: nazwa, TYPE_INFO i wartość w typach, których używa aktualizator.
/// </summary>
class PayloadReader
{
    readonly byte[] p;
    int at;

    public PayloadReader(byte[] p, int at)
    {
        this.p = p;
        this.at = at;
    }

    public bool End => at >= p.Length;
    public void Skip(int n) => at += n;
    public int Byte() => p[at++];
    public int UInt16() { at += 2; return BitConverter.ToUInt16(p, at - 2); }
    public string BVarChar() { int n = Byte() * 2; at += n; return Encoding.Unicode.GetString(p, at - n, n); }

    public object Value()
    {
        int type = Byte();
        switch (type)
        {
            case 0xE7: case 0xEF:
                int max = UInt16();
                Skip(5);
                if (max == 0xFFFF)
                    return Plp();
                int length = UInt16();
                if (length == 0xFFFF)
                    return null;
                at += length;
                return Encoding.Unicode.GetString(p, at - length, length);
            case 0x26: case 0x68: case 0x6D: case 0x6F:
                Skip(1);
                int size = Byte();
                at += size;
                if (size == 0)
                    return null;
                if (type == 0x26)
                    return size == 8 ? BitConverter.ToInt64(p, at - 8) : size == 4 ? BitConverter.ToInt32(p, at - 4) : size == 2 ? BitConverter.ToInt16(p, at - 2) : p[at - 1];
                if (type == 0x68)
                    return p[at - 1] != 0;
                if (type == 0x6D)
                    return size == 8 ? BitConverter.ToDouble(p, at - 8) : BitConverter.ToSingle(p, at - 4);
                DateTime date = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(p, at - 8)).AddMilliseconds(BitConverter.ToUInt32(p, at - 4) * 10 / 3.0);
                return date.ToString(Database.DateFormat, CultureInfo.InvariantCulture);
            case 0x6A: case 0x6C:
                Skip(2);
                int scale = Byte();
                int decimalSize = Byte();
                at += decimalSize;
                if (decimalSize == 0)
                    return null;
                var magnitude = new System.Numerics.BigInteger(p.AsSpan(at - decimalSize + 1, decimalSize - 1), isUnsigned: true);
                decimal value = (decimal)magnitude / (decimal)Math.Pow(10, scale);
                return p[at - decimalSize] == 1 ? value : -value;
            default:
                throw new NotSupportedException($"Typ parametru 0x{type:X2} nie jest obsługiwany");
        }
    }

    string Plp()
    {
        if (BitConverter.ToUInt64(p, at) == ulong.MaxValue)
        {
            at += 8;
            return null;
        }
        at += 8;
        var text = new MemoryStream();
        for (int chunk = BitConverter.ToInt32(p, at); chunk > 0; chunk = BitConverter.ToInt32(p, at))
        {
            text.Write(p, at + 4, chunk);
            at += 4 + chunk;
        }
        at += 4;
        return Encoding.Unicode.GetString(text.ToArray());
    }
}
