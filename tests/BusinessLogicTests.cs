/*
 * Checks that CustomerController, through its default repository, finds customer ALFKI both in the
 * full list and by lookup.
 */
using BusinessLogic;
using Xunit;

namespace Tests
{
    public class BusinessLogicTests
    {
        [Fact]
        public void CustomerController_HandsOutTheCustomersOfTheDatabase()
        {
            Assert.Contains(CustomerController.GetCustomers(), customer => customer.CustomerID == "ALFKI");
            Assert.Equal("Maria Anders", CustomerController.GetCustomer("ALFKI").ContactName);
        }
    }
}
