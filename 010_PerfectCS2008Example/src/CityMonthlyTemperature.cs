/*
 * A record of one city's high and low temperature for one month. LINQ to SQL attributes map it
 * onto the dbo.Table_CityMonthlyTemperatures table, and the example classes also build it directly
 * in memory. Each Column attribute names its private field as Storage, so LINQ to SQL reads and
 * writes the fields while other code goes through the properties.
 */
using System.Data.Linq.Mapping;
using RalneNix;

namespace PerfectCS2008.Example
{
    /// <summary>
    /// 都市ごとの月別最高気温と最低気温テーブルの記録
    /// </summary>
    [Table(Name = "dbo.Table_CityMonthlyTemperatures")]
    public class CityMonthlyTemperature
    {
        private string m_id;

        /// <summary>
        /// Id is the only primary key and may not be null in the table, yet no constructor sets it,
        /// so rows built in memory leave it null.
        /// </summary>
        [Column(Storage = "m_id", DbType = "NChar(20) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
       
        private string m_cityName;

        [Column(Storage = "m_cityName", DbType = "NChar(10)")]
        public string CityName
        {
            get { return m_cityName; }
            set { m_cityName = value; }
        }

        private int m_month;

        /// <summary>
        /// The month is not range-checked; the examples use 1 to 12.
        /// </summary>
        [Column(Storage = "m_month", DbType = "Int")]
        public int Month
        {
            get { return m_month; }
            set { m_month = value; }
        }

        private double m_maxTemp;

        [Column(Storage = "m_maxTemp", DbType = "Float")]
        public double MaxTemp
        {
            get { return m_maxTemp; }
            set { m_maxTemp = value; }
        }

        private double m_minTemp;

        [Column(Storage = "m_minTemp", DbType = "Float")]
        public double MinTemp
        {
            get { return m_minTemp; }
            set { m_minTemp = value; }
        }

        private string m_mark;

        [Column(Storage = "m_mark", DbType = "NChar(10)")]
        public string Mark
        {
            get { return m_mark; }
            set { m_mark = value; }
        }
        
        public CityMonthlyTemperature()
        {
        }

        /// <summary>
        /// Chains to the five-value constructor with a null Mark.
        /// </summary>
        public CityMonthlyTemperature(string cityName, int month, double maxTemp, double minTemp)
            : this(cityName, month, maxTemp, minTemp, null)
        {
        }

        public CityMonthlyTemperature(string cityName, int month, double maxTemp, double minTemp, string mark)
        {
            this.CityName = cityName;
            this.Month = month;
            this.MaxTemp = maxTemp;
            this.MinTemp = minTemp;
            this.Mark = mark;
        }

        /// <summary>
        /// Passes Mark even when it is null, and leaves Id out.
        /// </summary>
        public void Trace()
        {
            ConsoleTrace.WriteValueList(this.CityName, this.Month, this.MaxTemp, this.MinTemp, this.Mark);
        }
    }
}
