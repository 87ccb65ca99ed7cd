/*
 * The constructor only builds this view's XAML content.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// Interaction logic for EditDepositMaster.xaml
    /// </summary>
    public partial class EditDepositMaster : NordabexUserControl
    {
        public EditDepositMaster()
        {
            // The this qualifier has no effect; the call is the same as in the sibling views.
            this.InitializeComponent();
        }
    }
}
