/*
 * Opens the new-payment window through static Show and ShowDialog overloads that all end in
 * ShowCore, which builds a controller and hands it to the MDI host's ShowFormEx. The controller
 * keeps the batch ID, an optional existing payment, an optional customer location and a startup
 * behavior, and CreateInstance turns them into a NewPaymentEx form with its view model through
 * InitializeForm. Overloads that take customer IDs or account and location numbers first look the
 * customer up on the remote common-utilities service. When the user closes the form,
 * NewPayment_Closed disposes the form and its view model.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using System;
using System.Linq;
using System.Windows.Forms;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.Payments {
	using Common = NORDABEX.UMS.Client.Common;

	public class NewPaymentController : UMS.FWK.UI.Controllers.IFormInstanceController<NewPaymentEx> {

		/// <summary>
		/// Inputs kept from construction until CreateInstance builds the form; a BatchID of 0 means
		/// no batch was given.
		/// </summary>
		readonly int BatchID;
		readonly PaymentViewModel ExistingPayment;
		readonly CustomerLocationResult CustomerLocationResult;
		readonly NewPaymentStartupBehavior newPaymentStartupBehavior;

		public static void Show(UMSActivity FormActivityID) {
			ShowCore(null, FormActivityID, ShowWindowStyle.ShowMDIChild, 0, null, null);
		}
		public static void ShowDialog(IWin32Window Owner) {
			ShowCore(Owner, default(UMSActivity), ShowWindowStyle.ShowDialog, 0, null, null);
		}
		public static void ShowDialog(IWin32Window Owner, int BatchID) {
			ShowCore(Owner, default(UMSActivity), ShowWindowStyle.ShowDialog, BatchID, null, null);
		}
		public static void ShowDialog(IWin32Window Owner, PaymentViewModel ExistingPayment) {
			// The batch comes from the payment itself, or 0 when the payment is null.
			ShowCore(Owner, default(UMSActivity), ShowWindowStyle.ShowDialog, ExistingPayment?.BatchID ?? 0, ExistingPayment, null);
		}

		public static void Show(IWin32Window Owner, ShowWindowStyle ShowWindowStyle, int CustomerID, int LocationID) {
			// The customer search runs here as an argument, before ShowCore's try block, so its
			// exceptions are not caught by ShowCore's message boxes.
			ShowCore(Owner, default(UMSActivity), ShowWindowStyle, 0, null, SearchCustomer(CustomerID, LocationID));
		}
		public static void Show(IWin32Window Owner, ShowWindowStyle ShowWindowStyle, string AccountNo, string LocationNo) {
			// Uses AccessManager.CompanyID as the company.
			Show(Owner, ShowWindowStyle, AccountNo, LocationNo, AccessManager.CompanyID);
		}
		public static void Show(IWin32Window Owner, ShowWindowStyle ShowWindowStyle, string AccountNo, string LocationNo, int CompanyID) {
			ShowCore(Owner, default(UMSActivity), ShowWindowStyle, 0, null, SearchCustomer(AccountNo, LocationNo, CompanyID));
		}

		public static void ShowDialog(IWin32Window Owner, int CustomerID, int LocationID) {
			ShowCore(Owner, default(UMSActivity), ShowWindowStyle.ShowDialog, 0, null, SearchCustomer(CustomerID, LocationID));
		}
		public static void ShowDialog(IWin32Window Owner, string AccountNo, string LocationNo) {
			ShowDialog(Owner, AccountNo, LocationNo, AccessManager.CompanyID);
		}
		public static void ShowDialog(IWin32Window Owner, string AccountNo, string LocationNo, int CompanyID) {
			ShowCore(Owner, default(UMSActivity), ShowWindowStyle.ShowDialog, 0, null, SearchCustomer(AccountNo, LocationNo, CompanyID));
		}
		/// <summary>
		/// The only entry point that passes the startup behavior explicitly instead of deriving it
		/// from the payment.
		/// </summary>
		public static void ShowDialog(IWin32Window Owner, int CustomerID, int LocationID, NewPaymentStartupBehavior behavior, PaymentViewModel paymentViewModel) {
			ShowCore(Owner, default(UMSActivity), ShowWindowStyle.ShowDialog, 0, paymentViewModel, SearchCustomer(CustomerID, LocationID), behavior);
		}

		static void ShowCore(IWin32Window Owner, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, int BatchID, PaymentViewModel ExistingPayment, CustomerLocationResult CustomerLocationResult) {
			// A PayMasterID above 0 opens in Update mode; otherwise the mode is NewPayment. For
			// example, PayMasterID 57 gives Update, while a null payment makes the lifted
			// comparison false and gives NewPayment.
			var behavior = ExistingPayment?.PayMasterID > 0 ? NewPaymentStartupBehavior.Update : NewPaymentStartupBehavior.NewPayment;
			ShowCore(Owner, FormActivityID, ShowWindowStyle, BatchID, ExistingPayment, CustomerLocationResult, behavior);
		}

		static void ShowCore(IWin32Window Owner, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, int BatchID, PaymentViewModel ExistingPayment, CustomerLocationResult CustomerLocationResult, NewPaymentStartupBehavior Behavior) {
			// A FacadeException shows its own message, and any other exception goes through
			// CustomMessage.Get; both use the NewPayment form text in Edit mode as the caption.
			try {
				var Controller = new NewPaymentController(BatchID, ExistingPayment, CustomerLocationResult, Behavior);
				AccessManager.CUSIMDI.ShowFormEx(Controller, FormActivityID, ShowWindowStyle, Owner);
			} catch (FacadeException fx) {
				MessageBox.Show(Owner, fx.Message, AccessManager.GetFormText("NewPayment", FormMode.Edit), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			} catch (Exception ex) {
				MessageBox.Show(Owner, Common.CustomMessage.Get(ex), AccessManager.GetFormText("NewPayment", FormMode.Edit), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// A positive batchID loads that batch. Otherwise, when payments require a batch, the
		/// batch-selection command runs, and if it leaves BatchInformation null the view model is
		/// disposed and null is returned, so no form is built.
		/// </summary>
		static NewPaymentEx InitializeForm(int batchID, PaymentViewModel existingPayment, CustomerLocationResult customerLocationResult, NewPaymentStartupBehavior Behavior) {
			NewPaymentViewModel viewModel;
			if (existingPayment == null) {
				viewModel = new NewPaymentViewModel(Behavior);
				if (batchID > 0) {
					viewModel.BatchInformation = BatchInformationViewModel.Create(batchID);
				} else if (Common.NORDABEXInit.RequireBatchForPayments) {
					viewModel.RequestBatchSelectionCommand.Execute(null);
					if (viewModel.BatchInformation == null) {
						viewModel.Dispose();
						return null;
					}
				}
			} else {
				// The existing payment goes both to the constructor and to ActivePayment.
				viewModel = new NewPaymentViewModel(existingPayment, Behavior) {
					ActivePayment = existingPayment
				};
				if (batchID > 0) {
					viewModel.BatchInformation = BatchInformationViewModel.Create(batchID);
				} else if (Common.NORDABEXInit.RequireBatchForPayments) {
					viewModel.RequestBatchSelectionCommand.Execute(null);
					if (viewModel.BatchInformation == null) {
						viewModel.Dispose();
						return null;
					}
				}
			}

			// A search that found nothing gives null here, and the form opens without a customer
			// entry.
			if(customerLocationResult != null) {
				viewModel.AddCustomerEntries(new[] { customerLocationResult });
			}

			var form = new NewPaymentEx() { ViewModel = viewModel };
			// Subscribed so that a user close releases the form and its view model.
			form.FormClosed += NewPayment_Closed;
			return form;

		}

		/// <summary>
		/// Only a close with CloseReason.UserClosing disposes anything; other close reasons just
		/// unsubscribe. The view model is read before the form is disposed and is disposed after
		/// it, and any error during this cleanup is swallowed.
		/// </summary>
		static void NewPayment_Closed(object sender, FormClosedEventArgs e) {
			if (!(sender is NewPaymentEx self)) {
				throw new ArgumentException("Type mismatch", nameof(sender));
			}

			try {
				// Unsubscribing first keeps this handler from running again for the same form.
				self.FormClosed -= NewPayment_Closed;
				if (e.CloseReason == CloseReason.UserClosing) {
					var viewModel = self.ViewModel;
					self.Dispose();
					viewModel?.Dispose();
				}
			} catch {
				// Suppress error
			}
		}

		/// <summary>
		/// Returns the first row of the ID lookup, or null when there is none.
		/// </summary>
		static CustomerLocationResult SearchCustomer(int CustomerID, int LocationID) {
			var SearchCriterion = new CustomerLocationIDSearchCriterion
			{
				CustomerID = CustomerID,
				LocationID = LocationID,
				LimitResults = 0,
				UserID = AccessManager.UserIDNo
			};
			return Utils.RemoteObjects.Invoke<UMS.Interfaces.ICommonUtils, CustomerLocationResult>(objCommonUtils => objCommonUtils.ListCustomerLocationByID(SearchCriterion).FirstOrDefault());
		}

		/// <summary>
		/// Filters on account number, with location number as the secondary filter, within the
		/// given company. A first result that is not a CustomerLocationResult becomes null through
		/// the as cast.
		/// </summary>
		static CustomerLocationResult SearchCustomer(string AccountNo, string LocationNo, int CompanyID) {
			var SearchCriterion = new CustomerLocationSearchCriterion
			{
				FilterBy = Shared.Models.Search.SearchType.AccountNo,
				AltFilterBy = Shared.Models.Search.SearchType.LocationNo,
				CompanyID = CompanyID,
				FilterText = AccountNo,
				AltFilterText = LocationNo,
				UserID = AccessManager.UserIDNo,
				LimitResults = 0,
				WildcardSearchID = 0
			};
			return Utils.RemoteObjects.Invoke<UMS.Interfaces.ICommonUtils, CustomerLocationResult>(objCommonUtils => objCommonUtils.ListCustomerLocations(SearchCriterion).FirstOrDefault() as CustomerLocationResult);
		}

		public string CustomName => null;

		/// <summary>
		/// Chains to the three-argument constructor, then sets the behavior.
		/// </summary>
		NewPaymentController(int batchID, PaymentViewModel payment, CustomerLocationResult customerLocationResult, NewPaymentStartupBehavior behavior) : this(batchID, payment, customerLocationResult) {
			this.newPaymentStartupBehavior = behavior;
		}

		NewPaymentController(int BatchID, PaymentViewModel ExistingPayment, CustomerLocationResult CustomerLocationResult) {
			this.BatchID = BatchID;
			this.ExistingPayment = ExistingPayment;
			this.CustomerLocationResult = CustomerLocationResult;
		}

		/// <summary>
		/// Returns null when a required batch was not chosen.
		/// </summary>
		public NewPaymentEx CreateInstance() {
			return InitializeForm(BatchID, ExistingPayment, CustomerLocationResult, newPaymentStartupBehavior);
		}
	}
}
