/*
 * Handles the user's actions on the customer panel and keeps its address, state, county and
 * payment controls consistent with the customer DataSet. The handlers mostly hand off to
 * `CustomerControlPanel` or open a modal dialog, then reload or rebind the affected data when the
 * dialog reports success. `OnCustomerCountryChange` is the shared step that sets which address
 * fields are required for the selected country, filters and rebinds the state and county lists,
 * and copies the selection back into the current address row. The state lookup relies on it, and
 * the address position handler fills in default values through the same address row. Most handlers
 * catch `FacadeException` and show its message, and show any other exception through
 * `CustomMessage`.
 */
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Forms.Wizards.CustomerContactWizard;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Common.Cityworks;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Skins;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FormModeType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
	/// <summary>
	/// Customer control class file
	/// </summary>
	public partial class CustomerControl : ControlPanelUserControlBase
	{
        #region Events

		/// <summary>
		/// Event handler for the ConfigureRecurringPaymentToken button click
		/// </summary>
		/// <param name="sender">Object triggering the event</param>
		/// <param name="eventArgs">Event parameters</param>
		private void btnConfigureRecurringPaymentToken_Click(object sender, EventArgs eventArgs)
		{
			// The guard needs a positive `CustomerID` and a `Customer` table with at least one
			// row, because the first row is read further down. If any check fails, only a warning
			// is shown.
			if (CustomerID <= 0 || this.CustomerData == null || this.CustomerData.Tables["Customer"] == null || this.CustomerData.Tables["Customer"].Rows.Count == 0)
			{
				MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.IDS_TITLE_CW_NOTIFICATION), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// When `CheckAllowedAutopay` returns false, the handler stops here without configuring
			// anything.
			if (!CheckAllowedAutopay())
			{
				return;
			}

			DataRow customerDataRow = this.CustomerData.Tables["Customer"].Rows[0];

            // Only the first `Customer` row is passed, with the last argument set to false.
            this.CustomerControlPanel.ConfigureRecurringPaymentToken(CustomerID, customerDataRow, false);

            // This check runs after the configuration call returns. If CC is now among the
            // disallowed methods, setting the pay method combo to -1 leaves it with no selection.
            if (GetDisallowedPaymentMethods().Any(p => p.CorePayMethodID == (int)NORDABEX.UMS.Shared.Models.SelfService.PaymentServiceTypeEnum.CC))
            {
                lcgPayMethodID.ComboBoxSelectedValue = -1;
            }
        }

        private void btnSetupCommunicationPref_Click(object sender, EventArgs e)
        {
            // The panel's preferences are refreshed only after `Show` returns, so the refresh
            // reads whatever the editor left behind.
            CommunicationPreferenceController.Show(this, CustomerID, (int)CommunicationPreferenceTransactionModeEnum.EditMode);
            CustomerControlPanel.UpdateCustomerCommunicationPreferences();
        }

        private void btnDisallowedPayMethods_Click(object sender, EventArgs e)
        {
            // `PropertyID` comes from the first `CustomerLocation` row. A `DBNull` value becomes a
            // null `int?`, and any other value is unboxed as an int.
            int? propertyID = this.CustomerData.Tables["CustomerLocation"].Rows[0]["PropertyID"].Equals(System.DBNull.Value)
                ? (int?)null : (int?)this.CustomerData.Tables["CustomerLocation"].Rows[0]["PropertyID"];
            DisallowedPaymentMethodsController.Show(this, CustomerID, propertyID);
            // The list is read again after the dialog returns, so the check below sees the methods
            // as they are now.
            var updatedDisallowedPaymentMethods = GetDisallowedPaymentMethods();

            // The `disallowedSaved` notification is raised only when ACH or CC is in the updated
            // list. Other disallowed methods alone do not raise it.
            if (updatedDisallowedPaymentMethods.Any(p => p.CorePayMethodID == (int)NORDABEX.UMS.Shared.Models.SelfService.PaymentServiceTypeEnum.ACH)
                || updatedDisallowedPaymentMethods.Any(p => p.CorePayMethodID == (int)NORDABEX.UMS.Shared.Models.SelfService.PaymentServiceTypeEnum.CC))
            {                
                this.disallowedSaved(this, CustomerID, updatedDisallowedPaymentMethods);
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Execute all the needed logic on country change
        /// </summary>
        private void OnCustomerCountryChange()
		{
			try
			{
				// Nothing changes when no country is selected.
				if (this.lcgCountryID.ComboBoxSelectedValue != null)
				{
					if (dtbCustState != null && dtbCustStateCounty != null)
					{
						// Only the first country row whose `CountryID` matches is applied. If no
						// row matches, the requirement flags keep their previous values.
						int selectedValue = Convert.ToInt32(this.lcgCountryID.ComboBoxSelectedValue);
						
						foreach (DataRow dtrCountry in dtbCustCountry.Rows)
						{
							if (Convert.ToInt32(dtrCountry["CountryID"]) == selectedValue)
							{
								// Each `Require*` column sets both a field on the control and the
								// matching control's mandatory flag, and for state and county the
								// required flag as well. For example, a country with
								// `RequireState` true and `RequireCounty` false makes the state
								// combo mandatory and the county combo optional.
								this.blnRequireAddressLine2 = Convert.ToBoolean(dtrCountry["RequireAddressLine2"]);
								this.txtCustomerAdrs2.IsMandatory = this.blnRequireAddressLine2;
								this.blnRequireAddressLine3 = Convert.ToBoolean(dtrCountry["RequireAddressLine3"]);
								this.txtCustomerAdrs3.IsMandatory = this.blnRequireAddressLine3;
								this.blnRequireAddressLine4 = Convert.ToBoolean(dtrCountry["RequireAddressLine4"]);
								this.txtCustomerAdrs4.IsMandatory = this.blnRequireAddressLine4;
								this.blnRequireState = Convert.ToBoolean(dtrCountry["RequireState"]);
								this.lcgStateID.IsMandatory = this.blnRequireState;
								this.lcgStateID.IsRequired = this.blnRequireState;
								this.blnRequireCounty = Convert.ToBoolean(dtrCountry["RequireCounty"]);
								this.lcgCountyID.IsMandatory = this.blnRequireCounty;
								this.lcgCountyID.IsRequired = this.blnRequireCounty;
								break;
							}
						}

						// Filter and bind states each time country changes
						dtbCustState.DefaultView.RowFilter = "CountryID = " + this.lcgCountryID.ComboBoxSelectedValue;
						// Example: country 5 gives the row filter "CountryID = 5", and the
						// matching states are sorted by abbreviation.
						dtbCustState.DefaultView.Sort = "StateAbv ASC";
						if (this.lcgStateID.ComboBoxSelectedValue != null)
                        {
							// With state 12 selected, the filter becomes "StateID = 12 OR CountyID
							// = -1". This keeps that state's counties plus the row whose
							// `CountyID` is -1. Without a state selection, the county view keeps
							// its previous filter.
							dtbCustStateCounty.DefaultView.RowFilter = "StateID = " + this.lcgStateID.ComboBoxSelectedValue + " OR CountyID = -1";
							dtbCustStateCounty.DefaultView.Sort = "CountyAbv ASC";
						}

						// Rebinding follows the filter changes, so the combos show only the
						// filtered views.
						this.lcgStateID.Bind(dtbCustState, "StateAbv", "StateID", "StateName");
						this.lcgCountyID.Bind(dtbCustStateCounty, "CountyAbv", "CountyID", "CountyName");
                        // When more than one state exists and the user changed the country, no state
                        // is preselected, so the user has to pick one and a wrong default cannot slip through.
                        if (this.lcgStateID.ComboBoxItems.Count > 1 && !this.CustomerControlPanel.IsPopulatingComboBoxes)
                        {
                            // This clearing is skipped while the panel is populating its combos,
                            // so values loaded from the saved record survive.
                            this.lcgStateID.ComboBoxSelectedIndex = -1;
                        }

                        // VCRM-2967 - By default, if adding a customer(CustomerMode.ADD=1), set combo boxes to first empty value instead of CityWorks prefix
                        if (this.CustomerMode == (int)ControlEnumerations.CustomerMode.ADD)
                        {
                            // In add mode, both combos are cleared no matter how many states
                            // exist.
                            this.lcgStateID.ComboBoxSelectedIndex = -1;
                            this.lcgCountyID.ComboBoxSelectedIndex = -1;
                        }

						// Update address country and state.
						if (cmgrCustAdrsTab != null && cmgrCustAdrsTab.Count > 0)
						{
							((DataRowView)cmgrCustAdrsTab.Current).Row["CountryID"] = Convert.ToInt32(this.lcgCountryID.ComboBoxSelectedValue);
							((DataRowView)cmgrCustAdrsTab.Current).Row["StateID"] = Convert.ToInt32(this.lcgStateID.ComboBoxSelectedValue);
							// A null or -1 county selection stores `Convert.ToInt32(null)`, which
							// is 0, in `CountyID`. The cast to int unboxes the selected value
							// directly.
							if (this.lcgCountyID.ComboBoxSelectedValue == null || (int) lcgCountyID.ComboBoxSelectedValue == -1)
                            {
								((DataRowView)cmgrCustAdrsTab.Current).Row["CountyID"] = Convert.ToInt32(null);
							}
                            else
                            {
								((DataRowView)cmgrCustAdrsTab.Current).Row["CountyID"] = Convert.ToInt32(this.lcgCountyID.ComboBoxSelectedValue);
							}
						}
					}

                    // This sits outside the table null check, so it runs whenever the county combo
                    // has a data source and the panel is not populating. It resets the county
                    // after the code above has written it to the row.
                    if (this.lcgCountyID.ComboBoxDataSource != null && !this.CustomerControlPanel.IsPopulatingComboBoxes )
                    {
                        this.lcgCountyID.ComboBoxSelectedValue = -1;
                    }
                }
			}
			catch (FacadeException sfExp)
			{
				MessageBox.Show(this, sfExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Customer Information Tab

		/// <summary>
		/// Email Address Text Box Text Change event handler
		/// </summary>
		private void ltgEmailAdrs_TextBoxTextChanged()
		{
			// An empty text box leaves this false, so the mail button is disabled.
			bool isValidFormat = false;
			try
			{
				// Any earlier error is cleared first, so a corrected address does not keep an old
				// error mark.
				this.CustomerControlPanel.ClearError(ltgEmailAdrs);

				if (ltgEmailAdrs.NordabexTextBox.Text.Length > 0)
				{
					// The text is trimmed before validation, so leading or trailing spaces alone
					// do not make a valid address fail.
					isValidFormat = this.CustomerControlPanel.IsValidMailFormat(ltgEmailAdrs.NordabexTextBox.Text.Trim(), StringValidationExpression.EMAIL_NORMAL);
				}

				//DefectID: 15068 - Enable/disable button at same time.
				this.btnLaunchMailClient.Enabled = isValidFormat;
				// Both the `Enabled` property and `EnableControl` are set, so they always agree.
				this.btnLaunchMailClient.EnableControl(isValidFormat);
			}
			catch (FacadeException sfExp)
			{
				MessageBox.Show(this, sfExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        #endregion

        #region User Code Tab

        /// <summary>
        /// Grid's UDC add event
        /// </summary>
        private void grdCustomerUDC_AddClick()
		{
			try
			{
				this.CustomerControlPanel.AddUDC(this.grdCustomerUDC, CustomerID);
				// The tab highlight is worked out again from the grid after each add. A warning
				// highlight is set when `UDCTabHighlight` returns true, and no highlight
				// otherwise.
				if (UDCTabHighlight(this.grdCustomerUDC))
				{
					tpgCustCodes.Highlight = HighlightType.Warning;
				}
				else
				{
					tpgCustCodes.Highlight = HighlightType.NoHighlight;
				}

				// The tab text is set again and the tab refreshed so that the new highlight is
				// drawn.
				this.tpgCustCodes.Text = tpgCustCodes.Text;
				this.tpgCustCodes.Refresh();
			}
			catch (FacadeException sfExp)
			{
				MessageBox.Show(this, sfExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// Grid's UDC edit event
        /// </summary>
        private void grdCustomerUDC_EditClick()
		{
			try
			{
				// Editing does not work out the tab highlight again, unlike add and delete.
				this.CustomerControlPanel.EditUDC(this.grdCustomerUDC, CustomerID);
			}
			catch (FacadeException sfExp)
			{
				MessageBox.Show(this, sfExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Grid's UDC DoubleClick event
		/// </summary>
		/// <param name="sender">Object triggering the event</param>
		/// <param name="eventArgs">Event parameters</param>
		private void grdCustomerUDC_DoubleClick(object sender, System.EventArgs eventArgs)
		{
			// A double click opens the same edit as the edit button, without that handler's
			// exception handling.
			this.CustomerControlPanel.EditUDC(this.grdCustomerUDC, CustomerID);
		}

		/// <summary>
		/// Grid's UDC delete event
		/// </summary>
		private void grdCustomerUDC_DeleteClick()
		{
			try
			{
				this.CustomerControlPanel.DeleteUDC(this.grdCustomerUDC, CustomerID);
				// The grid is restyled after the delete and before the highlight is worked out
				// from the remaining rows.
				this.ApplyUDCGridStyle();
				if (UDCTabHighlight(this.grdCustomerUDC))
				{
					tpgCustCodes.Highlight = HighlightType.Warning;
				}
				else
				{
					tpgCustCodes.Highlight = HighlightType.NoHighlight;
				}

				this.tpgCustCodes.Text = tpgCustCodes.Text;
				this.tpgCustCodes.Refresh();
			}
			catch (FacadeException sfExp)
			{
				MessageBox.Show(this, sfExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region Customer Address Tab

		/// <summary>
		/// Customer Address Current Position Changed event
		/// </summary>
		/// <param name="sender">Object triggering</param>
		/// <param name="eventArgs">Event arguments</param>
		private void cmgrCustAdrs_PositionChanged(object sender, System.EventArgs eventArgs)
		{
			try
			{	
				// This stays true when the position has not actually moved, so an unchanged row is
				// not validated.
				bool allowAddress = true;

				// Validate previous address row
				if (cmgrCustAdrs.Count > 0 && cmgrCustAdrsTab != null && cmgrCustAdrsTab.Count > 0)
				{
					// At this point the detail manager `cmgrCustAdrsTab` still points at the row
					// being left, because it is synced to the list further down.
					drvCustAdrs = (DataRowView)cmgrCustAdrsTab.Current;
					if (cmgrCustAdrs.Position != intPrevCustAdrsPosition)
					{
                        // Only the row being left is validated, and only when the list position
                        // differs from the last recorded one.
                        allowAddress = IsValidAddress(drvCustAdrs);
                    }
					if (allowAddress == false)
					{
						((DataRowView)cmgrCustAdrsTab.Current).Row["IsPrimary"] = false;
						// An invalid address loses its primary flag, and its text fields are
						// replaced by the `NORDABEXInit` defaults for city, country, state and
						// ZIP.
						this.chkIsPrimary.Checked = false;
						((DataRowView)cmgrCustAdrsTab.Current).Row["CareOf"] = String.Empty;
						((DataRowView)cmgrCustAdrsTab.Current).Row["CustomerAdrs1"] = String.Empty;
						((DataRowView)cmgrCustAdrsTab.Current).Row["CustomerAdrs2"] = String.Empty;
						((DataRowView)cmgrCustAdrsTab.Current).Row["CustomerAdrs3"] = String.Empty;
						((DataRowView)cmgrCustAdrsTab.Current).Row["CustomerCity"] = NORDABEXInit.City;
						((DataRowView)cmgrCustAdrsTab.Current).Row["CountryID"] = NORDABEXInit.CountryID;
						((DataRowView)cmgrCustAdrsTab.Current).Row["StateID"] = NORDABEXInit.StateID;
						((DataRowView)cmgrCustAdrsTab.Current).Row["ZIPCode"] = NORDABEXInit.ZipCode;
					}

					// The primary checkbox is copied into the row being left only when that row
					// has the current primary address type.
					if ((int)drvCustAdrs["AdrsTypeID"] == primaryAddressTypeID)
					{
						drvCustAdrs["IsPrimary"] = chkIsPrimary.Checked;
					}

					// The table's `Rows` are indexed by the list position here, so this relies on
					// the list showing rows in table order. A missing country is defaulted before
					// the detail manager moves.
					if (this.CustomerData.Tables["CustomerAddress"].Rows[cmgrCustAdrs.Position]["CountryID"] == System.DBNull.Value)
					{
						this.CustomerData.Tables["CustomerAddress"].Rows[cmgrCustAdrs.Position]["CountryID"] = NORDABEXInit.CountryID;
					}

					// The detail manager is synced to the list here, and the position is recorded
					// for the next change. From this line on, `Current` is the newly selected row.
					cmgrCustAdrsTab.Position = cmgrCustAdrs.Position;
					intPrevCustAdrsPosition = cmgrCustAdrs.Position;

					if (((DataRowView)cmgrCustAdrsTab.Current).Row["CountryID"] == System.DBNull.Value)
					{
						// A missing country is set on both the combo and the row, so the two
						// agree.
						lcgCountryID.ComboBoxSelectedValue = NORDABEXInit.CountryID;
						((DataRowView)cmgrCustAdrsTab.Current).Row["CountryID"] = NORDABEXInit.CountryID;
					}
					// The state is defaulted only when the current country requires one. A
					// `DBNull`, 0 or negative `StateID` counts as missing.
					if (this.blnRequireState)
					{
						if (((DataRowView)cmgrCustAdrsTab.Current).Row["StateID"] == System.DBNull.Value || Convert.ToInt32(((DataRowView)cmgrCustAdrsTab.Current).Row["StateID"]) <= 0)
						{
							lcgStateID.ComboBoxSelectedValue = NORDABEXInit.StateID;
							((DataRowView)cmgrCustAdrsTab.Current).Row["StateID"] = NORDABEXInit.StateID;
						}
					}
					// A `DBNull` or empty city is replaced by the default city in both the text
					// box and the row.
					if (((DataRowView)cmgrCustAdrsTab.Current).Row["CustomerCity"] == System.DBNull.Value || Convert.ToString(((DataRowView)cmgrCustAdrsTab.Current).Row["CustomerCity"]) == String.Empty)
					{
						ltgCustomerCity.TextBoxText = NORDABEXInit.City;
						((DataRowView)cmgrCustAdrsTab.Current).Row["CustomerCity"] = NORDABEXInit.City;
					}

					// The address type text shown for this row is stored, for use on the next
					// change.
					strPrevAddressType = this.lcgAdrsTypeID.NordabexCombo.Text;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Is Primary change event
		/// </summary>
		/// <param name="sender">Object triggering the event</param>
		/// <param name="eventArgs">Event parameters</param>
		private void chkIsPrimary_CheckedChanged(Object sender, EventArgs eventArgs)
		{
			try
			{
				// Without a selected address type there is no type to mark, so nothing changes.
				if (this.lcgAdrsTypeID.SelectedValue == null)
				{
					return;
				}

				if (chkIsPrimary.Checked == true)
				{
					// Only checking the box changes the primary type. Unchecking keeps the earlier
					// type, and the loop below marks rows again using that type.
					primaryAddressTypeID = (int)this.lcgAdrsTypeID.SelectedValue;
				}

				foreach (DataRow dtrCustomerAddress in this.CustomerData.Tables["CustomerAddress"].Rows)
				{
					// Every address row whose type equals the primary type is flagged primary, and
					// all other rows are cleared. For example, with primary type 2 and rows of
					// types 1, 2 and 2, the flags become false, true and true.
					if ((int)dtrCustomerAddress["AdrsTypeID"] == primaryAddressTypeID)
					{
						dtrCustomerAddress["IsPrimary"] = true;
					}
					else
					{
						dtrCustomerAddress["IsPrimary"] = false;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        #endregion

        #region Lookup's events Tab

        /// <summary>
        /// Fired Event for State lookup
        /// </summary>
        /// <param name="sender">Object triggering the event</param>
        /// <param name="eventArgs">Event parameters</param>
        private void StateLookUp(object sender, System.EventArgs eventArgs)
		{
			try
			{
				// This stays 0 unless the state lookup button raised the event. For any other
				// sender, the country check below compares the dialog's country against 0.
				int countryId = 0;

				using (NORDABEX.UMS.Client.Forms.CodeLibrary.EditState EditState = new NORDABEX.UMS.Client.Forms.CodeLibrary.EditState())
				{
					if (sender == btnCustStateLookup)
					{
						EditState.CountryID = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
						countryId = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
					}

					EditState.FormParent = this.FindFormEx() as NordabexBaseForm;
					EditState.FormMode = FormModeType.CODE_ADD;

					// Nothing is reloaded unless the dialog returns OK.
					if (EditState.ShowDialog(this) == DialogResult.OK)
					{
						// The state list is fetched again through the remote code library, and
						// separate copies are given to the customer and driver licence tables.
						DataTable dtbState = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListStates());
						dtbState.TableName = "State";
						dtbCustState = dtbState.Copy();
						dtbCustDlState = dtbState.Copy();
						
						// The country list is reloaded only when the dialog's country differs from
						// the one that was selected.
						if (countryId != EditState.CountryID)
						{
							DataTable dtbCountry = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListCountries());
							dtbCountry.TableName = "Country";
							dtbCustCountry = dtbCountry.Copy();
						}
						
						if (sender == btnCustStateLookup)
						{
							if (countryId != EditState.CountryID)
							{
								// A changed country is bound and selected first, so the state list
								// below is filtered for the new country.
								lcgCountryID.Bind(dtbCustCountry, "CountryAbv", "CountryID");
								lcgCountryID.ComboBoxSelectedValue = EditState.CountryID;
								RebindCountryDropDownControls();
							}

							lcgStateID.Bind(dtbCustState, "StateAbv", "StateID", "StateName");
							// `OnCustomerCountryChange` runs before the new state is selected
							// because it can clear the state selection. Selecting the state
							// afterwards keeps the new state.
							this.OnCustomerCountryChange();
							lcgStateID.ComboBoxSelectedValue = EditState.StateID;
							RebindStateDropDownControls();
						}

						// `NotifyStateChange` is called after any successful add, whichever
						// control opened the lookup.
						this.NotifyStateChange();
					}
				}
			}
			catch (FacadeException sfExp)
			{
				MessageBox.Show(this, sfExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Fired Event for Country lookup
		/// </summary>
		/// <param name="sender">Object triggering the event</param>
		/// <param name="eventArgs">Event parameters</param>
		private void CountryLookUp(object sender, System.EventArgs eventArgs)
		{
			try
			{
				CountryViewModel model = new CountryViewModel(new Country());

				using (NORDABEX.UMS.Client.Common.ViewModels.Common.Address.EditCountryViewModel viewModel = new NORDABEX.UMS.Client.Common.ViewModels.Common.Address.EditCountryViewModel((int)CodeMode.ADD))
				{
					using (NORDABEX.UMS.Client.Common.Windows.Common.Address.EditCountryWindow window = new NORDABEX.UMS.Client.Common.Windows.Common.Address.EditCountryWindow())
					{
						//Launch the Window                       
						window.ViewModel = viewModel;
						// The WPF window is owned by this WinForms control through `OwnerForm` and
						// is centered over it.
						window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
						window.OwnerForm = this;
						bool? dialogResult = window.ShowDialog();

						// A null result from `ShowDialog` counts as cancelled, the same as false.
						if (dialogResult.HasValue && dialogResult.Value == true)
						{
							DataTable dtbCountry = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListCountries());
							dtbCountry.TableName = "Country";
							dtbCustCountry = dtbCountry.Copy();

							// The list is always reloaded, but only the customer country lookup
							// button rebinds the combo and selects the new country from the view
							// model. The dependent controls are then rebound.
							if (sender == btnCustCntryLookup)
							{
								lcgCountryID.Bind(dtbCustCountry, "CountryAbv", "CountryID");
								lcgCountryID.ComboBoxSelectedValue = viewModel.ActiveCountry.CountryID;
								RebindCountryDropDownControls();
							}

							this.NotifyStateChange();
						}

						// The owner link is cleared after the dialog closes, whether or not it
						// returned true.
						window.OwnerForm = null;
					}
				}
			}
			catch (FacadeException sfExp)
			{
				MessageBox.Show(this, sfExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region Menu Item's events

		/// <summary>
		/// Event method for the Launch Mail Client tool integration with submenu options as the menu item
		/// </summary>
		/// <param name="sender">Object triggering the event</param>
		/// <param name="eventArgs">Event parameters</param>
		private void btnLaunchMailClient_Click(object sender, EventArgs eventArgs)
		{
			//DefectID: 15068 - Call nordabex text box validations
			this.ltgEmailAdrs.NordabexTextBox.ValidateData();

			// The validation is run explicitly above, so `IsValid` reflects the current text.
			if (this.ltgEmailAdrs.NordabexTextBox.IsValid)
			{
				// The wizard opens only while the panel's save button is disabled. Otherwise the
				// user gets an error message instead.
				if (!CustomerControlPanel.tsbSave.Enabled)
				{
					// The contact name is built as first name, a space, then last name. For
					// example, "Ana" and "Ruiz" give "Ana Ruiz".
					CustomerContactWizardController.Show( UMSActivity.ProcessCustomerContactActivity
                                                        ,true
                                                        ,CustomerID
                                                        ,LocationID
                                                        ,ltgEmailAdrs.TextBoxText
                                                        ,AccountNumber
                                                        ,LocationNumber
                                                        ,(int)DialogModeEnum.PROCESS
                                                        ,String.Format("{0} {1}",ltgPersonFName.TextBoxText, ltgPersonLName.TextBoxText)
                                                        ,string.Empty
                                                        ,string.Empty
                                                        ,null);
				}
				else
				{
					MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.WARN_BUDGETPLAN_NOLAUNCHEMAIL), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			else
			{
				// When the address is invalid, the text box's own message key is shown as the
				// error on the field.
				this.CustomerControlPanel.SetError(ltgEmailAdrs, ltgEmailAdrs.NordabexTextBox.MessageKey);
			}
		}

		/// <summary>
		/// Event method for the Reset Login button
		/// </summary>
		/// <param name="sender">Object triggering the event</param>
		/// <param name="eventArgs">Event parameters</param>
		private void btnResetLogin_Click(object sender, EventArgs eventArgs)
		{
			try
			{
                //VCRM-1118: Fix to not allow unsaved changes are performed.
                if (!this.CustomerControlPanel.IsDirty)
                {
                    // The login reset runs only when the panel has no unsaved changes. Otherwise a
                    // warning is shown.
                    using (NORDABEX.UMS.Client.Common.ViewModels.Customer.ResetCustomerLoginViewModel viewModel = new NORDABEX.UMS.Client.Common.ViewModels.Customer.ResetCustomerLoginViewModel())
                    {
                        viewModel.CustomerID = CustomerID;
                        viewModel.LocationID = LocationID;
                        viewModel.UserAltered = NORDABEXInit.UserIDNo;
                        // The customer's `Version_No` bytes from the first `Customer` row go to
                        // the view model with the other values before `Initialize`, which runs
                        // once they are all set.
                        viewModel.CustomerVersionNo = this.CustomerData.Tables["Customer"].Rows[0].GetValue<byte[]>("Version_No");

                        viewModel.Initialize();

                        using (NORDABEX.UMS.Client.Common.Windows.Customer.ResetCustomerLoginWindow window = new NORDABEX.UMS.Client.Common.Windows.Customer.ResetCustomerLoginWindow())
                        {
                            window.OwnerForm = this;
                            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                            window.ViewModel = viewModel;
                            // The dialog is modal, so the version check below runs only after it
                            // closes.
                            window.ShowDialog();

                            window.OwnerForm = null;
                        }

                        //VCRM-396: Update customer version_no to avoid concurrenty issues.
                        if (viewModel.IsCustomerDirty)
                        {
                            // When the reset changed the customer, the new version is written back
                            // into the panel's dataset, so a later save from this panel uses the
                            // current version.
                            this.CustomerControlPanel.dsCustomer.Tables["Customer"].Rows[0]["Version_No"] = viewModel.CustomerVersionNo;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.WARN_BUDGETPLAN_NORESET), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
			}
			catch (FacadeException sfExp)
			{
				MessageBox.Show(this, sfExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
		 
		/// <summary>
        /// Prints the customer recurring payment report
        /// </summary>
		/// <param name="sender">Object triggering the event</param>
		/// <param name="eventArgs">Event parameters</param>
		private void btnPrintRecurringCCPayment_Click(Object sender, EventArgs eventArgs)
		{
			try
			{
				// The report is loaded with the RCC report type. Any failure is shown through the
				// same two-level exception handling as the other handlers.
				LoadCustomerRecurringPaymentReport(NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.RCC);
			}
			catch (FacadeException sfExp)
			{
				MessageBox.Show(this, sfExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ClientException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
	}
}
