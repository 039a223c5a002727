/*
 * Loads every row of one database table into an in-memory DataSet once, at construction, and then
 * answers each Select call by filtering, sorting and printing those cached rows with LINQ to
 * DataSet. The table name constant ties the two steps together: the constructor's Fill stores the
 * rows under it, and Select looks them up by it. Changes made to the database after construction
 * are not seen by Select.
 */
namespace PerfectCS2008.Example
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Data.SqlClient;

    public class Exapmle_LINQtoDataSet
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        const string c_tableName = "Table_CityMonthlyTemperatures";

        /// <summary>
        /// コネクション
        /// </summary>
        SqlConnection m_sqlConnection;

        /// <summary>
        /// データセット
        /// </summary>
        DataSet m_dataSet;

        /// <summary>
        /// 構築
        /// </summary>
        public Exapmle_LINQtoDataSet()
        {
            string connection = "Server=localhost;User ID=sa;Password=your_password;Database=PerfectCS2008;";
            m_sqlConnection = new SqlConnection(connection);
            // The connection is open only for the fill below.
            m_sqlConnection.Open();

            // データセット
            m_dataSet = new DataSet();

            {
                string sql;

                sql = "select Table_CityMonthlyTemperatures.*";
                sql += " from Table_CityMonthlyTemperatures";

                SqlCommand command = new SqlCommand();
                command.Connection = m_sqlConnection;
                command.CommandType = CommandType.Text;
                command.CommandText = sql;

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                sqlDataAdapter.SelectCommand = command;
                // Fill creates a DataTable named by c_tableName inside m_dataSet, and Select
                // fetches it by the same name, so both must use the same constant.
                sqlDataAdapter.Fill(m_dataSet, c_tableName);
            }

            m_sqlConnection.Close();
        }

        /// <summary>
        /// SELECT のサンプル
        /// </summary>
        /// <param name="cityName">都市名</param>
        /// <param name="borderTemp">境界気温</param>
        public void Select(string cityName, double borderTemp)
        {
            DataTable dataTable = m_dataSet.Tables[c_tableName];

            // The query runs in memory each time the foreach enumerates it. Trim on CityName lets
            // a stored value with padding spaces, such as "Tokyo   ", equal "Tokyo". Field<double>
            // throws if MaxTemp holds DBNull, while Field<string> returns null for Mark.
            var cityMonthlyTemperatures =
                    from cityMonthlyTemperature in dataTable.AsEnumerable()
                    where
                    cityMonthlyTemperature.Field<string>("CityName").Trim() == cityName &&
                    cityMonthlyTemperature.Field<double>("MaxTemp") >= borderTemp
                    orderby
                    cityMonthlyTemperature.Field<double>("MaxTemp") descending
                    select new
                    {
                        CityName = cityMonthlyTemperature.Field<string>("CityName").Trim(),
                        Month = cityMonthlyTemperature.Field<int>("Month"),
                        MaxTemp = cityMonthlyTemperature.Field<double>("MaxTemp"),
                        MinTemp = cityMonthlyTemperature.Field<double>("MinTemp"),
                        Mark = cityMonthlyTemperature.Field<string>("Mark"),
                    };

            Console.WriteLine("-------- Exapmle_LINQtoDataSet");
            foreach (var cityMonthlyTemperature in cityMonthlyTemperatures)
            {
                // Month is padded to two digits and temperatures are rounded to one decimal: Month
                // 3, MaxTemp 25.46 and MinTemp 18.0 print as "Tokyo[03] 25.5 - 18.0", followed by
                // the mark.
                Console.WriteLine(
                    "{0}[{1:d2}] {2:n1} - {3:n1} {4}",
                    cityMonthlyTemperature.CityName,
                    cityMonthlyTemperature.Month,
                    cityMonthlyTemperature.MaxTemp,
                    cityMonthlyTemperature.MinTemp,
                    cityMonthlyTemperature.Mark);
            }
        }
    }
}
