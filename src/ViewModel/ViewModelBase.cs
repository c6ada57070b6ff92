/*
 * Base for view models that raise PropertyChanged by name; with no listener attached, nothing is
 * raised.
 */
using System.ComponentModel;

namespace ProveConnect.ViewModel
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
