/*
 * Stored record of one device connection: the device and local IP addresses, the serial number,
 * when it connected and free-text details. Like the other stored models, it implements
 * IDatabaseModel.
 */
using System;
using ProveConnect.Core.Service;

namespace ProveConnect.Model
{
    public class ActivityLogModel : IDatabaseModel
    {
        public int      Id                    { get; set; }
        public string   ProveIp               { get; set; }
        public string   ConnectedLocalIp      { get; set; }
        public string   SerialNumber          { get; set; }
        public DateTime ConnectionTimeStamp   { get; set; }
        public string   ConnectionInformation { get; set; }
    }
}
