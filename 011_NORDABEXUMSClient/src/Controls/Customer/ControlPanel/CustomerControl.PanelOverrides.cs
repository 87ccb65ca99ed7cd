/*
 * Fills in the customer control's part of the control-panel lifecycle: the base class calls these
 * overrides before and after customer data is loaded, when permissions are applied, when the form
 * loads, and when a grid asks to be refreshed. Licensing checks are applied in several places:
 * they decide which recurring-payment buttons are enabled, which pay methods are offered, whether
 * the auto-payment tab exists, whether the geocode image shows, and whether a document-management
 * provider is loaded. Four sensitive text groups (licence number, SSN, draft account number and
 * business tax number) are handled together in each step. They are cleared before population,
 * rechecked after it, and wired to the attached control panel's show-sensitive-information
 * handler. Most combo boxes are bound to copies of tables taken from a shared DataSet, and a table
 * that is missing leaves its combo box unbound.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.Shared.Models.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
	public partial class CustomerControl : ControlPanelUserControlBase
	{
		private void btnPrintRecurringBankDraft_Click(object sender, EventArgs e)
		{
			// FacadeException is caught first so its own message is shown unchanged; any other
			// exception is turned into display text by CustomMessage.Get. In both cases the error
			// is shown in a dialog and nothing is rethrown.
			try
			{
				LoadCustomerRecurringPaymentReport(ReportTypeEnum.RecurringPaymentBankDraft);
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void BankDraftEnabledChanged(object sender, EventArgs e)
		{
			// The sender is ignored, so whatever change raised the event, the button ends up
			// matching the direct-payment licence. Both the Enabled property and EnableControl are
			// set from that same flag.
			btnPrintRecurringBankDraft.Enabled = LicensingManager.Instance.IsDirectPaymentLicensed;
			btnPrintRecurringBankDraft.EnableControl(LicensingManager.Instance.IsDirectPaymentLicensed);
		}

		private void CCPaymentEnabledChanged(object sender, System.EventArgs e)
		{
			// This mirrors BankDraftEnabledChanged, but it uses the electronic-payment licence and
			// the credit-card payment button.
			btnPrintRecurringCCPayment.Enabled = LicensingManager.Instance.IsElectronicPaymentLicensed;
			btnPrintRecurringCCPayment.EnableControl(LicensingManager.Instance.IsElectronicPaymentLicensed);
		}

		override internal void OnBeforePopulateCustomerInfo()
		{
			// If tabCustomerInfo is null, the lifted comparison null > 0 is false, so nothing is
			// selected. Otherwise any tab after the first is switched back to the first one before
			// new data arrives.
			if(tabCustomerInfo?.SelectedIndex > 0)
            {
				tabCustomerInfo.SelectedIndex = 0;
            }

			base.OnBeforePopulateCustomerInfo();

			// The four sensitive groups are cleared after the base step, so they start empty for
			// each customer that is populated.
			this.ClearSensitiveText();
		}

		override internal void OnAfterPopulateCustomerInfo()
		{
			base.OnAfterPopulateCustomerInfo();

			// Runs the text-changed handler of the same four sensitive groups that
			// OnBeforePopulateCustomerInfo cleared, now that the base has filled in the new
			// customer's data.
			ltgPersonDLNoString.ltgTxtGrp_TextBoxTextChanged();
			ltgPersonSSNString.ltgTxtGrp_TextBoxTextChanged();
			ltgDraftAccountNoString.ltgTxtGrp_TextBoxTextChanged();
			ltgBusinessTaxNoString.ltgTxtGrp_TextBoxTextChanged();
		}

		override internal void AssignControlActivities()
		{
			base.AssignControlActivities();

			// Each tab page and button gets an activity and the minimum permission it needs. Tabs
			// need VIEW, add buttons and lookups need ADD, and edit or delete buttons need EDIT.
			this.tpgCustAddress.Activity = UMSActivity.CUSTOMER_CONTROL_PANEL;
			this.tpgCustAddress.MinPermission = AccessPermission.VIEW;
			this.tpgCustAutoPayment.Activity = UMSActivity.CUSTOMER_CONTROL_PANEL;
			this.tpgCustAutoPayment.MinPermission = AccessPermission.VIEW;
			this.tpgCustPersonalInfo.Activity = UMSActivity.CUST_PERSONAL_TAB;
			this.tpgCustPersonalInfo.MinPermission = AccessPermission.VIEW;
			this.tpgCustCodes.Activity = UMSActivity.UTILITY_CODES;
			this.tpgCustCodes.MinPermission = AccessPermission.VIEW;
			tpgCustDocuments.Activity = UMSActivity.CUSTOMER_CONTROLPANEL_DOCUMENT_TAB;
			tpgCustDocuments.MinPermission = AccessPermission.VIEW;
			this.tbgCustomerPhone.NordabexAddBtn.ActivityForm = UMSActivity.CUSTOMER_CONTROL_PANEL;
			this.tbgCustomerPhone.NordabexAddBtn.MinPermission = AccessPermission.ADD;
			this.tbgCustomerPhone.NordabexEditBtn.ActivityForm = UMSActivity.CUSTOMER_CONTROL_PANEL;
			this.tbgCustomerPhone.NordabexEditBtn.MinPermission = AccessPermission.EDIT;
			this.tbgCustomerPhone.NordabexDeleteBtn.ActivityForm = UMSActivity.CUSTOMER_CONTROL_PANEL;
			this.tbgCustomerPhone.NordabexDeleteBtn.MinPermission = AccessPermission.EDIT;
			btnSetupCommunicationPref.ActivityForm = UMSActivity.CUSTOMER_CONTROL_PANEL;
			btnSetupCommunicationPref.MinPermission = AccessPermission.EDIT;
            btnDisallowedPayMethods.ActivityForm = UMSActivity.CUSTOMER_CONTROL_PANEL;
            btnDisallowedPayMethods.MinPermission = AccessPermission.EDIT;
            this.btnCustCntryLookup.ActivityForm = UMSActivity.COUNTRY_POPUP;
			this.btnCustCntryLookup.MinPermission = AccessPermission.ADD;
			this.btnCustStateLookup.ActivityForm = UMSActivity.COUNTRY_POPUP;
			this.btnCustStateLookup.MinPermission = AccessPermission.ADD;
			this.tpgDeferredCharges.Activity = UMSActivity.CUSTOMER_CONTROLPANEL_DEFERREDCHARGES;
			this.tpgDeferredCharges.MinPermission = AccessPermission.VIEW;

			// Without view rights on the address activity, every address field is hidden,
			// including the state and country lookup buttons. The controls stay in place but are
			// not visible.
			if (!AccessHelper.CanView(UMSActivity.CUSTOMER_CONTROL_PANEL_ADDRESS))
			{
				lcgAdrsTypeID.Visible = false;
				chkIsPrimary.Visible = false;
				ltgCareOf.Visible = false;
				ltgCustomerAdrs1.Visible = false;
				txtCustomerAdrs2.Visible = false;
				txtCustomerAdrs3.Visible = false;
				txtCustomerAdrs4.Visible = false;
				ltgCustomerCity.Visible = false;
				lcgStateID.Visible = false;
				btnCustStateLookup.Visible = false;
				ltgZIPCode.Visible = false;
				lcgCountryID.Visible = false;
				btnCustCntryLookup.Visible = false;
				lcgCountyID.Visible = false;
			}

			// Personal view rights control only the email field and the button that launches the
			// mail client.
			if (!AccessHelper.CanView(UMSActivity.CUSTOMER_CONTROL_PANEL_PERSONAL))
			{
				ltgEmailAdrs.Visible = false;
				btnLaunchMailClient.Visible = false;
			}

			// The permission is compared as an integer against the VIEW level. This means any
			// level numbered at or above VIEW makes the communication-preference button visible.
			if (AccessManager.GetPermission(UMSActivity.CUSTOMER_CONTROL_PANEL_DISALLOWED_PAY_METHODS) >= (int)AccessPermission.VIEW)
            {
				btnSetupCommunicationPref.Visible = true;
			}
            else
            {
				btnSetupCommunicationPref.Visible = false;
			}
		}

		override internal void ResetModes()
		{
			base.ResetModes();
			// After the base reset, the address and auto-payment tabs return to inquiry mode.
			this.tpgCustAddress.Mode = FormMode.INQ;
			this.tpgCustAutoPayment.Mode = FormMode.INQ;
		}

		override internal void OnPreLoad()
		{
			base.OnPreLoad();
			// The pay-method ID is reset to 0, and the account status combo is both disabled and
			// hidden, before the base load continues.
			intCustPayMethodID = 0;
			lcgAccountStatusID.EnableControl(false);
			lcgAccountStatusID.Visible = false;
			CustomerControlPanel.SetButtonToolTip(new Control[] { this.btnCustCntryLookup, this.btnCustStateLookup, btnNewBankCode }, "Add new");
		}

		override internal void OnFormLoad()
		{
			base.OnFormLoad();

			// The geocode image is shown only when the tax interface is licensed.
			imgGeoCode.Visible = NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface);
			((DocumentsGridControl)grdCustomerDocuments).CreateGridTableStyle();
			ApplyUDCGridStyle();
			ApplyAccountMessagesGridStyle();
			ApplyAccountNotesGridStyle();

			tpgCustAddress.Mode = FormMode.INQ;
			tpgCustAutoPayment.Mode = FormMode.INQ;

			// A CustomerID of 0 means no customer is loaded yet. Deferred charges and custom
			// fields are cleared, and the communication-preference and disallowed-pay-methods
			// buttons stay disabled until a customer exists.
			if(CustomerID == 0)
            {
				ClearDeferredCharges();
				ClearCustomFields();
				btnSetupCommunicationPref.EnableControl(false);
				btnDisallowedPayMethods.EnableControl(false);
			}
		}

		override internal void DisplayTextUpperCase()
		{
			base.DisplayTextUpperCase();

			// Both branches set the same thirteen controls; any control added to one list must be
			// added to the other. Any value other than true leads to Normal casing.
			if (NORDABEXInit.IsTextUpperCase == true)
			{
				ltgSpousename.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				ltgBusinessTaxNoString.ControlGroup.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				ltgCustomerAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.txtCustomerAdrs2.CharacterCasing = CharacterCasing.Upper;
				this.txtCustomerAdrs3.CharacterCasing = CharacterCasing.Upper;
				this.txtCustomerAdrs4.CharacterCasing = CharacterCasing.Upper;
				ltgCustomerCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				ltgCareOf.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				ltgZIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				ltgBusinessName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				ltgPersonFName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				ltgPersonLName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				ltgPersonMName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
			}
			else
			{
				ltgSpousename.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
				ltgBusinessTaxNoString.ControlGroup.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
				ltgCustomerAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
				this.txtCustomerAdrs2.CharacterCasing = CharacterCasing.Normal;
				this.txtCustomerAdrs3.CharacterCasing = CharacterCasing.Normal;
				this.txtCustomerAdrs4.CharacterCasing = CharacterCasing.Normal;
				ltgCustomerCity.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
				ltgCareOf.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
				ltgZIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
				ltgBusinessName.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
				ltgPersonFName.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
				ltgPersonLName.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
				ltgPersonMName.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
			}
		}

		override internal void OnRefreshControl(object sender)
		{
			base.OnRefreshControl(sender);
			// Only a refresh coming from the UDC grid is handled here; any other sender is left to
			// the base method.
			if(sender == grdCustomerUDC)
			{
				// The grid is reloaded for the current CustomerID. The codes tab turns pink when
				// UDCTabHighlight reports true for the reloaded grid, and blue-gray otherwise.
				this.grdCustomerUDC.DataSource = CustomerControlPanel.PopulateUDC(CustomerID);

				if (this.UDCTabHighlight(this.grdCustomerUDC))
				{
					this.tpgCustCodes.Highlight = HighlightType.Pink;
				}
				else
				{
					this.tpgCustCodes.Highlight = HighlightType.BlueGray;
				}
				this.tpgCustCodes.Text = this.tpgCustCodes.Text;
				this.tpgCustCodes.Refresh();

				// The document provider only exists once InitializeDocMgmtProviderLink has created
				// it, so this is skipped when no provider was loaded.
				if (documentManagementProvider != null)
				{
					documentManagementProvider.CustomerId = CustomerID;
				}
			} 
		}

		override internal void PopulateComboBoxes(DataSet comboBoxData)
		{
			base.PopulateComboBoxes(comboBoxData);
			// Every table is optional, and a missing one leaves its combo box as it was. The
			// tables are copied, so later changes, such as the placeholder row added to County, do
			// not alter the shared comboBoxData.
			if (comboBoxData.Tables.Contains("CustomerType"))
			{
				System.Data.DataTable dtbCustType = comboBoxData.Tables["CustomerType"].Copy();
				this.lcgCustomerTypeID.Bind(dtbCustType, "CustomerType", "CustomerTypeID");
			}
			if (comboBoxData.Tables.Contains("Title"))
			{
				DataTable dtbTitle = comboBoxData.Tables["Title"].Copy();
				this.lcgTitleID.Bind(dtbTitle, "Title", "TitleID");
			}
			this.PopulateSuffix(comboBoxData);
			if (comboBoxData.Tables.Contains("AddressType"))
			{
				DataTable dtbCustType = comboBoxData.Tables["AddressType"].Copy();
				this.lcgAdrsTypeID.Bind(dtbCustType, "AdrsType", "AdrsTypeID");
			}
			if (comboBoxData.Tables.Contains("Country"))
			{
				// The country copy is kept in a field as well as being bound. Setting the selected
				// index to -1 leaves no country chosen after binding.
				dtbCustCountry = comboBoxData.Tables["Country"].Copy();
				this.lcgCountryID.Bind(dtbCustCountry, "CountryAbv", "CountryID", "CountryName");
				this.lcgCountryID.ComboBoxSelectedIndex = -1;
			}
			if (comboBoxData.Tables.Contains("County"))
			{
				// The county table is stored but not bound here. A placeholder row is inserted at
				// position 0 with StateID and CountyID set to -1; its other columns keep their
				// defaults.
				this.dtbCustStateCounty = comboBoxData.Tables["County"].Copy();
				DataRow newRow = dtbCustStateCounty.NewRow();
				newRow["StateID"] = -1;
				newRow["CountyID"] = -1;
				this.dtbCustStateCounty.Rows.InsertAt(newRow, 0);
			}
			if (comboBoxData.Tables.Contains("RecurringPaymethod"))
			{
				var paymentTable = comboBoxData.Tables["RecurringPaymethod"].Copy();

				// With neither licence, the auto-payment tab is removed and the table is bound
				// without filtering. With only one licence, the rows for the other licence's core
				// pay method are filtered out. The filter must leave at least one row, because
				// CopyToDataTable throws on an empty sequence.
				if (!LicensingManager.Instance.IsElectronicPaymentLicensed && !LicensingManager.Instance.IsDirectPaymentLicensed)
				{
					this.tabCustomerInfo.TabPages.Remove(tpgCustAutoPayment);
				}
				else if (!LicensingManager.Instance.IsElectronicPaymentLicensed)
				{
					paymentTable = paymentTable.Select("CorePayMethodID <> 2").CopyToDataTable();
				}
				else if (!LicensingManager.Instance.IsDirectPaymentLicensed)
				{
					paymentTable = paymentTable.Select("CorePayMethodID <> 9").CopyToDataTable();
				}
				
				this.lcgPayMethodID.Bind(paymentTable, "PayMethod", "PayMethodID");
			}
			if (comboBoxData.Tables.Contains("DraftType"))
			{
				DataTable dtbCustDraftType = comboBoxData.Tables["DraftType"].Copy();
				this.lcgDraftTypeID.Bind(dtbCustDraftType, "DraftType", "DraftTypeID");
			}
			if (comboBoxData.Tables.Contains("BankList"))
			{
				// Binding goes through BindBankList, which uses routing numbers as the display
				// text and BankID as the value.
				BindBankList(comboBoxData.Tables["BankList"].Copy());
			}
			if (comboBoxData.Tables.Contains("PersonDLStates"))
			{
				this.dtbCustDlState = comboBoxData.Tables["PersonDLStates"].Copy();
				lcgPersonDLStateID.Bind(this.dtbCustDlState, "StateName", "StateID");
			}
			if (comboBoxData.Tables.Contains("RecurringPayOption"))
			{
				DataTable dtbCustDraftType = comboBoxData.Tables["RecurringPayOption"].Copy();
				lcgRecurringPayOptionID.Bind(dtbCustDraftType, "RecurringPayOption", "RecurringPayOptionID");
			}
			// The state table is only stored here; no combo box is bound to it in this method.
			if (comboBoxData.Tables.Contains("State"))
			{
				this.dtbCustState = comboBoxData.Tables["State"].Copy();
			}
			if (comboBoxData.Tables.Contains("AccountStatus"))
			{
				// This binds the DataSet's own AccountStatus table rather than a copy.
				lcgAccountStatusID.Bind(comboBoxData.Tables["AccountStatus"], "AccountStatus", "AccountStatusID");
			}
		}

		private void BindBankList(DataTable dataTable)
		{
			this.lcgBankID.Bind(dataTable, "BankRoutingNo", "BankID");
		}

		private DataTable GetBankList()
		{
			// Banks are fetched through a remote code-library call. The table name is then set to
			// BankList, the same key PopulateComboBoxes looks for.
			var dataTable = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
			{
				return objCodeLibrary.ListBanks();
			});
			dataTable.TableName = "BankList";

			return dataTable;
		}

		override protected void AttachCustomerControlPanel(CustomerControlPanel controlPanel)
		{
			base.AttachCustomerControlPanel(controlPanel);
			// Each of the four sensitive groups forwards its ViewEnabled event to the control
			// panel. DetachCustomerControlPanel removes the same four handlers.
			controlPanel.CustomerIDChanged += ControlPanel_CustomerIDChanged;

			ltgPersonSSNString.ViewEnabled += controlPanel.OnShowSensitiveInformation;
			ltgDraftAccountNoString.ViewEnabled += controlPanel.OnShowSensitiveInformation;
			ltgPersonDLNoString.ViewEnabled += controlPanel.OnShowSensitiveInformation;
			ltgBusinessTaxNoString.ViewEnabled += controlPanel.OnShowSensitiveInformation;
		}

		override protected void DetachCustomerControlPanel(CustomerControlPanel controlPanel)
		{
			// The handlers are removed before the base detach runs, which is the reverse of the
			// order used when attaching.
			ltgPersonSSNString.ViewEnabled -= controlPanel.OnShowSensitiveInformation;
			ltgDraftAccountNoString.ViewEnabled -= controlPanel.OnShowSensitiveInformation;
			ltgPersonDLNoString.ViewEnabled -= controlPanel.OnShowSensitiveInformation;
			ltgBusinessTaxNoString.ViewEnabled -= controlPanel.OnShowSensitiveInformation;

			base.DetachCustomerControlPanel(controlPanel);
		}

		override protected IEnumerable<System.Windows.Forms.Control> GetAllControls()
		{
			// A new list is built on every call, and it covers the header, address, personal and
			// auto-payment fields.
			return new List<Control>()
			{
				this.lcgAccountStatusID,
				this.ltgCBSWCustID,
				this.chkIsBankrupt,
				this.chkIsPublic,
				this.chkIsActive,
				this.ltgSpousename,
				this.lcgPersonSfx,
				this.ltgPersonMName,
				this.lcgCustomerTypeID,
				this.ltgPersonFName,
				this.lcgTitleID,
				this.ltgPersonLName,
				this.ltgBusinessName,
				this.lblDateStatusAssigned,
				this.lblDateStatusAssigned2,
				this.lblIsBudgetBill,
				this.txtCustomerAdrs4,
				this.txtCustomerAdrs3,
				this.txtCustomerAdrs2,
				this.ltgEmailAdrs,
				this.lcgCountyID,
				this.lcgCountryID,
				this.ltgZIPCode,
				this.ltgCustomerCity,
				this.lcgStateID,
				this.ltgCustomerAdrs1,
				this.ltgCareOf,
				this.lblPhoneNos,
				this.lstPhoneNos,
				this.chkIsPrimary,
				this.lcgAdrsTypeID,
				this.ltgGeoCode,
				this.ltgBusinessTaxNoString,
				this.ldpPersonDOB,
				this.ltgPersonSSNString,
				this.lcgPersonDLStateID,
				this.ltgPersonDLNoString,
				this.ltgMaxAmt,
				this.ltgEnrollDate,
				this.chkIncludeCreditBalCust,
				this.chkWillPrenotify,
				this.lcgPayMethodID,
				this.lcgRecurringPayOptionID,
				this.lcgDraftTypeID,
				this.lcgBankID,
				this.ltgNameOnAccount,
				this.ltgDraftAccountNoString,
				this.chkNoPayments,
			};
		}

		#region --- Customer Control Methods ---

		internal void ResetPrevCustAdrsPosition()
		{
			// Sets the stored address position back to 0; ClearForLoad does the same.
			intPrevCustAdrsPosition = 0;
		}

		internal void ClearForLoad()
		{
			// Clears the name fields and the ID field, then restores the defaults for a new
			// record: active and public checked, budget-bill panel hidden, and customer type 1.
			CustomerControlPanel.ClearControlData(this.ltgPersonFName);
			CustomerControlPanel.ClearControlData(this.ltgPersonLName);
			CustomerControlPanel.ClearControlData(this.ltgPersonMName);
			CustomerControlPanel.ClearControlData(this.ltgCBSWCustID);
			CustomerControlPanel.ClearControlData(this.ltgSpousename);

			chkIsActive.Checked = true;
			chkIsPublic.Checked = true;
			pnlBudgetBill.Visible = false;

			// Clear all must also clear the DOB
			CustomerControlPanel.ClearControlData(this.tpgCustPersonalInfo);

			lcgCustomerTypeID.ComboBoxSelectedValue = 1;

			// Default date is initialized to 01/01/1900 instead of present date on ClearAll 
			ldpPersonDOB.ValueToCompare = DateTime.Now.ToShortDateString();
			ldpPersonDOB.Operator = ValidationCompareOperator.LESS_THAN_OR_EQUAL;
			ldpPersonDOB.NordabexDatePicker.Value = new DateTime(1900, 01, 01);

			intPrevCustAdrsPosition = 0;

			btnSetupCommunicationPref.EnableControl(false);
			btnDisallowedPayMethods.EnableControl(false);
		}

		internal void SetAfterLoadEmptyCustomer()
		{
			((DocumentsGridControl)grdCustomerDocuments).DataSource = CustomerData.Tables["CustomerDocument"];

			// Highlight the Document Tab as applicable.
			if (this.UDCTabHighlight(((DocumentsGridControl)grdCustomerDocuments).DataSource as System.Data.DataTable))
			{
				this.tpgCustDocuments.Highlight = HighlightType.Pink;
			}
			else
			{
				this.tpgCustDocuments.Highlight = HighlightType.BlueGray;
			}
			this.grdCustomerUDC.DataSource = CustomerData.Tables["CustomerUDC"];

			// For a customer that is not yet saved (ID 0), the address type, phone buttons and
			// lookups are disabled. The auto-payment and codes tabs are set to blue-gray.
			if (this.CustomerID == 0)
			{
				this.lcgAdrsTypeID.EnableControl(false);

				//* Disable Customer Phone
				this.tbgCustomerPhone.EnableControl(false);
				this.tbgCustomerPhone.AddBtnEnabled = false;
				this.tbgCustomerPhone.EditBtnEnabled = false;
				this.tbgCustomerPhone.DeleteBtnEnabled = false;
				// Customer Address Tab
				this.btnCustCntryLookup.EnableControl(false);
				this.btnCustStateLookup.EnableControl(false);
				this.tpgCustAutoPayment.Highlight = HighlightType.BlueGray;
				this.tpgCustAutoPayment.Text = this.tpgCustAutoPayment.Text;

				this.tpgCustCodes.Highlight = HighlightType.BlueGray;
				this.tpgCustCodes.Text = this.tpgCustCodes.Text;
				btnSetupCommunicationPref.EnableControl(false);
				btnDisallowedPayMethods.EnableControl(false);
			}

			// Company defaults are applied after the bindings, then the address tab is selected.
			this.SetCompanyDefaultValuesForCustomer();
			this.tabCustomerInfo.SelectedTab = this.tpgCustAddress;
		}

		private void ClearSensitiveText()
		{
			// Clears the four sensitive groups that are also wired in AttachCustomerControlPanel.
			ltgPersonDLNoString.Clear();
			ltgPersonSSNString.Clear();
			ltgDraftAccountNoString.Clear();
			ltgBusinessTaxNoString.Clear();
		}
		#endregion

		internal void PopulateSuffix(DataSet comboBoxes)
		{
			if (comboBoxes.Tables.Contains("Suffix"))
			{
				DataTable dtbCustType = comboBoxes.Tables["Suffix"].Copy();
				// PersonSfx is used as both the display text and the value.
				this.lcgPersonSfx.Bind(dtbCustType, "PersonSfx", "PersonSfx");
			}
		}

		// Loads and inject (if exists) an implemented Document Management Provider
		private void InitializeDocMgmtProviderLink()
		{
			// Returns without doing anything unless the document-management interface is licensed.
			if (!NORDABEXInit.IsDocMgmtInterfaceLicensed)
			{
				return;
			}

			try
			{
				// The provider definition for the current company is fetched remotely. An
				// SDKException is published and shown, and then execution continues with whatever
				// _companyDocMgmtProvider already held.
				_companyDocMgmtProvider = RemoteObjects.Invoke<IDocMgmtService, IDocMgmtProvider>(objDocMgmtService =>
				{
					return objDocMgmtService.GetCompanyDocMgmtProvider(AccessManager.CompanyID);
				});
			}
			catch (SDKException e)
			{
				Publisher.Publish(e);
				MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			// With no provider, or no client module type name, no control is created.
			if (_companyDocMgmtProvider == null || string.IsNullOrEmpty(_companyDocMgmtProvider.ClientModuleType))
			{
				return;
			}

			// Type.GetType returns null when the name cannot be resolved; a name that is not
			// assembly-qualified is searched only in the calling assembly and the core library.
			var providerType = Type.GetType(_companyDocMgmtProvider.ClientModuleType);
			if (providerType == null)
			{
				MessageBox.Show(this, Globalization.GetMessage(MSG_UNABLE_LOAD_CLIENT_DOCMGMTPROVIDER_CONTROL), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// Launch doc mgmt control
			documentManagementProvider = Activator.CreateInstance(providerType) as IDocMgmtProviderClient;
			if (documentManagementProvider == null)
			{
				MessageBox.Show(this, Globalization.GetMessage(MSG_UNABLE_LOAD_CLIENT_DOCMGMTPROVIDER_CONTROL), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// The provider builds its own control. Its callback stores the credential it is given
			// in the global NORDABEXInit setting each time it is called.
			Control control = documentManagementProvider.GetControlToRender(_companyDocMgmtProvider, ControlPanelDocMgmtMessage, (dcred) =>
			{
				NORDABEXInit.CurrentDocMgmtProviderCredential = dcred;
			});

			// The panel's existing controls are removed, so only this provider's control remains.
			_documentsProviderControlPanel.Controls.Clear();
			_documentsProviderControlPanel.Controls.Add(control);
		}
	}
}
