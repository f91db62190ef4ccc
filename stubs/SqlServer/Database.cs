// Zastępnik SQL Server: baza danych firmy jako plik SQLite dołączony pod schematem cdn oraz
// tłumaczenie T-SQL, które wysyła aktualizator, na SQLite.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class Database
{
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

    /// <summary>
    /// Otwiera bazę: plik dołączony jako schemat cdn, funkcje GETDATE, HOST_NAME i SUSER_SNAME
    /// oraz widoki INFORMATION_SCHEMA dla tabel tego schematu.
    /// </summary>
    public static SqliteConnection Open(string file, string user, string host)
    {
        var connection = new SqliteConnection("Data Source=:memory:;Pooling=False");
        connection.Open();
        // GETDATE returns text formatted with DateFormat in this stub, unlike SQL Server, which
        // returns a datetime value.
        connection.CreateFunction("GETDATE", () => DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
        connection.CreateFunction("HOST_NAME", () => host);
        connection.CreateFunction("SUSER_SNAME", () => user);
        using var cmd = connection.CreateCommand();
        // These views list only the attached file's tables, all under schema cdn, with DATA_TYPE
        // taken from the SQLite declared type. SQL Server lists the tables of every schema, with
        // its own type names.
        cmd.CommandText = @"ATTACH DATABASE @file AS cdn;
CREATE TEMP VIEW INFORMATION_SCHEMA_TABLES AS
  SELECT 'cdn' AS TABLE_SCHEMA, name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM cdn.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%';
CREATE TEMP VIEW INFORMATION_SCHEMA_COLUMNS AS
  SELECT 'cdn' AS TABLE_SCHEMA, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION,
    replace(lower(trim(substr(p.type, 1, instr(p.type || '(', '(') - 1))), 'integer', 'int') AS DATA_TYPE
  FROM cdn.sqlite_master m JOIN pragma_table_info(m.name, 'cdn') p WHERE m.type = 'table';";
        cmd.Parameters.AddWithValue("@file", file);
        cmd.ExecuteNonQuery();
        return connection;
    }

    /// <summary>
    /// Tłumaczy T-SQL na SQLite; zmienia tylko tekst poza literałami napisów.
    /// </summary>
    public static string Translate(string sql)
    {
        var result = new StringBuilder();
        var code = new StringBuilder();
        int limit = -1;
        void Flush()
        {
            string part = code.ToString();
            part = Regex.Replace(part, @"\bINFORMATION_SCHEMA\.", "INFORMATION_SCHEMA_", RegexOptions.IgnoreCase);
            part = Regex.Replace(part, @"\bint\s+identity\s*(\(\s*\d+\s*,\s*\d+\s*\))?\s+primary\s+key", "integer primary key autoincrement", RegexOptions.IgnoreCase);
            part = Regex.Replace(part, @"\b(alter\s+table\s+[\w.]+\s+add)\s+(?!column\b)", "$1 column ", RegexOptions.IgnoreCase);
            part = Regex.Replace(part, @"\bselect\s+top\s*\(?\s*(\d+)\s*\)?", m => { limit = int.Parse(m.Groups[1].Value); return "select "; }, RegexOptions.IgnoreCase);
            result.Append(part);
            code.Clear();
        }
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'')
            {
                // Prefiks N przed literałem napisu nie istnieje w SQLite
                if (code.Length > 0 && char.ToUpperInvariant(code[^1]) == 'N' && (code.Length == 1 || !char.IsLetterOrDigit(code[^2]) && code[^2] != '_'))
                    code.Length--;
                Flush();
                int end = i + 1;
                while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\'')))
                    end += sql[end] == '\'' ? 2 : 1;
                result.Append(sql, i, Math.Min(end + 1, sql.Length) - i);
                i = end;
            }
            else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                while (i < sql.Length && sql[i] != '\n')
                    i++;
                code.Append('\n');
            }
            else
                code.Append(c);
        }
        Flush();
        string text = result.ToString().TrimEnd().TrimEnd(';');
        // Schemat cdn to dołączony plik bazy, więc CREATE SCHEMA nic nie robi
        if (Regex.IsMatch(text, @"^\s*create\s+schema\s", RegexOptions.IgnoreCase))
            return "";
        return limit >= 0 ? text + " LIMIT " + limit : text;
    }

    /// <summary>
    /// Wykonuje pliki T-SQL (partie rozdzielone GO) na nowym pliku bazy.
    /// </summary>
    public static void Create(string dataDir, string name, IEnumerable<string> files)
    {
        Directory.CreateDirectory(dataDir);
        string file = Path.Combine(dataDir, name + ".db");
        File.Delete(file);
        using var connection = Open(file, "init", "localhost");
        foreach (string path in files)
            foreach (string batch in Regex.Split(File.ReadAllText(path), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                string sql = Translate(batch);
                if (sql.Trim().Length == 0)
                    continue;
                using var cmd = connection.CreateCommand();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        Console.WriteLine($"Utworzono bazę {name} w {file}");
    }
}
