/*
 * Feeds the status bar with the listening port, the list of bound IP addresses, which address is
 * selected and whether that address is active. The port text follows each NetworkStatusMessage.
 * Each IpMessage either replaces the address list outright or merges into it, keeping existing
 * entries and the current selection where possible. Additions and removals on the merge path are
 * queued to the UI dispatcher. Any error during handling resets the list to empty with no
 * selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;
using ProveConnect.Model;

namespace ProveConnect.ViewModel
{
    public class StatusBarViewModel : ViewModelBase, ISubscribe<IpMessage>, ISubscribe<NetworkStatusMessage>
    {
        private ActiveIpModel _selectedIp;
        private bool _selectedIpIsActive;
        private ObservableCollection<ActiveIpModel> _activeIps = new ObservableCollection<ActiveIpModel>();
        /// <summary>
        /// Read once at construction; later changes arrive through NetworkStatusMessage.
        /// </summary>
        private string _activePort = NetworkService.Instance.Port.ToString();
        private string _connectionDataToolTipText = $"Connect your prove device to this{Environment.NewLine}port and IP to establish a connection.";

        public StatusBarViewModel()
        {
            EventBus.Instance.Register(this);

            BindingOperations.EnableCollectionSynchronization(ActiveIps, new object());
        }

        public ObservableCollection<ActiveIpModel> ActiveIps
        {
            get => _activeIps;
            set
            {
                _activeIps = value;
                NotifyPropertyChanged(nameof(ActiveIps));
            }
        }

        public ActiveIpModel SelectedIp
        {
            get => _selectedIp;
            set
            {
                _selectedIp = value;
                // Derived here, so SelectedIpIsActive is false whenever nothing is selected.
                SelectedIpIsActive = _selectedIp != null && _selectedIp.IsActive;
                NotifyPropertyChanged(nameof(SelectedIp));
            }
        }

        public string ActivePort
        {
            get => _activePort;
            set
            {
                _activePort = value;
                NotifyPropertyChanged(nameof(ActivePort));
            }
        }

        public string ConnectionDataToolTipText
        {
            get => _connectionDataToolTipText;
            set
            {
                _connectionDataToolTipText = value;
                NotifyPropertyChanged(nameof(ConnectionDataToolTipText));
            }
        }

        public bool SelectedIpIsActive
        {
            get => _selectedIpIsActive;
            set
            {
                _selectedIpIsActive = value;
                NotifyPropertyChanged(nameof(SelectedIpIsActive));
            }
        }

        public void Handle(IpMessage message)
        {
            try
            {
                // Full replacement when either side is empty, which covers the first fill and the
                // case where every address is gone. Replacing the collection object also resets
                // the selection to its first entry, or to null.
                if (message.BoundIps.Count == 0 || _activeIps.Count == 0)
                {
                    ActiveIps = new ObservableCollection<ActiveIpModel>(message.BoundIps);
                    SelectedIp = ActiveIps.FirstOrDefault();
                }
                else
                {
                    // Example: with list A, B, B selected, and a message with A, C: A's state is
                    // copied and C is queued for adding. B is queued for removal, and since B was
                    // selected, the selection moves to A.
                    foreach (var foundIp in message.BoundIps)
                    {
                        var currentIp = ActiveIps.FirstOrDefault(x => x.Ip.Equals(foundIp.Ip));

                        if (currentIp != null)
                        {
                            // Existing entries are updated in place, so the selected object and
                            // its bindings keep the same instance.
                            currentIp.IsActive = foundIp.IsActive;

                            if (currentIp.Ip.Equals(SelectedIp.Ip))
                            {
                                SelectedIpIsActive = currentIp.IsActive;
                            }
                        }
                        else
                        {
                            // New addresses are queued to the UI thread, so they are not yet in
                            // ActiveIps for the rest of this call.
                            Application.Current.Dispatcher.BeginInvoke((Action) (() =>
                            {
                                ActiveIps.Add(foundIp);
                            }));
                        }
                    }

                    foreach (var activeIp in _activeIps.ToList())
                    {
                        // True when this entry is the current selection; it is acted on only if
                        // the entry is also gone from the message.
                        bool selectedIpWasRemoved = activeIp.Ip.Equals(_selectedIp.Ip);

                        if (message.BoundIps.FirstOrDefault(x => x.Ip.Equals(activeIp.Ip)) == null)
                        {
                            Application.Current.Dispatcher.BeginInvoke((Action) (() => { ActiveIps.Remove(activeIp); }));

                            if (selectedIpWasRemoved)
                            {
                                // The queued removal has not yet run here, so the pick is limited
                                // to addresses that are still bound, or else the first new one.
                                SelectedIp = ActiveIps.FirstOrDefault(x => message.BoundIps.Any(y => y.Ip.Equals(x.Ip)))
                                             ?? message.BoundIps.FirstOrDefault();
                            }

                        }
                    }

                    if (SelectedIp == null)
                    {
                        // Falls back to the first listed entry when no selection was found above.
                        SelectedIp = ActiveIps.FirstOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On any failure, clears the list and the selection instead of leaving a partly
                // merged state.
                ActiveIps = new ObservableCollection<ActiveIpModel>();
                SelectedIp = null;
            }
        }

        public void Handle(NetworkStatusMessage message)
        {
            ActivePort = message.Port.ToString();
        }
    }
}
