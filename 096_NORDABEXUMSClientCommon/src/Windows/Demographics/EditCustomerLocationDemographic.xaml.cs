/*
 * Code-behind for a NordabexWindow, declared under the EditCustomerLocationDemographicWindow name,
 * whose constructor builds the window from its XAML markup.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Windows.Demographics
{
    /// <summary>
    /// Interaction logic for EditCustomerLocationDemographicWindow.xaml
    /// </summary>
    public partial class EditCustomerLocationDemographicWindow : NordabexWindow
    {
        public EditCustomerLocationDemographicWindow()
        {
            // Creates the markup's elements and attaches any event handlers named there, so
            // nothing in the window is usable before this call.
            this.InitializeComponent();
        }
    }
}
