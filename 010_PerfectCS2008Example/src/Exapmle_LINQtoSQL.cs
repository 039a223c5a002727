/*
 * Reads, inserts, updates and deletes rows of the city monthly temperature table through a LINQ to
 * SQL DataContext created once per instance. Each query is turned into SQL and runs on the server
 * when its foreach enumerates it, and the context tracks the entities it returns. Insert, Update
 * and the two Delete methods only queue changes on those tracked entities. The SubmitChanges call
 * at the end of each method sends them to the database together.
 */
namespace PerfectCS2008.Example
{
    using System;
    using System.Data.Linq;
    using System.Linq;
    using System.Data.SqlClient;

    public class Exapmle_LINQtoSQL
    {
        /// <summary>
        /// 接続文字列
        /// </summary>
        const string c_connection = "Server=localhost;User ID=sa;Password=your_password;Database=RalneNix;";

        /// <summary>
        /// データコンテキスト
        /// </summary>
        PerfectCS2008DataContext m_dataContext;

        /// <summary>
        /// 構築
        /// </summary>
        public Exapmle_LINQtoSQL()
        {
            m_dataContext = new PerfectCS2008DataContext(c_connection);
        }

        /// <summary>
        /// SELECT のサンプル
        /// </summary>
        /// <param name="cityName">都市名</param>
        /// <param name="borderTemp">境界気温</param>
        public void Select(string cityName, double borderTemp)
        {
            // Filtering and the descending MaxTemp sort happen on the server, so string comparison
            // follows the database's rules rather than C#'s.
            var cityMonthlyTemperatures =
                    from cityMonthlyTemperature in m_dataContext.Model_CityMonthlyTemperatures
                    where
                    cityMonthlyTemperature.CityName == cityName &&
                    cityMonthlyTemperature.MaxTemp >= borderTemp
                    orderby
                    cityMonthlyTemperature.MaxTemp descending
                    select cityMonthlyTemperature;

            Console.WriteLine("-------- Exapmle_LINQtoSQL");
            foreach (var cityMonthlyTemperature in cityMonthlyTemperatures)
            {
                // CityName is trimmed only for display, and the entity keeps any padding it was
                // read with.
                Console.WriteLine(
                    "{0}[{1:d2}] {2:n1} - {3:n1} {4}",
                    cityMonthlyTemperature.CityName.Trim(),
                    cityMonthlyTemperature.Month,
                    cityMonthlyTemperature.MaxTemp, 
                    cityMonthlyTemperature.MinTemp,
                    cityMonthlyTemperature.Mark);
            }
        }

        /// <summary>
        /// INSERT のサンプル
        /// </summary>
        /// <param name="cityMonthlyTemperatures">都市月間気温</param>
        public void Insert(Model_CityMonthlyTemperatures[] cityMonthlyTemperatures)
        {
            Table<Model_CityMonthlyTemperatures> table = m_dataContext.Model_CityMonthlyTemperatures;

            foreach (var cityMonthlyTemperature in cityMonthlyTemperatures)
            {
                // Id is the city name followed by the two-digit month, so CityName "Osaka" with
                // Month 7 gives "Osaka07". Month is nullable here, and Value throws when it is
                // null, before anything from this call is submitted.
                String id = cityMonthlyTemperature.CityName + cityMonthlyTemperature.Month.Value.ToString("d2");
                cityMonthlyTemperature.Id = id;
                table.InsertOnSubmit(cityMonthlyTemperature);
            }
            // All queued inserts go to the database in one call. LINQ to SQL wraps this call in a
            // transaction when none is active, so a failing row leaves none of the batch inserted.
            m_dataContext.SubmitChanges();
        }

        /// <summary>
        /// UPDATE のサンプル
        /// </summary>
        /// <param name="cityName">都市</param>
        /// <param name="borderTemp">境界気温</param>
        /// <param name="mark">印</param>
        public void Update(string cityName, double borderTemp, string mark)
        {
            Table<Model_CityMonthlyTemperatures> table = m_dataContext.Model_CityMonthlyTemperatures;

            var cityMonthlyTemperatures =
                    from cityMonthlyTemperature in m_dataContext.Model_CityMonthlyTemperatures
                    where
                    cityMonthlyTemperature.CityName == cityName &&
                    cityMonthlyTemperature.MaxTemp >= borderTemp
                    select cityMonthlyTemperature;

            // SubmitChanges later detects the Mark assigned here on each tracked entity and writes
            // it back as an UPDATE.
            foreach (var cityMonthlyTemperature in cityMonthlyTemperatures)
            {
                cityMonthlyTemperature.Mark = mark;
            }
            m_dataContext.SubmitChanges();
        }

        /// <summary>
        /// DELETE のサンプル
        /// </summary>
        /// <param name="cityName">都市</param>
        /// <param name="mark">印</param>
        public void Delete(string cityName, string mark)
        {
            Table<Model_CityMonthlyTemperatures> table = m_dataContext.Model_CityMonthlyTemperatures;

            var cityMonthlyTemperatures =
                    from cityMonthlyTemperature in m_dataContext.Model_CityMonthlyTemperatures
                    where
                    cityMonthlyTemperature.CityName == cityName &&
                    cityMonthlyTemperature.Mark == mark
                    select cityMonthlyTemperature;

            foreach (var cityMonthlyTemperature in cityMonthlyTemperatures)
            {
                // DeleteOnSubmit only marks the entity, so the loop can keep reading the query
                // while it runs. The rows are removed at SubmitChanges.
                table.DeleteOnSubmit(cityMonthlyTemperature);
            }
            m_dataContext.SubmitChanges();
        }

        /// <summary>
        /// DELETE のサンプル
        /// </summary>
        /// <param name="cityName">都市</param>
        public void Delete_NullMark(string cityName)
        {
            Table<Model_CityMonthlyTemperatures> table = m_dataContext.Model_CityMonthlyTemperatures;

            // Comparing with the literal null lets LINQ to SQL emit IS NULL, which matches rows
            // whose Mark column holds no value.
            var cityMonthlyTemperatures =
                    from cityMonthlyTemperature in m_dataContext.Model_CityMonthlyTemperatures
                    where
                    cityMonthlyTemperature.CityName == cityName &&
                    cityMonthlyTemperature.Mark == null
                    select cityMonthlyTemperature;

            foreach (var cityMonthlyTemperature in cityMonthlyTemperatures)
            {
                table.DeleteOnSubmit(cityMonthlyTemperature);
            }
            m_dataContext.SubmitChanges();
        }
    }
}
