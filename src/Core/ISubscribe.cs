/*
 * Handler contract for one message type; contravariant, so base-type handlers accept subtypes.
 */
namespace ProveConnect.Core {
    public interface ISubscribe<in TMessage> {
        void Handle(TMessage message);
    }
}
