// Stand-in for Microsoft SQL Server: one database, kept in SQLite files (one per schema, so that
// dbo.Table and Table name the same table), and the T-SQL that its callers send, turned into
// SQLite's dialect.
using System.Collections.Concurrent;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer;

enum SqlType { Int, BigInt, Float, Bit, Decimal, DateTime, NChar, NVarChar }

/// <summary>A result column, typed as SQL Server types it.</summary>
sealed class Column
{
    public string Name;
    public SqlType Type;
    public int Length;
    public byte Precision, Scale;
}

/// <summary>What one statement gives: a result set, or the number of rows it changed (-1: none).</summary>
sealed class Result
{
    public Column[] Columns;
    public List<object[]> Rows;
    public int RowCount = -1;
    /// <summary>The statement's kind for DONE's CurCmd: SELECT 0xC1, INSERT 0xC3, DELETE 0xC4, UPDATE 0xC5.</summary>
    public ushort Command;
}

sealed class Database
{
    public readonly string Name;
    readonly string folder;
    readonly List<string> schemas = new() { "dbo" };
    readonly ConcurrentDictionary<string, string> declaredTypes = new(StringComparer.OrdinalIgnoreCase);

    Database(string folder, string name)
    {
        this.folder = folder;
        Name = name;
    }

    /// <summary>A fresh database, filled by its seed script.</summary>
    public static Database Create(string folder, string name, string seed)
    {
        Directory.CreateDirectory(folder);
        // The existing files of this database are deleted, so each start seeds it afresh and no
        // data outlives a run, unlike SQL Server's databases.
        foreach (var file in Directory.GetFiles(folder, name + ".*"))
            File.Delete(file);
        var database = new Database(folder, name);
        foreach (Match match in Regex.Matches(seed, @"\bCREATE\s+TABLE\s+\[?(\w+)\]?\s*\.", RegexOptions.IgnoreCase))
            if (!database.schemas.Contains(match.Groups[1].Value, StringComparer.OrdinalIgnoreCase))
                database.schemas.Add(match.Groups[1].Value);
        using (var connection = database.Open())
            foreach (var _ in database.Execute(connection, seed, new Dictionary<string, object>())) { }
        return database;
    }

    public SqliteConnection Open()
    {
        var connection = new SqliteConnection("Pooling=False;Data Source=" + Path.Combine(folder, Name + ".db"));
        connection.Open();
        foreach (var schema in schemas)
        {
            using var attach = connection.CreateCommand();
            attach.CommandText = "ATTACH DATABASE @file AS \"" + schema + "\"";
            attach.Parameters.AddWithValue("@file", Path.Combine(folder, Name + "." + schema + ".db"));
            attach.ExecuteNonQuery();
        }
        return connection;
    }

    /// <summary>Runs a T-SQL batch statement by statement; a failing statement throws and ends it.</summary>
    public IEnumerable<Result> Execute(SqliteConnection connection, string sql, IDictionary<string, object> parameters)
    {
        foreach (var statement in Translate(sql))
        {
            Console.WriteLine("[{0}] {1}", Name, statement.Replace('\n', ' '));
            using var command = connection.CreateCommand();
            command.CommandText = statement;
            foreach (var parameter in parameters)
                command.Parameters.AddWithValue("@" + parameter.Key.TrimStart('@'), Bind(parameter.Value));
            using var reader = command.ExecuteReader();
            var kind = Regex.Match(statement, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
            ushort code = kind switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
            if (reader.FieldCount == 0)
            {
                yield return new Result { RowCount = code > 0xC1 ? reader.RecordsAffected : -1, Command = code };
                continue;
            }
            var rows = new List<object[]>();
            var schema = reader.GetSchemaTable();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            var columns = new Column[schema.Rows.Count];
            for (int i = 0; i < columns.Length; i++)
                columns[i] = Describe(connection, schema.Rows[i], rows.Select(row => row[i]).FirstOrDefault(value => value != DBNull.Value));
            yield return new Result { Columns = columns, Rows = rows, Command = code };
        }
    }

    static object Bind(object value)
    {
        switch (value)
        {
            case null: return DBNull.Value;
            case DateTime time: return time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            // Decimals are bound as double, so digits beyond double's precision are lost, unlike
            // SQL Server's exact decimal.
            case decimal number: return (double)number;
            default: return value;
        }
    }

    /// <summary>Types a column from its table's declared type, or else from its first value.</summary>
    Column Describe(SqliteConnection connection, DataRow schema, object firstValue)
    {
        var column = new Column { Name = (string)schema["ColumnName"] };
        string declared = null;
        if (schema["BaseTableName"] is string table && table != "" && schema["BaseColumnName"] is string name)
        {
            var catalog = schema["BaseCatalogName"] as string ?? "main";
            declared = declaredTypes.GetOrAdd(catalog + "." + table + "." + name, _ =>
            {
                using var pragma = connection.CreateCommand();
                pragma.CommandText = "SELECT type FROM pragma_table_info(@table, @schema) WHERE name = @name COLLATE NOCASE";
                pragma.Parameters.AddWithValue("@table", table);
                pragma.Parameters.AddWithValue("@schema", catalog);
                pragma.Parameters.AddWithValue("@name", name);
                return pragma.ExecuteScalar() as string ?? "";
            });
        }
        var type = Regex.Match(declared ?? "", @"^\s*(\w+)\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?");
        int.TryParse(type.Groups[2].Value, out int size);
        switch (type.Groups[1].Value.ToUpperInvariant())
        {
            case "INT": case "INTEGER": case "SMALLINT": case "TINYINT": column.Type = SqlType.Int; break;
            case "BIGINT": column.Type = SqlType.BigInt; break;
            case "FLOAT": case "REAL": case "DOUBLE": column.Type = SqlType.Float; break;
            case "BIT": column.Type = SqlType.Bit; break;
            case "DECIMAL": case "NUMERIC":
                column.Type = SqlType.Decimal;
                column.Precision = (byte)(size > 0 ? size : 18);
                column.Scale = byte.Parse(type.Groups[3].Success ? type.Groups[3].Value : "0");
                break;
            case "MONEY": column.Type = SqlType.Decimal; column.Precision = 19; column.Scale = 4; break;
            case "DATETIME": case "DATETIME2": case "DATE": case "SMALLDATETIME": column.Type = SqlType.DateTime; break;
            // CHAR is reported as NChar, and VARCHAR falls to NVarChar in the default case, so
            // clients see Unicode types where SQL Server would report char or varchar.
            case "NCHAR": case "CHAR": column.Type = SqlType.NChar; column.Length = Math.Max(size, 1); break;
            // Columns with no declared type, such as expressions, take their type from their first
            // non-null value. The same query can therefore be typed differently depending on its
            // data, whereas SQL Server types them from the expression itself.
            case "": column.Type = firstValue switch
                {
                    long number => number >= int.MinValue && number <= int.MaxValue ? SqlType.Int : SqlType.BigInt,
                    double => SqlType.Float,
                    _ => SqlType.NVarChar,
                };
                break;
            default: column.Type = SqlType.NVarChar; break;
        }
        return column;
    }

    /// <summary>
    /// SET options are dropped instead of applied, so SET NOCOUNT ON still leaves row counts in
    /// DONE tokens. GETDATE yields local time as text.
    /// </summary>
    static readonly (string Pattern, string Replacement)[] Rewrites =
    {
        (@"^\s*GO\s*$", ";"),
        (@"^\s*SET\s+(NOCOUNT|ANSI_\w+|QUOTED_IDENTIFIER|ARITHABORT|CONCAT_NULL_YIELDS_NULL|NUMERIC_ROUNDABORT|XACT_ABORT|IMPLICIT_TRANSACTIONS|CURSOR_CLOSE_ON_COMMIT|TEXTSIZE|LANGUAGE|DATEFORMAT|DATEFIRST|LOCK_TIMEOUT|DEADLOCK_PRIORITY|TRANSACTION\s+ISOLATION)\b[^;\n]*;?", ""),
        (@"\b(N?VARCHAR|VARBINARY)\s*\(\s*MAX\s*\)", "$1"),
        (@"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER"),
        (@"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')"),
        (@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", "last_insert_rowid()"),
        (@"@@ROWCOUNT\b", "changes()"),
        (@"\bISNULL\s*\(", "IFNULL("),
        (@"\bINSERT\s+(?!INTO\b)", "INSERT INTO "),
        (@"(?<!\bON\s+)\bDELETE\s+(?!FROM\b)", "DELETE FROM "),
    };

    /// <summary>
    /// T-SQL to SQLite: [names] become "names", N'text' becomes 'text', and the statements of a
    /// batch are split where a line starts a new one, as T-SQL needs no semicolons.
    /// </summary>
    public static List<string> Translate(string sql)
    {
        var literals = new List<string>();
        var text = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'')
            {
                int end = i + 1;
                while (true)
                {
                    end = sql.IndexOf('\'', end);
                    if (end < 0) { end = sql.Length - 1; break; }
                    if (end + 1 < sql.Length && sql[end + 1] == '\'') { end += 2; continue; }
                    break;
                }
                if (text.Length > 0 && (text[^1] == 'N' || text[^1] == 'n') && (text.Length == 1 || !char.IsLetterOrDigit(text[^2])))
                    text.Length--;
                literals.Add(sql.Substring(i, end - i + 1));
                text.Append('\u0001').Append(literals.Count - 1).Append('\u0002');
                i = end;
            }
            else if (c == '[')
            {
                int end = sql.IndexOf(']', i);
                text.Append('"').Append(sql, i + 1, end - i - 1).Append('"');
                i = end;
            }
            else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                while (i + 1 < sql.Length && sql[i + 1] != '\n') i++;
            }
            else text.Append(c);
        }
        var translated = text.ToString().Replace("\r\n", "\n");
        foreach (var (pattern, replacement) in Rewrites)
            translated = Regex.Replace(translated, pattern, replacement, RegexOptions.IgnoreCase | RegexOptions.Multiline);

        var statements = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i <= translated.Length; i++)
        {
            bool newLine = i > start && i < translated.Length && translated[i - 1] == '\n' && depth == 0
                && Regex.IsMatch(translated.Substring(i, Math.Min(8, translated.Length - i)), @"^(SELECT|INSERT|UPDATE|DELETE|CREATE)\b", RegexOptions.IgnoreCase);
            if (i == translated.Length || (translated[i] == ';' && depth == 0) || newLine)
            {
                var statement = translated.Substring(start, i - start).Trim();
                if (statement != "")
                    statements.Add(Regex.Replace(statement, "\u0001(\\d+)\u0002", match => literals[int.Parse(match.Groups[1].Value)]));
                start = newLine ? i : i + 1;
            }
            else if (translated[i] == '(') depth++;
            else if (translated[i] == ')') depth--;
        }
        return statements;
    }
}
