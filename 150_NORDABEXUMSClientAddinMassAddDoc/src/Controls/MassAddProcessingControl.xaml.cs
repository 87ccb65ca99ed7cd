using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controls
{
    /// <summary>
    /// Interaction logic for MassAddProcessingControl.xaml
    /// </summary>
    public partial class MassAddProcessingControl : NordabexUserControl
    {
        /// <summary>
        /// Only loads the XAML. The page's behaviour comes from the bound page view model.
        /// </summary>
        public MassAddProcessingControl()
        {
            InitializeComponent();
        }
    }
}
