namespace NativeDialogModes
{
    /// <summary>
    /// Native dialog modes when invoking native dialogs such as share intents.
    /// </summary>
    public enum eModes
    {
        /// <summary>
        /// Mode for using website modal popup dialog.
        /// </summary>
        WEBVIEW_DIALOG_MODE = 0,

        /// <summary>
        /// Mode for launching apps such as Google+ or Facebook via share intents.
        /// </summary>
        FAST_APP_SWITCH_SHARE_DIALOG = 1
    }
}
