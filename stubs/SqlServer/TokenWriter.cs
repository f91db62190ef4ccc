// Zastępnik SQL Server: zapis tokenów odpowiedzi TDS (ENVCHANGE, LOGINACK, ERROR, COLMETADATA, ROW, DONE).
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

class TokenWriter
{
    static readonly byte[] CollationBytes = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly MemoryStream buffer = new MemoryStream();
    readonly BinaryWriter w;

    public TokenWriter()
    {
        w = new BinaryWriter(buffer, Encoding.Unicode);
    }

    public byte[] ToArray() => buffer.ToArray();

    void BVarChar(string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }

    // Token o zmiennej długości: typ, długość (2 bajty) i treść
    void Token(byte type, Action<BinaryWriter> body)
    {
        var content = new MemoryStream();
        body(new BinaryWriter(content, Encoding.Unicode));
        w.Write(type);
        w.Write((ushort)content.Length);
        w.Write(content.ToArray());
    }

    public void EnvChange(byte type, string newValue, string oldValue) => Token(0xE3, t =>
    {
        t.Write(type);
        t.Write((byte)newValue.Length);
        t.Write(Encoding.Unicode.GetBytes(newValue));
        t.Write((byte)oldValue.Length);
        t.Write(Encoding.Unicode.GetBytes(oldValue));
    });

    public void Collation() => Token(0xE3, t =>
    {
        t.Write((byte)7);
        t.Write((byte)CollationBytes.Length);
        t.Write(CollationBytes);
        t.Write((byte)0);
    });

    public void LoginAck() => Token(0xAD, t =>
    {
        t.Write((byte)1);
        // This stub's login acknowledgement always reports TDS 7.4 and this fixed server name and
        // version, whatever the client requested.
        t.Write(new byte[] { 0x74, 0, 0, 4 });
        string name = "SQL Server stand-in";
        t.Write((byte)name.Length);
        t.Write(Encoding.Unicode.GetBytes(name));
        t.Write(new byte[] { 16, 0, 0, 0 });
    });

    public void Error(int number, byte severity, string message) => Token(0xAA, t =>
    {
        t.Write(number);
        t.Write((byte)1);
        t.Write(severity);
        t.Write((ushort)message.Length);
        t.Write(Encoding.Unicode.GetBytes(message));
        t.Write((byte)0);
        t.Write((byte)0);
        t.Write(1);
    });

    public void Done(ushort status, ushort command, long count)
    {
        w.Write((byte)0xFD);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }

    /// <summary>
    /// Zapisuje COLMETADATA i wiersze; typ kolumny wynika z typu zadeklarowanego w tabeli albo z wartości.
    /// </summary>
    public long ResultSet(SqliteDataReader reader)
    {
        var rows = new List<object[]>();
        var declared = new string[reader.FieldCount];
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
            for (int i = 0; i < row.Length; i++)
                if (declared[i] == null && row[i] != DBNull.Value)
                    declared[i] = reader.GetDataTypeName(i);
        }
        var columns = new Column[reader.FieldCount];
        for (int i = 0; i < columns.Length; i++)
            columns[i] = new Column(declared[i] ?? "", rows.Select(r => r[i]));

        w.Write((byte)0x81);
        w.Write((ushort)columns.Length);
        for (int i = 0; i < columns.Length; i++)
        {
            w.Write(0);
            w.Write((ushort)0x0009);
            columns[i].WriteTypeInfo(w);
            BVarChar(reader.GetName(i));
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < columns.Length; i++)
                columns[i].WriteValue(w, row[i]);
        }
        return rows.Count;
    }

    class Column
    {
        readonly char kind;
        readonly byte size;
        const byte precision = 18, scale = 4;

        public Column(string declared, IEnumerable<object> values)
        {
            string d = declared.ToLowerInvariant();
            object sample = values.FirstOrDefault(v => v != DBNull.Value);
            if (d.Contains("char") || d.Contains("text"))
                kind = 'S';
            else if (d.Contains("date"))
                kind = 'T';
            else if (d.StartsWith("decimal") || d.StartsWith("numeric") || d.Contains("money"))
                kind = 'D'; // SQLite nie podaje precyzji kolumny, więc wartości idą jako decimal(18,4)
            else if (d.Contains("int") || (d == "" && sample is long))
                kind = 'I';
            else if (d.Contains("bit"))
                kind = 'B';
            else if (d.Contains("real") || d.Contains("float") || d.Contains("double") || (d == "" && sample is double))
                kind = 'F';
            else
                kind = 'S';
            if (kind == 'I')
                size = (byte)(d.Contains("bigint") || values.Any(v => v is long l && (l > int.MaxValue || l < int.MinValue)) ? 8 : 4);
        }

        public void WriteTypeInfo(BinaryWriter w)
        {
            switch (kind)
            {
                // Every text column goes out as nvarchar with an 8000-byte maximum and this fixed
                // collation, not with its declared length.
                case 'S': w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(CollationBytes); break;
                case 'I': w.Write((byte)0x26); w.Write(size); break;
                case 'B': w.Write((byte)0x68); w.Write((byte)1); break;
                case 'F': w.Write((byte)0x6D); w.Write((byte)8); break;
                case 'T': w.Write((byte)0x6F); w.Write((byte)8); break;
                case 'D': w.Write((byte)0x6A); w.Write((byte)17); w.Write(precision); w.Write(scale); break;
            }
        }

        public void WriteValue(BinaryWriter w, object value)
        {
            if (value == DBNull.Value)
            {
                if (kind == 'S')
                    w.Write((ushort)0xFFFF);
                else
                    w.Write((byte)0);
                return;
            }
            var c = CultureInfo.InvariantCulture;
            switch (kind)
            {
                case 'S':
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, c));
                    w.Write((ushort)text.Length);
                    w.Write(text);
                    break;
                case 'I':
                    w.Write(size);
                    if (size == 8) w.Write(Convert.ToInt64(value, c)); else w.Write(Convert.ToInt32(value, c));
                    break;
                case 'B': w.Write((byte)1); w.Write((byte)(Convert.ToInt64(value, c) != 0 ? 1 : 0)); break;
                case 'F': w.Write((byte)8); w.Write(Convert.ToDouble(value, c)); break;
                case 'T':
                    DateTime date = DateTime.Parse(Convert.ToString(value, c), c);
                    w.Write((byte)8);
                    w.Write((date.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 3 / 10));
                    break;
                case 'D':
                    decimal number = Math.Round(Convert.ToDecimal(value, c), scale);
                    int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(number) * (decimal)Math.Pow(10, scale)));
                    w.Write((byte)17);
                    w.Write((byte)(number < 0 ? 0 : 1));
                    w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                    break;
            }
        }
    }
}
