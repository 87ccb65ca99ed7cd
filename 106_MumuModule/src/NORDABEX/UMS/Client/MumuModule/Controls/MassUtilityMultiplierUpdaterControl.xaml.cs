/*
 * Code-behind for a WPF control that passes user input on to its view model. Selection changes in
 * the rate list flag and unflag rates, and the override-type combo box sets the result filter
 * type. The old-multiplier text box filters results by the value typed into it. Each handler first
 * casts the inherited ViewModel to MassUtilityMultiplierUpdaterViewModel and does nothing when the
 * result is null or of another type.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.MumuModule.ViewModels;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Common.MUMUCommon.Models;

using TextBox = System.Windows.Controls.TextBox;

namespace NORDABEX.UMS.Client.MumuModule.Controls
{
    /// <summary>
    /// Interaction logic for MassUtilityMultiplierUpdaterControl.xaml
    /// </summary>
    public partial class MassUtilityMultiplierUpdaterControl : NordabexUserControl
    {
        public MassUtilityMultiplierUpdaterControl()
        {
            InitializeComponent();


        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = (ViewModel as MassUtilityMultiplierUpdaterViewModel);
            if (viewModel == null) { return; }

            // A new service reloads the rate list, and the list then drops the rates of the old
            // one: those are no longer among the view model's rates, so only rates still shown
            // are unflagged.
            var listBox = (ListBox)sender;
            viewModel.FlagRates(e.AddedItems, e.RemovedItems.Cast<object>().Where(listBox.Items.Contains).ToList());
        }

        private void cbOverrideTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = (ViewModel as MassUtilityMultiplierUpdaterViewModel);
            if (viewModel == null) { return; }

            // The selected ComboBoxItem's Content, turned into text, becomes the filter type, so
            // the filter name is whatever the item displays.
            var filterType = (((ComboBox)sender).SelectedItem as ComboBoxItem).Content.ToString();
            viewModel.ResultFilterType = filterType;
        }

        private void dtbOldMultiplierValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            var viewModel = (ViewModel as MassUtilityMultiplierUpdaterViewModel);
            if (viewModel == null) { return; }

            var text = ((TextBox)sender).Text;
            // Clearing the box brings back the full result list instead of filtering it.
            if (string.IsNullOrEmpty(text))
            {
                viewModel.GetAllResults();
                return;
            }

            decimal multiplier;
            // Text that does not parse as a decimal in the current culture, such as "abc", leaves
            // the shown results as they are, while "1.5" filters by 1.5m.
            if (decimal.TryParse(text, out multiplier))
            {
                viewModel.DoResultFilter(multiplier);
            }
        }

    }
}
