/*
 * Queries the city monthly temperature table with hand-written, parameterised SQL over a
 * connection opened in the constructor and kept open for the object's lifetime. Each Select
 * fetches fresh rows into a new DataTable and prints them.
 */
namespace PerfectCS2008.Example
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Data.SqlClient;

    public class Exapmle_SQL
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
        /// 構築
        /// </summary>
        public Exapmle_SQL()
        {
            string connection = "Server=localhost;User ID=sa;Password=your_password;Database=RalneNix;";
            m_sqlConnection = new SqlConnection(connection);
            // Fill leaves an already-open connection open, so this connection stays open across
            // every Select call.
            m_sqlConnection.Open();
        }

        /// <summary>
        /// SELECT のサンプル
        /// </summary>
        /// <param name="cityName">都市名</param>
        /// <param name="borderTemp">境界気温</param>
        public void Select(string cityName, double borderTemp)
        {
            DataTable dataTable = new DataTable(c_tableName);

            {
                string sql;

                sql = "select Table_CityMonthlyTemperatures.*";
                sql += " from Table_CityMonthlyTemperatures";
                sql = sql + " where CityName=@cityName";
                sql = sql + " and MaxTemp>=@borderTemp";
                // The server does the sorting, so rows arrive already in descending MaxTemp order.
                sql += " order by MaxTemp desc";

                SqlCommand command = new SqlCommand();
                command.Connection = m_sqlConnection;
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                // A parameter whose value is null counts as not supplied and makes the command
                // fail. A null cityName therefore becomes an empty string, which matches only rows
                // whose CityName is empty.
                command.Parameters.AddWithValue("@cityName", cityName ?? string.Empty);
                command.Parameters.AddWithValue("@borderTemp", borderTemp);

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                sqlDataAdapter.SelectCommand = command;
                sqlDataAdapter.Fill(dataTable);
            }

            Console.WriteLine("-------- Exapmle_SQL");
            foreach (DataRow cityMonthlyTemperature in dataTable.Rows)
            {
                // Values are printed as read, so CityName keeps any padding spaces and a DBNull
                // Mark prints as nothing.
                Console.WriteLine(
                    "{0}[{1:d2}] {2:n1} - {3:n1} {4}",
                    cityMonthlyTemperature["CityName"],
                    cityMonthlyTemperature["Month"],
                    cityMonthlyTemperature["MaxTemp"],
                    cityMonthlyTemperature["MinTemp"],
                    cityMonthlyTemperature["Mark"]);
            }
        }
    }
}
