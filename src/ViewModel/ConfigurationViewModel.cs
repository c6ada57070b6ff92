/*
 * Backs the settings page: the listening port and the audit log folder, both read from the first
 * stored configuration record and written back to it on change. A valid port change also goes
 * straight to the network service. The port box starts read-only. Clicking it publishes a request
 * for the confirmation dialog, whose answer arrives as an EditPortMessage that unlocks the box;
 * losing focus or entering a value locks it again. A message-driven counter in the same record is
 * also advanced here.
 */
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;
using ProveConnect.Model;

namespace ProveConnect.ViewModel
{
    public class ConfigurationViewModel : ViewModelBase, ISubscribe<EditPortMessage>, ISubscribe<PortTextBoxLostFocus>, ISubscribe<IncrementUpcountingNumberMessage>
    {
        /// <summary>
        /// Ports below 1024 are rejected along with anything above 65535; both bounds are
        /// inclusive.
        /// </summary>
        private const int MaxPortNumber = 65535;
        private const int MinPortNumber = 1024;

        private ICommand _chooseAuditLogDirectoryCommand;
        private ICommand _changePortCommand;
        private ICommand _portTextBoxClickCommand;

        private bool _portTextBoxIsReadonly = true;
        private string _port = string.Empty;
        private string _auditLogFolderPath = string.Empty;
        public ConfigurationViewModel()
        {
            EventBus.Instance.Register(this);
            var configurationModel = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();

            // With no stored configuration record, Port and AuditLogFolderPath stay empty.
            if (configurationModel == null)
            {
                return;
            }

            // Goes through the setter, so a valid stored port is also pushed to the network
            // service and written back to the record.
            Port = configurationModel.ConfiguredPort.ToString();
            AuditLogFolderPath = configurationModel.AuditLogDirectoryPath;
        }

        public bool PortTextBoxIsReadonly
        {
            get => _portTextBoxIsReadonly;
            set
            {
                if (_portTextBoxIsReadonly == value)
                {
                    return;
                }

                _portTextBoxIsReadonly = value;
                NotifyPropertyChanged(nameof(PortTextBoxIsReadonly));
            }
        }

        public string Port
        {
            get => _port;
            set
            {
                // Example: "8080" is all digits and in range, so it is stored, applied and saved.
                // "80" parses but is below the minimum and is dropped, and "80a" fails the digit
                // check. An empty string passes the digit check but parses to 0 and is dropped.
                if (_port != value && value.All(char.IsDigit))
                {
                    int.TryParse(value, out var port);
                    if (port <= MaxPortNumber && port >= MinPortNumber)
                    {
                        _port = value;
                        var configurationModel = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
                        NetworkService.Instance.Port = port;
                        if (configurationModel != null)
                        {
                            configurationModel.ConfiguredPort = port;
                            DatabaseService.Update(configurationModel);
                        }
                    }
                    // Locks the box again after any differing all-digit entry, whether it was
                    // accepted or not.
                    PortTextBoxIsReadonly = true;
                }

                // Raised even when the value was rejected, so a bound view re-reads the unchanged
                // _port.
                NotifyPropertyChanged(nameof(Port));
            }
        }


        public string AuditLogFolderPath
        {
            get => _auditLogFolderPath;
            set
            {
                if (_auditLogFolderPath == value)
                {
                    return;
                }

                _auditLogFolderPath = value;
                NotifyPropertyChanged(nameof(AuditLogFolderPath));

                var configurationModel = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();

                if (configurationModel == null)
                {
                    return;
                }

                // Only the record is updated here; unlike Port, no other service is told about the
                // new folder.
                configurationModel.AuditLogDirectoryPath = value;
                DatabaseService.Update(configurationModel);
            }
        }

        public ICommand ChooseAuditLogDirectoryCommand => _chooseAuditLogDirectoryCommand ?? (_chooseAuditLogDirectoryCommand = 
                                                              new CommandHandler(ChooseAuditLogDirectoryAction, true));

        private void ChooseAuditLogDirectoryAction(object parameter)
        {
            using (var folderDialog = new FolderBrowserDialog())
            {
               // Only an OK result changes the folder; cancelling leaves it as it was.
               DialogResult result = folderDialog.ShowDialog();
               if (result == DialogResult.OK)
               {
                   AuditLogFolderPath = folderDialog.SelectedPath;
               }
            }
        }

        public ICommand ChangePortCommand => _changePortCommand ?? (_changePortCommand = new CommandHandler(ChangePortAction, true));

        private void ChangePortAction(object parameter)
        {
            // Re-applies the current _port. An empty value cannot be parsed and leaves everything
            // unchanged.
            if (!int.TryParse(_port, out var newPort))
            {
                return;
            }

            var configurationModel = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();

            NetworkService.Instance.Port = newPort;
            if (configurationModel == null)
            {
                return;
            }

            configurationModel.ConfiguredPort = newPort;
            DatabaseService.Update(configurationModel);
        }

        public ICommand PortTextBoxClickCommand => _portTextBoxClickCommand ?? (_portTextBoxClickCommand = new CommandHandler(PortTextBoxClickAction, true));

        private void PortTextBoxClickAction(object parameter)
        {
            // While the box is read-only, a click asks for confirmation first; once the box is
            // editable, clicks do nothing here.
            if (PortTextBoxIsReadonly)
            {
                EventBus.Instance.Publish(new ShowDialogMessage(DialogHostState.ConfigurePortDialog)); 
            }
        }

        public void Handle(EditPortMessage message) => PortTextBoxIsReadonly = !message.CanEdit;

        public void Handle(PortTextBoxLostFocus message) => PortTextBoxIsReadonly = true;

        /// <summary>
        /// Advances the stored "[No]" counter once per measurement.
        /// </summary>
        public void Handle(IncrementUpcountingNumberMessage message)
        {
            // Without a record the increment is lost, because nothing is stored.
            var configurationModel = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
            if (configurationModel == null)
            {
                return;
            }

            configurationModel.UpCountingNumber++;
            DatabaseService.Update(configurationModel);
        }
    }
}
