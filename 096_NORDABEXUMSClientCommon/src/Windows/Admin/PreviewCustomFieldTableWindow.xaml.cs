/*
 * Code-behind for a preview window that loads its XAML content and then fixes its title and a 300
 * by 300 size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
    /// <summary>
    /// Interaction logic for PreviewCustomFieldTableWindow.xaml
    /// </summary>
    public partial class PreviewCustomFieldTableWindow : NordabexWindow
    {

        public PreviewCustomFieldTableWindow()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so these values replace any Title, Width or
            // Height set in the markup.
            this.Title = "Custom Fields";
            this.Width = 300;
            this.Height = 300;
        }
    }
}
