/*
 * Exposes the persisted ApplicationIsVisible setting. Every assignment writes through to
 * Settings.Default and saves at once, so the value outlasts a restart.
 */
using ProveConnect.Properties;

namespace ProveConnect.Helper
{
    internal static class ApplicationSettings
    {
        #region Public Properties

        public static bool ApplicationIsVisible
        {
            get => Defaults.ApplicationIsVisible;
            set
            {
                Defaults.ApplicationIsVisible = value;
                Save();
            }
        }
        #endregion

        #region Private properties

        /// <summary>
        /// Shorthand for the generated Settings.Default instance.
        /// </summary>
        private static Settings Defaults => Settings.Default;

        #endregion

        #region Private Methods

        private static void Save()
        {
            Settings.Default.Save();
        }
        #endregion

    }
}
