/*
 * Checks a LINQ customer repository against an embedded XML file: each Customer element is
 * deserialised into a TestCustomer, the same ID is fetched from the repository, and four fields
 * are compared.
 */
using MbUnit.Framework;
using System;
using System.Xml.Serialization;

namespace DataDriven.Tests.DataFixture
{
    [DataFixture]
    [ResourceXmlDataProvider(typeof(DataFixtureUnitTests),
        "DataDriven.Tests.DataFixture.Northwind.xml", "Northwind")]
    public class LinqCustomersTests
    {
        [ForEachTest("Customer", DataType = typeof(TestCustomer))]
        public void GetCustomer_ValuesFromXML_CustomersMatch(TestCustomer node)
        {
            string customerID = node.CustomerID;
            
            // Writes to output so the CustomerID being tested is displayed in the results
            Console.WriteLine("CustomerID being tested: " + customerID);

            LinqCustomerRepository cr = new LinqCustomerRepository();
            Customer c = cr.GetCustomer(customerID);

            // Each field has its own message, so a failure names the column that differs;
            // CustomerID is only used for the lookup and is not compared.
            Assert.AreEqual(c.CompanyName, node.CompanyName, "CompanyName not correct");
            Assert.AreEqual(c.ContactName, node.ContactName, "ContactName not correct");
            Assert.AreEqual(c.ContactTitle, node.ContactTitle, "ContactTitle not correct");
            Assert.AreEqual(c.Address, node.Address, "Address not correct");
        }
    }

    /// <summary>
    /// Mirrors the XML Customer element, with each field mapped to a same-named child element
    /// rather than to an attribute as in Data.
    /// </summary>
    [XmlRoot("Customer")]
    public class TestCustomer
    {
        [XmlElement("CustomerID")] 
        public string CustomerID;
        [XmlElement("CompanyName")] 
        public string CompanyName;
        [XmlElement("ContactName")] 
        public string ContactName;
        [XmlElement("ContactTitle")] 
        public string ContactTitle;
        [XmlElement("Address")] 
        public string Address;

        public override string ToString()
        {
            // Returns the CustomerID as the row's display text.
            return String.Format(CustomerID);
        }
    }
}
