/*
 * Code-behind for the batch editing NordabexWindow; it only loads its XAML layout.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Payments
{
    public partial class EditBatchWindow : NordabexWindow
    {
        public EditBatchWindow()
        {
            InitializeComponent();
        }
    }
}
