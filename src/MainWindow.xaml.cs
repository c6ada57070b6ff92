/*
 * Code-behind of the main window. It drags the window by its title bar and hands port box clicks
 * and loss of focus on to the configuration logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.ViewModel;

namespace ProveConnect
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => DragMove();

        /// <summary>
        /// A click on the read-only port box asks first whether the port should change.
        /// </summary>
        private void PortTextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((ConfigurationViewModel) ((TextBox) sender).DataContext).PortTextBoxClickCommand.Execute(null);
        }

        private void PortTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Published on the UI thread, so every subscriber to PortTextBoxLostFocus has handled
            // it before this handler returns.
            EventBus.Instance.Publish(new PortTextBoxLostFocus());
        }
    }
}
