/*
 * A fixture whose SqlRestoreInfo gives a connection to master, the Northwind database name and a
 * backup file. The test's RestoreDatabaseFirst and RestoreDatabaseAfter attributes schedule a
 * restore from that backup before and after it runs. The test reads Order Details and prints the
 * first two columns of each row. RestoreDatabaseAfterAttribute only hands TestSchedule.AfterTest
 * to its base.
 */
using System;
using MbUnit.Framework;

using System.Data.SqlClient;

namespace DataDriven.Tests.RestoreDatabase
{
	[TestFixture]
    [SqlRestoreInfo("Data Source=.;Initial Catalog=Master;Integrated Security=True",
        "Northwind",
        @"D:\Northwind.bak")]
    public class RestoreDatbaseTests
    {
		/// <summary>
		/// Targets Northwind, the database named in SqlRestoreInfo, while the restore itself
		/// connects through master.
		/// </summary>
		private string connectionString = @"Data Source=.;Initial Catalog=Northwind;Integrated Security=True";

        [RestoreDatabaseAfter, Test, RestoreDatabaseFirst]
        public void GetOrders()
        {
            String sql = "SELECT * FROM dbo.[Order Details];";
            String removeOne = "SELECT * FROM dbo.[Order Details];";

            using (SqlConnection nConnection = new SqlConnection(connectionString))
            {
                SqlCommand nSqlCommand = new SqlCommand(sql, nConnection);
                SqlCommand nOtherCommand = new SqlCommand(removeOne, nConnection);

                nConnection.Open();
                nSqlCommand.ExecuteNonQuery();

                // The same query runs again, this time as a reader, after the ExecuteNonQuery call
                // above.
                SqlDataReader dr = nSqlCommand.ExecuteReader();
                try
                {
                    while (dr.Read())
                    {
						// Columns are read by position, so the result must have at least two
						// columns.
						Console.WriteLine(String.Format("{0}, {1}", dr[0], dr[1]));
                    }
                }
                finally
                {
                    // Always call Close when done reading.
                    dr.Close();
                }
            }
        }

    }
	public class RestoreDatabaseAfterAttribute : RestoreDatabaseAttribute
	{
		/// <summary>
		/// Differs from its base only in the schedule, which runs the restore after the test.
		/// </summary>
		public RestoreDatabaseAfterAttribute()
			: base(TestSchedule.AfterTest)
		{
		}
	}
}
