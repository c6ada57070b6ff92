/*
 * Message pairing a port number with an IsListening flag, defaulting 0/false.
 */
namespace ProveConnect.Core.Message {
    public class NetworkStatusMessage {
        public int Port { get; set; }
        public bool IsListening { get; set; }
    }
}
