using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controls
{
    /// <summary>
    /// Interaction logic for MassAddContactsControl.xaml
    /// </summary>
    public partial class MassAddContactsControl : NordabexUserControl
    {
        /// <summary>
        /// Only loads the XAML. The page's behaviour comes from the bound page view model.
        /// </summary>
        public MassAddContactsControl()
        {
            InitializeComponent();
        }
    }
}
