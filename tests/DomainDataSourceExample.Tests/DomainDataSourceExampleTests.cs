/*
 * xUnit tests that share one WebSite fixture, the web program running as its own process. They
 * check the raw GetCustomers reply against the data file, the 500 and 404 answers, and the
 * client-side NorthwindContext: that a second load keeps each customer once, that RejectChanges
 * restores an edited value, and that Customer refuses invalid values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using DomainDataSourceExample.Web;
using Xunit;

namespace DomainDataSourceExample.Tests
{
    public class DomainDataSourceExampleTests : IClassFixture<WebSite>
    {
        private const string Service = "DomainDataSourceExample-Web-NorthwindService.svc";
        private readonly WebSite site;

        public DomainDataSourceExampleTests(WebSite site)
        {
            this.site = site;
        }

        [Fact]
        public void GetCustomersAnswersTheDataFilesCustomersAndFailsWithoutThem()
        {
            string getCustomers = site.Address + Service + "/GetCustomers";
            Assert.NotEmpty(site.DataFileCustomers);
            Assert.Equal(site.DataFileCustomers, WebSite.CustomersIn(getCustomers));

            // With the data file moved away NorthwindService throws and the server answers 500.
            // The finally moves it back so later tests on the shared fixture still find it, and
            // the last assert shows the file is read anew on each request.
            File.Move(site.DataFile, site.DataFile + ".moved");
            try
            {
                WebException failed = Assert.Throws<WebException>(() => WebSite.CustomersIn(getCustomers));
                Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)failed.Response).StatusCode);
            }
            finally
            {
                File.Move(site.DataFile + ".moved", site.DataFile);
            }
            Assert.Equal(site.DataFileCustomers, WebSite.CustomersIn(getCustomers));
        }

        [Fact]
        public void ServesTheTestPageAndAnswers404ForAnyOtherPath()
        {
            using (WebClient client = new WebClient())
            {
                Assert.Contains("ClientBin/DomainDataSourceExample.xap", client.DownloadString(site.Address + "DomainDataSourceExampleTestPage.html"));
                // None of these lies under wwwroot: the query name without its service prefix, the
                // data file and the program itself must all give 404.
                foreach (string path in new[] { "GetCustomers", "App_Data/Customers.xml", "DomainDataSourceExample.Web.exe" })
                {
                    WebException missing = Assert.Throws<WebException>(() => client.DownloadString(site.Address + path));
                    Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
                }
            }
        }

        [Fact]
        public void LoadingTwiceHoldsTheServicesCustomersOnceWithoutChanges()
        {
            NorthwindContext context = LoadedContext();
            // A second load of the same query. The assert below expects each customer exactly once
            // and in order, so entities already known by identity must not be added again.
            context.Load(context.GetCustomersQuery());

            // Compared as CustomerID plus CompanyName strings, the same form that
            // WebSite.CustomersIn gives for the data file.
            Assert.Equal(site.DataFileCustomers, context.Customers.Select(customer => customer.CustomerID + " " + customer.CompanyName));
            Assert.False(context.HasChanges);
        }

        [Fact]
        public void RejectChangesBringsBackTheLoadedCity()
        {
            NorthwindContext context = LoadedContext();
            Customer customer = context.Customers.First();
            string city = customer.City;

            // Any change to a loaded value makes the context report changes until RejectChanges
            // puts the loaded value back.
            customer.City = "Leipzig";
            Assert.True(context.HasChanges);

            context.RejectChanges();
            Assert.Equal(city, customer.City);
            Assert.False(context.HasChanges);
        }

        [Fact]
        public void CustomerRefusesAnInvalidValueAndKeepsItsOwn()
        {
            // This customer is built here, not loaded. Each refused assignment throws
            // ValidationException before the value is stored, so both properties keep the values
            // given at construction.
            Customer customer = new Customer { CompanyName = "Alfreds Futterkiste", Country = "Germany" };

            Assert.Throws<ValidationException>(() => customer.CompanyName = "");
            Assert.Throws<ValidationException>(() => customer.Country = "Federal Republic of Germany");
            Assert.Equal("Alfreds Futterkiste", customer.CompanyName);
            Assert.Equal("Germany", customer.Country);
        }

        /// <summary>
        /// Each test gets its own context, loaded once from the running site, so edits in one test
        /// cannot reach another. Only the server and its data file are shared.
        /// </summary>
        private NorthwindContext LoadedContext()
        {
            NorthwindContext context = new NorthwindContext(new Uri(site.Address + Service));
            context.Load(context.GetCustomersQuery());
            return context;
        }
    }
}
