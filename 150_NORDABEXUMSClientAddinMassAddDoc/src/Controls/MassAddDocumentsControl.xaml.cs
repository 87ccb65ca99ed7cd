/*
 * Code-behind for the documents page view of the mass-add wizard. The constructor only loads the
 * XAML, and the wizard form shows this control for the documents page view model.
 */
using System.Windows;
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using Microsoft.Win32;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controls
{
    /// <summary>
    /// Interaction logic for MassAddDocumentsControl.xaml
    /// </summary>
    public partial class MassAddDocumentsControl : NordabexUserControl
    {
        public MassAddDocumentsControl()
        {
            InitializeComponent();
        }
    }
}
