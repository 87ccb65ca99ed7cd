/*
 * Start page of the Import Payments wizard whose only logic runs when the page loads. It reads the
 * keyboard modifiers held at that moment: with Ctrl and Shift held, it preselects the first format
 * type of the Custom wizard type, and with only Ctrl held, it preselects the first AutoPayment
 * format. With no modifiers, or no matching format, the view model's selection is left untouched.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace NORDABEX.UMS.Client.Controls.Wizards.ImportPayments
{
    /// <summary>
    /// This is the start page for the Import Payments wizard.
    /// </summary>
    public partial class ImportPaymentsStartPageControl : NordabexUserControl
    {
        public ImportPaymentsStartPageControl()
        {
            InitializeComponent();
        }

        private void StartPage_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as ImportPaymentsStartPageViewModel;
            if (viewModel != null)
            {
                // Added for testing one backend payment type only
                // Works only for Batch Entry or Auto Payment
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    // Ctrl+Shift with no Custom format selects nothing, because the else branch
                    // for Ctrl alone is not reached.
                    var selected = viewModel.FormatTypes
                        .Where(f => f.PaymentWizardType == PaymentWizardType.Custom)
                        .FirstOrDefault();
                    if (selected != null)
                    {
                        viewModel.SelectedFormat = selected;
                        return;
                    }
                }
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // Only reached when Ctrl is held without Shift, and the first AutoPayment
                    // entry in FormatTypes wins.
                    var selected = viewModel.FormatTypes
                        .Where(f => f.PaymentWizardType == PaymentWizardType.AutoPayment)
                        .FirstOrDefault();
                    if (selected != null)
                    {
                        viewModel.SelectedFormat = selected;
                    }
                }
            }
        }
    }
}
