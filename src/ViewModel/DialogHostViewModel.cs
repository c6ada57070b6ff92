/*
 * Holds one visibility flag per dialog and decides which dialogs the dialog host shows. Dialogs
 * are opened and closed through ShowDialogMessage on the event bus, which this class both
 * publishes and handles, so closing from a command and closing from elsewhere take the same path.
 * The license dialog takes precedence: while it is shown, the port error flag cannot change.
 * Network and IP messages turn the port error dialog on when the port is not listening or no bound
 * address is active.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;
using ProveConnect.Model;

namespace ProveConnect.ViewModel
{
    public class DialogHostViewModel : ViewModelBase, ISubscribe<NetworkStatusMessage>, ISubscribe<IpMessage>, ISubscribe<ShowDialogMessage>
    {
        /// <summary>
        /// Port from the last IpMessage handled; it starts at 0. Messages carrying this same port
        /// are ignored by both network handlers.
        /// </summary>
        private int _configuredPort;
        private bool _showPortErrorDialog;
        private bool _showConfigurePortDialog;
        private bool _showLicenseValidationDialog;
        private bool _showAboutDialog;
        private bool _showSupportDialog;
        private ICommand _closeDialogCommand;
        private ICommand _editPortCommand;
        private ICommand _validateLicenseCommand;

        public DialogHostViewModel()
        {
            EventBus.Instance.Register(this);

            // The license check comes first. The listening check runs only when no license dialog
            // is needed, and the setter would ignore it otherwise anyway.
            ShowLicenseValidationDialog = NetworkService.Instance.NeedsLicenseValidation();

            if (!_showLicenseValidationDialog)
            {
                ShowPortErrorDialog = !NetworkService.Instance.IsListening();
            }
        }

        public bool ShowPortErrorDialog
        {
            get => _showPortErrorDialog;
            set
            {
                // Blocked in both directions while the license dialog is up, so a port error never
                // appears over it.
                if (_showPortErrorDialog == value || _showLicenseValidationDialog)
                {
                    return;
                }

                _showPortErrorDialog = value;
                NotifyPropertyChanged(nameof(ShowPortErrorDialog));
            }
        }

        public bool ShowConfigurePortDialog
        {
            get => _showConfigurePortDialog;
            set
            {
                if (_showConfigurePortDialog == value)
                {
                    return;
                }

                _showConfigurePortDialog = value;
                NotifyPropertyChanged(nameof(ShowConfigurePortDialog));
            }
        }

        public bool ShowLicenseValidationDialog
        {
            get => _showLicenseValidationDialog;
            set
            {
                if (_showLicenseValidationDialog == value)
                {
                    return;
                }

                _showLicenseValidationDialog = value;
                NotifyPropertyChanged(nameof(ShowLicenseValidationDialog));
            }
        }

        public bool ShowAboutDialog
        {
            get => _showAboutDialog;
            set
            {
                if (_showAboutDialog == value)
                {
                    return;
                }

                _showAboutDialog = value;
                NotifyPropertyChanged(nameof(ShowAboutDialog));
            }
        }
        
        public bool ShowSupportDialog
        {
            get => _showSupportDialog;
            set
            {
                if (_showSupportDialog == value)
                {
                    return;
                }

                _showSupportDialog = value;
                NotifyPropertyChanged(nameof(ShowSupportDialog));
            }
        }

        public ICommand CloseDialogCommand => _closeDialogCommand ?? (_closeDialogCommand = new CommandHandler(CloseDialogAction, true));

        private void CloseDialogAction(object parameter)
        {
            // Published instead of setting the flags directly, so every subscriber to
            // ShowDialogMessage, this class included, sees the close.
            EventBus.Instance.Publish(new ShowDialogMessage(DialogHostState.None));
        }

        /// <summary>
        /// The "yes" of the configure-port dialog: the port box becomes editable.
        /// </summary>
        public ICommand EditPortCommand => _editPortCommand ?? (_editPortCommand = new CommandHandler(EditPortAction, true));

        private void EditPortAction(object parameter)
        {
            // The configuration page handles this message and unlocks its port box.
            EventBus.Instance.Publish(new EditPortMessage { CanEdit = true });
            CloseDialogAction(parameter);
        }

        /// <summary>
        /// Stores the entered licence text and checks it again; only a valid licence closes the
        /// dialogs and starts the server, with a ping off the UI thread.
        /// </summary>
        public ICommand ValidateLicenseCommand => _validateLicenseCommand ?? (_validateLicenseCommand = new CommandHandler(ValidateLicenseAction, true));

        private void ValidateLicenseAction(object parameter)
        {
            var configurationModel = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
            // A parameter that is not a string stores null as the licence text.
            configurationModel.LicenseString = parameter as string;
            DatabaseService.Update(configurationModel);

            // Checked again against the text just saved; while the check still fails, the dialog
            // stays open.
            if (NetworkService.Instance.NeedsLicenseValidation())
            {
                return;
            }

            CloseDialogAction(parameter);
            Task.Run(() => App.Ping());
        }

        public void Handle(NetworkStatusMessage networkStatusMessage)
        {
            // Skipped when the port equals the one last recorded from an IpMessage; otherwise the
            // error dialog follows whether the port is listening.
            if (_configuredPort == networkStatusMessage.Port)
            {
                return;
            }

            ShowPortErrorDialog = !networkStatusMessage.IsListening;
        }

        public void Handle(IpMessage message)
        {
            if (_configuredPort == message.Port)
            {
                return;
            }

            // Stays true for an empty address list too. Example: addresses with IsActive false,
            // false, true give false, so the error dialog is cleared.
            var noActiveIp = true;
            foreach (var activeIpAddress in message.BoundIps)
            {
                if (activeIpAddress.IsActive)
                {
                    noActiveIp = false;
                }
            }

            ShowPortErrorDialog = noActiveIp;
            // Recorded after the check, so a later message for the same port is ignored by both
            // handlers.
            _configuredPort = message.Port;
        }

        public void Handle(ShowDialogMessage message)
        {
            // Each opening state sets only its own flag, so several dialogs can be flagged at once
            // until None clears them all.
            switch (message.DialogState)
            {
                case DialogHostState.ConfigurePortDialog:
                    ShowConfigurePortDialog = true;
                    break;
                case DialogHostState.AboutDialog:
                    ShowAboutDialog = true;
                    break;
                case DialogHostState.LicenseValidationDialog:
                    ShowLicenseValidationDialog = true;
                    break;
                case DialogHostState.PortErrorDialog:
                    ShowPortErrorDialog = true;
                    break;
                case DialogHostState.SupportDialog:
                    ShowSupportDialog = true;
                    break;
                // None closes every dialog; the license flag is cleared first, since while it is
                // set it blocks clearing the port error flag.
                case DialogHostState.None:
                    ShowLicenseValidationDialog = false;
                    ShowPortErrorDialog = false;
                    ShowConfigurePortDialog = false;
                    ShowAboutDialog = false;
                    ShowSupportDialog = false;
                    break;
            }
        }
    }
}
