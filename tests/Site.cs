/*
 * Runs the test site for all tests in the "site" collection. The constructor walks up from the
 * test output directory until it finds serve.sh, takes a free port, starts the script and polls
 * until a static page answers. Get and PostBack share one HttpClient, whose cookie container keeps
 * the session across every request, and which doesn't follow redirects, so tests can read 302
 * responses. Dispose stops the server after the collection has run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Serves tests/site with serve.sh (Mono's ASP.NET behind nginx) for the tests, and stops it after them.
    /// </summary>
    public sealed class Site : IDisposable
    {
        private readonly Process _server;
        private readonly HttpClient _client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(3) };
        private readonly string _address;

        public Site()
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "serve.sh"))) root = Path.GetDirectoryName(root);
            // Port 0 makes the OS choose a free port, which is read and released so that serve.sh
            // can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _address = "http://127.0.0.1:" + port + "/";
            _server = Process.Start(new ProcessStartInfo("bash", $"serve.sh {port} tests/site") { WorkingDirectory = root });
            // The loop polls once a second for up to about 300 tries. .Result wraps a refused
            // connection in AggregateException, which is ignored, and the loop fails at once if
            // serve.sh exits.
            for (var waited = 0; ; waited++)
            {
                try { if (_client.GetAsync(_address + "Links.htm").Result.IsSuccessStatusCode) break; }
                catch (AggregateException) { }
                if (waited == 300 || _server.HasExited) throw new InvalidOperationException("serve.sh did not serve tests/site");
                Thread.Sleep(1000);
            }
        }

        public static string[] Lines(string page) => page.Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();

        public async Task<string> Get(string path) => await (await _client.GetAsync(_address + path)).Content.ReadAsStringAsync();

        /// <summary>GETs the page, then posts it back with its hidden fields and the given ones.</summary>
        public async Task<HttpResponseMessage> PostBack(string path, params string[] fields)
        {
            var page = await Get(path);
            // The pattern collects the fields whose names start with "__", such as the view state,
            // and only matches attributes written in the order name, id, value.
            var form = Regex.Matches(page, "name=\"(__\\w+)\" id=\"__\\w+\" value=\"([^\"]*)\"")
                .Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value)).ToList();
            // Fields come in name and value pairs, so an odd count indexes past the end and
            // throws.
            for (var i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return await _client.PostAsync(_address + path, new FormUrlEncodedContent(form));
        }

        public void Dispose()
        {
            // kill is sent to the process id, then the test run waits up to a minute for the
            // process to exit.
            Process.Start("kill", _server.Id.ToString()).WaitForExit();
            _server.WaitForExit(60000);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }
}
