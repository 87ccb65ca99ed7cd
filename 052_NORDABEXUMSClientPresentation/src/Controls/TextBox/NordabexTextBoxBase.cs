/*
 * Exposes the TextBox's Text through an explicit INordabexTextBoxBase implementation, so code
 * holding only the interface can read and write it.
 */
using NORDABEX.UMS.FWK.UI;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.TextBox
{
    public class NordabexTextBoxBase : System.Windows.Controls.TextBox, INordabexTextBoxBase
    {
        string INordabexTextBoxBase.Text
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }
    }
}
