/*
 * Backs the toolbar's help menu. About and Support publish a ShowDialogMessage so the dialog host
 * opens the matching dialog. The remaining commands open a bundled document from a Resources
 * folder next to the executable by starting it as a separate process on a background task. Each
 * command is created on first access and then reused.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;

namespace ProveConnect.ViewModel
{
    public class ToolbarViewModel : ViewModelBase
    {
        private const string DataProtectionFileName = "DataProtection.pdf";

        private const string TermsOfUseFileName = "TermsOfUse.pdf";

        private const string EulaFileName = "Eula.pdf";

        private const string LicensesFileName = "Licenses.txt";

        private const string ManualFileName = "Spectroquant Prove Connect to LIMS Manual.pdf";

        /// <summary>
        /// Application here is the Windows Forms class, whose ExecutablePath gives the running
        /// program. If no directory can be taken from it, the path falls back to a relative
        /// "Resources".
        /// </summary>
        private readonly string _basePath =
            Path.Combine(Path.GetDirectoryName(Application.ExecutablePath) ?? "", "Resources");

        private ICommand _aboutCommand;

        private ICommand _termsOfUseCommand;

        private ICommand _eulaCommand;

        private ICommand _dataProtectionCommand;

        private ICommand _usedLicensesCommand;

        private ICommand _supportCommand;

        private ICommand _manualCommand;

        public ICommand AboutCommand => _aboutCommand ?? (_aboutCommand = new CommandHandler(ShowAbout, true));


        private void ShowAbout(object parameter)
        {
            EventBus.Instance.Publish(new ShowDialogMessage(DialogHostState.AboutDialog));
        }

        public ICommand TermsOfUseCommand => _termsOfUseCommand ?? (_termsOfUseCommand = new CommandHandler(ShowTermsOfUse, true));

        /// <summary>
        /// Each document command combines the base folder with its fixed file name and passes the
        /// result to OpenFileWithDefaultApplication.
        /// </summary>
        private void ShowTermsOfUse(object parameter) => OpenFileWithDefaultApplication(Path.Combine(_basePath, TermsOfUseFileName));

        public ICommand EulaCommand => _eulaCommand ?? (_eulaCommand = new CommandHandler(ShowEula, true));

        private void ShowEula(object parameter) => OpenFileWithDefaultApplication(Path.Combine(_basePath, EulaFileName));

        public ICommand DataProtectionCommand => _dataProtectionCommand ?? (_dataProtectionCommand = new CommandHandler(ShowDataProtection, true));

        private void ShowDataProtection(object parameter) => OpenFileWithDefaultApplication(Path.Combine(_basePath, DataProtectionFileName));

        public ICommand UsedLicensesCommand => _usedLicensesCommand ?? (_usedLicensesCommand = new CommandHandler(ShowUsedLicenses, true));

        private void ShowUsedLicenses(object parameter) => OpenFileWithDefaultApplication(Path.Combine(_basePath, LicensesFileName));

        public ICommand SupportCommand => _supportCommand ?? (_supportCommand = new CommandHandler(ShowSupport, true));

        private void ShowSupport(object parameter)
        {
            EventBus.Instance.Publish(new ShowDialogMessage(DialogHostState.SupportDialog));
        }

        public ICommand ManualCommand => _manualCommand ?? (_manualCommand = new CommandHandler(ShowManual, true));

        private void ShowManual(object parameter) => OpenFileWithDefaultApplication(Path.Combine(_basePath, ManualFileName));

        private void OpenFileWithDefaultApplication(string filePath)
        {
            // A missing file is silently ignored, and nothing is shown to the user.
            if (!File.Exists(filePath))
            {
                return;
            }

            try
            {
                // Runs on a separate task so that Start and the blocking WaitForExit stay off the
                // calling thread.
                Task.Factory.StartNew(() =>
                {
                    using (var process = new Process())
                    {
                        process.StartInfo.FileName = filePath;
                        process.Start();
                        process.WaitForExit();
                    }
                }).ContinueWith(task => Console.WriteLine(task.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception exception)
            {
                // Catches only failures in scheduling the task. Errors inside it, such as a failed
                // Start, are written by the OnlyOnFaulted continuation instead.
                Console.WriteLine(exception);
            }
        }
    }
}
