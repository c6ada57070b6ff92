/*
 * Hosts the app's embedded EmbedIO web API on a configurable port and reports its state over the
 * EventBus. The constructor takes the port from the stored configuration, inserting defaults if
 * none exists. CreateServer and Ping both re-check the stored license first; if it is invalid they
 * open the license dialog and do nothing else. CreateServer replaces any running server, publishes
 * a NetworkStatusMessage and then calls Ping without re-creating the server. Ping probes the
 * version endpoint on each local IPv4 address, marks activity log entries by whether their IP
 * answered, and publishes the results.
 */
using ProveConnect.Core.Message;
using ProveConnect.Helper;
using ProveConnect.Model;
using ProveConnect.RestAPI.Controller;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Unosquare.Labs.EmbedIO;
using Unosquare.Labs.EmbedIO.Constants;

namespace ProveConnect.Core.Service
{
    public class NetworkService
    {
        /// <summary>
        /// Starts as the configured port. Assigning a different value through Port restarts the
        /// server.
        /// </summary>
        private int _port;
        private readonly LicenseValidator _licenseValidator = new LicenseValidator();

        private ConfigurationModel _configuration;
        /// <summary>
        /// Probes skip this address.
        /// </summary>
        private string LocalHost { get; } = "127.0.0.1";

        public WebServer WebServer { get; private set; }
        private static NetworkService _Instance;

        public static NetworkService Instance
        {
            get
            {
                // The lock makes lazy creation of the single instance thread-safe.
                lock (_lock)
                {
                    if (_Instance == null)
                    {
                        _Instance = new NetworkService();
                    }
                    return _Instance;
                }
            }
        }

        /// <summary>
        /// Uses the first stored ConfigurationModel. On first run it builds one with port 1024 and
        /// folders under the common Documents folder, then stores it so later reads find it.
        /// </summary>
        private NetworkService()
        {
            _configuration = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
            if(_configuration == null)
            {
                string subFolder = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments), "ProveConnect");
                _configuration = new ConfigurationModel
                {
                    ConfiguredPort = 1024,
                    AuditLogDirectoryPath = System.IO.Path.Combine(subFolder, "audit"),
                    CsvFolderPath = System.IO.Path.Combine(subFolder, "CSV"),
                    XmlFolderPath = System.IO.Path.Combine(subFolder, "XML"),
                    ShouldParseCsv = true,
                    ShouldParseXml = true,
                    ShouldCreateDeviceSubFolder = false,
                };
                DatabaseService.Insert(_configuration);
            }
            _port = _configuration.ConfiguredPort;
        }

        public int Port
        {
            get => _port;
            set
            {
                // Assigning the current value does nothing. A new value stops the current server
                // and calls CreateServer, which runs the license check first.
                if (_port != value)
                {
                    _port = value;
                    StopServer();
                    CreateServer();
                }
            }
        }

        public void CreateServer()
        {
            if (NeedsLicenseValidation())
            {
                return;
            }
            // An earlier server that failed to listen is released before it is replaced.
            StopServer();
            // The '*' host in the prefix accepts requests for any host name on the port.
            WebServer = new WebServer($"http://*:{_port}/", RoutingStrategy.Regex);
            WebServer.RegisterModule(new Unosquare.Labs.EmbedIO.Modules.WebApiModule());
            WebServer.Module<Unosquare.Labs.EmbedIO.Modules.WebApiModule>().RegisterController<BookController>();
            WebServer.Module<Unosquare.Labs.EmbedIO.Modules.WebApiModule>().RegisterController<CloudIngressServiceController>();
            // RunAsync is not awaited, and the listener state is read straight afterwards.
            WebServer.RunAsync();

            if (WebServer.Listener.IsListening)
            {
                Console.WriteLine("Server running with prefixes:");
                foreach (var url in WebServer.UrlPrefixes)
                {
                    Console.WriteLine(url);
                }
            }
            else
            {
                Console.WriteLine("Unable to start server because port is blocked");
            }

            var networkStatusMessage = new NetworkStatusMessage
            {
                Port = Port,
                IsListening = IsListening()
            };
            EventBus.Instance.Publish(networkStatusMessage);
            // Passing false refreshes IP status without calling CreateServer again, which would
            // otherwise loop back here.
            Ping(false);
        }

        private void StopServer()
        {
            if (WebServer == null)
            {
                return;
            }

            // Disposing releases the port. Clearing the reference makes IsListening return false
            // until a new server exists.
            WebServer.Dispose();
            WebServer = null;
        }

        public bool IsListening()
        {
            if (WebServer == null)
            {
                return false;
            }

            return WebServer.Listener.IsListening;
        }

        /// <summary>
        /// Reloads the configuration on every call, so a newly stored license takes effect. A
        /// missing configuration or a failed validation opens the license dialog and returns true,
        /// and callers then stop.
        /// </summary>
        public bool NeedsLicenseValidation()
        {
            _configuration = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
            bool isValid = _configuration != null && _licenseValidator.Validate(_configuration.LicenseString);
            if (!isValid)
            {
                EventBus.Instance.Publish(new ShowDialogMessage(DialogHostState.LicenseValidationDialog));
                return true;
            }
            return false;
        }

        private static readonly object _lock = new object();

        public void Ping(bool shouldCreateServer = true)
        {
            if (NeedsLicenseValidation())
            {
                return;
            }
            // Creates the server only when asked, when no server is listening, and when no other
            // TCP listener holds the port.
            if (shouldCreateServer && !IsListening() && !PortIsBlocked())
            {
                CreateServer();
            }

            List<string> localIpAddresses = GetLocalIPAddresses();
            var ipMessage = new IpMessage(_port);
            using (var client = new HttpClient())
            {
                foreach (var ip in localIpAddresses)
                {
                    try
                    {
                        if (ip != LocalHost)
                        {
                            var url = $"http://{ip}:{_port}";

                            // A blocking GET on this app's own version route; .Result waits for it
                            // to finish. Any exception, such as a refused connection or an
                            // HttpClient timeout, marks that IP inactive in the catch below.
                            var response = client.GetAsync(url + "/cloud-ingress-service/rest/version").Result;
                            ipMessage.BoundIps.Add(new ActiveIpModel(ip, response.StatusCode == HttpStatusCode.OK));
                        }
                    }
                    catch (Exception ex)
                    {
                        ipMessage.BoundIps.Add(new ActiveIpModel(ip, false));
                        Console.WriteLine($"{ex.Message} for: {ip}");
                    }
                }

                CheckConnections(ipMessage.BoundIps);
                EventBus.Instance.Publish(ipMessage);
            }
        }

        /// <summary>
        /// Returns only the IPv4 (InterNetwork) addresses from the DNS entry for this host's name.
        /// </summary>
        public List<string> GetLocalIPAddresses()
        {
            var localIPs = new List<string>();
            foreach (var ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    localIPs.Add(ip.ToString());
                }
            }
            return localIPs;
        }

        private bool PortIsBlocked()
        {
            // Looks for any active TCP listener on this machine that uses the current port.
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(tcpListener => tcpListener.Port == Port);
        }

        /// <summary>
        /// Entries whose ConnectedLocalIp answered the probe have their note cleared; every other
        /// entry gets the "last seen" note. Each entry is saved, then one change message is sent.
        /// </summary>
        private void CheckConnections(List<ActiveIpModel> activeIps)
        {
            var activityLog = DatabaseService.GetCollection<ActivityLogModel>();

            var active = new List<string>();
            foreach (var ip in activeIps)
            {
                if (ip.IsActive)
                {
                    active.Add(ip.Ip);
                }
            }
            foreach (var item in activityLog)
            {
                if (active.Contains(item.ConnectedLocalIp))
                {
                    item.ConnectionInformation = string.Empty;
                }
                else
                {
                    item.ConnectionInformation = "Last seen in a network that is no longer connected to your PC";
                }

                DatabaseService.Update(item);
            }
            EventBus.Instance.Publish(new ActivityLogChangedMessage());
        }
    }
}
