/*
 * Carries no data; receiving this message type is itself the whole signal.
 */
namespace ProveConnect.Core.Message {
    public class ActivityLogChangedMessage {
    }
}
