using System;
using System.Linq;
using System.Transactions;
using DataDriven;
using Xunit;

namespace Tests
{
    public class NorthwindTests
    {
        [Fact]
        public void LinqCustomerRepository_ReadsTheSeededCustomers()
        {
            var repository = new LinqCustomerRepository();

            var ids = repository.GetCustomers().ConvertAll(customer => customer.CustomerID);
            Assert.Contains("ALFKI", ids);
            Assert.Contains("BLAUS", ids);

            var around = repository.GetCustomer("AROUT");
            Assert.Equal("Around the Horn", around.CompanyName);
            Assert.Equal("Thomas Hardy", around.ContactName);
            Assert.Null(repository.GetCustomer("NONE"));
        }

        [Fact]
        public void NorthwindDataContext_SavesAnOrderWithItsDetail_AndRollsBackWithTheTransaction()
        {
            var order = new Order { OrderDate = DateTime.Now, CustomerID = "ALFKI" };
            var category = new Category { CategoryName = "Software", Description = "Tools" };
            using (new TransactionScope())
            {
                var context = new NorthwindDataContext();
                context.Categories.InsertOnSubmit(category);
                context.SubmitChanges();
                var product = new Product { ProductName = "Visual Studio 2008", UnitPrice = 1000 };
                category.Products.Add(product);
                context.SubmitChanges();

                new Order_Detail { Order = order, Product = product, UnitPrice = 123, Quantity = 2 };
                var other = new NorthwindDataContext();
                other.Orders.InsertOnSubmit(order);
                other.SubmitChanges();

                var read = new NorthwindDataContext();
                var detail = read.Order_Details.Where(line => line.OrderID == order.OrderID).Single();
                Assert.Equal(product.ProductID, detail.ProductID);
                Assert.Equal(2, detail.Quantity);
                Assert.Equal(category.CategoryID, read.Products.Where(p => p.ProductID == product.ProductID).Single().CategoryID);
                Assert.Equal("ALFKI", read.Orders.Where(o => o.OrderID == order.OrderID).Single().CustomerID);
                Assert.Equal(1, read.ExecuteCommand("DELETE FROM [Order Details] WHERE [OrderID] = {0}", order.OrderID));
            }

            var after = new NorthwindDataContext();
            Assert.False(after.Orders.Any(o => o.OrderID == order.OrderID));
            Assert.False(after.Categories.Any(c => c.CategoryID == category.CategoryID));
        }
    }
}
