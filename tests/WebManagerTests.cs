/*
 * Checks WebManager's update check and download against a local HTTP listener that every request
 * reaches through the process-wide default proxies. The constructor starts the listener, starts
 * the accept loop and installs the proxies. Dispose stops the listener, puts back the earlier
 * proxies, and deletes and reloads the configuration that the update check writes. Each test
 * instance gets its own listener and proxy settings, so nothing carries over between tests.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Sytemex.V1.Base;
using Sytemex.V1.Domain;
using Xunit;

namespace Sytemex.V1.Tests
{
    /// <summary>
    /// The vendor's update server is not rebuilt: a listener on the loopback address answers
    /// whatever host a request names, and the proxy settings point at it.
    /// </summary>
    public class WebManagerTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system pick a free port, which is read back from LocalEndpoint
        /// once the listener has started.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly IWebProxy httpClientProxy = HttpClient.DefaultProxy;
        private readonly IWebProxy webRequestProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// A fresh setup file name for each test instance, so a downloaded file does not clash with
        /// another test's.
        /// </summary>
        private readonly string setup = "setup-" + Guid.NewGuid().ToString("N") + ".exe";
        /// <summary>
        /// 70000 bytes, the size the download test expects on disk.
        /// </summary>
        private readonly byte[] download = Encoding.ASCII.GetBytes(new string('x', 70000));

        public WebManagerTests()
        {
            listener.Start();
            Task.Run(Serve);
            UseProxy(((IPEndPoint)listener.LocalEndpoint).Port);
        }

        public void Dispose()
        {
            listener.Stop();
            HttpClient.DefaultProxy = httpClientProxy;
            WebRequest.DefaultWebProxy = webRequestProxy;
            // The update check stores lastCheckDate in the configuration file, so it is removed
            // and Config reloaded to keep the saved date out of other tests.
            File.Delete(Config.getCfgFileName());
            Config.Reload();
        }

        private static void UseProxy(int port)
        {
            var proxy = new WebProxy("http://127.0.0.1:" + port);
            HttpClient.DefaultProxy = proxy;
            WebRequest.DefaultWebProxy = proxy;
        }

        private async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                // Once the listener is stopped, the pending accept throws and the loop ends.
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(client));
            }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string request = reader.ReadLine();
                // Reads and discards the request headers up to the blank line that ends them.
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                byte[] body = request.Contains("/ver.xml")
                    ? Encoding.UTF8.GetBytes("<burningstudio><version>2.1.0.0</version><distr_path>http://burningstudio.vendorsite.example/" + setup + "</distr_path></burningstudio>")
                    : download;
                // Connection: close with an exact Content-Length lets the client read the whole
                // body before the socket closes.
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        private static WebManager Manager(string version)
        {
            return new WebManager(new AssemblyName("Sytemex.V1") { Version = new Version(version) });
        }

        [Fact]
        public void ChecksForUpdatesAndDownloadsTheNewVersion()
        {
            var web = Manager("2.0.0.0");
            Assert.Equal(UpdateCheckStatus.NeedUpdate, web.CheckUpdates());
            Assert.Equal(new Version(2, 1, 0, 0), web.NewExeVersion);
            Assert.Equal(DateTime.Today, Config.Instance.lastCheckDate.Date);

            Assert.True(web.DownloadNewVersion());
            Assert.Equal(download.Length, new FileInfo(web.DownloadLocation).Length);
            File.Delete(web.DownloadLocation);

            Assert.Equal(UpdateCheckStatus.YourVersionActual, Manager("2.1.0.0").CheckUpdates());
        }

        [Fact]
        public void AnUnreachableServerIsAnError()
        {
            // The proxies still point at the now-closed port, so the check fails, records the
            // exception, and the download also fails.
            listener.Stop();
            var web = Manager("2.0.0.0");
            Assert.Equal(UpdateCheckStatus.Error, web.CheckUpdates());
            Assert.NotNull(web.LastException);
            Assert.False(web.DownloadNewVersion());
        }
    }
}
