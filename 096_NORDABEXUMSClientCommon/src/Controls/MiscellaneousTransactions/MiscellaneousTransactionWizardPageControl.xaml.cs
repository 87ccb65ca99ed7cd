/*
 * Code-behind that only loads the control's XAML-defined content in its constructor and holds no
 * C# logic of its own.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions
{
    public partial class MiscellaneousTransactionWizardPageControl
    {
        public MiscellaneousTransactionWizardPageControl()
        {
            InitializeComponent();
        }
    }
}
