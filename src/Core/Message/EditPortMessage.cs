/*
 * Message carrying one CanEdit flag, false unless the sender sets it.
 */
namespace ProveConnect.Core.Message {
    public class EditPortMessage {
        public bool CanEdit { get; set; }
    }
}
