/*
 * Runs DssHost.exe under mono as a separate process for the RenmeLin contract and probes it over
 * HTTP. It checks that GET at /renmelin returns a WebCamState whose LastFrameUpdate keeps
 * advancing, that an unknown path answers NotFound, and that the host's console reports the
 * service start and the robot's insertion. Get turns HTTP errors into a status name so that
 * polling loops keep going instead of throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Dss.Hosting;
using Microsoft.Robotics.Services.WebCam;
using Xunit;

namespace Tests
{
    public class HostTests
    {
        /// <summary>
        /// Returns the body on success, the status code's name (such as "NotFound") for an HTTP
        /// error reply, and null when no response came at all, for example while the host is not
        /// yet listening.
        /// </summary>
        static string Get(string url)
        {
            try
            {
                WebClient client = new WebClient();
                client.Proxy = null;
                return client.DownloadString(url);
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                return response == null ? null : response.StatusCode.ToString();
            }
        }

        /// <summary>
        /// The time in the state's XML; default when the reply is not the state.
        /// </summary>
        static DateTime LastFrameUpdate(string xml)
        {
            // Before the service is up, the reply is null or a status name, and neither starts
            // with "<". Either way the poll sees the default time and keeps waiting.
            if (xml == null || !xml.StartsWith("<")) return default(DateTime);
            return ((WebCamState)W3C.Xml.XmlText.FromXml(xml, typeof(WebCamState))).LastFrameUpdate;
        }

        [Fact]
        public void TheHostStartsRenmeLinAndAnswersGetWithItsState()
        {
            // Binding port 0 lets the system pick a free port. The listener is stopped at once so
            // the host can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ProcessStartInfo start = new ProcessStartInfo("mono", "DssHost.exe /p:" + port + " /contract:" + NormeNo.RenmeLin.Proxy.Contract.Identifier);
            // The build folder, not the test runner's shadow copy.
            start.WorkingDirectory = Path.GetDirectoryName(new Uri(typeof(DssNode).Assembly.CodeBase).LocalPath);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            StringBuilder output = new StringBuilder();
            Process host = Process.Start(start);
            // Lines arrive on another thread while the test reads the buffer, so both sides lock
            // on output.
            host.OutputDataReceived += delegate(object sender, DataReceivedEventArgs line) { lock (output) output.AppendLine(line.Data); };
            host.BeginOutputReadLine();
            try
            {
                string url = "http://127.0.0.1:" + port + "/renmelin";
                string first = null;
                string later = null;
                // The first wait needs a parsed state with a set time, meaning at least one frame
                // has been taken. The second wait needs a later time, which shows that frames keep
                // coming.
                Wait.Until(delegate { first = Get(url); return LastFrameUpdate(first) != default(DateTime); });
                Wait.Until(delegate { later = Get(url); return LastFrameUpdate(later) > LastFrameUpdate(first); });

                Assert.Equal("NotFound", Get("http://127.0.0.1:" + port + "/nothing"));
                lock (output)
                {
                    Assert.Contains("Service started: " + NormeNo.RenmeLin.Proxy.Contract.Identifier + " at /renmelin", output.ToString());
                    Assert.Contains("Simulation: insert LegoNXTTribot LegoNXTMotorBase", output.ToString());
                }
            }
            finally
            {
                // Runs in finally so that a failed assertion does not leave the host process
                // holding the port.
                host.Kill();
            }
        }
    }
}
