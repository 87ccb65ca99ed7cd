/*
 * Code-behind for the new-payment view that turns NewPaymentViewModel events into focus moves and
 * binding refreshes. SetManualDataBindings attaches the handlers to the view model's events and
 * ClearManualDataBindings detaches the same set, so a replaced view model stops driving this
 * control. Most focus handlers queue their work with BeginInvoke at Background priority, so
 * bindings that enable, template or generate the target settle first. Where fresh text matters,
 * the bound text box is first made to re-read its source through a synchronous Invoke at DataBind
 * priority. Key presses are forwarded to the view model, and its close request is relayed as this
 * control's RequestClose.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
	/// <summary>
	/// Interaction logic for NewPaymentControl.xaml
	/// </summary>
	public partial class NewPaymentControl : NordabexUserControl
	{
		/// <summary>
		/// Relayed from the view model's RequestClose by ViewModel_RequestClose with this control
		/// as sender, so listeners of the control, not of the view model, are told.
		/// </summary>
		public event EventHandler RequestClose;

		public NewPaymentControl()
		{
 InitializeComponent();
		}

		#region Methods
        /// <summary>
        /// Turns the vertical wheel into horizontal scrolling of the template's
        /// ItemsControlScrollViewer. When that viewer is missing or its horizontal bar is not
        /// visible, the event is left unhandled and scrolls as usual. Otherwise a forward notch
        /// (Delta 120) subtracts 120 from the offset and moves left, and Delta -120 moves right.
        /// Marking the event handled keeps outer viewers from also scrolling.
        /// </summary>
        private void ItemsControl_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
            //Scrolling via the mouse wheel is not customary in horizontal lists, but we use it so the user can use only the mouse to scroll
			var itemsControl = sender as ItemsControl;
			var scrollViewer = itemsControl.Template.FindName("ItemsControlScrollViewer", itemsControl) as ScrollViewer;
			if (scrollViewer == null || scrollViewer.ComputedHorizontalScrollBarVisibility != Visibility.Visible)
			{
				return;
			}

			e.Handled = true;
			scrollViewer.ScrollToHorizontalOffset(scrollViewer.ContentHorizontalOffset - e.Delta);
		}

        private void NewPaymentControl_Loaded(object sender, RoutedEventArgs e)
        {
            AccountNumberTextBoxFocus();
        }

        /// <summary>
        /// Passes preview key presses to the view model, which sees them before the focused child
        /// does; without a NewPaymentViewModel as DataContext, the key is ignored here.
        /// </summary>
        private void NewPaymentControl_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
			var viewModel = DataContext as NewPaymentViewModel;
			if (viewModel == null)
				return;

			viewModel.HandlePreviewKeyDown(e);
		}

        private void ViewModel_RequestClose(object sender, EventArgs e)
		{
			Events.RaiseEvent(this, RequestClose);
		}

		/// <summary>
		/// Runs after entries are added. Both text boxes first re-read their bound text, each
		/// Invoke waiting at DataBind priority. Only then is focus moved to the payment amount, and
		/// this happens synchronously rather than being queued like the other focus requests.
		/// </summary>
		private void ViewModel_CustomerPaymentEntriesAdded(object sender, EventArgs e)
		{
			var bindingExpressionBase = BindingOperations.GetBindingExpressionBase(AccountNumberTextBox, TextBox.TextProperty);
			if (bindingExpressionBase != null)
			{
				Dispatcher.Invoke(bindingExpressionBase.UpdateTarget, DispatcherPriority.DataBind);
			}
			bindingExpressionBase = BindingOperations.GetBindingExpressionBase(LocationNumberTextBox, TextBox.TextProperty);
			if (bindingExpressionBase != null)
			{
				Dispatcher.Invoke(bindingExpressionBase.UpdateTarget, DispatcherPriority.DataBind);
			}

			Dispatcher.Invoke(PaymentAmountTextBoxFocus);
		}

		/// <summary>
		/// Refreshes the account number text from its source before focusing, so the box shows the
		/// view model's value; the focus itself waits in the queue at Background priority.
		/// </summary>
		private void ViewModel_RequestAccountNumberFocus(object sender, EventArgs e)
		{
			var bindingExpressionBase = BindingOperations.GetBindingExpressionBase(AccountNumberTextBox, TextBox.TextProperty);
			if (bindingExpressionBase != null)
			{
				Dispatcher.Invoke(bindingExpressionBase.UpdateTarget, DispatcherPriority.DataBind);
			}

			Dispatcher.BeginInvoke(new Action(AccountNumberTextBoxFocus), DispatcherPriority.Background);
		}

		/// <summary>
		/// Same pattern as the account number handler, for the location number box.
		/// </summary>
		private void ViewModel_RequestLocationNumberFocus(object sender, EventArgs e)
		{
			var bindingExpressionBase = BindingOperations.GetBindingExpressionBase(LocationNumberTextBox, TextBox.TextProperty);
			if (bindingExpressionBase != null)
			{
				Dispatcher.Invoke(bindingExpressionBase.UpdateTarget, DispatcherPriority.DataBind);
			}

			Dispatcher.BeginInvoke(new Action(LocationNumberTextBoxFocus), DispatcherPriority.Background);
		}

		private void ViewModel_RequestClearFocus(object sender, EventArgs e)
		{
			//Focus needs asynchronous enqueuing because of the Clear's binding to IsEnabled property
			Dispatcher.BeginInvoke(new Action(ClearFocus), DispatcherPriority.Background);
		}

		private void ViewModel_RequestReceiptFocus(object sender, EventArgs e)
		{
			//Focus needs asynchronous enqueuing due to IsEnabled bindings
			Dispatcher.BeginInvoke(new Action(ReceiptFocus), DispatcherPriority.Background);
		}

		private void ViewModel_RequestEmailReceiptFocus(object sender, EventArgs e)
		{
			//Focus needs asynchronous enqueuing due to IsEnabled bindings
			Dispatcher.BeginInvoke(new Action(EmailReceiptFocus), DispatcherPriority.Background);
		}

		private void ViewModel_RequestPaymentAmountFocus(object sender, EventArgs e)
		{
			//Focus needs asynchronous enqueuing because of different bindings like the IsReadOnly to IsLinked or the AccountId to PaymentAmountContentControl DataTemplate selection
			Dispatcher.BeginInvoke(new Action(PaymentAmountTextBoxFocus), DispatcherPriority.Background);
		}
		
		/// <summary>
		/// Passes the event's entry view model as the argument to PaymentDetailFocus when the
		/// queued call runs.
		/// </summary>
		private void ViewModel_RequestPaymentDetailFocus(object sender, NewPaymentDetailEntryViewModelEventArgs e)
		{
			//Focus needs asynchronous enqueuing due to different component bindings
			Dispatcher.BeginInvoke(new Action<NewPaymentDetailEntryViewModel>(PaymentDetailFocus), DispatcherPriority.Background, e.NewPaymentDetailEntryViewModel);
		}

		private void ViewModel_RequestAdditionalInformationFocus(object sender, EventArgs e)
		{
			//Focus needs asynchronous enqueuing due to different component bindings
			Dispatcher.BeginInvoke(new Action(AdditonalInformationFocus), DispatcherPriority.Background);
		}
		#endregion

		#region NordabexUserControl Implementation

		/// <summary>
		/// Base setup runs first; a null or non-NewPaymentViewModel argument throws
		/// ArgumentException, because the cast yields null in both cases.
		/// </summary>
		protected override void SetManualDataBindings(IUmsViewModel ViewModel)
		{
			base.SetManualDataBindings(ViewModel);

			var vm = ViewModel as NewPaymentViewModel;
			if (vm == null)
				throw new ArgumentException("Type mismatch", "ViewModel");

			vm.RequestClose += ViewModel_RequestClose;
			vm.CustomerPaymentEntriesAdded += ViewModel_CustomerPaymentEntriesAdded;
			vm.RequestAccountNumberFocus += ViewModel_RequestAccountNumberFocus;
			vm.RequestLocationNumberFocus += ViewModel_RequestLocationNumberFocus;
			vm.RequestClearFocus += ViewModel_RequestClearFocus;
			vm.RequestReceiptFocus += ViewModel_RequestReceiptFocus;
			vm.RequestPaymentAmountFocus += ViewModel_RequestPaymentAmountFocus;
			vm.RequestPaymentDetailFocus += ViewModel_RequestPaymentDetailFocus;
			vm.RequestAdditionalInformationFocus += ViewModel_RequestAdditionalInformationFocus;
		}

		/// <summary>
		/// Unsubscribes the same handlers from the given view model before base cleanup, the
		/// reverse of SetManualDataBindings. It must receive the instance that was subscribed, or
		/// the handlers stay attached to that instance.
		/// </summary>
		protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
		{
			var vm = ViewModel as NewPaymentViewModel;
			if (vm == null)
				throw new ArgumentException("Type mismatch", "ViewModel");

            vm.RequestClose -= ViewModel_RequestClose;
			vm.CustomerPaymentEntriesAdded -= ViewModel_CustomerPaymentEntriesAdded;
			vm.RequestAccountNumberFocus -= ViewModel_RequestAccountNumberFocus;
			vm.RequestLocationNumberFocus -= ViewModel_RequestLocationNumberFocus;
			vm.RequestClearFocus -= ViewModel_RequestClearFocus;
			vm.RequestReceiptFocus -= ViewModel_RequestReceiptFocus;
			vm.RequestPaymentAmountFocus -= ViewModel_RequestPaymentAmountFocus;
			vm.RequestPaymentDetailFocus -= ViewModel_RequestPaymentDetailFocus;
			vm.RequestAdditionalInformationFocus -= ViewModel_RequestAdditionalInformationFocus;

            base.ClearManualDataBindings(ViewModel);
        }

		#endregion

		#region Focus Methods

		private void AccountNumberTextBoxFocus()
		{
			AccountNumberTextBox.Focus();
			Keyboard.Focus(AccountNumberTextBox);
		}

		private void LocationNumberTextBoxFocus()
		{
			LocationNumberTextBox.Focus();
			Keyboard.Focus(LocationNumberTextBox);
		}

		private void ClearFocus()
		{
			ClearButton.Focus();
			Keyboard.Focus(ClearButton);
		}

		private void ReceiptFocus()
		{
			ReceiptButton.Focus();
			Keyboard.Focus(ReceiptButton);
		}

		private void EmailReceiptFocus()
		{
			EmailReceiptButton.Focus();
			Keyboard.Focus(EmailReceiptButton);
		}

        /// <summary>
        /// Prefers the ToggleButton that FindVisualChild returns from inside
        /// AdditionalInformationControl, and falls back to the control itself when none is found.
        /// </summary>
        private void AdditonalInformationFocus()
        {
           var toggle = AdditionalInformationControl.FindVisualChild<System.Windows.Controls.Primitives.ToggleButton>();   
           if(toggle == null)
           {
                AdditionalInformationControl.Focus();
			    Keyboard.Focus(AdditionalInformationControl);
		   }
           else
           {
                toggle.Focus();
			    Keyboard.Focus(toggle);
           }
        }

		/// <summary>
		/// With no view model or zero entries, focus falls back to the account number box. In
		/// account pay distribution mode it targets the card of the last entry, so with three
		/// entries the third card's amount box gets focus. Otherwise it uses the single amount
		/// field from PaymentAmountContentControl's template, as the card's own method does.
		/// </summary>
		private void PaymentAmountTextBoxFocus()
		{
			var viewModel = DataContext as NewPaymentViewModel;
			if (viewModel == null || viewModel.CustomerPaymentEntriesCount == 0) 
			{ 
				AccountNumberTextBoxFocus();
				return; 
			}
				
			if (viewModel.IsAccountPayDistribution)
			{
				var customerPaymentEntryVM = viewModel.CustomerPaymentEntries.LastOrDefault();
				if (customerPaymentEntryVM == null)
					return;

				// ContainerFromItem yields null until the container exists, which is one reason
				// callers queue this method at Background priority.
				var contentPresenter = CustomerPaymentEntriesItemsControl.ItemContainerGenerator.ContainerFromItem(customerPaymentEntryVM) as ContentPresenter;
				if (contentPresenter == null) 
					return;

				var cardUserCtl = contentPresenter.FindVisualChild<CustomerPaymentInfoCard>();
				if (cardUserCtl == null) 
					return;

				cardUserCtl.PaymentAmountTextBoxFocus();
			}
			else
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
		}

		/// <summary>
		/// Narrows focus step by step: the details tab control, the entry's tab, its presenter,
		/// then the payment method combo box, stopping at the deepest element found. A missing tab
		/// control leaves focus unchanged.
		/// </summary>
		private void PaymentDetailFocus(NewPaymentDetailEntryViewModel ViewModel)
		{
			var tabControl = NewPaymentDetailsControl.FindName("DetailsTabControl") as TabControl;
			if (tabControl == null) 
				return;
			
			var tabItem = tabControl.ItemContainerGenerator.ContainerFromItem(ViewModel) as TabItem;
			if (tabItem == null)
			{
				tabControl.Focus();
				Keyboard.Focus(tabControl);
				return;
			}

			var cnPresenter = tabItem.FindVisualChild<ContentPresenter>();
			if (cnPresenter == null)
			{
				tabItem.Focus();
				Keyboard.Focus(tabItem);
				return;
			}

			//The idea of the focus here is to focus on the payment method, since for many payment transactions the payment method is
			//the only value that must be functionally configured. The remaining items can be tabbed for focus via TAB key.
			var paymentMethodsCombo = tabItem.FindVisualChildEx<ComboBox>(o => o.Name == "PaymentMethodsComboBox");
			if (paymentMethodsCombo == null)
			{
				cnPresenter.Focus();
				Keyboard.Focus(cnPresenter);
				return;
			}
			paymentMethodsCombo.Focus();
			Keyboard.Focus(paymentMethodsCombo);
		}
		#endregion
	}
}
