using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;
using ProveConnect.Helper;
using ProveConnect.Model;
using Unosquare.Labs.EmbedIO;
using Unosquare.Labs.EmbedIO.Constants;
using Unosquare.Labs.EmbedIO.Modules;

namespace ProveConnect.RestAPI.Controller
{
    /// <summary>
    /// The endpoints a photometer calls as if this PC were its cloud service.
    /// </summary>
    public class CloudIngressServiceController : WebApiController
    {
        public CloudIngressServiceController(IHttpContext context) : base(context)
        {
        }

        /// <summary>
        /// NetworkService.Ping counts an address as active when this answers 200.
        /// </summary>
        [WebApiHandler(HttpVerbs.Get, "/cloud-ingress-service/rest/version")]
        public bool GetVersion()
        {
            var version = Encoding.UTF8.GetBytes(Assembly.GetExecutingAssembly().GetName().Version.ToString());
            HttpContext.Response.OutputStream.Write(version, 0, version.Length);
            return true;
        }

        /// <summary>
        /// Saves and converts the posted result XML, then records the device in the activity log.
        /// </summary>
        [WebApiHandler(HttpVerbs.Post, "/cloud-ingress-service/rest/measurement")]
        public bool PostMeasurement()
        {
            var request = HttpContext.Request;
            var filename = request.QueryString["filename"];
            var serialNumber = request.QueryString["serialNumber"];
            string xml;
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
            {
                xml = reader.ReadToEnd();
            }

            var savedPath = MeasurementHelper.SaveReceivedXml(xml, filename, serialNumber);
            MeasurementHelper.ParseNeededFormats(xml, filename, savedPath);

            var proveIp = request.RemoteEndPoint.Address.ToString();
            var localIp = request.LocalEndPoint.Address.ToString();
            var activityLog = DatabaseService.GetCollection<ActivityLogModel>()
                                  .FirstOrDefault(x => x.SerialNumber == serialNumber && x.ConnectedLocalIp == localIp)
                              ?? new ActivityLogModel { SerialNumber = serialNumber, ConnectedLocalIp = localIp };
            activityLog.ProveIp = proveIp;
            activityLog.ConnectionTimeStamp = DateTime.Now;
            activityLog.ConnectionInformation = string.Empty;
            // The database gives a stored entry its Id, so Id 0 is an entry not yet stored.
            if (activityLog.Id == 0)
            {
                DatabaseService.Insert(activityLog);
            }
            else
            {
                DatabaseService.Update(activityLog);
            }

            EventBus.Instance.Publish(new ActivityLogChangedMessage());
            return true;
        }
    }
}
