/*
 * Reads customers from Northwind, opening a new data context for every call. GetCustomer gives
 * null when no ID matches and throws when more than one does.
 */
using System.Collections.Generic;
using System.Linq;

namespace DataDriven
{
	public interface ICustomerRepository
	{
		List<Customer> GetCustomers();
		Customer GetCustomer(string id);
	}

	public class LinqCustomerRepository : ICustomerRepository
	{
		public List<Customer> GetCustomers()
		{
			return new NorthwindDataContext().Customers.ToList();
		}

		public Customer GetCustomer(string id)
		{
			return new NorthwindDataContext().Customers.Where(cust => cust.CustomerID == id).SingleOrDefault();
		}
	}
}
