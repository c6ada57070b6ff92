/*
 * Shows stored audit log entries in a bound list. The constructor loads all of them, and each
 * AuditLogChangedMessage then appends its single new entry under the lock registered with the
 * binding system, without reloading from the database.
 */
using System.Collections.ObjectModel;
using System.Windows.Data;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;
using ProveConnect.Model;

namespace ProveConnect.ViewModel
{
    internal class AuditLogViewModel : ViewModelBase, ISubscribe<AuditLogChangedMessage>
    {
        private ObservableCollection<AuditLogModel> _auditLogs = new ObservableCollection<AuditLogModel>
        {
        };
        private readonly object _auditLogsLock = new object();

        public AuditLogViewModel()
        {
            BindingOperations.EnableCollectionSynchronization(AuditLogs, _auditLogsLock);

            foreach (var auditLog in DatabaseService.GetCollection<AuditLogModel>())
            {
                AuditLogs.Add(auditLog);
            }

            // Registered only after the initial load, so the handler only ever appends to an
            // already filled list.
            EventBus.Instance.Register(this);
        }

        public ObservableCollection<AuditLogModel> AuditLogs
        {
            get => _auditLogs;
            set
            {
                if (value == _auditLogs)
                {
                    return;
                }

                _auditLogs = value;
                NotifyPropertyChanged(nameof(AuditLogs));
            }
        }

        public void Handle(AuditLogChangedMessage message)
        {
            // Same lock object as the one given to EnableCollectionSynchronization, so bound views
            // do not read the list mid-change.
            lock (_auditLogsLock)
            {
                AuditLogs.Add(message.NewAuditLog);
            }
        }
    }
}
