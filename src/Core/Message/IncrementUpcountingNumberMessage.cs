namespace ProveConnect.Core.Message {
    /// <summary>
    /// Sent after each measurement with a serial number, so the "[No]" counter advances
    /// </summary>
    public class IncrementUpcountingNumberMessage {

    }
}
