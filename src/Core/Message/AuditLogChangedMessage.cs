/*
 * Message carrying one AuditLogModel in a public field, null unless assigned.
 */
using ProveConnect.Model;

namespace ProveConnect.Core.Message {
    public class AuditLogChangedMessage {
        public AuditLogModel NewAuditLog;
    }
}
