// Stand-in for the service runtime's host program. Usage:
//   mono DssHost.exe /p:PORT /contract:CONTRACT [/contract:CONTRACT ...]
// It loads the assemblies of its own folder, starts the services of the given contracts, prints
// the services that run, and answers HTTP GET on 127.0.0.1:PORT for a service path with that
// service's HttpGet reply as XML, until it is stopped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Hosting;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;

namespace DssHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 50000;
            List<string> contracts = new List<string>();
            foreach (string arg in args)
            {
                if (arg.StartsWith("/p:")) port = int.Parse(arg.Substring(3));
                else if (arg.StartsWith("/contract:")) contracts.Add(arg.Substring(10));
                else
                {
                    Console.WriteLine("Usage: DssHost.exe /p:PORT /contract:CONTRACT [/contract:CONTRACT ...]");
                    return 1;
                }
            }

            DssNode node = new DssNode();
            node.LoadFolder(AppDomain.CurrentDomain.BaseDirectory);
            foreach (string contract in contracts)
            {
                try
                {
                    node.StartService(new ServiceInfoType(contract));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Could not start {0}: {1}", contract, ex.Message);
                }
            }
            foreach (DsspServiceBase service in node.Services)
                Console.WriteLine("Service started: {0} at {1}", service.ServiceInfo.Contract, service.ServiceInfo.Service);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:{0}/", port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Answer(node, context); });
            }
        }

        static void Answer(DssNode node, HttpListenerContext context)
        {
            HttpStatusCode status = HttpStatusCode.NotFound;
            string text = "No service at " + context.Request.Url.AbsolutePath;
            DsspServiceBase service = node.Find(context.Request.Url.AbsolutePath.TrimEnd('/'));
            // Only GET reaches a service here. Any other method gets the not-found text, even for
            // a known path, whereas the runtime's host passes POST on to the service's HttpPost
            // operation.
            if (service != null && context.Request.HttpMethod == "GET")
            {
                object reply = Ask(service, new HttpGet(), 10000);
                HttpResponseType response = reply as HttpResponseType;
                Fault fault = reply as Fault;
                status = response != null ? response.StatusCode : HttpStatusCode.InternalServerError;
                text = response != null ? W3C.Xml.XmlText.ToXml(response.Body) : fault != null ? fault.Reason : "No reply";
            }
            byte[] body = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = status == HttpStatusCode.OK ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Posts the operation to the service and waits for its reply, or null after the time-out.
        /// </summary>
        static object Ask(DsspServiceBase service, DsspOperation operation, int milliseconds)
        {
            object reply = null;
            ManualResetEvent replied = new ManualResetEvent(false);
            CcrRuntime.ReceiveOnce(operation.ResponsePortObject, delegate(object item)
            {
                reply = item;
                replied.Set();
            });
            service.MainPort.PostUnknownType(operation);
            replied.WaitOne(milliseconds);
            return reply;
        }
    }
}
