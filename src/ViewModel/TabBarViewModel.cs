/*
 * Drives a three-tab navigation bar. A command receives a tab index, which becomes CursorPosition,
 * and each change shows that tab's page and highlights its label while hiding and dimming the
 * other two. Page visibility and label colours are exposed as bindable properties. The
 * Configuration tab is the starting state, set by field defaults and the constructor and not by
 * ChangeTab.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ProveConnect.Core;

namespace ProveConnect.ViewModel
{
    public class TabBarViewModel : ViewModelBase
    {
        private ICommand _navigationCommand;

        /// <summary>
        /// Member order sets the indexes the view passes in: Configuration 0, Activity 1, AuditLog
        /// 2.
        /// </summary>
        private enum Tab
        {
            Configuration,
            Activity,
            AuditLog,
        }

        /// <summary>
        /// Read from the application resources once, when the view model is built. The highlighted
        /// label uses the first brush and the other labels use the second.
        /// </summary>
        private readonly SolidColorBrush _tallatoGreen = (SolidColorBrush) Application.Current.Resources["TallatoGreen"];
        private readonly SolidColorBrush _buttonTextColor = (SolidColorBrush) Application.Current.Resources["ButtonTextColor"];

        private int _cursorPosition;
        /// <summary>
        /// Left at the enum default, Visible, so the Configuration page shows at start while the
        /// other two are collapsed.
        /// </summary>
        private Visibility _isConfigurationUserControlVisible;
        private Visibility _isAuditLogUserControlVisible = Visibility.Collapsed;
        private Visibility _isActivityUserControlVisible = Visibility.Collapsed;
        private SolidColorBrush _auditLogTabTextColor;
        private SolidColorBrush _configurationTabTextColor;
        private SolidColorBrush _activityTabTextColor;

        
        public TabBarViewModel()
        {
            _configurationTabTextColor = _tallatoGreen;
            _activityTabTextColor = _buttonTextColor;
            _auditLogTabTextColor = _buttonTextColor;
        }

        public ICommand NavigationCommand => _navigationCommand ?? (_navigationCommand = new CommandHandler(NavigationAction, true));

        private void NavigationAction(object parameter)
        {
            // A null parameter is ignored. Example: a parameter of "1" converts to 1 and opens the
            // Activity tab, while text that is not a number makes Convert throw a FormatException.
            if (parameter != null)
             {
                CursorPosition = Convert.ToInt16(parameter);
             }
        }

        public int CursorPosition
        {
            get => _cursorPosition;
            set
            {
                // Selecting the current tab again does nothing. Since the field starts at 0, the
                // Configuration tab needs no initial ChangeTab call.
                if (_cursorPosition == value)
                {
                    return;
                }

                _cursorPosition = value;
                ChangeTab(_cursorPosition);
                NotifyPropertyChanged(nameof(CursorPosition));
            }
        }

        public Visibility IsAuditLogUserControlVisible
        {
            get => _isAuditLogUserControlVisible;
            set
            {
                // Each setter notifies only on a real change, so ChangeTab's reset-then-set raises
                // notifications only for the tabs whose state actually changed.
                if (_isAuditLogUserControlVisible == value)
                {
                    return;
                }
                
                _isAuditLogUserControlVisible = value;
                NotifyPropertyChanged(nameof(IsAuditLogUserControlVisible));
            }
        }

        public Visibility IsConfigurationUserControlVisible
        {
            get => _isConfigurationUserControlVisible;
            set
            {
                if (_isConfigurationUserControlVisible == value)
                {
                    return;
                }
                
                _isConfigurationUserControlVisible = value;
                NotifyPropertyChanged(nameof(IsConfigurationUserControlVisible));
            }
        }

        public Visibility IsActivityUserControlVisible
        {
            get => _isActivityUserControlVisible;
            set
            {
                if (_isActivityUserControlVisible == value)
                {
                    return;
                }

                _isActivityUserControlVisible = value;
                NotifyPropertyChanged(nameof(IsActivityUserControlVisible));
            }
        }

        public SolidColorBrush AuditLogTabTextColor
        {
            get => _auditLogTabTextColor;
            set
            {
                if (_auditLogTabTextColor == value)
                {
                    return;
                }

                _auditLogTabTextColor = value;
                NotifyPropertyChanged(nameof(AuditLogTabTextColor));
            }
        }

        public SolidColorBrush ConfigurationTabTextColor
        {
            get => _configurationTabTextColor;
            set
            {
                if (_configurationTabTextColor == value)
                {
                    return;
                }

                _configurationTabTextColor = value;
                NotifyPropertyChanged(nameof(ConfigurationTabTextColor));
            }
        }

        public SolidColorBrush ActivityTabTextColor
        {
            get => _activityTabTextColor;
            set
            {
                if (_activityTabTextColor == value)
                {
                    return;
                }

                _activityTabTextColor = value;
                NotifyPropertyChanged(nameof(ActivityTabTextColor));
            }
        }

        private void ChangeTab(int currentTab)
        {
            // Everything is reset first so that only the chosen tab remains shown afterwards. An
            // index outside 0 to 2 leaves all pages collapsed and all labels dimmed.
            IsAuditLogUserControlVisible = Visibility.Collapsed;
            IsConfigurationUserControlVisible = Visibility.Collapsed;
            IsActivityUserControlVisible = Visibility.Collapsed;

            AuditLogTabTextColor = _buttonTextColor;
            ActivityTabTextColor = _buttonTextColor;
            ConfigurationTabTextColor = _buttonTextColor;


            switch (currentTab)
            {
                case (int)Tab.Configuration:
                    IsConfigurationUserControlVisible = Visibility.Visible;
                    ConfigurationTabTextColor = _tallatoGreen;
                    break;
                case (int)Tab.Activity:
                    IsActivityUserControlVisible = Visibility.Visible;
                    ActivityTabTextColor = _tallatoGreen;
                    break;
                case (int)Tab.AuditLog:
                    IsAuditLogUserControlVisible = Visibility.Visible;
                    AuditLogTabTextColor = _tallatoGreen;
                    break;
            }
        }
    }
}
