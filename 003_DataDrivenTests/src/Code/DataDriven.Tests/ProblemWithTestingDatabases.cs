/*
 * Runs tests directly against the Northwind database, each through its own new data context, and
 * deletes nothing afterwards. The rows one test writes stay for the next test and the next run.
 * The update and company-lookup tests find their row by the "Test" ID or the "Fake Company" name
 * written by the insert test, so they depend on which tests have already run and in what order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MbUnit.Framework;

namespace DataDriven.Tests
{
	[TestFixture]
	public class ProblemWithTestingDatabases
	{

		[Test]
		public void GetCustomers_SingleCustomer_PopulatedList()
		{
			Customer expected = TestHelper.InsertCustomer();
			LinqCustomerRepository repo = new LinqCustomerRepository();

			List<Customer> result = repo.GetCustomers();

			// Passes only if GetCustomers returns just the row inserted here, so a TEST1 row or
			// any other customer already stored breaks the count.
			Assert.AreEqual(1, result.Count);
			Assert.AreEqual(expected.CustomerID, result[0].CustomerID);
		}

		[Test]
		public void InsertCustomer_ValidCustomerObject_UpdatesDatabase()
		{
			Customer testObject = new Customer();
			testObject.CustomerID = "Test";
			testObject.CompanyName = "Fake Company";
			testObject.ContactName = "Fake Employee";

			NorthwindDataContext context = new NorthwindDataContext();
			context.Customers.InsertOnSubmit(testObject);
			context.SubmitChanges();

			// Single throws unless exactly one customer has ID "Test".
			Customer result = context.Customers
								.Where(cust => cust.CustomerID == "Test")
								.Single();

			Assert.AreEqual(testObject.ContactName, result.ContactName);
			Assert.AreEqual(testObject.CompanyName, result.CompanyName);
		}

		[Test]
		public void UpdateCustomer_ValidCustomerObject_UpdatesDatabase()
		{
			NorthwindDataContext context = new NorthwindDataContext();

			Customer insertObj = context.Customers
								.Where(cust => cust.CustomerID == "Test")
								.Single();
			// After this is saved, the lookup for "Fake Company" below finds no row and its Single
			// throws.
			insertObj.CompanyName = "Updated Fake Company";
			context.SubmitChanges();

			Customer result = context.Customers
								.Where(cust => cust.CustomerID == "Test")
								.Single();


			Assert.AreEqual(insertObj.CompanyName, result.CompanyName);
		}
		[Test]
		public void GetCustomerByCompany_ValidCustomerObject_UpdatesDatabase()
		{
			NorthwindDataContext context = new NorthwindDataContext();

			// Depends on the "Test" row still carrying the company name from the insert test, and
			// not the updated one.
			Customer result = context.Customers
								.Where(cust => cust.CompanyName == "Fake Company")
								.Single();

			Assert.AreEqual("Test", result.CustomerID);
		}

	}
}
