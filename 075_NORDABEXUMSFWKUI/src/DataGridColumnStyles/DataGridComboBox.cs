/*
 * A combo box for use inside a grid cell that keeps Tab out of its own key handling and turns
 * arrow and Enter keys into Tab navigation: Left moves focus backward, and Right or Enter move it
 * forward.
 */
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    public class DataGridComboBox : System.Windows.Forms.ComboBox
    {
        private const int WM_KEYUP = 0x101;

        protected override bool ProcessKeyMessage(ref Message m)
        {
            // Any key message whose key code is Tab is reported as handled here, so the combo
            // never acts on it itself.
            if ((int)m.WParam == (int)Keys.Tab)
            {
                return true;
            }
            return base.ProcessKeyMessage(ref m);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                    // Left becomes Shift+Tab, so ProcessDialogKey moves focus to the previous
                    // control instead of changing the selection.
                    keyData = Keys.Tab | Keys.Shift;
                    return ProcessDialogKey(keyData);
                case Keys.Right:
                case Keys.Return:
                    keyData = Keys.Tab;
                    return ProcessDialogKey(keyData);
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        public DataGridComboBox()
        {
        }
    }
}
