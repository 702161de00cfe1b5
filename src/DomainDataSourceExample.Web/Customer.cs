/*
 * Data contract for one customer record: every property carries DataMember, so
 * DataContractSerializer reads and writes all eleven strings, both when NorthwindService loads the
 * data file and when Program writes the GetCustomers reply.
 */
using System.Runtime.Serialization;

namespace DomainDataSourceExample.Web
{
    /// <summary>
    /// A Northwind customer, as NorthwindService hands it to the client.
    /// </summary>
    [DataContract]
    public class Customer
    {
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string ContactName { get; set; }

        [DataMember]
        public string ContactTitle { get; set; }

        [DataMember]
        public string Country { get; set; }

        /// <summary>
        /// With no Order set, the serializer expects these elements in alphabetical order of their
        /// names.
        /// </summary>
        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string Fax { get; set; }

        [DataMember]
        public string Phone { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string Region { get; set; }
    }
}
