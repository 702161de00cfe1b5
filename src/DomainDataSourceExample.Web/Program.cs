/*
 * Serves a small site with HttpListener. A background thread takes one request at a time and hands
 * the path below the listening address to Answer, which writes the customer list as
 * DataContractSerializer XML, copies a file from wwwroot, or answers 404. An exception while
 * answering becomes a 500. The main thread only waits for Enter, and since the serving thread is a
 * background one, returning from Main ends the process.
 */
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
    /// Hosts the site: NorthwindService's GetCustomers query and the files in the wwwroot folder beside this program.
    /// </summary>
    public static class Program
    {
        private const string GetCustomersPath = "DomainDataSourceExample-Web-NorthwindService.svc/GetCustomers";

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:8080/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.IgnoreWriteExceptions = true;
            listener.Start();
            int basePathLength = new Uri(address).AbsolutePath.Length;
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    try
                    {
                        Answer(context.Request.Url.AbsolutePath.Substring(basePathLength), context.Response);
                    }
                    catch (Exception)
                    {
                        // The tests expect this 500 when the data file cannot be read.
                        context.Response.StatusCode = 500;
                        context.Response.Close();
                    }
                }
            }) { IsBackground = true }.Start();

            Console.WriteLine("Serving " + address + "DomainDataSourceExampleTestPage.html; press Enter to stop.");
            Console.ReadLine();
        }

        private static void Answer(string path, HttpListenerResponse response)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory + "wwwroot" + Path.DirectorySeparatorChar;
            // The path is resolved to a full path, so the StartsWith test below accepts only files
            // that end up under wwwroot.
            string file = Path.GetFullPath(root + path);
            // An exact, case-sensitive match: the bare GetCustomers, or any other spelling, falls
            // through to the file lookup and gets 404.
            if (path == GetCustomersPath)
            {
                response.ContentType = "application/xml";
                // Written with the same serializer type that NorthwindService reads with, so the
                // reply has the same shape as the data file.
                new DataContractSerializer(typeof(List<Customer>)).WriteObject(response.OutputStream, new NorthwindService().GetCustomers());
            }
            else if (file.StartsWith(root, StringComparison.Ordinal) && File.Exists(file))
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
            // Close ends the response on each branch, including the 404, whose body stays empty.
            response.Close();
        }
    }
}
