/*
 * Code-behind for a user control whose text-change handler asks the view model to refresh its
 * search button each time the text changes.
 */
using System.Windows;
using System.Windows.Controls;

using NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient.ViewModels;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient.Controls
{
    /// <summary>
    /// Interaction logic for MassIrrigationFactorUpdateControl.xaml
    /// </summary>
    public partial class MassIrrigationFactorUpdateControl : NordabexUserControl
    {
        public MassIrrigationFactorUpdateControl()
        {
            InitializeComponent();
        }

        private void IntegerTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The as-cast yields null both when ViewModel is unset and when it holds another type,
            // and either way the change is ignored.
            MassIrrigationFactorUpdateViewModel viewModel = this.ViewModel as MassIrrigationFactorUpdateViewModel;
            if (viewModel != null)
                viewModel.UpdateSearchButton();
        }
    }
}
