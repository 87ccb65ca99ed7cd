/*
 * Code-behind for the service fee editing NordabexWindow; the constructor only loads the XAML
 * layout, and any other behaviour comes from the NordabexWindow base class.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Payments
{
    /// <summary>
    /// Interaction logic for EditServiceFeeWindow.xaml
    /// </summary>
    public partial class EditServiceFeeWindow : NordabexWindow
    {
        // ****************************************************
        // * Constructor                                      *
        // ****************************************************

        public EditServiceFeeWindow()
        {
            InitializeComponent();
        }
    }
}
