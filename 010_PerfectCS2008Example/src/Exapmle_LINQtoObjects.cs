/*
 * Runs LINQ to Objects queries over two in-memory data sets made in the constructor. One is six
 * City objects, of which only Tokyo carries a monthly array; the other is a flat list of
 * twenty-four CityMonthlyTemperature rows for Tokyo and Rome. Each public method builds a deferred
 * query, filters by a high-temperature threshold and usually a city name, sorts highest first and
 * prints the rows under a heading line. Between them the methods show a plain select, a nested
 * from, projection into a named type, grouping, and a join back to the cities for their Japanese
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PerfectCS2008.Example
{
    // "LINQ to Objects" の使用例
    public class Exapmle_LINQtoObjects
    {
        #region 各種アノテーション

        /// <summary>
        /// Both data sets use these constants, so the string equality in the where clauses and in
        /// the join matches exactly; a differently spelled literal would drop rows without any
        /// error.
        /// </summary>
        private const string c_cityName_Tokyo = "Tokyo";
        private const string c_cityName_Rome = "Rome";
        private City[] m_cities;
        private List<CityMonthlyTemperature> m_cityMonthlyTemperatures;

        public Exapmle_LINQtoObjects()
        {
            // Tokyo's months as MonthlyTemperature values, attached to the Tokyo City below and
            // read by Select_from; the same figures appear again in the flat list.
            MonthlyTemperature[] tokyoMonthlyTemperatures =
                {
                    new MonthlyTemperature(1, 9.8, 2.1),
                    new MonthlyTemperature(2, 10.0, 2.4),
                    new MonthlyTemperature(3, 12.9, 5.1),
                    new MonthlyTemperature(4, 18.4, 10.5),
                    new MonthlyTemperature(5, 22.7, 15.1),
                    new MonthlyTemperature(6, 25.2, 18.9),
                    new MonthlyTemperature(7, 29.0, 22.5),
                    new MonthlyTemperature(8, 30.8, 24.2), 
                    new MonthlyTemperature(9, 26.8, 20.7),
                    new MonthlyTemperature(10, 21.6, 15.0),
                    new MonthlyTemperature(11, 16.7, 9.5),
                    new MonthlyTemperature(12, 12.3, 4.6)
                };

            // The other five cities get no MonthlyTemperatures; Select_InnerJoin reads only Name
            // and JapaneseName from this array.
            m_cities = new City[]
            {
                new City() {Name = c_cityName_Tokyo, JapaneseName = "東京", Latitude = 35.41, Longitude = 139.45, MonthlyTemperatures = tokyoMonthlyTemperatures }, 
                new City() {Name = "London", JapaneseName = "ロンドン", Latitude = 51.30, Longitude = -0.10},
                new City() {Name = "Paris", JapaneseName = "パリ", Latitude = 48.52, Longitude = 2.22},
                new City() {Name = "Berlin", JapaneseName = "ベルリン", Latitude = 52.3, Longitude = 13.22},
                new City() {Name = c_cityName_Rome, JapaneseName = "ローマ", Latitude = 41.53, Longitude = 12.30},
                new City() {Name = "Honolulu", JapaneseName = "ホノルル", Latitude = 21.19, Longitude = -157.51}
            };

            // Twelve rows each for Tokyo and Rome, months in ascending order. After the stable
            // descending sort this source order settles ties, as with Rome's 31.0 in months 7 and
            // 8.
            m_cityMonthlyTemperatures = new List<CityMonthlyTemperature>
            {
                new CityMonthlyTemperature(c_cityName_Tokyo, 1, 9.8, 2.1), 
                new CityMonthlyTemperature(c_cityName_Tokyo, 2, 10.0, 2.4),
                new CityMonthlyTemperature(c_cityName_Tokyo, 3, 12.9, 5.1),
                new CityMonthlyTemperature(c_cityName_Tokyo, 4, 18.4, 10.5),
                new CityMonthlyTemperature(c_cityName_Tokyo, 5, 22.7, 15.1),
                new CityMonthlyTemperature(c_cityName_Tokyo, 6, 25.2, 18.9),
                new CityMonthlyTemperature(c_cityName_Tokyo, 7, 29.0, 22.5),
                new CityMonthlyTemperature(c_cityName_Tokyo, 8, 30.8, 24.2), 
                new CityMonthlyTemperature(c_cityName_Tokyo, 9, 26.8, 20.7),
                new CityMonthlyTemperature(c_cityName_Tokyo, 10, 21.6, 15.0),
                new CityMonthlyTemperature(c_cityName_Tokyo, 11, 16.7, 9.5),
                new CityMonthlyTemperature(c_cityName_Tokyo, 12, 12.3, 4.6),
                new CityMonthlyTemperature(c_cityName_Rome, 1, 12.0, 3.0), 
                new CityMonthlyTemperature(c_cityName_Rome, 2, 13.0, 4.0),
                new CityMonthlyTemperature(c_cityName_Rome, 3, 15.0, 5.0),
                new CityMonthlyTemperature(c_cityName_Rome, 4, 19.0, 7.0),
                new CityMonthlyTemperature(c_cityName_Rome, 5, 23.0, 12.0),
                new CityMonthlyTemperature(c_cityName_Rome, 6, 28.0, 15.0),
                new CityMonthlyTemperature(c_cityName_Rome, 7, 31.0, 18.0),
                new CityMonthlyTemperature(c_cityName_Rome, 8, 31.0, 18.0), 
                new CityMonthlyTemperature(c_cityName_Rome, 9, 28.0, 15.0),
                new CityMonthlyTemperature(c_cityName_Rome, 10, 22.0, 11.0),
                new CityMonthlyTemperature(c_cityName_Rome, 11, 17.0, 7.0),
                new CityMonthlyTemperature(c_cityName_Rome, 12, 13.0, 4.0)
            };
        }

        #endregion

        // "Select" 検索例
        public void Select(string cityName, double borderTemp)
        {
            // Cast on a sequence that already has this element type returns it unchanged, so this
            // is a plain filter, sort and anonymous projection, and nothing runs until the
            // foreach. For Tokyo at 25.0 it yields months 8, 7, 9 and 6 (30.8, 29.0, 26.8 and
            // 25.2).
            var maxTemps = from cityMonthlyTemperature in m_cityMonthlyTemperatures.Cast<CityMonthlyTemperature>()
                           where cityMonthlyTemperature.CityName == cityName && cityMonthlyTemperature.MaxTemp >= borderTemp
                           orderby cityMonthlyTemperature.MaxTemp descending
                           select new
                           {
                               CityName = cityMonthlyTemperature.CityName,
                               Month = cityMonthlyTemperature.Month,
                               MaxTemp = cityMonthlyTemperature.MaxTemp,
                               MinTemp = cityMonthlyTemperature.MinTemp
                           };

            Console.WriteLine("-------- Exapmle_LINQtoObjects");
            // {1:d2} pads the month to two digits and {2:n1} gives one decimal in the current
            // culture, so the first Tokyo line reads Tokyo[08] 30.8 - 24.2. Trim strips the
            // trailing blanks a name has when it comes from an NChar(10) column.
            foreach (var maxTemp in maxTemps)
                Console.WriteLine("{0}[{1:d2}] {2:n1} - {3:n1}", maxTemp.CityName.Trim(), maxTemp.Month, maxTemp.MaxTemp, maxTemp.MinTemp);
        }

        // "Select from" 検索例
        public void Select_from(string cityName, double borderTemp)
        {
            // The where on city.Name comes before the second from, so MonthlyTemperatures is read
            // only for matching cities, and a name with no city gives no rows. Only Tokyo has
            // monthly data here; at 25.0 it yields the same four months as Select, in the same
            // order.
            var results = from city in m_cities.Cast<City>()
                          where city.Name == cityName
                          from monthlyTemperature in city.MonthlyTemperatures.Cast<MonthlyTemperature>()
                          where monthlyTemperature.MaxTemp >= borderTemp
                          orderby monthlyTemperature.MaxTemp descending
                          select new
                          {
                              CityName = city.Name,
                              Month = monthlyTemperature.Month,
                              MaxTemp = monthlyTemperature.MaxTemp,
                              MinTemp = monthlyTemperature.MinTemp,
                          };

            Console.WriteLine("-------- Exapmle_LINQtoObjects:from");
            foreach (var result in results)
                Console.WriteLine("{0}[{1:d2}] {2:n1} - {3:n1}", result.CityName.Trim(), result.Month, result.MaxTemp, result.MinTemp);
        }

        // "Select select" 検索例
        public void Select_select(string cityName, double borderTemp)
        {
            // Projects into new CityMonthlyTemperature objects through the parameterless
            // constructor and an initializer, so the results have a named type but leave Id and
            // Mark null.
            var maxTemps = from cityMonthlyTemperature in m_cityMonthlyTemperatures.Cast<CityMonthlyTemperature>()
                           where cityMonthlyTemperature.CityName == cityName && cityMonthlyTemperature.MaxTemp >= borderTemp
                           orderby cityMonthlyTemperature.MaxTemp descending
                           select new CityMonthlyTemperature 
                           {
                               CityName = cityMonthlyTemperature.CityName,
                               Month = cityMonthlyTemperature.Month,
                               MaxTemp = cityMonthlyTemperature.MaxTemp,
                               MinTemp = cityMonthlyTemperature.MinTemp,
                           };
             
            Console.WriteLine("-------- Exapmle_LINQtoObjects:select");
            foreach (var maxTemp in maxTemps)
                Console.WriteLine("{0}[{1:d2}] {2:n1} - {3:n1}", maxTemp.CityName.Trim(), maxTemp.Month, maxTemp.MaxTemp, maxTemp.MinTemp);
        }

        // "Select group" 検索例
        public void Select_group(double borderTemp)
        {
            // GroupBy keeps the sorted order: groups come in order of each key's first row, and
            // rows inside a group stay sorted. At 28.0 the sorted rows are Rome 7 and 8 (31.0),
            // Tokyo 8 (30.8), Tokyo 7 (29.0), then Rome 6 and 9 (28.0). Rome therefore prints
            // first with months 7, 8, 6 and 9, followed by Tokyo with 8 and 7.
            var groups = from cityMonthlyTemperature in m_cityMonthlyTemperatures.Cast<CityMonthlyTemperature>()
                         where cityMonthlyTemperature.MaxTemp >= borderTemp
                         orderby cityMonthlyTemperature.MaxTemp descending
                         group cityMonthlyTemperature by cityMonthlyTemperature.CityName;

            Console.WriteLine("-------- Exapmle_LINQtoObjects:group");
            foreach (var cityMonthlyTemperatures in groups)
            {
                // A separator line opens each city's group.
                Console.WriteLine("--------");
                foreach (CityMonthlyTemperature cityMonthlyTemperature in cityMonthlyTemperatures)
                {
                    Console.WriteLine("{0}[{1:d2}] {2:n1} - {3:n1}", cityMonthlyTemperature.CityName.Trim(),
                                cityMonthlyTemperature.Month, cityMonthlyTemperature.MaxTemp, cityMonthlyTemperature.MinTemp);
                }
            }
        }

        // "join" 検索例
        public void Select_InnerJoin(string cityName, double borderTemp)
        {
            // The inner query filters and sorts first, and Join keeps the outer sequence's order,
            // so rows stay highest first. Each row pairs with every City whose Name equals its
            // CityName: a row with no match is dropped, and a duplicated city name would repeat
            // it. The output uses JapaneseName instead, e.g. 東京 for Tokyo.
            var citiesList = from cityMonthlyTemperature in
                                 (from cityMonthlyTemperature in m_cityMonthlyTemperatures.Cast<CityMonthlyTemperature>()
                                  where cityMonthlyTemperature.CityName == cityName && cityMonthlyTemperature.MaxTemp >= borderTemp
                                  orderby cityMonthlyTemperature.MaxTemp descending
                                  select cityMonthlyTemperature)
                             // 月別気温の CityName と都市の Name で結合する
                             join city in m_cities.Cast<City>() on cityMonthlyTemperature.CityName equals city.Name
                             select new
                             {
                                 CityName = city.JapaneseName,
                                 Month = cityMonthlyTemperature.Month,
                                 MaxTemp = cityMonthlyTemperature.MaxTemp,
                                 MinTemp = cityMonthlyTemperature.MinTemp,
                             };
            
             Console.WriteLine("-------- Exapmle_LINQtoObjects:InnerJoin");
             foreach (var cities in citiesList)
                 Console.WriteLine("{0}[{1:d2}] {2:n1} - {3:n1}", cities.CityName.Trim(), cities.Month, cities.MaxTemp, cities.MinTemp);
        }
    }
}
