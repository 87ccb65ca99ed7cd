using System.Diagnostics;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.Extensions
{
    /// <summary>
    /// To hold all extension methods for forms
    /// </summary>
    public static class Forms
    {
        /// <summary>
        /// To move the form when it is moved on the title bar
        /// Usage :
        /// 1. Ensure form borderstyle is set to none
        /// 2. Insert the following code at the form's mouse down event :     
        ///        if (e.Button == System.Windows.Forms.MouseButtons.Left)
        ///        this.DoDragMove();
        /// </summary>
        /// <param name="form"></param>
        [DebuggerStepThrough]
        public static void DoDragMove(this Form form)
        {
            // A null form is rejected here, before Handle is used.
            if (form == null) { throw new System.ArgumentNullException("form"); }

            const int WM_NCLBUTTONDOWN = 0xA1;
            const int HT_CAPTION = 0x2;

            // Mouse capture is released first; otherwise the form keeps it and the move loop does
            // not start.
            NativeMethods.ReleaseCapture();
            // Makes Windows treat the click as a press on the title bar, which starts the system's
            // own move of a borderless form.
            NativeMethods.SendMessage(form.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }
    }
}
