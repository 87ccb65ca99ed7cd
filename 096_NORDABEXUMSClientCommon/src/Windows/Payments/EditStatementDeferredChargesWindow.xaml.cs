using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Payments
{
    /// <summary>
    /// Dialog over an EditStatementDeferredChargesViewModel (its DataContext): lists the deferred
    /// charges of a payment entry for editing.
    /// </summary>
    public partial class EditStatementDeferredChargesWindow : NordabexWindow
    {
        public EditStatementDeferredChargesWindow()
        {
            InitializeComponent();
        }
    }
}
