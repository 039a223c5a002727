/*
 * Runs basic ADO.NET operations against a local SQL Server database from button click handlers and
 * writes each result into lstOutput. Each database method builds its own Integrated Security
 * connection string and opens and closes its own connection, so the only state shared between
 * clicks is the list box. Reads use a SqlDataReader, a DataSet filled by a SqlDataAdapter, or
 * ExecuteScalar. Writes either run a parameterized INSERT through InsertCulture or let
 * SqlDataAdapter.Update send added, changed and deleted DataSet rows back to the database. Output
 * is inserted at index 0, so the newest entry is at the top.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Fundamental
{
    public partial class SampleForm : Form
    {
        public SampleForm ()
        {
            // Creates the buttons and the list box and connects each button's Click to its handler
            // below; none of the handlers can fire until this has run.
            InitializeComponent ();
        }

        private void btnConnDisconn_Click ( object Sender, EventArgs e )
        {
            // 接続文字列を生成する
            // *警告* ユーザID、パスワードをコーディングしないこと
            string connectionString = "Data Source=localhost;Initial Catalog=AdventureWorks;" + 
                "Integrated Security=True";

            // オブジェクトの作成
            // using使用しないとき
            SqlConnection sqlConnection = new SqlConnection ( connectionString );
            // 接続を開く
            sqlConnection.Open ();
            // Open throws if the server cannot be reached, so this line is only listed after a
            // successful connection.
            lstOutput.Items.Insert ( 0 , "接続を開きました" );
            // 切断
            sqlConnection.Close ();
            // This is also inserted at index 0, so after one click it shows above the "opened"
            // line.
            lstOutput.Items.Insert ( 0 , "接続を閉じました" );
        }

        private void btnSqlDataReader_Click ( object sender, EventArgs e )
        {
            // 接続文字列を生成する 
            // *警告* ユーザID、パスワードをコーディングしないこと 
            string connectionString = "Data Source=localhost;Initial Catalog=AdventureWorks;Integrated Security=True";

            // オブジェクトの作成 
            using (SqlConnection sqlConnection = new SqlConnection ( connectionString ))
            {
                // 取得してきたデータからSELECTする 
                SqlCommand sqlCommand = new SqlCommand ( "SELECT BusinessEntityID, Name, ModifiedDate FROM Sales.Store" , sqlConnection );
                // 接続を開く 
                sqlConnection.Open ();
                // SqlDataReaderを使ってクエリを実行する 
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader ())
                {
                    // データを取る 
                    while (sqlDataReader.Read ())
                    {
                        // カラム名を指定して結果を取る 
                        int id = (int) sqlDataReader[ "BusinessEntityID" ];
                        // Indexing by column name returns object, so the casts assume
                        // BusinessEntityID holds an int and Name holds a non-null string; a DBNull
                        // value would make the cast throw.
                        string name = (string) sqlDataReader[ "Name" ];

                        // デバッグ～    
                        Debug.WriteLine ( id.ToString () + " " + name );
                        // Each row goes to the top of the list, so the last row read is shown
                        // first, in reverse query order. The Debug.WriteLine above only writes
                        // output in builds where DEBUG is defined.
                        lstOutput.Items.Insert ( 0 , id.ToString () + " " + name );
                    }
                }
            }
        }

        private void btnDataSet_Click ( object Sender, EventArgs e )
        {
            // 接続文字列を生成する
            // *警告* ユーザID、パスワードをコーディングしないこと
            string connectionString = "Data Source=localhost;Initial Catalog=AdventureWorks;Integrated Security=True";
            // 初期化
            DataSet dataSet = null;
            // オブジェクトの作成
            using (SqlConnection sqlConnection = new SqlConnection ( connectionString ))
            {
                // 接続
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter ( "SELECT * FROM Sales.Store" , sqlConnection );
                dataSet = new DataSet ();

                // 接続を開く
                sqlConnection.Open ();
                // Fill copies every result row into an in-memory table, so dataSet can still be
                // used after the using block disposes the connection.
                sqlDataAdapter.Fill ( dataSet );
            }

            // Tables[0] is the single table Fill created for the one SELECT; if the query returns
            // no rows, the loop body never runs.
            for (int i = 0; i < dataSet.Tables[ 0 ].Rows.Count; i++)
            {
                // 取得してきた値
                int id = (int) dataSet.Tables[ 0 ].Rows[ i ][ "BusinessEntityID" ];
                string name = (string) dataSet.Tables[ 0 ].Rows[ i ][ "Name" ];

                // デバッグ～  
                Debug.WriteLine ( id.ToString () + " " + name );
                lstOutput.Items.Insert ( 0 , id.ToString () + " " + name );
            }
        }

        private void btnGetScaler_Click ( object Sender, EventArgs e )
        {
            // 接続文字列を生成する
            // *警告* ユーザID、パスワードをコーディングしないこと
            string connectionString = "Data Source=localhost;Initial Catalog=AdventureWorks;Integrated Security=True";

            // オブジェクトの作成
            using (SqlConnection sqlConnection = new SqlConnection ( connectionString ))
            {
                // COUNT(*) returns a single int in the first column of the first row, and
                // ExecuteScalar returns that value boxed, hence the (int) cast; an empty table
                // yields 0.
                SqlCommand sqlCommand = new SqlCommand ( "SELECT count(*) FROM Sales.Store" , sqlConnection );

                // 接続を開く
                sqlConnection.Open ();

                // ExecuteScalarメソッドの実行
                int count = (int) sqlCommand.ExecuteScalar ();

                // 取得した値
                lstOutput.Items.Insert ( 0 , count.ToString () );
            }
        }

        private void btnUseParameter_Click ( object Sender, EventArgs e )
        {
            // 接続文字列を生成する
            // *警告* ユーザID、パスワードをコーディングしないこと
            string connectionString = "Data Source=localhost;Initial Catalog=AdventureWorks;Integrated Security=True";

            // オブジェクトの作成
            using (SqlConnection sqlConnection = new SqlConnection ( connectionString ))
            {
                // The id is sent as a named parameter rather than written into the SQL text. The
                // value 2051 goes through the (string, object) constructor, which infers the
                // parameter type from the boxed int.
                SqlCommand sqlCommand = new SqlCommand ( "SELECT * FROM Sales.Store WHERE businessEntityID = @BusinessEntityID" , sqlConnection );

                // パラメータの設定
                sqlCommand.Parameters.Add ( new SqlParameter ( "@BusinessEntityID" , 2051 ) );

                // 接続を開く
                sqlConnection.Open ();

                // クエリの実行
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader ())
                {
                    // Only the first matching row is read; when no store has that id, Read returns
                    // false and nothing is listed.
                    if (sqlDataReader.Read ())
                    {
                        // 取得してきた値
                        int id = (int) sqlDataReader[ "BusinessEntityID" ];
                        string name = (string) sqlDataReader[ "Name" ];

                        // デバッグ～  
                        Debug.WriteLine ( id.ToString () + " " + name );
                        lstOutput.Items.Insert ( 0 , id.ToString () + " " + name );
                    }
                }
            }
        }

        /// <summary>
        /// The insert runs only when the user answers Yes, and it uses the same fixed values on
        /// every confirmed click; the row count that InsertCulture returns is discarded.
        /// </summary>
        private void btnCommandInsert_Click ( object Sender, EventArgs e )
        {
            // 入力の確認メッセージ 
            if (MessageBox.Show ( this , "INSERT処理を行ってよろしいですか？" , "" , MessageBoxButtons.YesNo ) == System.Windows.Forms.DialogResult.Yes)
            {
                // Cultureテーブル登録処理
                InsertCulture ( "99999" , "test" , DateTime.Now );
            }
        }

        /// <summary>
        /// cultureの挿入処理
        /// </summary>
        /// <param name="cultureID"></param>
        /// <param name="name"></param>
        /// <param name="modifiedDate"></param>
        /// <returns></returns>
        public int InsertCulture ( string cultureID , string name , DateTime modifiedDate )
        {
            // The method returns the row count from ExecuteNonQuery; a failure to open the
            // connection or run the command propagates as an exception instead of returning this
            // initial 0.
            int result = 0;

            // 接続文字列を生成する
            // *警告* ユーザID、パスワードをコーディングしないこと
            string connectionString = "Data Source=localhost;Initial Catalog=AdventureWorks;Integrated Security=True";
            // オブジェクトの作成
            using (SqlConnection sqlConnection = new SqlConnection ( connectionString ))
            {
                // Each @ placeholder is bound by name to an entry added to Parameters below, so
                // the names in both places must match exactly.
                SqlCommand sqlCommand = new SqlCommand ("INSERT INTO Production.Culture (CultureID, Name, ModifiedDate) VALUES (@CultureID, @Name, @ModifiedDate)", sqlConnection);

                // Each parameter is declared with a SQL type and no size, and its Value is
                // assigned afterwards; inserting a different row only means changing the three
                // Value lines.
                sqlCommand.Parameters.Add ( "@CultureID" , SqlDbType.NChar );
                sqlCommand.Parameters.Add ( "@Name" , SqlDbType.NVarChar );
                sqlCommand.Parameters.Add ( "@ModifiedDate" , SqlDbType.DateTime );

                sqlCommand.Parameters[ "@CultureID" ].Value = cultureID;
                sqlCommand.Parameters[ "@Name" ].Value = name;
                sqlCommand.Parameters[ "@ModifiedDate" ].Value = modifiedDate;

                // 接続を開く
                sqlConnection.Open ();

                // クエリーの実行
                result = sqlCommand.ExecuteNonQuery ();
            }
            // 影響を受けた行数
            return result;
        }

        private void btnUpdateDataSet_Click ( object Sender, EventArgs e )
        {
            // 入力の確認メッセージ
            if (MessageBox.Show ( this , "INSERT/UPDATE/DELETE処理を行ってよろしいですか？" , "" , MessageBoxButtons.YesNo ) == DialogResult.No)
            {
                // Answering No returns before any connection is created, so the table is left
                // untouched.
                return;
            }
            // SqlConnectionオブジェクトの作成
            // 接続文字列を生成する
            // *警告* ユーザID、パスワードをコーディングしないこと
            string connectionString = "Data Source=localhost;Initial Catalog=AdventureWorks;Integrated Security=True";
            // オブジェクトの作成
            using (SqlConnection sqlConnection = new SqlConnection ( connectionString ))
            {
                //Cultureテーブルからカラムを取得するように指定する
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter ( "SELECT * FROM Production.Culture" , sqlConnection );

                //INSERT文の作成
                sqlDataAdapter.InsertCommand = new SqlCommand ( "INSERT INTO Production.Culture (CultureID, Name, ModifiedDate) VALUES (@CultureID, @Name, GETDATE())" , sqlConnection );
                //SqlParameterをインスタンス化とプロパティを指定する
                //SqlParameterをSqlCommandのParametsコレクションに追加
                var sparam1 = new SqlParameter ( "@CultureID" , SqlDbType.NChar );
                // SourceColumn tells the adapter which DataRow column supplies this parameter's
                // value for each added row during Update.
                sparam1.SourceColumn = "CultureID";
                sqlDataAdapter.InsertCommand.Parameters.Add ( sparam1 );
                var sparam2 = new SqlParameter ( "@Name" , SqlDbType.NVarChar );
                sparam2.SourceColumn = "Name";
                // ModifiedDate gets no parameter because the INSERT sets it with GETDATE(), so the
                // ModifiedDate value assigned to the new row below is never sent.
                sqlDataAdapter.InsertCommand.Parameters.Add ( sparam2 );

                //UPDATE文の作成
                sqlDataAdapter.UpdateCommand = new SqlCommand ( "UPDATE Production.Culture SET Name = @Name, ModifiedDate = GETDATE() WHERE CultureID = @CultureID" , sqlConnection );
                //SqlParameterをインスタンス化とプロパティを指定する
                //SqlParameterをSqlCommandのParametsコレクションに追加
                sparam1 = new SqlParameter ( "@CultureID" , SqlDbType.NChar );
                // The UPDATE and DELETE commands get new SqlParameter objects because a parameter
                // instance can belong to only one command's collection.
                sparam1.SourceColumn = "CultureID";
                sqlDataAdapter.UpdateCommand.Parameters.Add ( sparam1 );
                sparam2 = new SqlParameter ( "@Name" , SqlDbType.NVarChar );
                sparam2.SourceColumn = "Name";
                sqlDataAdapter.UpdateCommand.Parameters.Add ( sparam2 );

                //DELETE文の作成
                sqlDataAdapter.DeleteCommand = new SqlCommand ( "DELETE FROM Production.Culture WHERE CultureID = @CultureID" , sqlConnection );
                //SqlParameterをインスタンス化とプロパティを指定する
                //SqlParameterをSqlCommandのParametsコレクションに追加
                sparam1 = new SqlParameter ( "@CultureID" , SqlDbType.NChar );
                sparam1.SourceColumn = "CultureID";
                sqlDataAdapter.DeleteCommand.Parameters.Add ( sparam1 );


                //DataSetへ結果をフェッチ  
                var dataSet = new DataSet ();
                // Fill names the in-memory table "Culture", which is the name used by every edit
                // below and by Update. It also marks the fetched rows Unchanged, so only the edits
                // that follow are written back.
                sqlDataAdapter.Fill ( dataSet , "Culture" );

                //INSERT可変テーブルにデータを入力
                //Dataset.Table[0].Newrowメソッドで空行を生成し、空行にカラム名を指定して値を代入
                //空行(NewRow)をAddメソッドでテーブルの末尾に加える
                DataRow row = dataSet.Tables[ "Culture" ].NewRow ();
                // NewRow only builds a detached row with the table's schema; nothing reaches the
                // database until Rows.Add marks the row Added and Update runs InsertCommand for
                // it.
                row[ "CultureID" ] = "ja";
                row[ "Name" ] = "japanese";
                row[ "ModifiedDate" ] = DateTime.Today;
                // The edits that follow use positions in fetch order. Rows[3] needs at least four
                // fetched rows and becomes Modified. Rows[0] is marked Deleted but stays in the
                // collection. The new row is appended at the end, so none of these indexes shift.
                // Update then runs InsertCommand, UpdateCommand or DeleteCommand for each row
                // according to its RowState.
                dataSet.Tables[ "Culture" ].Rows.Add ( row );

                //UPDATE可変テーブルを更新　４行目
                dataSet.Tables[ "Culture" ].Rows[ 3 ][ "Name" ] = "modify";

                //DELETE可変テーブルを行削除
                dataSet.Tables[ "Culture" ].Rows[ 0 ].Delete ();

                //そして更新！
                sqlDataAdapter.Update ( dataSet , "Culture" );
            }
        }
    }
}
