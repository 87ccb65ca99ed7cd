/*
 * Code-behind for a customer payment card that focuses its payment amount field and keeps a check
 * box in step with its bound source; NewPaymentControl calls PaymentAmountTextBoxFocus on the last
 * entry's card.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
	/// <summary>
	/// Interaction logic for CustomerPaymentInfoCard.xaml
	/// </summary>
	public partial class CustomerPaymentInfoCard : UserControl
	{
		#region Construction
		public CustomerPaymentInfoCard()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Finds the presenter built from PaymentAmountContentControl's template and looks up
		/// PART_PaymentAmount in that template's namescope. It returns quietly when the template is
		/// not applied yet, and it selects all text so typing replaces the amount.
		/// </summary>
		public void PaymentAmountTextBoxFocus()
		{
            var cnPresenter = PaymentAmountContentControl.FindVisualChild<ContentPresenter>();
            if (cnPresenter == null)
                return;

            var itemControl = PaymentAmountContentControl.ContentTemplate.FindName("PART_PaymentAmount", cnPresenter) as System.Windows.UIElement;
            if (itemControl == null)
                return;

            itemControl.Focus();
            Keyboard.Focus(itemControl);

            var textBoxBase = itemControl as TextBoxBase;
            if (textBoxBase != null)
                textBoxBase.SelectAll();
        }
        #endregion

        #region Events

        private void IsPaymentCustomerSource_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Re-reads the source into IsChecked after a toggle, so the box shows what the source
            // holds if the source kept or changed the clicked value.
            var bexp = BindingOperations.GetBindingExpressionBase(IsPaymentCustomerSourceCheckBox, ToggleButton.IsCheckedProperty);
            if (bexp == null)
                return;

            bexp.UpdateTarget();
        }

        #endregion
    }
}
