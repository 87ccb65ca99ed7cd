/*
 * Code-behind for a NordabexWindow used to create a location template; its only step is loading
 * the XAML-defined layout.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Location
{
    /// <summary>
    /// Interaction logic for CreateLocationTemplateWindow.xaml
    /// </summary>
    public partial class CreateLocationTemplateWindow : NordabexWindow
    {
        public CreateLocationTemplateWindow()
        {
            InitializeComponent();
        }
    }
}
