/*
 * Backs the custom title bar: the title text, plus commands that minimize the application's main
 * window, toggle it between maximized and normal, and shut the application down.
 */
using System.Windows;
using System.Windows.Input;
using ProveConnect.Core;

namespace ProveConnect.ViewModel
{
    public class TitleBarViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Shown until something assigns TitleText; nothing in this class changes it.
        /// </summary>
        private string _titleText = "Spectroquant® Prove Connect to LIMS";
        private ICommand _minimizeWindowCommand;
        private ICommand _maximizeWindowCommand;
        private ICommand _closeWindowCommand;
        #endregion

        #region Properties

        public ICommand MinimizeWindowCommand => _minimizeWindowCommand ?? (_minimizeWindowCommand = new CommandHandler(MinimizeWindowAction, true));

        private void MinimizeWindowAction(object parameter)
        {
            var mainWindow = Application.Current.MainWindow;
            // With no main window, the command does nothing.
            if (mainWindow != null)
            {
                mainWindow.WindowState = WindowState.Minimized;
            }
        }

        public ICommand MaximizeWindowCommand => _maximizeWindowCommand ?? (_maximizeWindowCommand = new CommandHandler(MaximizeWindowAction, true));

        private void MaximizeWindowAction(object parameter)
        {
            var mainWindow = Application.Current.MainWindow;
            if (mainWindow != null)
            {
                // A maximized window returns to normal; any other state, including minimized,
                // becomes maximized.
                mainWindow.WindowState = mainWindow.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
            }
        }

        public ICommand CloseWindowCommand => _closeWindowCommand ?? (_closeWindowCommand = new CommandHandler(CloseWindowAction, true));

        private void CloseWindowAction(object parameter)
        {
            // Ends the whole application, not only the main window, so any other open windows
            // close too.
            Application.Current.Shutdown();
        }

        public string TitleText
        {
            get => _titleText;
            set
            {
                if (_titleText == value)
                {
                    return;
                }

                _titleText = value;
                NotifyPropertyChanged(nameof(TitleText));
            }
        }

        #endregion
    }
}
