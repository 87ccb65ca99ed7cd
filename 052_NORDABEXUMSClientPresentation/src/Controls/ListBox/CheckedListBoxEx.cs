using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.ListBox
{
    /// <summary>
    /// A list whose items are checked on and off, several at a time.
    /// </summary>
    public class CheckedListBoxEx : System.Windows.Controls.ListBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckedListBoxEx"/> class.
        /// </summary>
        public CheckedListBoxEx()
        {
            SelectionMode = SelectionMode.Multiple;
        }
    }
}
