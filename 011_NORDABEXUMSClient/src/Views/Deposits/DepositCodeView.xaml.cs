/*
 * Constructing this view only loads its XAML into a NordabexUserControl.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// Interaction logic for DepositCodeView.xaml
    /// </summary>
    public partial class DepositCodeView : NordabexUserControl
    {
        public DepositCodeView()
        {
            // This also hooks up event handlers declared in the markup.
            InitializeComponent();
        }
    }
}
