/*
 * Tests the LINQ customer repository against the Northwind database; each test is marked RollBack2
 * and inserts rows through TestHelper or deletes them with raw SQL before checking what is read
 * back.
 */
using System.Data.Linq;
using System.Linq;

using MbUnit.Framework;

namespace DataDriven.Tests.Rollback
{
    [TestFixture]
    public class LinqCustomerRepositoryTests
    {
        private LinqCustomerRepository m_CustomerRepository = null;

        /// <summary>
        /// A fresh repository per test keeps tests from sharing repository state.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            m_CustomerRepository = new LinqCustomerRepository();
        }

        [TearDown]
        public void TearDown()
        {
            m_CustomerRepository = null;
        }

        [RollBack2]
        [Test]
        public void GetCustomers_SingleCustomer_PopulatedList()
        {
            Customer customer = TestHelper.InsertCustomer();

            System.Collections.Generic.List<Customer> customers = m_CustomerRepository.GetCustomers();

            // Expects exactly one row, so it holds only if the Customers table has no other rows
            // when the test runs.
            Assert.AreEqual(1, customers.Count);
            Assert.AreEqual(customer.CustomerID, customers[0].CustomerID);
        }

        [RollBack2]
        [Test]
        public void GetCustomer_SingleCustomer_PopulatedCustomer()
        {
            Customer customer = TestHelper.InsertCustomer();

            Customer returnedcustomer = m_CustomerRepository.GetCustomer(customer.CustomerID);

            Assert.IsNotNull(returnedcustomer);
            Assert.AreEqual(customer.CustomerID, returnedcustomer.CustomerID);
        }

        [RollBack2]
        [Test]
        public void DeleteOrderDetails()
        {
            NorthwindDataContext db = new NorthwindDataContext();
            db.ExecuteCommand("DELETE FROM [Order Details]");

            var c = db.Order_Details;

            // Counts through LINQ after the raw DELETE, so the query sees the table as the command
            // left it.
            int rows = c.Select(c2 => c2).Count();

            Assert.AreEqual(0, rows);
        }
    }
}
