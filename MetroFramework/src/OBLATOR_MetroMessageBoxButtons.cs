using System.Windows.Forms;
using MetroFramework.Controls;

namespace MetroFramework
{
    /// <summary>
    /// Values 0 to 5 equal those of System.Windows.Forms.MessageBoxButtons, so a cast between the
    /// two keeps the same buttons.
    /// </summary>
    public enum OBLATOR_MetroMessageBoxButtons
    {
        /// <summary>
        /// Just "OK" button.
        /// </summary>
        OK = 0,
        /// <summary>
        /// Both "OK" and "Cancel" button.
        /// </summary>
        OKCancel = 1,
        /// <summary>
        /// "Abort", "Retry" and "Ignore" button.
        /// </summary>
        AbortRetryIgnore = 2,
        /// <summary>
        /// "Yes", "No" and "Cancel" button.
        /// </summary>
        YesNoCancel = 3,
        /// <summary>
        /// "Yes" and "No" button.
        /// </summary>
        YesNo = 4,
        /// <summary>
        /// "Retry" and "Cancel" button.
        /// </summary>
        RetryCancel = 5,

        /// <summary>
        /// MessageBoxButtons has no member with value 6.
        /// </summary>
        customOKCancel = 6
    }
}
