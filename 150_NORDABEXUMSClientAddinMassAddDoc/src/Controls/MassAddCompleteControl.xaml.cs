using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controls
{
    /// <summary>
    /// Interaction logic for MassAddCompleteControl.xaml
    /// </summary>
    public partial class MassAddCompleteControl : NordabexUserControl
    {
        /// <summary>
        /// Only loads the XAML. The page's behaviour comes from the bound page view model.
        /// </summary>
        public MassAddCompleteControl()
        {
            InitializeComponent();
        }
    }
}
