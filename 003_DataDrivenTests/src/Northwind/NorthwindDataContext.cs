/*
 * Entity classes for the Northwind tables, and the context that exposes each table as a queryable
 * Table property. The context's Table properties also decide which classes enter the entity model,
 * so a new table needs a property here. Category and Order create their child lists once and offer
 * no setter for them. Assigning Order_Detail.Order adds the line to that order's list, which keeps
 * both sides linked in memory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Linq;
using Microsoft.EntityFrameworkCore;

namespace DataDriven
{
	/// <summary>
	/// The Northwind database, on PostgreSQL. The connection string is the setting
	/// NORTHWIND_CONNECTION, by default the northwind database on localhost.
	/// </summary>
	public class NorthwindDataContext : DataContext
	{
		public const string DefaultConnection = "Host=localhost;Database=northwind;Username=northwind;Password=northwind";

		/// <summary>
		/// The default applies only when the variable is unset, since ?? replaces only null.
		/// </summary>
		public NorthwindDataContext()
			: base(Environment.GetEnvironmentVariable("NORTHWIND_CONNECTION") ?? DefaultConnection)
		{
		}

		/// <summary>
		/// Each read calls GetTable, which builds a new Table object over the context's one entity
		/// set.
		/// </summary>
		public Table<Customer> Customers { get { return GetTable<Customer>(); } }
		public Table<Category> Categories { get { return GetTable<Category>(); } }
		public Table<Product> Products { get { return GetTable<Product>(); } }
		public Table<Order> Orders { get { return GetTable<Order>(); } }
		public Table<Order_Detail> Order_Details { get { return GetTable<Order_Detail>(); } }
	}

	[Table("Customers")]
	public class Customer
	{
		public string CustomerID { get; set; }
		public string CompanyName { get; set; }
		public string ContactName { get; set; }
		public string ContactTitle { get; set; }
		public string Address { get; set; }
	}

	[Table("Categories")]
	public class Category
	{
		private readonly List<Product> m_Products = new List<Product>();

		public int CategoryID { get; set; }
		public string CategoryName { get; set; }
		public string Description { get; set; }
		public byte[] Picture { get; set; }
		public List<Product> Products { get { return m_Products; } }
	}

	[Table("Products")]
	public class Product
	{
		public int ProductID { get; set; }
		public string ProductName { get; set; }
		public decimal? UnitPrice { get; set; }
		public int? CategoryID { get; set; }
	}

	[Table("Orders")]
	public class Order
	{
		private readonly List<Order_Detail> m_Order_Details = new List<Order_Detail>();

		public int OrderID { get; set; }
		/// <summary>
		/// Fixes the column type, so the date maps to timestamp without time zone whatever type
		/// Npgsql would pick for a DateTime.
		/// </summary>
		[Column(TypeName = "timestamp without time zone")]
		public DateTime? OrderDate { get; set; }
		public string CustomerID { get; set; }
		public Customer Customer { get; set; }
		public List<Order_Detail> Order_Details { get { return m_Order_Details; } }
	}

	/// <summary>
	/// Keyed by order and product together, so an order holds at most one line per product.
	/// </summary>
	[Table("Order Details"), PrimaryKey("OrderID", "ProductID")]
	public class Order_Detail
	{
		private Order m_Order;

		public int OrderID { get; set; }
		public int ProductID { get; set; }
		public Product Product { get; set; }
		public decimal UnitPrice { get; set; }
		public short Quantity { get; set; }

		/// <summary>The order; setting it adds this line to the order's details, as LINQ to SQL's associations do.</summary>
		public Order Order
		{
			get { return m_Order; }
			set
			{
				m_Order = value;
				// The Contains check, by reference, keeps a repeated assignment of the same order
				// from adding the line twice.
				if (value != null && !value.Order_Details.Contains(this))
					value.Order_Details.Add(this);
			}
		}
	}
}
