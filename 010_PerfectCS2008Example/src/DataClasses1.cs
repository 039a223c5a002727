/*
 * Two LINQ to SQL data contexts. DataClasses1DataContext offers four constructors: two share one
 * static attribute-based mapping source and two take the caller's. DataContext_PerfectCS2008 uses
 * the base class's default mapping and exposes the temperature table as a public Table field.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace PerfectCS2008.Example
{
    public class DataClasses1DataContext : System.Data.Linq.DataContext
    {
        /// <summary>
        /// Created once for the type, so every context made through the first two constructors uses
        /// this same mapping source object.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        public DataClasses1DataContext(string connection) :
            base(connection, mappingSource)
        {
        }

        public DataClasses1DataContext(System.Data.IDbConnection connection) :
            base(connection, mappingSource)
        {
        }

        public DataClasses1DataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
            base(connection, mappingSource)
        {
        }

        public DataClasses1DataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
            base(connection, mappingSource)
        {
        }
    }

    internal class DataContext_PerfectCS2008 : System.Data.Linq.DataContext
    {
        public DataContext_PerfectCS2008(string connection) :
            base(connection)
        {
        }

        // データベースエンティティ関連
        public System.Data.Linq.Table<CityMonthlyTemperature> Table_CityMonthlyTemperatures;
    }
}
