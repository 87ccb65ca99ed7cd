using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// Turns the answer of a Windows Forms message box into the WPF result the view models return.
    /// </summary>
    public static class DialogResultExtensions
    {
        /// <summary>
        /// OK, Cancel, Yes and No keep their meaning; Abort, Retry, Ignore and None, which WPF has
        /// no result for, give None.
        /// </summary>
        public static MessageBoxResult ToMessageBoxResult(this DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK:
                    return MessageBoxResult.OK;
                case DialogResult.Cancel:
                    return MessageBoxResult.Cancel;
                case DialogResult.Yes:
                    return MessageBoxResult.Yes;
                case DialogResult.No:
                    return MessageBoxResult.No;
                default:
                    return MessageBoxResult.None;
            }
        }
    }
}
