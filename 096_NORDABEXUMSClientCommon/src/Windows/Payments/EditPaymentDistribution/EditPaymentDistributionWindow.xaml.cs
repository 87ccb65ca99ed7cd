/*
 * Code-behind for the payment distribution editor. It passes whether the Control key is held to
 * the view model in its DataContext, and on button load it asks the button's typed command to
 * re-check whether it can run.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.Windows.Payments.EditPaymentDistribution
{
    public partial class EditPaymentDistributionWindow : NordabexWindow
    {
        #region Properties

        /// <summary>
        /// The as-cast yields null when the DataContext is not an EditPaymentDistributionViewModel,
        /// so the handlers below depend on the view model being set first.
        /// </summary>
        private EditPaymentDistributionViewModel EditPaymentDistributionViewModel
        {
            get
            {
                return this.DataContext as EditPaymentDistributionViewModel;
            }
        }

        #endregion

        #region Constructors

        public EditPaymentDistributionWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// While Ctrl is held, KeyDown can repeat, but setting the flag to true again changes
        /// nothing; other keys leave it as it is.
        /// </summary>
        private void NordabexWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Check to determine if the Control key is pressed
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                EditPaymentDistributionViewModel.ControlKeyPressed = true;
            }
        }

        /// <summary>
        /// Only releasing a Ctrl key clears the flag; releasing any other key leaves the Control
        /// state unchanged.
        /// </summary>
        private void NordabexWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // Reset the flag indicating the Control key is no longer pressed
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                EditPaymentDistributionViewModel.ControlKeyPressed = false;
            }
        }

        /// <summary>
        /// Raising CanExecuteChanged once the button is loaded makes it query its command again, so
        /// its enabled state matches the current entry.
        /// </summary>
        private void Button_Loaded(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;

            // Any command that is not the ServiceBalanceEntryViewModel variant goes to the else
            // branch and is cast as the TranBalanceEntryViewModel variant.
            if (button.Command is DelegateCommand<ServiceBalanceEntryViewModel>)
            {
                (button.Command as DelegateCommand<ServiceBalanceEntryViewModel>).RaiseCanExecuteChanged();
            }
            else
            {
                (button.Command as DelegateCommand<TranBalanceEntryViewModel>).RaiseCanExecuteChanged();
            }
        }

        #endregion
    }
}
