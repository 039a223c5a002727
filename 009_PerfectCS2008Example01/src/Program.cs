/*
 * Runs two demos in a fixed order: an in-memory query that prints the even numbers of a fixed
 * array, then a SQL Server read that fills a DataTable with every row of one table. It then waits
 * for input before exiting.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace PerfectCS_2008_Example01
{
    class Program
    {
        static void Main(string[] args)
        {
            Exapmle_LINQ_Collection exapmle_LINQ_Collection = new Exapmle_LINQ_Collection();
            exapmle_LINQ_Collection.Select01();

            Exapmle_LINQ_SqlDB exapmle_LINQ_SqlDB = new Exapmle_LINQ_SqlDB();
            exapmle_LINQ_SqlDB.SelectAdoNet();

            // Blocks until a line is entered, so the printed numbers stay visible.
            Console.ReadLine();
        }
    }

    public class Exapmle_LINQ_SqlDB
    {
        public Exapmle_LINQ_SqlDB()
        {
        }

        public void Select01()
        {

        }

        public void SelectAdoNet()
        {
            string strConnectionString = @"Server=localhost;User ID=sa;Password=<password>;Database=KnCustomerView;";
            // The using block disposes the connection, which closes it even if Open or Fill
            // throws.
            using (SqlConnection conn = new SqlConnection(strConnectionString))
            {

                conn.Open();


                string strTableName = "KnCustomerView_Products";
                DataTable table = new DataTable(strTableName);

                // Produces "select KnCustomerView_Products.* from KnCustomerView_Products",
                // reading every column and row.
                string strExecute = "select " + strTableName + ".*";
                strExecute += " from " + strTableName;

                SqlCommand command = new SqlCommand();
                command.Connection = conn;
                command.CommandType = CommandType.Text;
                command.CommandText = strExecute;

                SqlDataAdapter adt = new SqlDataAdapter();

                adt.SelectCommand = command;

                adt.Fill(table);
            }
        }
    }

    public class Exapmle_LINQ_Collection
    {
        private int[] m_numbers;

        public Exapmle_LINQ_Collection()
        {
            m_numbers = new int[] { 0, 1, 2, 3, 4, 5, 6 };
        }

        public void Select01()
        {
            // Keeps values whose remainder modulo 2 is zero, yielding 0, 2, 4, 6 once the loop
            // enumerates it.
            var number = from num in m_numbers
                         where num % 2 == 0
                         select num;

            foreach (var n in number)
                Console.Write("{0,1} ", n);
        }
    }
}
