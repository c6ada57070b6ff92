using System;
using System.Threading;
using System.Windows;
using ProveConnect.Core.Service;

namespace ProveConnect
{
    public partial class App : Application
    {
        private static readonly object PingLock = new object();
        private static readonly TimeSpan PingInterval = TimeSpan.FromSeconds(10);
        private Timer _pingTimer;

        /// <summary>
        /// The window and its view models come first, so they hear the first ping. That ping, off
        /// the UI thread, starts the network service; the later ones restart a stopped server and
        /// keep the status bar and activity notes in step with the network.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new MainWindow().Show();
            _pingTimer = new Timer(_ => Ping(), null, TimeSpan.Zero, PingInterval);
        }

        /// <summary>
        /// Ping blocks while it probes, so a call made while one is running returns at once.
        /// </summary>
        public static void Ping()
        {
            if (!Monitor.TryEnter(PingLock))
            {
                return;
            }

            try
            {
                NetworkService.Instance.Ping();
            }
            finally
            {
                Monitor.Exit(PingLock);
            }
        }
    }
}
