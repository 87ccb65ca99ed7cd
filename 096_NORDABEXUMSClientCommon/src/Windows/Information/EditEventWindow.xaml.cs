/*
 * Code-behind for a NordabexWindow; building the window loads the elements declared in its XAML
 * file into this instance.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Information
{
    /// <summary>
    /// Interaction logic for EditEventWindow.xaml
    /// </summary>
    public partial class EditEventWindow : NordabexWindow
    {
        public EditEventWindow()
        {
            // Runs after the base NordabexWindow constructor, and wires up the markup's named
            // elements and event handlers.
            this.InitializeComponent();
        }
    }
}
