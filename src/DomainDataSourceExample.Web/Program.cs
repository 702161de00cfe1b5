using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using System.Web;

namespace DomainDataSourceExample.Web
{
    /// <summary>
    /// Hosts the site: NorthwindService's GetCustomers query and the files beside this program.
    /// </summary>
    public static class Program
    {
        private const string GetCustomersPath = "DomainDataSourceExample-Web-NorthwindService.svc/GetCustomers";

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:8080/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            int basePathLength = new Uri(address).AbsolutePath.Length;
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    Answer(context.Request.Url.AbsolutePath.Substring(basePathLength), context.Response);
                }
            }) { IsBackground = true }.Start();

            Console.WriteLine("Serving " + address + "DomainDataSourceExampleTestPage.html; press Enter to stop.");
            Console.ReadLine();
        }

        private static void Answer(string path, HttpListenerResponse response)
        {
            string file = AppDomain.CurrentDomain.BaseDirectory + path;
            if (path == GetCustomersPath)
            {
                response.ContentType = "application/xml";
                new DataContractSerializer(typeof(List<Customer>)).WriteObject(response.OutputStream, new NorthwindService().GetCustomers());
            }
            else if (File.Exists(file))
            {
                response.ContentType = MimeMapping.GetMimeMapping(file);
                using (FileStream stream = File.OpenRead(file))
                {
                    stream.CopyTo(response.OutputStream);
                }
            }
            else
            {
                response.StatusCode = 404;
            }
            response.Close();
        }
    }
}
