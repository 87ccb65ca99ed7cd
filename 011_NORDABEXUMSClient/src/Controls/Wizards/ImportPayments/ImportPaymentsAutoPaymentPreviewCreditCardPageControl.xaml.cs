/*
 * Pushes the preview grid's selection into the page view model: each time the grid's selection
 * changes, the selected row object is copied to SelectedPayment, and nothing happens when the
 * DataContext is not this page's view model.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using System.Windows;
using System.Windows.Controls;


namespace NORDABEX.UMS.Client.Controls.Wizards.ImportPayments
{
    /// <summary>
    /// Interaction logic for ImportPaymentsAutoPaymentPreviewCreditCardPageControl.xaml
    /// </summary>
    public partial class ImportPaymentsAutoPaymentPreviewCreditCardPageControl : NordabexUserControl
    {
        public ImportPaymentsAutoPaymentPreviewCreditCardPageControl()
        {
            InitializeComponent();
        }

        private void PreviewDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
                {
            var viewModel = DataContext as ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel;
            if (viewModel == null)
            {
                return;
            }

            // SelectedItem is null when the selection is cleared, and that null is passed on
            // unchanged.
            var selectedValue = this.previewDataGrid.SelectedItem;
            viewModel.SelectedPayment = selectedValue;
        }
    }
}
