/*
 * Integration tests that call the cloud ingress endpoints over HTTP with HttpClient on a free
 * loopback port. xUnit builds a new instance for each test, so every test gets its own port,
 * server and client, and Dispose closes them. The measurement tests store a fresh configuration
 * first, because saving and converting read it from the shared database.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ProveConnect.Core.Service;
using ProveConnect.Model;
using ProveConnect.RestAPI.Controller;
using Unosquare.Labs.EmbedIO;
using Unosquare.Labs.EmbedIO.Constants;
using Unosquare.Labs.EmbedIO.Modules;
using Xunit;

namespace ProveConnect.Tests
{
    /// <summary>
    /// The server as NetworkService.CreateServer sets it up once the licence check has passed.
    /// </summary>
    public class CloudIngressServiceTests : IDisposable
    {
        private readonly int _port;
        private readonly WebServer _server;
        private readonly HttpClient _client = new HttpClient();

        public CloudIngressServiceTests()
        {
            // Port 0 lets the system pick a free port; the probe stops at once so the server can
            // bind that number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            _server = StartServer();
        }

        private WebServer StartServer()
        {
            var server = new WebServer($"http://*:{_port}/", RoutingStrategy.Regex);
            server.RegisterModule(new WebApiModule());
            server.Module<WebApiModule>().RegisterController<BookController>();
            server.Module<WebApiModule>().RegisterController<CloudIngressServiceController>();
            // Not awaited: the listener has started before RunAsync hands back its task, so
            // requests can follow straight away.
            server.RunAsync();
            return server;
        }

        public void Dispose()
        {
            _client.Dispose();
            _server.Dispose();
        }

        private Task<HttpResponseMessage> Post(string filename, string serialNumber, string body)
        {
            // Filename and serial go into the query unescaped, and the tests pass only letters,
            // digits and dots.
            var url = $"http://127.0.0.1:{_port}/cloud-ingress-service/rest/measurement?filename={filename}&serialNumber={serialNumber}";
            return _client.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/xml"));
        }

        [Fact]
        public async Task Version_answers_ok_with_the_program_version()
        {
            var response = await _client.GetAsync($"http://127.0.0.1:{_port}/cloud-ingress-service/rest/version");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // GetVersion writes the executing assembly's version, which the test expects to match
            // the assembly holding NetworkService.
            Assert.Equal(typeof(NetworkService).Assembly.GetName().Version.ToString(), await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task Posted_measurement_is_saved_converted_audited_and_its_device_recorded()
        {
            var configuration = TestStore.StoreConfiguration();
            // A new serial keeps this run's files, audit entries and activity entry apart from
            // those left by earlier runs in the shared database.
            var serial = Guid.NewGuid().ToString("N");
            var name = serial + ".xml";

            Assert.Equal(HttpStatusCode.OK, (await Post(name, serial, TestStore.ConcXml(serial))).StatusCode);

            Assert.Contains("HC123", File.ReadAllText(Path.Combine(configuration.XmlFolderPath, name)));
            var csv = File.ReadAllLines(Path.Combine(configuration.CsvFolderPath, serial + ".csv"));
            // Without a template the CSV takes the XML file's name, and its first four lines are
            // the device header built from the result's class, serial and versionMDB.
            Assert.Equal(new[] { "Device;Prove600", "Serialnumber;" + serial, "VersionMDB;1.2", "" }, csv.Take(4));
            Assert.StartsWith("timeStamp;methodNr;methodName;ItemNo;LotNo;expirationDate;result;unit;citation;dilution; Sample ID;", csv[4]);
            // The row carries the rendered 1.23 rather than the exact 1.2345, with its timestamps
            // in yyMMdd_HHmm form.
            Assert.Equal("261201_1030;107;Nitrate;114764;HC123;270531_0000;1.23;mg/l;NO3-N;1;S-1;lab;7;ConcMeasResult;10;0.456;261130_0800;off;;;;;;;;;;;;ok", csv[5]);

            var audit = TestStore.AuditLogs(name);
            Assert.Contains(audit, x => x.FileAction == "Received" && x.IsSuccessful && x.ProveSerialNumber == serial);
            Assert.Contains(audit, x => x.FileAction == "Processed" && x.IsSuccessful && x.AdditionalMessage == serial + ".csv");

            // A second result of the same device updates its entry.
            await Post(name, serial, TestStore.ConcXml(serial));
            var activity = Assert.Single(DatabaseService.GetCollection<ActivityLogModel>(), x => x.SerialNumber == serial);
            Assert.Equal("127.0.0.1", activity.ProveIp);
            Assert.Equal("127.0.0.1", activity.ConnectedLocalIp);
            Assert.True(string.IsNullOrEmpty(activity.ConnectionInformation));
            Assert.True(File.Exists(Path.Combine(configuration.CsvFolderPath, serial + "(2).csv")));
        }

        [Fact]
        public async Task Unknown_path_answers_not_found()
        {
            var response = await _client.GetAsync($"http://127.0.0.1:{_port}/cloud-ingress-service/rest/nothing");
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        }

        [Fact]
        public async Task Body_that_is_not_xml_leaves_a_failed_received_entry()
        {
            TestStore.StoreConfiguration();
            var name = Guid.NewGuid().ToString("N") + ".xml";

            await Post(name, "SN1", "not xml");

            Assert.Contains(TestStore.AuditLogs(name), x => x.FileAction == "Received" && !x.IsSuccessful);
        }

        [Fact]
        public void Second_server_on_a_taken_port_is_not_listening()
        {
            // This uses the same port as this instance's server, so RunAsync faults and the
            // listener never starts; the faulted task is left unobserved.
            using (var second = StartServer())
            {
                Assert.False(second.Listener.IsListening);
            }
        }
    }
}
