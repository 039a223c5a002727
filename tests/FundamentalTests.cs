/*
 * Drives SampleForm's buttons on a thread of its own and compares the list box contents
 * afterwards. Buttons that ask for confirmation are answered by a WinForms timer, which clicks a
 * button on the other open form. Database effects are checked with direct SqlDataAdapter queries
 * on the same AdventureWorks connection. The culture test changes stored rows and expects a
 * duplicate-key error on its second update run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Fundamental;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 007's SampleForm on the display that tests/run-all gives it, against the SQL Server
    /// stand-in, signed in through Windows sign-in's stand-in (NTLM_USER_FILE).
    /// </summary>
    public class FundamentalTests
    {
        const string Connection = "Data Source=localhost;Initial Catalog=AdventureWorks;Integrated Security=True";

        /// <summary>Clicks the button with this text, answers its message box, and reads lstOutput.</summary>
        static string[] Click(string button, DialogResult answer = DialogResult.None)
        {
            string[] output = null;
            Exception error = null;
            // WinForms needs a single-threaded apartment, so the form gets a thread of its own.
            // Its results and any exception come back through the two locals.
            var thread = new Thread(() =>
            {
                try
                {
                    using (var form = new SampleForm())
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        form.Show();
                        timer.Tick += (sender, e) =>
                        {
                            // The message box is taken to be any open form other than SampleForm,
                            // polled every 100 ms. Buttons are matched by text with the mnemonic
                            // '&' removed, so "&Yes" matches DialogResult.Yes.
                            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open != form);
                            var choice = box?.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer.ToString());
                            if (choice != null) { timer.Stop(); choice.PerformClick(); }
                        };
                        // With None, no confirmation is expected and the timer never runs.
                        if (answer != DialogResult.None) timer.Start();
                        // PerformClick runs the handler synchronously. While its message box is
                        // modal, the box's message loop keeps firing the timer's Tick.
                        form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                        output = form.Controls.OfType<ListBox>().Single().Items.Cast<object>().Select(item => item.ToString()).ToArray();
                    }
                }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // Rethrows on the test thread and keeps the original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return output;
        }

        static DataTable Query(string sql)
        {
            var table = new DataTable();
            // Fill opens and closes the connection itself.
            new SqlDataAdapter(sql, Connection).Fill(table);
            return table;
        }

        static readonly string[] Stores = { "2053 Trailblazing Sports", "2051 A Bicycle Association", "296 Riders Company", "294 Professional Sales and Service", "292 Next-Door Bike Store" };

        [Fact]
        public void ConnectButtonOpensAndClosesTheConnection()
        {
            // The close message comes first, so the list shows its newest entry on top.
            Assert.Equal(new[] { "接続を閉じました", "接続を開きました" }, Click("データベースへの接続および切断"));
        }

        [Fact]
        public void SqlDataReaderButtonListsEveryStoreLastOnTop()
        {
            Assert.Equal(Stores, Click("SqlDataReaderによるデータ抽出"));
        }

        [Fact]
        public void DataSetButtonListsTheSameStores()
        {
            Assert.Equal(Stores, Click("DataSetによるデータ抽出"));
        }

        [Fact]
        public void ScalarButtonCountsTheStores()
        {
            Assert.Equal(new[] { "5" }, Click("スカラー値の取得"));
        }

        [Fact]
        public void ParameterButtonShowsStore2051Only()
        {
            Assert.Equal(new[] { "2051 A Bicycle Association" }, Click("パラメータを使ったクエリ"));
        }

        [Fact]
        public void InsertAndUpdateButtonsChangeCulturesOnlyWhenAnsweredYes()
        {
            var before = Query("SELECT * FROM Production.Culture");
            // Answering No to both buttons must leave the row count unchanged.
            Click("コマンドによるデータの挿入", DialogResult.No);
            Click("DataSetによるデータの更新", DialogResult.No);
            Assert.Equal(before.Rows.Count, Query("SELECT * FROM Production.Culture").Rows.Count);

            Click("コマンドによるデータの挿入", DialogResult.Yes);
            var inserted = Query("SELECT Name, ModifiedDate FROM Production.Culture WHERE CultureID = '99999'").Rows.Cast<DataRow>().Single();
            Assert.Equal("test", inserted["Name"]);
            Assert.Equal(DateTime.Today, ((DateTime)inserted["ModifiedDate"]).Date);

            // Row order before the update. The update deletes the first of these rows, renames the
            // fourth to "modify" and adds "ja" as "japanese", so the count comes out equal.
            var fetched = Query("SELECT * FROM Production.Culture").Rows.Cast<DataRow>().Select(row => (string)row["CultureID"]).ToArray();
            Click("DataSetによるデータの更新", DialogResult.Yes);
            var after = Query("SELECT * FROM Production.Culture").Rows.Cast<DataRow>().ToDictionary(row => (string)row["CultureID"], row => (string)row["Name"]);
            Assert.False(after.ContainsKey(fetched[0]));
            Assert.Equal("modify", after[fetched[3]]);
            Assert.Equal("japanese", after["ja"]);
            Assert.Equal(fetched.Length, after.Count);

            // A second update run fails with a duplicate key, since the row it adds is already
            // stored.
            var duplicate = Assert.Throws<SqlException>(() => Click("DataSetによるデータの更新", DialogResult.Yes));
            Assert.Contains("duplicate key", duplicate.Message);
        }

        [Fact]
        public void InsertCultureReturnsTheRowsItAdded()
        {
            // InsertCulture returns the number of rows it added.
            Assert.Equal(1, new SampleForm().InsertCulture("zz", "inserted", DateTime.Now));
        }
    }
}
