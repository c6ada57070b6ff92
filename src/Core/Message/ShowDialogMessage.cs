/*
 * Message wrapping a DialogHostState given at construction; its setter also allows changes.
 */
namespace ProveConnect.Core.Message {
    public class ShowDialogMessage {
        public ShowDialogMessage(DialogHostState state) {
            DialogState = state;
        }

        public DialogHostState DialogState { get; set; }
    }
}
