/*
 * Creates Northwind rows through LINQ to SQL. Each helper opens its own data context, submits at
 * once and returns the entity so callers can read the keys it was given. The order helpers call
 * InsertProduct(InsertCategory()), so every order also creates a new category and product.
 * TestHelperTests checks each helper by reading the row back through a new context with Single,
 * which needs exactly one match. The database tests carry RollBack2. AreEqual compares Categories
 * field by field with MbUnit assertions.
 */
using System.Linq;
using MbUnit.Framework;
using MbUnit.Core.Exceptions;

namespace DataDriven.Tests
{
	internal static class TestHelper
	{
		/// <summary>
		/// Each call adds another "Software" category, so two calls in the same data leave the
		/// test's Single lookup with two matches.
		/// </summary>
		internal static Category InsertCategory()
		{
			Category category = new Category();
			category.CategoryName = "Software";
			category.Description = "All the latest Microsoft releases.";
 
			NorthwindDataContext context = new NorthwindDataContext();
			context.Categories.InsertOnSubmit(category);
            context.SubmitChanges();
 
			return category;
		}
 
		/// <summary>
		/// The product is saved first with no category. Its link to c is written by a second
		/// SubmitChanges, and the test checks that link through CategoryID.
		/// </summary>
		internal static Product InsertProduct(Category c)
		{
            NorthwindDataContext context = new NorthwindDataContext();
     
			Product product = new Product();
			product.ProductName = "Visual Studio 2008";
			product.UnitPrice = 1000;
         
			context.Products.InsertOnSubmit(product);
		    context.SubmitChanges();
            
			// c was saved through InsertCategory's context, so it is attached here before its
			// Products collection is changed.
			context.Categories.Attach(c);
			c.Products.Add(product);
	    	context.SubmitChanges();

			return product;
		}
 
		internal static Customer InsertCustomer()
		{
			Customer cust = new Customer();
			cust.CustomerID = "TEST1";
			cust.ContactName = "John Smith";
			cust.CompanyName = "Some Company";
 
			NorthwindDataContext context = new NorthwindDataContext();
			context.Customers.InsertOnSubmit(cust);
			context.SubmitChanges();
 
			return cust;
		}
 
		/// <summary>
		/// Only the order is queued. The detail is reached through its Order link, and the test
		/// expects a detail row for the order afterwards.
		/// </summary>
		internal static Order InsertOrder()
		{
			Order o = new Order();
			o.OrderDate = System.DateTime.Now;
			
			Order_Detail orderl = new Order_Detail();
			orderl.Order = o;
			orderl.Product = InsertProduct(InsertCategory());
			orderl.UnitPrice = 123;
			orderl.Quantity = 1;
 
			NorthwindDataContext context = new NorthwindDataContext();
			context.Orders.InsertOnSubmit(o);
 
			context.SubmitChanges();
 
			return o;
		}
 
		/// <summary>
		/// Unlike InsertOrder, this queues the detail explicitly. It attaches c so this context
		/// treats the customer as an existing row that the order refers to.
		/// </summary>
		internal static Order InsertOrderWithCustomer(Customer c)
		{
			Order o = new Order();
			o.Customer = c;
			o.OrderDate = System.DateTime.Now;
 
			Order_Detail orderl = new Order_Detail();
			orderl.Order = o;
			orderl.Product = InsertProduct(InsertCategory());
			orderl.UnitPrice = 123;
			orderl.Quantity = 1;
 
			NorthwindDataContext context = new NorthwindDataContext();
			context.Customers.Attach(c);
			context.Orders.InsertOnSubmit(o);
			context.Order_Details.InsertOnSubmit(orderl);
 
			context.SubmitChanges();
 
			return o;
		}

		/// <summary>
		/// Checks ID, name, description and picture in that order, and throws on the first field
		/// that differs.
		/// </summary>
		internal static void AreEqual(Category expected, Category actual)
		{
			Assert.AreEqual(expected.CategoryID, actual.CategoryID);
			Assert.AreEqual(expected.CategoryName, actual.CategoryName);
			Assert.AreEqual(expected.Description, actual.Description);
			Assert.AreEqual(expected.Picture, actual.Picture);
		}
	}

	/// <summary>
	/// Each test calls a helper and then queries through a separate new context, so the assertions
	/// see what was actually submitted and not objects cached by the helper.
	/// </summary>
	[TestFixture]
	public class TestHelperTests
	{
		[Test, RollBack2]
		public void InsertCategory_ValidCategoryObject_UpdatesDatabase()
		{
			Category expected = TestHelper.InsertCategory();

			NorthwindDataContext context = new NorthwindDataContext();
			Category actual = context.Categories
							.Where(cate => cate.CategoryName == "Software")
							.Single();

			Assert.IsNotNull(actual);
			Assert.AreEqual(expected.CategoryName, actual.CategoryName);
			Assert.AreEqual(expected.Description, actual.Description);
		}

		[Test, RollBack2]
		public void InsertProduct_ValidProductObject_UpdatesDatabase()
		{
			Category expectedCategory = TestHelper.InsertCategory();
			Product expected = TestHelper.InsertProduct(expectedCategory);

			NorthwindDataContext context = new NorthwindDataContext();
			Product result = context.Products
							.Where(prod => prod.ProductName == "Visual Studio 2008")
							.Single();

			Assert.IsNotNull(result);
			Assert.AreEqual(expectedCategory.CategoryID, result.CategoryID);
			Assert.AreEqual(expected.ProductName, result.ProductName);
		}

		[Test, RollBack2]
		public void InsertCustomer_ValidCustomerObject_UpdatesDatabase()
		{
			Customer expected = TestHelper.InsertCustomer();

			NorthwindDataContext context = new NorthwindDataContext();
			Customer result = context.Customers
								.Where(cust => cust.ContactName == "John Smith")
								.Single();

			Assert.AreEqual(expected.ContactName, result.ContactName);
			Assert.AreEqual(expected.CompanyName, result.CompanyName);
		}

		[Test, RollBack2]
		public void InsertOrder_ValidOrderObject_UpdatesDatabase()
		{
			Order expected = TestHelper.InsertOrder();

			NorthwindDataContext context = new NorthwindDataContext();
			// Select(orders => orders).Single() needs the whole Orders table to hold exactly one
			// order, not just the one inserted here.
			Order actual = context.Orders
						 .Select(orders => orders)
						 .Single();

			// The detail is found by the ID the database gave the order.
			Order_Detail result = context.Order_Details
							  .Where(oline => oline.OrderID == actual.OrderID)
							  .Single();

			Assert.AreEqual(expected.OrderID, actual.OrderID);
			Assert.AreEqual(actual.OrderID, result.OrderID);
		}

		[Test, RollBack2]
		public void InsertOrderWithCustomer_ValidOrderObject_UpdatesDatabase()
		{
			Customer expectedCustomer = TestHelper.InsertCustomer();

			Order expected = TestHelper.InsertOrderWithCustomer(expectedCustomer);

			NorthwindDataContext context = new NorthwindDataContext();
			Order actual = context.Orders
						 .Select(orders => orders)
						 .Single();

			Order_Detail result = context.Order_Details
							  .Where(oline => oline.OrderID == actual.OrderID)
							  .Single();

			Assert.AreEqual(expected.OrderID, actual.OrderID);
			Assert.AreEqual(actual.OrderID, result.OrderID);

			Assert.IsNotNull(actual.CustomerID);
			// Passes only if attaching the customer in InsertOrderWithCustomer stored its ID on
			// the order.
			Assert.AreEqual(expectedCustomer.CustomerID, actual.CustomerID);
		}

		[Test]
		public void CategoryAreEqual_TwoEqualCategories_Passes()
		{
			Category expected = new Category();
			// Picture is set on neither object, so only ID, name and description are chosen here.
			expected.CategoryID = 1;
			expected.CategoryName = "Category1";
			expected.Description = "This is a test category";

			Category actual = new Category();
			actual.CategoryID = 1;
			actual.CategoryName = "Category1";
			actual.Description = "This is a test category";

			TestHelper.AreEqual(expected, actual);
		}

		[Test, ExpectedException(typeof(NotEqualAssertionException))]
		public void CategoryAreEqual_TwoNotEqualCategories_ThrowsException()
		{
			Category expected = new Category();
			expected.CategoryID = 1;
			expected.CategoryName = "Category1";
			expected.Description = "This is a test category";

			Category actual = new Category();
			// Only CategoryID differs (1 against 2), so AreEqual's first assertion throws the
			// exception this test expects.
			actual.CategoryID = 2;
			actual.CategoryName = "Category1";
			actual.Description = "This is a test category";

			TestHelper.AreEqual(expected, actual);
		}
	}
}
