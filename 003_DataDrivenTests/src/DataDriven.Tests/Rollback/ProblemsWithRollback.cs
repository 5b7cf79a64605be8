using MbUnit.Framework;
using System.Data.Linq;
using System.Linq;

namespace DataDriven.Tests.AlternativeRollback
{
    [TestFixture]
    public class ProblemsWithRollback
    {
        /// <summary>
        /// Only the rolled-back transaction around the test undoes the insert below; this fixture
        /// has no reseed step.
        /// </summary>
        [Test]
        [RollBack]
        public void InsertCategory()
        {
            NorthwindDataContext context = new NorthwindDataContext();

            // Displays count in table, which should be a constant (given that we are
            // using a rollback fixture, if the count changes, it means that items are not
            // being rolled back as expected
            int count = context.Categories.Count<Category>();
            System.Console.WriteLine("Count in table: " + count);

            // This insert should rollback
            Category category = TestHelper.InsertCategory();
            System.Console.WriteLine(category.CategoryID);
        }
    }

    [TestFixture]
    public class ProblemsWithRollback_RESEED
    {
        /// <summary>
        /// Set-up and tear-down run the same script, so each test starts and leaves from the same
        /// table state.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            // Reseed both the tables that we are using to check
            // for count.  This way we have a reliable count.
            NorthwindDataContext context = new NorthwindDataContext();
            // Relative path, resolved against the current directory, which the runner sets to the
            // test assembly's folder.
            string sql = System.IO.File.ReadAllText(@"AlternativeRollback/rollback.sql");
            context.ExecuteCommand(sql);
        }

        [TearDown]
        public void Teardown()
        {
            // Reseed both the tables that we are using to check
            // for count.  This way we have a reliable count.
            NorthwindDataContext context = new NorthwindDataContext();
            string sql = System.IO.File.ReadAllText(@"AlternativeRollback/rollback.sql");
            context.ExecuteCommand(sql);
        }

        /// <summary>
        /// Unlike InsertCategory this test is not marked RollBack; only the reseed script restores
        /// the table.
        /// </summary>
        [Test]
        public void InsertOrder()
        {
            NorthwindDataContext context = new NorthwindDataContext();

            // Displays count in table, which should be a constant (given that we are
            // using a rollback fixture, if the count changes, it means that items are not
            // being rolled back as expected
            int count = context.Orders.Count<Order>();
            System.Console.WriteLine("Count in database: " + count);

            // This insert should rollback
            Order order = TestHelper.InsertOrder();
            System.Console.WriteLine(order.OrderID);
        }
    }
}
