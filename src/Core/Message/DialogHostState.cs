namespace ProveConnect.Core.Message {
    /// <summary>
    /// When a ShowDialogMessage is sent, the message includes a DialogHostState.
    /// When a ShowDialogMessage is arriving, the correct set of information will be shown depending on the DialogHostState
    /// </summary>
    public enum DialogHostState {
        ConfigurePortDialog,
        AboutDialog,
        LicenseValidationDialog,
        PortErrorDialog,
        SupportDialog,
        /// <summary>
        /// The default value is ConfigurePortDialog, not None, because None is declared last.
        /// </summary>
        None
    }
}
