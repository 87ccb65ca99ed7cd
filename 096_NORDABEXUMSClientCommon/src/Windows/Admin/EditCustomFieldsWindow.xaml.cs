/*
 * Code-behind for a window that only loads its XAML-defined content in the constructor; it adds no
 * state, bindings or event handlers.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
    /// <summary>
    /// Interaction logic for EditCustomFieldsWindow.xaml
    /// </summary>
    public partial class EditCustomFieldsWindow : NordabexWindow
    {
        public EditCustomFieldsWindow()
        {
            InitializeComponent();
        }
    }
}
