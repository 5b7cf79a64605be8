using System.Collections.Generic;
using DataDriven;

namespace BusinessLogic
{
	/// <summary>
	/// Hands out the customers of its repository, by default the Northwind database.
	/// </summary>
	public static class CustomerController
	{
		private static ICustomerRepository m_CustomerRepository = new LinqCustomerRepository();

		public static ICustomerRepository CustomerRepository
		{
			get { return m_CustomerRepository; }
			set { m_CustomerRepository = value; }
		}

		public static List<Customer> GetCustomers()
		{
			return m_CustomerRepository.GetCustomers();
		}

		public static Customer GetCustomer(string id)
		{
			return m_CustomerRepository.GetCustomer(id);
		}
	}
}
