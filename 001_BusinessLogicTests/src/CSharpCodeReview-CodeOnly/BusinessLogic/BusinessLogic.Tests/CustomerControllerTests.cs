/*
 * Tests CustomerController by putting a Rhino Mocks repository into its static CustomerRepository
 * property, recording the expected repository calls, then replaying them while calling the
 * controller's static methods. Setup runs before each test, so every test gets a fresh mock.
 * CustomAssert compares customers field by field.
 */
using System;
using System.Collections.Generic;
using Rhino.Mocks;

using DataDriven;
using MbUnit.Framework;

namespace BusinessLogic.Tests
{
	/// <summary>
	/// Unit tests for the <see cref="CustomerController"/> class.
	/// </summary>
	[TestFixture]
	public class CustomerControllerTests
	{
		// local data
		private MockRepository m_Mocks = null;
		private ICustomerRepository m_CustomerRepos = null;
		private Customer m_MockedCustomer = null;

		public CustomerControllerTests()
		{
		}

		#region Unit Tests

		[SetUp]
		public void Setup()
		{
			m_Mocks = new MockRepository();
			m_CustomerRepos = m_Mocks.CreateMock<ICustomerRepository>();

			// The controller reads its repository from static state, so each test's mock replaces
			// the one before it.
			CustomerController.CustomerRepository = m_CustomerRepos;

			m_MockedCustomer = MockCustomer();
		}

		[TearDown]
		public void Teardown()
		{
			m_Mocks  = null;
		}
		#endregion

		#region GetCustomers Tests

		[Test]
		public void GetCustomers_Mocked_ReturnsList()
		{
			using (m_Mocks.Record())
			{
				// During playback the controller must call GetCustomers, and it receives a
				// one-item list holding the mocked customer.
				Expect.Call(m_CustomerRepos.GetCustomers()).Return(new List<Customer> { m_MockedCustomer });
			}

			using (m_Mocks.Playback())
			{
				List<Customer> customers = CustomerController.GetCustomers();

				Assert.IsNotNull(customers);
				Assert.AreEqual(1, customers.Count);

				// This checks equality as Customer defines it; the next call compares the four
				// fields one by one.
				Assert.AreEqual(m_MockedCustomer, customers[0]);
				CustomAssert.AreEqual(m_MockedCustomer, customers[0]);
			}
		}

		#endregion

		#region GetCustomer tests

		[Test]
		public void GetCustomer_Mocked_ReturnsCustomer()
		{
			using (m_Mocks.Record())
			{
				// The recorded return only applies when the controller passes "2134".
				Expect.Call(m_CustomerRepos.GetCustomer("2134")).Return(m_MockedCustomer);
			}

			using (m_Mocks.Playback())
			{
				Customer customer = CustomerController.GetCustomer("2134");

				Assert.IsNotNull(customer);
				Assert.AreEqual(m_MockedCustomer, customer);
			}
		}

		#endregion

		#region Private methods

		private Customer MockCustomer()
		{
			return new Customer { ContactName = "John Smith", CustomerID = "2134" };
		}

		#endregion
	}

	public class CustomAssert
	{
		public static void AreEqual(Customer expected, Customer actual)
		{
			// A null customer on either side throws here before any assertion runs.
			Assert.AreEqual(expected.CustomerID, actual.CustomerID);
			Assert.AreEqual(expected.ContactName, actual.ContactName);
			Assert.AreEqual(expected.CompanyName, actual.CompanyName);
			Assert.AreEqual(expected.Address, actual.Address);
		}
	}
}
