/*
 * Runs the LINQ to SQL, plain SQL and LINQ to DataSet samples end to end. Some tests start a
 * part's built program under mono through Part.Run and compare its whole console output. Others
 * call the sample classes in process and compare what Part.Capture collects. The
 * insert/update/delete test removes every Paris row it adds, so the stored Rome data that the
 * other tests count stays as they expect.
 */
using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using PerfectCS2008.Example;
using Xunit;

namespace Tests
{
    /// <summary>The database parts 009 and 010, against the SQL Server stand-in that tests/run-all starts.</summary>
    public class DatabaseTests
    {
        [Fact]
        public void Main010ListsRomesWarmMonthsThroughLinqToSql()
        {
            // The trailing space on each row separates the row's mark field, which is empty here;
            // the Update test below shows it filled with "*".
            Assert.Equal("-------- Exapmle_LINQtoSQL\nRome[07] 31.0 - 18.0 \nRome[08] 31.0 - 18.0 \nRome[06] 28.0 - 15.0 \nRome[09] 28.0 - 15.0 \n",
                Part.Run("010_PerfectCS2008Example"));
        }

        /// <summary>
        /// Builds one unsaved row for Insert; the mark is left unset.
        /// </summary>
        static Model_CityMonthlyTemperatures Month(string city, int month, double max, double min)
        {
            return new Model_CityMonthlyTemperatures { CityName = city, Month = month, MaxTemp = max, MinTemp = min };
        }

        [Fact]
        public void LinqToSqlInsertsUpdatesAndDeletes()
        {
            var linq = new Exapmle_LINQtoSQL();
            linq.Insert(new[] { Month("Paris", 7, 25.0, 15.0), Month("Paris", 8, 24.5, 14.0), Month("Paris", 1, 7.0, 2.0) });
            Assert.Equal("-------- Exapmle_LINQtoSQL\nParis[07] 25.0 - 15.0 \nParis[08] 24.5 - 14.0 \nParis[01] 7.0 - 2.0 \n",
                Part.Capture(() => linq.Select("Paris", 0)));

            // Marks rows whose maximum is at least 24.5. July (25.0) and August (24.5) get "*",
            // January (7.0) does not, so the bound is inclusive.
            linq.Update("Paris", 24.5, "*");
            Assert.Equal("-------- Exapmle_LINQtoSQL\nParis[07] 25.0 - 15.0 *\nParis[08] 24.5 - 14.0 *\nParis[01] 7.0 - 2.0 \n",
                Part.Capture(() => linq.Select("Paris", 0)));

            // Removes only the rows marked "*", leaving January.
            linq.Delete("Paris", "*");
            Assert.Equal("-------- Exapmle_LINQtoSQL\nParis[01] 7.0 - 2.0 \n", Part.Capture(() => new Exapmle_LINQtoSQL().Select("Paris", 0)));

            // Removes the rows that have no mark, which here is the last Paris row, so only the
            // header is printed.
            linq.Delete_NullMark("Paris");
            Assert.Equal("-------- Exapmle_LINQtoSQL\n", Part.Capture(() => new Exapmle_LINQtoSQL().Select("Paris", 0)));
        }

        [Fact]
        public void InsertingAStoredMonthFails()
        {
            // Rome January is already stored, so the server rejects the insert. The count then
            // shows that nothing changed: output ends in '\n', so Split gives one extra empty
            // entry, and 13 lines are the header plus 12 months.
            var error = Assert.Throws<SqlException>(() => new Exapmle_LINQtoSQL().Insert(new[] { Month("Rome", 1, 12.0, 3.0) }));
            Assert.Contains("duplicate key", error.Message);
            Assert.Equal(13, Part.Capture(() => new Exapmle_LINQtoSQL().Select("Rome", 0)).Split('\n').Length - 1);
        }

        [Fact]
        public void SqlAndLinqToDataSetPrintTheRowsThatLinqToSqlPrints()
        {
            // Skip(1) drops the header line, which differs per sample class. The trailing empty
            // entry from the final '\n' is kept in all three sequences and excluded only from the
            // count of 4.
            var rows = Part.Capture(() => new Exapmle_LINQtoSQL().Select("Rome", 25.0)).Split('\n').Skip(1);
            Assert.Equal(4, rows.Count(row => row != ""));
            Assert.Equal(rows, Part.Capture(() => new Exapmle_SQL().Select("Rome", 25.0)).Split('\n').Skip(1));
            Assert.Equal(rows, Part.Capture(() => new Exapmle_LINQtoDataSet().Select("Rome", 25.0)).Split('\n').Skip(1));
        }

        [Fact]
        public void DataContextReachesTheDatabaseThroughItsSetting()
        {
            // Mono reads settings from the entry assembly's config file, so a small program takes
            // 010's built App.config as its own and counts the cities through the parameterless
            // constructor.
            var bin = Path.Combine(Part.Root, "010_PerfectCS2008Example", "bin", "Debug");
            // The same temp folder is reused across runs, which is why every copy overwrites.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "settings-probe")).FullName;
            foreach (var file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
            // Mono looks for the entry assembly's config under its own name, so 010's config is
            // copied again as Probe.exe.config.
            File.Copy(Path.Combine(bin, "010_PerfectCS2008Example.exe.config"), Path.Combine(folder, "Probe.exe.config"), true);
            var references = new[] { Path.Combine(folder, "010_PerfectCS2008Example.exe"), "System.dll", "System.Core.dll", "System.Data.dll", "System.Data.Linq.dll" };
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(references, Path.Combine(folder, "Probe.exe")) { GenerateExecutable = true },
                "class Probe { static void Main() { System.Console.Write(System.Linq.Queryable.Count(new PerfectCS2008.Example.PerfectCS2008DataContext().Model_Cities)); } }");
            Assert.Empty(compiled.Errors);
            // Two cities are stored in Model_Cities.
            Assert.Equal("2", Part.Mono(Path.Combine(folder, "Probe.exe"), ""));
        }

        [Fact]
        public void Main009PrintsEvenNumbersThenFillsItsTable()
        {
            Assert.Equal("0 2 4 6 ", Part.Run("009_PerfectCS2008Example01"));
        }
    }
}
