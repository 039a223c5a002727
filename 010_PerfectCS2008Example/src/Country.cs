/*
 * A plain holder for a country name and its capital, each a property over a private field, filled
 * by the object-initializer example.
 */
namespace PerfectCS2008.Example
{
    public class Country
    {
        private string m_countryname;

        public string CountryName
        {
            get { return m_countryname; }
            set { m_countryname = value; }
        }

        private string m_capitalName;

        public string CapitalName
        {
            get { return m_capitalName; }
            set { m_capitalName = value; }
        }
    }
} 
