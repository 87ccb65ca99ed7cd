/*
 * Code-behind for a WPF user control whose constructor only loads its XAML; the wizard form pairs
 * it with the customer and location page view model.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controls
{
    /// <summary>
    /// Interaction logic for MassAddCustLocControl.xaml
    /// </summary>
    public partial class MassAddCustLocControl : NordabexUserControl
    {
        public MassAddCustLocControl()
        {
            InitializeComponent();
        }
    }
}
