/*
 * Loads customer data into the customer control panel's tabs and keeps recurring-payment state in
 * step with that data. Most methods read the shared CustomerData DataSet, CustomerID, CustomerMode
 * and the AccessManager permissions, then bind DataTables to controls or enable, show and
 * highlight controls to match. Recurring-payment members call the IPayment remote service through
 * RemoteObjects and end by calling SetPaymentTokenButtonText, so the token button, enrol date and
 * Auto Payment tab highlight always match the server's current state. Address and phone binding
 * store the "require" flags, the currency manager and the phone count in fields that the
 * validation and add-phone paths read later.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.Controllers.Payments;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Skins;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using AccessRights = NORDABEX.UMS.FWK.UI.AccessPermission;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using CustomerType = NORDABEX.UMS.Client.Utils.Enumerations.CustomerType;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
	public partial class CustomerControl : ControlPanelUserControlBase
	{
		/// <summary>
		/// Verifies if payment token can be deleted
		/// </summary>
		/// <returns></returns>
		private VerifyDeletePaymentTokenResult VerifyDeletePaymentToken()
		{
			// If customerdata doesnt contain Customer then return NoToken
			if (CustomerID <= 0 || CustomerData == null || CustomerData.Tables["Customer"] == null ||
				CustomerData.Tables["Customer"].Rows.Count == 0)
			{
				// Unsaved customers and an empty or missing Customer table are treated as having
				// no token, so the panel is never asked to check them.
				return VerifyDeletePaymentTokenResult.NoToken;
			}

			// Only the first Customer row is used, because the recurring-payment columns of the
			// loaded customer are kept on that row.
			DataRow recurringData = CustomerData.Tables["Customer"].Rows[0];

			// The "no payments" check box is passed through so the panel can weigh it when it
			// decides whether deletion is allowed.
			return CustomerControlPanel.VerifyDeletePaymentToken(CustomerID, recurringData, chkNoPayments.Checked);
		}

		/// <summary>
		/// This method is to set Configuration payment token button text
		/// </summary>
		private void SetPaymentTokenButtonText()
		{
			// Decides the token button's text, whether it is shown, whether the enrol-date box is
			// shown and the Auto Payment tab highlight, using the recurring payment fetched from
			// the server for the current customer.
			bool isTokenSetup;
			bool isAutoPayEnabled = false;
			bool isVisible = true;
			int payMethodId = 0;
			// The enrol date is cleared and hidden first so that a failed or empty fetch never
			// leaves an earlier customer's date on screen.
			this.ltgEnrollDate.TextBoxText = string.Empty;
			this.ltgEnrollDate.Visible = isAutoPayEnabled;
			RecurringPaymentToken recurringPaymentToken = new RecurringPaymentToken();

			try
			{
				if (this.CustomerID > 0)
				{
					NORDABEX.UMS.Shared.Models.Customer customer = new NORDABEX.UMS.Shared.Models.Customer { CustomerID = this.CustomerID };
					// A Customer model holding only the ID is enough to look up the recurring
					// payment; a null result means none is set up.
					var recurringPaymentResult = RemoteObjects.Invoke<IPayment, RecurringPayment>(m => m.FetchRecurringPayment(customer));

					if (recurringPaymentResult == null)
					{
						isTokenSetup = false;
					}
					else
					{
						payMethodId = recurringPaymentResult.PaymentMethod.PayMethodID;
						// Auto-pay counts as enabled, and the token as set up, only when the
						// recurring payment's pay method ID is 2; any other method leaves
						// isTokenSetup false.
						isAutoPayEnabled = recurringPaymentResult.PaymentMethod.PayMethodID == 2;
						isTokenSetup = isAutoPayEnabled;
						if (isAutoPayEnabled)
						{
							// The token is fetched only for auto-pay, so for any other pay method
							// recurringPaymentToken stays the default instance created above.
							recurringPaymentToken = RemoteObjects.Invoke<IPayment, RecurringPaymentToken>(m => m.FetchPaymentToken(recurringPaymentResult.PayIdentifier));
						}
					}
				}
				else
				{
					isTokenSetup = false;
				}
				// The button is enabled after a successful lookup, including the case where no
				// recurring payment exists.
				this.btnConfigureRecurringPaymentToken.Enabled = true;
			}
			catch (FacadeException ex)
			{
				// On a service or any other error the token is treated as not set up and the
				// button is disabled before the message is shown. Execution then goes on, so the
				// text and visibility below are still set.
				isTokenSetup = false;
				this.btnConfigureRecurringPaymentToken.Enabled = false;
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				isTokenSetup = false;
				this.btnConfigureRecurringPaymentToken.Enabled = false;
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// The button is shown only when a pay method with an ID above zero is selected. An
			// empty selection is turned into -1, so for example no selection gives -1 > 0, which
			// is false, and the button is hidden.
			isVisible = Convert.ToInt32(this.lcgPayMethodID.ComboBoxSelectedValue ?? (-1)) > 0;

			int customerPayMethodId = 0;
			if (this.CustomerData.Tables["Customer"].Rows.Count > 0 && this.CustomerData.Tables["Customer"].Rows[0]["PayMethodID"] != DBNull.Value)
			{
				customerPayMethodId = Convert.ToInt16(this.CustomerData.Tables["Customer"].Rows[0]["PayMethodID"]);
			}

			// This branch offers "set up" only when nothing is configured, and it first checks
			// that a credit card gateway exists for the customer's location.
			if (!isTokenSetup && recurringPaymentToken.PaymentTokenID == 0)
			{
				try
				{
					var creditCardGateway = RecurringPaymentHelper.FetchCustomerCreditCardGateway(CustomerID);
					if (creditCardGateway == null)
					{
						MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.CreditCardGatewayNotSetupForCustomerLocation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						// Returning here skips the text, highlight, enrol-date and visibility
						// updates below, so those controls keep the values they had before this
						// call.
						return;
					}
				}
				catch (FacadeException ex)
				{
					MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.btnConfigureRecurringPaymentToken.Enabled = false;
					return;
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.btnConfigureRecurringPaymentToken.Enabled = false;
					return;
				}

				this.btnConfigureRecurringPaymentToken.Text = ResourceHolder.GetString("btnSetupPaymentToken");
			}
			else
			{
				// The "delete" text is used whenever a token or auto-pay setup was found. The
				// enrol date is filled only for auto-pay, where the token's creation date is
				// known.
				this.btnConfigureRecurringPaymentToken.Text = ResourceHolder.GetString("btnDeletePaymentToken");
				if (isAutoPayEnabled)
				{
					this.ltgEnrollDate.TextBoxText = recurringPaymentToken.DateCreated.ToString();
				}
			}
			// payMethodId stays 0 when there is no customer, no recurring payment or a failed
			// lookup, and in each of those cases the tab is highlighted as a warning.
			if (payMethodId == 0)
			{
				this.tpgCustAutoPayment.Highlight = HighlightType.Warning;
			}
			else
			{
				this.tpgCustAutoPayment.Highlight = HighlightType.WhiteHighlight;
			}

			this.ltgEnrollDate.Visible = isAutoPayEnabled;


			this.btnConfigureRecurringPaymentToken.Visible = isVisible;
		}

		/// <summary>
		/// Set additional properties on recurring payment model
		/// </summary>
		/// <param name="recurringPayment"></param>
		internal void SetupRecurringPaymentModel(RecurringPayment recurringPayment)
		{
			// Copies values from the screen onto a RecurringPayment model before it is sent on.
			decimal maxAmt;

			// A blank or non-numeric max amount leaves the model's MaxAmt unchanged instead of
			// setting it to zero.
			if (decimal.TryParse(this.ltgMaxAmt.TextBoxText, out maxAmt))
			{
				recurringPayment.MaxAmt = maxAmt;
			}

			// The selected option and the credit-balance flag are copied only for a saved customer
			// with a selection. Otherwise the option falls back to BillAmount and
			// IncludeCreditBalCust is left untouched.
			if (this.lcgRecurringPayOptionID.ComboBoxSelectedIndex > -1 && CustomerID > 0)
			{
				recurringPayment.RecurringPayOption.ID = Convert.ToInt32(this.lcgRecurringPayOptionID.ComboBoxSelectedValue).ToEnum<RecurringPayOptionType>();
				recurringPayment.IncludeCreditBalCust = this.chkIncludeCreditBalCust.Checked;
			}
			else
			{
				recurringPayment.RecurringPayOption.ID = RecurringPayOptionType.BillAmount;
			}
		}

		/// <summary>
		/// Sets PayMethod combo box to the selected value when config finishes and updates payment token button text
		/// </summary>
		internal void OnAfterConfigureRecurringPaymentToken()
		{
			// The newly chosen pay method is stored in intCustPayMethodID before the button
			// refresh, so later comparisons see the configured value.
			if (this.lcgPayMethodID.SelectedValue != null)
			{
				this.intCustPayMethodID = Convert.ToInt32(this.lcgPayMethodID.SelectedValue.ToString());
			}

			SetPaymentTokenButtonText();
		}

		/// <summary>
		/// Resets payment method values on delete
		/// </summary>
		/// <param name="CustomerRow"></param>
		internal void PostDeleteCustomerPaymentToken(DataRow CustomerRow)
		{
			// After a token is deleted, the customer row and its combos go back to their
			// unconfigured values so that the grid and the data stay in agreement.
			this.intCustPayMethodID = 0;
			CustomerRow["RecurringPayOptionID"] = 1;
			this.lcgRecurringPayOptionID.SelectedValue = 1;
			CustomerRow["PayMethodID"] = 0;
			this.lcgPayMethodID.SelectedValue = 0;
			// The recurring-payment keys and row version on the row are zeroed because no
			// recurring payment record stands behind them any more.
			CustomerRow["RecurPayID"] = 0;
			CustomerRow["PayIdentifier"] = 0;
			CustomerRow["RecurringPaymentRowVersion"] = 0;

			// The refresh fetches from the server again and should now show the "set up" text with
			// the warning highlight.
			SetPaymentTokenButtonText();
		}

		/// <summary>
		/// Function to set the default Address values (country, state and city).
		/// </summary>
		private void SetAdrsDefault()
		{
			// Fills only the empty (DBNull) country, state and city fields of the current address
			// row with NORDABEXInit defaults, so values the user has entered are kept. It works
			// through cmgrCustAdrsTab, which BindCustomerAddress assigns.
			if (((DataRowView)this.cmgrCustAdrsTab.Current).Row["CountryID"] == DBNull.Value)
			{
				((DataRowView)this.cmgrCustAdrsTab.Current).Row["CountryID"] = NORDABEXInit.CountryID;
			}
			if (((DataRowView)this.cmgrCustAdrsTab.Current).Row["StateID"] == DBNull.Value)
			{
				((DataRowView)this.cmgrCustAdrsTab.Current).Row["StateID"] = NORDABEXInit.StateID;
			}

			if (((DataRowView)this.cmgrCustAdrsTab.Current).Row["CustomerCity"] == DBNull.Value)
			{
				((DataRowView)this.cmgrCustAdrsTab.Current).Row["CustomerCity"] = NORDABEXInit.City;
			}
		}

		/// <summary>
		/// Function to check if the Customer Address is valid.
		/// </summary>
		/// <param name="drvCustAdrsToValidate"></param>
		/// <returns></returns>
		private bool IsValidAddress(DataRowView drvCustAdrsToValidate)
		{
			bool isValid = true;

			if (Convert.ToBoolean(drvCustAdrsToValidate["IsPrimary"]) ||
				Convert.ToString(drvCustAdrsToValidate["CareOf"]).Trim().Length > 0 ||
				Convert.ToString(drvCustAdrsToValidate["CustomerAdrs1"]).Trim().Length > 0)
			{
				if (Convert.ToString(drvCustAdrsToValidate["CustomerAdrs1"]).Trim().Length == 0)
					isValid = false;

				if (Convert.ToString(drvCustAdrsToValidate["CustomerAdrs2"]).Trim().Length == 0 && blnRequireAddressLine2)
					isValid = false;

				if (Convert.ToString(drvCustAdrsToValidate["CustomerAdrs3"]).Trim().Length == 0 && blnRequireAddressLine3)
					isValid = false;

				if (Convert.ToString(drvCustAdrsToValidate["CustomerAdrs4"]).Trim().Length == 0 && blnRequireAddressLine4)
					isValid = false;

				if (Convert.ToString(drvCustAdrsToValidate["CustomerCity"]).Trim().Length == 0)
					isValid = false;

				// A county of DBNull or 0 counts as missing but fails only when blnRequireCounty
				// is set. Country has no such flag.
				if (drvCustAdrsToValidate["CountyID"] == DBNull.Value || Convert.ToInt32(drvCustAdrsToValidate["CountyID"]) == 0)
					if (blnRequireCounty)
						isValid = false;

				if (drvCustAdrsToValidate["CountryID"] == DBNull.Value || Convert.ToInt32(drvCustAdrsToValidate["CountryID"]) == 0)
					isValid = false;

				if (drvCustAdrsToValidate["StateID"] == DBNull.Value || Convert.ToInt32(drvCustAdrsToValidate["StateID"]) == 0)
					if (blnRequireState)
						isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// Function to enable/hide Private Customer Details
		/// </summary>
		internal void HideDataForPrivateCustomer()
		{
			// The personal-info tab is locked for view-only rights. For each Add, AddEdit or
			// Modify branch it is editable only for a saved customer or when the panel operation
			// is Customer. Any other permission value leaves the tab as it is.
			if (AccessManager.GetPermission((int)DataAccessEnum.CustomerPersonalInformation) == (int)AccessRights.View)
			{
				this.tpgCustPersonalInfo.EnableControl(false);
			}
			else if (CustomerMode == ControlPanelMode.Add && AccessManager.GetPermission((int)DataAccessEnum.CustomerPersonalInformation) == (int)AccessRights.Add)
			{
				this.tpgCustPersonalInfo.EnableControl(CustomerID > 0 || CustomerControlPanel.Operation == ControlPanelOperation.Customer);
			}
			else if (CustomerMode == ControlPanelMode.Edit && AccessManager.GetPermission((int)DataAccessEnum.CustomerPersonalInformation) == (int)AccessRights.Add)
			{
				this.tpgCustPersonalInfo.EnableControl(CustomerID > 0 || CustomerControlPanel.Operation == ControlPanelOperation.Customer);
			}
			else if (AccessManager.GetPermission((int)DataAccessEnum.CustomerPersonalInformation) == (int)AccessRights.AddEdit)
			{
				this.tpgCustPersonalInfo.EnableControl(CustomerID > 0 || CustomerControlPanel.Operation == ControlPanelOperation.Customer);
			}
			else if (AccessManager.GetPermission((int)DataAccessEnum.CustomerPersonalInformation) == (int)AccessRights.Modify)
			{
				this.tpgCustPersonalInfo.EnableControl(CustomerID > 0 || CustomerControlPanel.Operation == ControlPanelOperation.Customer);
			}
			// The credit review control is rebuilt here so that it follows the same customer and
			// permission state.
			PopulateReviewCredit();

			// Only admins can change the public flag, and only for a saved customer.
			this.chkIsPublic.EnableControl(NORDABEXInit.IsAdmin && CustomerID > 0);

			// This runs after the permission branches and overrides them: a non-admin editing a
			// saved, non-public customer cannot change the address, geocode or personal info.
			if (CustomerMode == ControlPanelMode.Edit && !NORDABEXInit.IsAdmin && !this.chkIsPublic.Checked && this.CustomerID > 0)
			{
				this.tpgCustAddress.EnableControl(false);
				this.imgGeoCode.Enabled = false;
				this.tpgCustPersonalInfo.EnableControl(false);
			}
		}

		/// <summary>
		/// Function to renders the credit review control on the form
		/// </summary>
		internal void PopulateReviewCredit()
		{
			string ControlName = "crcCustomerReview";
			int customerId = CustomerID;
			var customerType = this.lcgCustomerTypeID.ComboBoxSelectedValue;

			// Any earlier review control is removed first, so calling this again never stacks
			// controls, and a customer that fails the checks below ends up with none.
			_customerPersonalInfoTabPanel.RemoveCreditReviewControl();

			var provider = CompanyOptions.Instance.CreditReviewProvider;
			// A review is shown only when the feature is licensed, a provider is configured, the
			// user has some personal-info permission, the customer is saved and the selected
			// customer type is Consumer.
			if (!NORDABEXInit.IsLicensed(NORDABEXInit.CreditReviewLicense) || provider == SDK.Common.ExternalInterfaces.CreditReview.CreditReviewProvider.None
				|| AccessManager.GetPermission((int)DataAccessEnum.CustomerPersonalInformation) == (int)AccessRights.None
				|| customerId == 0 || customerType == null || !customerType.Equals((int)CustomerType.Consumer)) return;

			var client = SDK.Client.ExternalInterfaces.CreditReview.CreditReviewClientManager.Instance.GetProvider(provider);

			// A provider that cannot load a credit review is skipped without any message.
			if (client == null
				|| !client.GetProviderCapabilities().HasCapability(SDK.Common.ExternalInterfaces.CreditReview.CreditReviewProviderCapabilities.LoadCreditReview)) return;

			var retControl = client.LoadCustomerCreditReviewDetails(NORDABEXInit.CompanyID, customerId);

			if (retControl == null) return;

			retControl.Name = ControlName;
			// The control's tab index is placed after the highest one on the personal-info tab so
			// keyboard order reaches it last.
			retControl.TabIndex = this.tpgCustPersonalInfo.GetMaxTabIndex() + 1;

			_customerPersonalInfoTabPanel.AddCreditReviewControl(retControl);
		}

		/// <summary>
		/// Function to populates Account Notes
		/// </summary>
		/// <param name="dsCustomer"></param>
		internal void PopulateAccountNotes(DataSet dsCustomer)
		{
			// A customer and location that are both new carry no account notes, so the table is
			// cleared before the grid is bound.
			if (dsCustomer.Tables.Contains("AccountNotes"))
			{
				if (this.CustomerMode == ControlPanelMode.Add && this.LocationMode == ControlPanelMode.Add)
				{
					dsCustomer.Tables["AccountNotes"].Clear();
				}

				// retrieving notes
				DataRow[] drAccNotes = dsCustomer.Tables["AccountNotes"].Select("NoteID = 0");

				for (int i = 0; i < drAccNotes.Length; i++)
				{
					string[] totalCredits = drAccNotes[i]["Notes"].ToString().Split(':');
					string credit = decimal.Parse(totalCredits[1].Trim(), NumberStyles.Currency,
																CultureInfo.CurrentCulture.NumberFormat).ToString("c");

					drAccNotes[i]["Notes"] = totalCredits[0] + ": " + credit;
				}

				this.grdAccountNotes.DataSource = dsCustomer.Tables["AccountNotes"];
			}
		}

		/// <summary>
		/// To Populate Documents
		/// </summary>
		internal void PopulateDocuments()
		{
			if (this.documentManagementProvider != null)
			{
				// The document provider only needs the customer ID; nothing happens when no
				// provider has been set.
				this.documentManagementProvider.CustomerId = CustomerID;
			}
		}

		/// <summary>
		/// Fetches & sets Account Status and enables/disables controls based on user permissions to view/change Account Status
		/// </summary>
		internal void PopulateAccountStatus()
		{
			DataTable dtAccountStatus = new DataTable();

			// The status row also supplies the CustomerLocationID that deferred charges and later
			// saves use.
			dtAccountStatus = RemoteObjects.Invoke<ICodeLibrary, DataTable>(m => m.GetAccountStatusDetails(this.CustomerID, this.LocationID));

			// The status controls start disabled and hidden and are revealed below only when
			// permissions allow.
			this.lcgAccountStatusID.EnableControl(false);
			this.lcgAccountStatusID.Visible = false;
			this.lblDateStatusAssigned.Visible = false;
			this.lblDateStatusAssigned2.Visible = false;

			if (dtAccountStatus != null && dtAccountStatus.Rows.Count > 0)
			{
				this.intCustomerLocationID = Convert.ToInt32(dtAccountStatus.Rows[0]["CustomerLocationID"]);
				// Deferred charge options are loaded whenever a status row exists, even if the
				// user cannot see the status.
				LoadDeferredChargeOpts(intCustomerLocationID);
			}

            // Custom fields are loaded for every customer, whatever the account-status permission.
            LoadCustomFields(this.CustomerID);

            int intCusAccountStatusPerm = AccessManager.GetPermission((int)DataAccessEnum.AccountStatus);

            if (intCusAccountStatusPerm > 0)
			{
				if (dtAccountStatus != null && dtAccountStatus.Rows.Count > 0)
				{
					// The status from the row is both shown and kept in intAccountStatusID. With
					// no row, status 1 is selected and no date is shown.
					this.lcgAccountStatusID.SelectedValue = Convert.ToInt32(dtAccountStatus.Rows[0]["AccountStatusID"]);
					this.intAccountStatusID = Convert.ToInt32(dtAccountStatus.Rows[0]["AccountStatusID"]);
					this.intCustomerLocationID = Convert.ToInt32(dtAccountStatus.Rows[0]["CustomerLocationID"]);
					this.lblDateStatusAssigned2.Text = Convert.ToDateTime(dtAccountStatus.Rows[0]["DateStatusAssigned"]).ToShortDateString();
				}
				else
				{
					this.lcgAccountStatusID.SelectedValue = 1;
					this.lblDateStatusAssigned2.Text = "";
				}
				// This relies on the numeric order of the AccessPermission values: any value at or
				// above View shows the controls.
				if (intCusAccountStatusPerm >= (int)AccessRights.View)
				{
					this.lcgAccountStatusID.Visible = true;
                    this.lblDateStatusAssigned.Visible = true;
					this.lblDateStatusAssigned2.Visible = true;
                }

                // && binds tighter than ||, so editing is allowed for AddEdit or above, or for Add
                // only while the customer tab is in Add mode.
                if (intCusAccountStatusPerm >= (int)AccessRights.AddEdit ||
				    intCusAccountStatusPerm == (int)AccessRights.Add &&
				    CustomerControlPanel.tpgCustomer.Mode == FormMode.Add)
				{
					this.lcgAccountStatusID.EnableControl(true);
				}
			}
		}

		/// <summary>
		/// Budet Bill Toggle Logic
		/// </summary>
		internal void ToggleBudgetBillDisplay()
		{
			// The budget-bill panel follows IsBudgetBill. It is refreshed after the highlight is
			// set so the border repaints at once.
			if (IsBudgetBill)
			{
				this.pnlBudgetBill.Visible = true;
				this.pnlBudgetBill.BorderHighlight = HighlightType.WhiteHighlight;
				this.pnlBudgetBill.Refresh();
			}
			else
			{
				this.pnlBudgetBill.Visible = false;
			}
		}


		/// <summary>
		/// Bind Data to customer-address controls.
		/// </summary>
		/// <param name="custmerAddrs"></param>
		private void BindCustomerAddress(DataTable custmerAddrs)
		{
			// The currency manager for the CustomerAddress table is kept in cmgrCustAdrsTab so
			// SetAdrsDefault and other code can reach the current address row.
			this.cmgrCustAdrsTab = (CurrencyManager)this.tpgCustAddress.BindingContext[CustomerData.Tables["CustomerAddress"]];
			DataRow[] primaryaddress = custmerAddrs.Select("IsPrimary = 1");

			// The address type combo and primaryAddressTypeID are set from the first IsPrimary row
			// before the bindings are made.
			if (primaryaddress.Length != 0)
			{
				this.lcgAdrsTypeID.ComboBoxSelectedValue = Convert.ToInt32(primaryaddress[0]["AdrsTypeID"]);
				this.primaryAddressTypeID = Convert.ToInt32(primaryaddress[0]["AdrsTypeID"]);
				this.chkIsPrimary_CheckedChanged(null, null);
			}

			if (CustomerControlPanel.DisplayMovedInCustomer)
			{
				// Reset prev address position to force user to select address
				this.intPrevCustAdrsPosition = 0;
			}

			// Each field of the address table is bound to its control, so moving the currency
			// manager's position updates all of them together.
			DataBindingManager.SetDataBindings(custmerAddrs, "AdrsTypeID", this.lcgAdrsTypeID);
			DataBindingManager.SetDataBindings(custmerAddrs, "IsPrimary", this.chkIsPrimary);
			DataBindingManager.SetDataBindings(custmerAddrs, "CustomerAdrs1", this.ltgCustomerAdrs1);
			DataBindingManager.SetDataBindings(custmerAddrs, "CustomerAdrs2", this.txtCustomerAdrs2);
			DataBindingManager.SetDataBindings(custmerAddrs, "CustomerAdrs3", this.txtCustomerAdrs3);
			DataBindingManager.SetDataBindings(custmerAddrs, "CustomerAdrs4", this.txtCustomerAdrs4);
			DataBindingManager.SetDataBindings(custmerAddrs, "ZIPCode", this.ltgZIPCode);
			DataBindingManager.SetDataBindings(custmerAddrs, "CountyID", this.lcgCountyID);
			DataBindingManager.SetDataBindings(custmerAddrs, "StateID", this.lcgStateID);
			DataBindingManager.SetDataBindings(custmerAddrs, "CountryID", this.lcgCountryID);
			DataBindingManager.SetDataBindings(custmerAddrs, "CustomerCity", this.ltgCustomerCity);
			DataBindingManager.SetDataBindings(custmerAddrs, "CareOf", this.ltgCareOf);
			DataBindingManager.SetDataBindings(custmerAddrs, "GeoCode", this.ltgGeoCode);

			// The type text shown now is kept so that later changes of address type can be
			// compared against it.
			this.strPrevAddressType = this.lcgAdrsTypeID.NordabexCombo.Text;

			// The "require" flags come from the primary address row. They set the mandatory
			// markers here and drive IsValidAddress later. With no primary row they keep their
			// earlier values.
			if (primaryaddress.Any())
			{
				this.blnRequireAddressLine2 = Convert.ToBoolean(primaryaddress[0]["RequireAddressLine2"]);
				this.txtCustomerAdrs2.IsMandatory = this.blnRequireAddressLine2;

				this.blnRequireAddressLine3 = Convert.ToBoolean(primaryaddress[0]["RequireAddressLine3"]);
				this.txtCustomerAdrs3.IsMandatory = this.blnRequireAddressLine3;

				this.blnRequireAddressLine4 = Convert.ToBoolean(primaryaddress[0]["RequireAddressLine4"]);
				this.txtCustomerAdrs4.IsMandatory = this.blnRequireAddressLine4;

				this.blnRequireState = Convert.ToBoolean(primaryaddress[0]["RequireState"]);
				this.lcgStateID.IsMandatory = this.blnRequireState;

				this.blnRequireCounty = Convert.ToBoolean(primaryaddress[0]["RequireCounty"]);
				this.lcgCountyID.IsMandatory = this.blnRequireCounty;
			}

			// The primary-check handler runs again after binding so that the dependent controls
			// reflect the bound row.
			chkIsPrimary_CheckedChanged(null, null);
		}


		/// <summary>
		/// Populate phone number list-box with the data:
		/// </summary>
		/// <param name="phoneNumbers"></param>
		private void BindPhoneNumbers(DataTable phoneNumbers)
		{
			// The StringBuilder is reused for every row and cleared after each one.
			var strRow = new System.Text.StringBuilder();

			foreach (DataRow dr in phoneNumbers.Rows)
			{
				// Only saved phones, and new phones in Add mode that have an area code, get a
				// display string. For example Home, 555, 0100, extension 12, SMS and "Evenings"
				// give "Home - 555-0100 ext. 12 (SMS)  (Evenings)".
				if (dr["CustomerPhoneID"] != DBNull.Value || (Convert.ToUInt16(dr["Mode"]) == (int)ControlPanelMode.Add && dr["AreaCode"] != DBNull.Value && Convert.ToString(dr["AreaCode"]).Length > 0))
				{
					strRow.Append(Convert.ToString(dr["PhoneType"]) + " - ");
					if (dr["AreaCode"] != DBNull.Value && Convert.ToString(dr["AreaCode"]).Length > 0)
					{
						strRow.Append(Convert.ToString(dr["AreaCode"]) + "-");
					}
					strRow.Append(Convert.ToString(dr["PhoneNo"]));
					if (Convert.ToString(dr["Extention"]).Length > 0)
					{
						strRow.Append(" ext. " + Convert.ToString(dr["Extention"]));
					}

					if (Convert.ToBoolean(dr["IsSMSSubscription"]))
					{
						strRow.Append(" (SMS)");
					}

					if (Convert.ToString(dr["PhoneNoDesc"]).Length > 0)
					{
						strRow.Append("  (" + Convert.ToString(dr["PhoneNoDesc"]) + ")");
					}
					dr["DisplayFormat"] = strRow.ToString();
					strRow.Remove(0, strRow.Length);
				}
			}
			// The primary number is listed first, then the others by PhoneNo descending.
			phoneNumbers.DefaultView.Sort = "IsPrimary DESC ,PhoneNo DESC";

			this.lstPhoneNos.ValueMember = "CustomerPhoneID";
			this.lstPhoneNos.DisplayMember = "DisplayFormat";
			this.lstPhoneNos.DataSource = phoneNumbers.DefaultView;

			if (this.lstPhoneNos.Items.Count > 0)
			{
				// The handler is called directly after selecting the first item so that the edit
				// and delete buttons match the selection.
				this.lstPhoneNos.SelectedIndex = 0;
				lstPhoneNos_SelectedIndexChanged(this.lstPhoneNos, EventArgs.Empty);
			}
			else
			{
				this.tbgCustomerPhone.EditBtnEnabled = false;
				this.tbgCustomerPhone.DeleteBtnEnabled = false;
			}

			DataRow[] validPhoneNumbers = phoneNumbers.Select("PhoneNo IS NOT NULL");
			// The Add button depends on permission and mode: it is off for view-only rights, and
			// for Add rights it is on only in Add mode. AddEdit and Modify allow it in Add mode or
			// for a saved customer.
			if (AccessManager.GetPermission((int)DataAccessEnum.CustomerPhoneNo) == (int)AccessRights.View)
			{
				this.tbgCustomerPhone.AddBtnEnabled = false;
			}
			else if (CustomerControlPanel.tpgCustomer.Mode == FormMode.Add && AccessManager.GetPermission((int)DataAccessEnum.CustomerPhoneNo) == (int)AccessRights.Add)
			{
				this.tbgCustomerPhone.AddBtnEnabled = true;
				lstPhoneNos_SelectedIndexChanged(this.lstPhoneNos, EventArgs.Empty);
			}
			else if (CustomerControlPanel.tpgCustomer.Mode == FormMode.Edit && AccessManager.GetPermission((int)DataAccessEnum.CustomerPhoneNo) == (int)AccessRights.Add)
			{
				this.tbgCustomerPhone.AddBtnEnabled = false;
				lstPhoneNos_SelectedIndexChanged(this.lstPhoneNos, EventArgs.Empty);
			}
			else if (AccessManager.GetPermission((int)DataAccessEnum.CustomerPhoneNo) == (int)AccessRights.AddEdit)
			{
				this.tbgCustomerPhone.AddBtnEnabled = CustomerControlPanel.tpgCustomer.Mode == FormMode.Add || CustomerID > 0;
				lstPhoneNos_SelectedIndexChanged(this.lstPhoneNos, EventArgs.Empty);
			}
			else if (AccessManager.GetPermission((int)DataAccessEnum.CustomerPhoneNo) == (int)AccessRights.Modify)
			{
				this.tbgCustomerPhone.AddBtnEnabled = CustomerControlPanel.tpgCustomer.Mode == FormMode.Add || CustomerID > 0;
				lstPhoneNos_SelectedIndexChanged(this.lstPhoneNos, EventArgs.Empty);
			}

			// phoneNumberCount counts rows with a PhoneNo. When every row has one, Add is turned
			// off whatever the permission branches set, and this includes an empty table, where 0
			// equals 0.
			this.phoneNumberCount = validPhoneNumbers.Length;
			if (validPhoneNumbers.Length == phoneNumbers.Rows.Count)
			{
				this.tbgCustomerPhone.AddBtnEnabled = false;
			}
		}

		/// <summary>
		/// To Display the Phone Form 
		/// </summary>
		/// <returns></returns>
		private bool AddPhone()
		{
			bool retVal = false;
			// The dialog is modal and is disposed once it closes. It gets the shared CustomerPhone
			// table and the current customer ID.
			using (SetupCustomerPhoneNo frmPhone = new SetupCustomerPhoneNo())
			{
				frmPhone.FormMode = (int)FormMode.Add;
				frmPhone.FormParent = this.FindFormEx() as NordabexBaseForm;
				frmPhone.ButtonMode = ControlPanelMode.Edit;
				frmPhone.StartPosition = FormStartPosition.CenterParent;
				frmPhone.FormID = (int)DataAccessEnum.CustomerPhoneNo;
				frmPhone.CustomerID = CustomerID;
				frmPhone.CustPhone = CustomerData.Tables["CustomerPhone"];

				// true is returned only when the user confirms with OK; cancelling or closing the
				// dialog gives false.
				if (frmPhone.ShowDialog(this) == DialogResult.OK)
				{
					retVal = true;
				}
				else
				{
					retVal = false;
				}
			}
			return retVal;
		}
	}
}
