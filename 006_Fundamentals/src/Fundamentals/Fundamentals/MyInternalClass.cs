/*
 * Builds a fixed customer name list; the type and method are internal, so only code in the same
 * assembly can use them.
 */
using System.Collections.Generic;

namespace Fundamentals
{
    internal class MyInternalClass
    {
        internal List<string> GetCustomerList()
        {
            // Each call returns a fresh list of five names in this order, so a caller changing it
            // does not affect later calls.
            List<string> customerList = new List<string>();
            customerList.Add("Bob");
            customerList.Add("John");
            customerList.Add("Scott");
            customerList.Add("Tim");
            customerList.Add("Jane");
            return customerList;
        }
    }
}
