/*
 * Code-behind for the IvrTech configuration XAML view; its constructor only loads the markup
 * through InitializeComponent, and the class adds no logic of its own.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using Nordabex.Ums.Ams.IvrTech.Client.ViewModels;
using Nordabex.Ums.Ams.IvrTech.Shared;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Windows;
using System.Windows.Controls;

namespace Nordabex.Ums.Ams.IvrTech.Client.Views
{
    /// <summary>
    /// Interaction logic for IvrTechConfigurationView.xaml
    /// </summary>
    public partial class IvrTechConfigurationView
    {
        public IvrTechConfigurationView()
        {
            InitializeComponent();
        }
    }
}
