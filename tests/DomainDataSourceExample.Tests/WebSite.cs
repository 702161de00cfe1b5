/*
 * Test fixture that starts the web program under mono from its source folder, listening on a free
 * loopback port, and stops it on Dispose by sending the Enter its Main waits for. It also reads
 * the data file's customers once, so that tests can compare server replies against them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;

namespace DomainDataSourceExample.Tests
{
    /// <summary>
    /// The web project, started as its users start it, under Mono on a free port of this machine.
    /// </summary>
    public sealed class WebSite : IDisposable
    {
        private static readonly XNamespace Web = "http://schemas.datacontract.org/2004/07/DomainDataSourceExample.Web";
        private readonly Process process;

        public WebSite()
        {
            // Port 0 lets the system choose a free port. The listener is stopped at once so that
            // the web program can bind that port.
            TcpListener freePort = new TcpListener(IPAddress.Loopback, 0);
            freePort.Start();
            Address = "http://localhost:" + ((IPEndPoint)freePort.LocalEndpoint).Port + "/";
            freePort.Stop();
            // Turns the test output folder into the matching web project folder by swapping the
            // path segment. The program runs with that folder as working directory.
            string folder = AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "DomainDataSourceExample.Tests"), Path.Combine("src", "DomainDataSourceExample.Web"));
            DataFile = Path.Combine(folder, "App_Data", "Customers.xml");
            DataFileCustomers = CustomersIn(DataFile);
            process = Process.Start(new ProcessStartInfo("mono", "DomainDataSourceExample.Web.exe " + Address)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // Reads the Serving line that Main prints after listener.Start, so no test sends a
            // request before the server accepts it.
            process.StandardOutput.ReadLine();
        }

        public string Address { get; }

        public string DataFile { get; }

        public string[] DataFileCustomers { get; }

        /// <summary>
        /// The customers of a DataContractSerializer document, each as its CustomerID and CompanyName.
        /// </summary>
        public static string[] CustomersIn(string uri)
        {
            // Web is the namespace that DataContractSerializer derives from Customer's namespace.
            // XDocument.Load takes a file path as well as a URL, so this reads both the data file
            // and a live reply.
            return XDocument.Load(uri).Descendants(Web + "Customer")
                .Select(customer => customer.Element(Web + "CustomerID").Value + " " + customer.Element(Web + "CompanyName").Value)
                .ToArray();
        }

        public void Dispose()
        {
            // The empty line answers Main's ReadLine, so Main returns and the process exits.
            process.StandardInput.WriteLine();
            process.WaitForExit();
        }
    }
}
