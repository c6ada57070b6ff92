/*
 * Supplies the text of the port error dialog by filling the port number into a fixed message:
 * first from the network service's current port, then from every NetworkStatusMessage received.
 */
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;

namespace ProveConnect.ViewModel
{
    public class ErrorDialogViewModel : ViewModelBase, ISubscribe<NetworkStatusMessage>
    {
        /// <summary>
        /// {0} receives the port number, so port 8080 gives "The port 8080 could not be bound..."
        /// followed by the rest of the text.
        /// </summary>
        private readonly string
            description =
                "The port {0} could not be bound.Please choose another port in the configuration or terminate the conflicting process blocking the port.";
        private string _descriptionText;

        public ErrorDialogViewModel()
        {
            EventBus.Instance.Register(this);
            DescriptionText = string.Format(description, NetworkService.Instance.Port);
        }

        public string DescriptionText
        {
            get => _descriptionText;
            set
            {
                if (_descriptionText == value)
                {
                    return;
                }

                _descriptionText = value;
                NotifyPropertyChanged(nameof(DescriptionText));
            }
        }

        public void Handle(NetworkStatusMessage networkStatusMessage)
        {
            DescriptionText = string.Format(description, networkStatusMessage.Port);
        }
    }
}
