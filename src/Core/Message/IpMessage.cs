/*
 * Message pairing a constructor-set port with an ActiveIpModel list that starts empty, so items
 * can be added directly.
 */
using System.Collections.Generic;
using ProveConnect.Model;

namespace ProveConnect.Core.Message {
    public class IpMessage {
        public int Port;

        public List<ActiveIpModel> BoundIps { get; set; }
            = new List<ActiveIpModel>();

        public IpMessage(int port) {
            Port = port;
        }
    }
}
