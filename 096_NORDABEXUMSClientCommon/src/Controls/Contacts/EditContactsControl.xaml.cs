/*
 * Code-behind for a contacts editing control that only loads its markup; it declares no properties
 * or handlers of its own.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Contacts
{
    /// <summary>
    /// Interaction logic for EditContactsControl.xaml
    /// </summary>
    public partial class EditContactsControl : NordabexUserControl
    {
        public EditContactsControl()
        {
            InitializeComponent();
        }
    }
}
