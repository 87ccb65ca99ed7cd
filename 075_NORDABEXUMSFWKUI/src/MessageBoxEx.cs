using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// A message box that closes itself when the given number of milliseconds has passed, for
    /// notices that must not hold up a running job.
    /// </summary>
    public static class MessageBoxEx
    {
        /// <summary>
        /// Message box class name of the system dialog.
        /// </summary>
        private const string DialogClassName = "#32770";

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout)
        {
            return Show(null, text, caption, buttons, icon, timeout);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout)
        {
            using (Timer timer = new Timer())
            {
                timer.Interval = timeout;
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    Close(owner, caption);
                };
                timer.Start();
                return owner == null
                    ? MessageBox.Show(text, caption, buttons, icon)
                    : MessageBox.Show(owner, text, caption, buttons, icon);
            }
        }

        /// <summary>
        /// Closes the open message box with this caption, as if its close box were clicked.
        /// </summary>
        private static void Close(IWin32Window owner, string caption)
        {
            // Where the box is a managed form (Mono draws it as one) it is closed directly.
            foreach (Form form in Application.OpenForms)
            {
                if (form != owner && form.Modal && form.Text == caption)
                {
                    form.Close();
                    return;
                }
            }

            IntPtr hWnd = NativeMethods.FindWindow(DialogClassName, caption);
            if (hWnd != IntPtr.Zero)
                NativeMethods.SendMessage(hWnd, NativeMethods.WM_CLOSE, 0, 0);
        }
    }
}
