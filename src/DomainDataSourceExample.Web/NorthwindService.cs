/*
 * Reads the customer list from App_Data/Customers.xml under the program's base folder anew on each
 * GetCustomers call; a missing or unreadable file makes the call throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace DomainDataSourceExample.Web
{
    /// <summary>
    /// The Northwind domain service: its customers are kept in App_Data\Customers.xml.
    /// </summary>
    public class NorthwindService
    {
        public List<Customer> GetCustomers()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Customers.xml");
            using (FileStream stream = File.OpenRead(path))
            {
                return (List<Customer>)new DataContractSerializer(typeof(List<Customer>)).ReadObject(stream);
            }
        }
    }
}
