using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations;
using System.Diagnostics.CodeAnalysis;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Views
{
    /// <summary>
    /// Interaction logic for DashboardView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class DashboardView 
        : NordabexUserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public DashboardView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Sets the current tab to be displayed on the tab control
        /// </summary>
        /// <param name="sender">the object that generates the event</param>
        /// <param name="e">event parameters</param>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DashboardViewModel viewModel = ViewModel as DashboardViewModel;
            // SelectionChanged is a routed event, so it also bubbles up from selectors nested
            // inside a tab. An empty AddedItems, such as a deselection, is ignored.
            if (viewModel != null && e != null && (e.AddedItems?.Count > 0))
            {
                var tab = (e.AddedItems[0] as TabItem)?.Tag;
                // Only a TabItem whose Tag holds a DashboardTab switches the active tab view
                // model. Items from nested selectors and untagged tabs fall through here.
                if (tab is DashboardTab dashboardTab)
                {
                    viewModel.SetActiveTabViewModel(dashboardTab);
                }
            }
        }
        #endregion
    }
}
