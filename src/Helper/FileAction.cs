/*
 * Two file states; Received, listed first, is the enum's default value.
 */
namespace ProveConnect.Helper {
    public enum FileAction {
        Received,
        Processed,
    }
}
