/*
 * Starts the sample site under a local web server script on a free port. It fetches the root page
 * with a modern browser agent and checks that the response holds the menu's escaped style and
 * markup and its init script.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Samples.Tests
{
    public class SampleSiteTests
    {
        [Fact]
        public void Root_ServesTheMenuUnderXsp4()
        {
            string site = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
            // Binding to port 0 lets the system choose a free port. The listener is then stopped
            // so that the server can bind the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var start = new ProcessStartInfo("bash", $"../stubs/xsp4.sh --address 127.0.0.1 --port {port} --nonstop")
            {
                WorkingDirectory = site,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using Process server = Process.Start(start);
            try
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(120) };
                client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
                string html = null;
                // Retries every 500 ms while the server starts up, for at most 60 failed attempts
                // (about 30 seconds) and only while the process is alive. After that, the
                // exception escapes and fails the test.
                for (int attempt = 0; html == null; attempt++)
                {
                    try
                    {
                        // .Result wraps any request failure in an AggregateException, which is the
                        // type the filter catches.
                        html = client.GetStringAsync($"http://127.0.0.1:{port}/").Result;
                    }
                    catch (AggregateException) when (attempt < 60 && !server.HasExited)
                    {
                        Thread.Sleep(500);
                    }
                }

                // IncludeScript: the style sheet and markup come as escaped document.write strings
                // beside the shared client script.
                Assert.Contains("document.write(\"<style type=\\\"text/css\\\">", html);
                Assert.Contains(".SampleMenuMenuBar{", html);
                Assert.Contains(">Contents<", html);
                Assert.Contains("function SampleMenuMenuBarInit()", html);
            }
            finally
            {
                // Kill(true) ends the whole process tree, since the server runs as a child of
                // bash.
                server.Kill(true);
            }
        }
    }
}
