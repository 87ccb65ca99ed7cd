/*
 * Code-behind for the IvrTech configuration window, derived from NordabexWindow; the constructor
 * only loads the XAML through InitializeComponent and adds no other behavior.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using Nordabex.Ums.Ams.IvrTech.Client.ViewModels;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace Nordabex.Ums.Ams.IvrTech.Client.Views
{
    /// <summary>
    /// Interaction logic for IvrTechConfigurationWindow.xaml
    /// </summary>
    public partial class IvrTechConfigurationWindow : NordabexWindow
    {
        public IvrTechConfigurationWindow()
        {
            InitializeComponent();
        }
    }
}
