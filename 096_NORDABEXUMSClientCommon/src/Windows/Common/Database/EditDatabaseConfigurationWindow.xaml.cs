/*
 * Code-behind for a database configuration editing window. Its constructor only loads the XAML
 * content and adds nothing else.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.FWK.UI;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Common.Database
{
    /// <summary>
    /// Interaction logic for EditDatabaseConfigurationWindow.xaml
    /// </summary>
    public partial class EditDatabaseConfigurationWindow : NordabexWindow
    {
        public EditDatabaseConfigurationWindow()
        {
            InitializeComponent();
        }
    }
}
