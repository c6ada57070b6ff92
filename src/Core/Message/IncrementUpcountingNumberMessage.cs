namespace ProveConnect.Core.Message {
    /// <summary>
    /// Sent from client ViewModel when valid edit of port number is confirmed
    /// </summary>
    public class IncrementUpcountingNumberMessage {

    }
}
