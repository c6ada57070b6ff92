/*
 * Keeps a bound, thread-synchronized list of stored activity log entries and removes old ones. The
 * constructor loads every stored entry, then deletes those older than the retention window from
 * both the database and the list. Each ActivityLogChangedMessage repeats that reload and prune
 * under the lock shared with the binding system. Errors are written to the console and swallowed.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;
using ProveConnect.Model;

namespace ProveConnect.ViewModel
{
    public class ActivityViewModel : ViewModelBase, ISubscribe<ActivityLogChangedMessage>
    {
        /// <summary>
        /// Negative because it is passed to AddDays to step back from now, so the cutoff is 180
        /// days before the current time.
        /// </summary>
        private const int DaysToDeleteActivityLog = -180;

        private ObservableCollection<ActivityLogModel> _activityLogs =
            new ObservableCollection<ActivityLogModel>();
        private readonly object _activityLogsLock = new object();
        public ActivityViewModel()
        {
            EventBus.Instance.Register(this);

            // Lets the collection be changed from non-UI threads, since change messages may arrive
            // on any thread; every change holds the same lock.
            BindingOperations.EnableCollectionSynchronization(ActivityLogs, _activityLogsLock);

            foreach (var activityLog in DatabaseService.GetCollection<ActivityLogModel>())
            {
                ActivityLogs.Add(activityLog);
            }

            CheckActivityLogs();
        }

        public ObservableCollection<ActivityLogModel> ActivityLogs
        {
            get => _activityLogs;
            set
            {
                if (_activityLogs == value)
                {
                    return;
                }

                _activityLogs = value;
                NotifyPropertyChanged(nameof(ActivityLogs));
            }
        }

        private void CheckActivityLogs()
        {
            try
            {
                // Iterates a copy, since removing from the collection while enumerating it would
                // throw. Example: an entry 200 days old is before the cutoff and is deleted; one
                // 179 days old is kept.
                foreach (var activityLog in ActivityLogs.ToList())
                {
                    if (activityLog.ConnectionTimeStamp >= DateTime.Now.AddDays(DaysToDeleteActivityLog))
                    {
                        continue;
                    }

                    // The database delete is what makes the removal last; removing the entry only
                    // from the list would bring it back on the next reload.
                    DatabaseService.Delete(activityLog);
                    ActivityLogs.Remove(activityLog);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }

        public void Handle(ActivityLogChangedMessage message)
        {
            try
            {
                lock (_activityLogsLock)
                {
                    // Rebuilds the whole list from the database instead of applying a change, so
                    // the message content itself is not used.
                    ActivityLogs.Clear();
                    foreach (var activityLog in DatabaseService.GetCollection<ActivityLogModel>())
                    {
                        ActivityLogs.Add(activityLog);
                    }

                    CheckActivityLogs();
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }
    }
}
