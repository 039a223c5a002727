/*
 * Checks the Entity Framework sample both as a mono program and in process. In-process jobs run
 * inside a separate application domain configured with 002's App.config. Each job that inserts
 * receipts X and Y reads its result and then calls Delete(300000), which removes X and Y again, so
 * every test starts from the three seeded receipts. A job's result crosses back as a string in the
 * child domain's data slot.
 */
using System;
using System.IO;
using System.Linq;
using EntityFramework;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 002 against the SQL Server stand-in. Entity Framework reads 002's App.config, so the jobs run
    /// in an application domain that has it as its configuration file.
    /// </summary>
    public class EntityFrameworkTests
    {
        /// <summary>
        /// The job runs in the child domain, so the lambdas passed in capture no locals and hand
        /// their result back through Output instead.
        /// </summary>
        static string In002(CrossAppDomainDelegate job)
        {
            var domain = AppDomain.CreateDomain("002", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = Path.Combine(Part.Root, "002_EntityFramework", "bin", "Debug", "002_EntityFramework.exe.config"),
            });
            try
            {
                // The result is null if the job never called Output. Unloading in finally drops
                // the domain even when the job throws.
                domain.DoCallBack(job);
                return (string)domain.GetData("output");
            }
            finally { AppDomain.Unload(domain); }
        }

        static void Output(string text)
        {
            AppDomain.CurrentDomain.SetData("output", text);
        }

        /// <summary>Every receipt with its details, as "title amount: name value*quantity=price, ...".</summary>
        static string Receipts()
        {
            // ToList ends the ordered receipt query. The details are then read and formatted in
            // memory, still inside the using block while the container is open.
            using (var container = new ReceiptModelContainer())
                return string.Join("\n", container.Receipts.OrderBy(r => r.ID).ToList().Select(r => r.Title + " " + r.Amount + ": " +
                    string.Join(", ", r.ReceiptDetails.OrderBy(d => d.ID).Select(d => d.Name + " " + d.Value + "*" + d.Quantity + "=" + d.Price))));
        }

        /// <summary>
        /// The three seeded receipts. Each amount is the sum of its detail prices, for example 4200
        /// + 4110 + 1370 = 9680.
        /// </summary>
        const string Seed = "パーフェクト銀行 9680: チャージ 1050*4=4200, スペシャルカクテルA 1370*3=4110, モヒート 1370*1=1370\n" +
            "シーシャープ自動車 4660: ドライフルーツ 800*1=800, スペシャルカクテルB 1580*2=3160, チョコレート 700*1=700\n" +
            "ナルボ大学 8910: ミックスナッツ 600*1=600, チャージ 1050*4=4200, スペシャルカクテルA 1370*3=4110";

        /// <summary>
        /// Insert with 2 per receipt hands these out in turn and wraps around. X gets a and b
        /// (200000 + 300000 = 500000); Y gets c and then a again (150000 + 200000 = 350000). Each
        /// price is value times quantity.
        /// </summary>
        static readonly ReceiptDetail[] Shared =
        {
            new ReceiptDetail { Name = "a", Value = 100000, Quantity = 2 },
            new ReceiptDetail { Name = "b", Value = 300000, Quantity = 1 },
            new ReceiptDetail { Name = "c", Value = 50000, Quantity = 3 },
        };

        static void InsertTwo()
        {
            new Exapmle_LINQtoEntities().Insert(new[] { "X", "Y" }, Shared, 2);
        }

        /// <summary>
        /// Starts with '\n' so it follows Seed directly as further lines of Receipts().
        /// </summary>
        const string Inserted = "\nX 500000: a 100000*2=200000, b 300000*1=300000\nY 350000: c 50000*3=150000, a 100000*2=200000";

        [Fact]
        public void MainListsTheSqlThenReceiptsAbove8000WithTheirDetails()
        {
            var output = Part.Run("002_EntityFramework");
            // Only receipts 1 (9680) and 3 (8910) exceed the 8000 border; receipt 2 (4660) is left
            // out.
            Assert.StartsWith("Select (Border Amount = 8000)\n\nSQL = SELECT \n    [Extent1].[ID] AS [ID], ", output);
            Assert.Contains("WHERE [Extent1].[Amount] > @p__linq__0\nDatabaseText = System.Data.Entity.Database\n\n" +
                "____Receipt[1] 2014/01/01 - パーフェクト銀行 9680\n    ____Detail[1] チャージ(1050) * 4 = 4200\n" +
                "    ____Detail[2] スペシャルカクテルA(1370) * 3 = 4110\n    ____Detail[3] モヒート(1370) * 1 = 1370\n\n" +
                "____Receipt[3] 2014/01/01 - ナルボ大学 8910\n    ____Detail[7] ミックスナッツ(600) * 1 = 600\n" +
                "    ____Detail[8] チャージ(1050) * 4 = 4200\n    ____Detail[9] スペシャルカクテルA(1370) * 3 = 4110\n", output);
        }

        [Fact]
        public void InsertTakesSharedDetailsInTurnAndSumsThem()
        {
            Assert.Equal(Seed + Inserted, In002(() =>
            {
                InsertTwo();
                var receipts = Receipts();
                // Both inserted receipts exceed 300000 and every seeded one is below it, so this
                // removes exactly X and Y.
                new Exapmle_LINQtoEntities().Delete(300000);
                Output(receipts);
            }));
        }

        [Fact]
        public void UpdateMarksTheHighestPricedDetailAboveTheBorder()
        {
            Assert.Equal(Seed + Inserted.Replace("b 300000", "★b 300000"), In002(() =>
            {
                InsertTwo();
                // Only X (500000) exceeds 400000. Its highest-priced detail, b at 300000, gets the
                // mark in front of its name.
                new Exapmle_LINQtoEntities().Update(400000, "★");
                var receipts = Receipts();
                new Exapmle_LINQtoEntities().Delete(300000);
                Output(receipts);
            }));
        }

        [Fact]
        public void DeleteRemovesTheReceiptsAboveTheBorderAndTheirDetails()
        {
            Assert.Equal(Seed + "\nY 350000: c 50000*3=150000, a 100000*2=200000|11", In002(() =>
            {
                InsertTwo();
                // Removes X only. The 11 remaining details are the 9 seeded ones plus Y's 2, so
                // X's details went with it.
                new Exapmle_LINQtoEntities().Delete(400000);
                int details;
                using (var container = new ReceiptModelContainer())
                    details = container.ReceiptDetails.Count();
                var receipts = Receipts();
                new Exapmle_LINQtoEntities().Delete(300000);
                Output(receipts + "|" + details);
            }));
        }

        [Fact]
        public void EntityClientListsEachReceiptWithItsOwnDetails()
        {
            // The same receipts as Main prints, without the generated SQL and the blank lines.
            Assert.Equal("Select (Border Amount = 8000)\n" +
                "____Receipt[1] 2014/01/01 - パーフェクト銀行 9680\n    ____Detail[1] チャージ(1050) * 4 = 4200\n" +
                "    ____Detail[2] スペシャルカクテルA(1370) * 3 = 4110\n    ____Detail[3] モヒート(1370) * 1 = 1370\n" +
                "____Receipt[3] 2014/01/01 - ナルボ大学 8910\n    ____Detail[7] ミックスナッツ(600) * 1 = 600\n" +
                "    ____Detail[8] チャージ(1050) * 4 = 4200\n    ____Detail[9] スペシャルカクテルA(1370) * 3 = 4110\n",
                In002(() => Output(Part.Capture(() => new Exapmle_EntityClient().Select(8000)))));
        }

        [Fact]
        public void TraceMessageNamesItsCallerAndForeachCapturesEachItem()
        {
            var sample = new Exapmle_LINQtoEntities();
            var trace = Part.Capture(() => sample.TraceMessage("hello"));
            // The call sits in a lambda inside this test, and the caller member reported is still
            // the test method's name.
            Assert.Matches(@"^message = hello\ncaller Member = TraceMessageNamesItsCallerAndForeachCapturesEachItem / File = .*EntityFrameworkTests\.cs / Line = \d+\n$", trace);
            Assert.Equal("a\nb\nc\n", Part.Capture(sample.ForeachTest));
        }
    }
}
