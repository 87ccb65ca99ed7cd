/*
 * Handles the option checkboxes on the company edit form, the fiscal-period grid, and the
 * delinquency-type list. It also implements the Save override, which gathers every edit into
 * dsCompanyDetails and sends it to the service as XML through WcfFactoryController. Save first
 * runs its guard checks and address certification. It then fills the named tables and the extra
 * CompanyDetails columns, serializes the DataSet, and calls CreateCompany or EditCompany depending
 * on FormMode. Only after that does it save the logo, credit review settings, endorsements and
 * user notification settings, because those calls use intCompanyID, which CreateCompany sets in
 * add mode. The grid handlers keep state that Save reads later: dtbDeletedFiscalPeriods,
 * dtbAssociatedPreferredDates and dtbDeletedPreferredDates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ELDATO;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Skins;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using Microsoft.Win32;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NordabexBaseEditForm
    {
        /// <summary>
        /// Keeps the optional deferred-charges box tied to the deferred-charges box. Unchecking the
        /// parent clears and locks the optional box, so the optional setting can never stay on by
        /// itself.
        /// </summary>
        private void chkIncludeDeferredChargesInAutoPayAmount_CheckChanged(object sender, EventArgs e)
        {
            if (chkIncludeDeferredChargesInAutoPayAmount.Checked)
            {
                chkIncludeOptionalDeferredChargesInAutoPayAmount.EnableControl(true);
            }
            else
            {
                // Cleared before it is disabled, so a locked box cannot keep a stale checked value
                // that would later be saved.
                chkIncludeOptionalDeferredChargesInAutoPayAmount.Checked = false;
                chkIncludeOptionalDeferredChargesInAutoPayAmount.EnableControl(false);
            }
        }

        /// <summary>
        /// Mirror of the handler above. Checking the optional box forces the parent on and locks
        /// it, so the parent cannot be unchecked underneath it. Unchecking the optional box only
        /// unlocks the parent and leaves it checked.
        /// </summary>
        private void chkIncludeOptionalDeferredChargesInAutoPayAmount_CheckChanged(object sender, EventArgs e)
        {
            if (chkIncludeOptionalDeferredChargesInAutoPayAmount.Checked)
            {
                chkIncludeDeferredChargesInAutoPayAmount.Checked = true;
                chkIncludeDeferredChargesInAutoPayAmount.EnableControl(false);
            }
            else
            {
                chkIncludeDeferredChargesInAutoPayAmount.EnableControl(true);
            }
        }

        private void chkSendDraftNotification_CheckedChanged(object sender, EventArgs e)
        {
            // Phone and email become mandatory when either draft notification is on and optional
            // only when both are off. For example, bank on and card off makes both mandatory.
            ltgCompanyPhone.IsMandatory = (chkSendBankDraftNotification.Checked || chkSendCardDraftNotification.Checked);
            ltgCompanyEmail.IsMandatory = (chkSendBankDraftNotification.Checked || chkSendCardDraftNotification.Checked);
        }

        

        /// <summary>
        /// Shows or hides the budget demographic category combo and its add button, and sets
        /// whether a category must be chosen.
        /// </summary>
        private void chkUseAccountBudgets_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseAccountBudgets.Checked)
            {
                lcgAccountBudgetsDemographicItemID.Visible = true;
                btnAddDemographicCategory.Visible = true;

                // In add mode the combo is shown but disabled and the button hidden. The early
                // return skips the required flags below, so they keep their earlier values.
                if (this.FormMode == FormModes.ADD)
                {
                    lcgAccountBudgetsDemographicItemID.Enabled = false;
                    btnAddDemographicCategory.Visible = false;
                    return;
                }
                
                // A category is required only when the combo has items to pick from. With an empty
                // list the form can still be saved with budgets turned on.
                if (lcgAccountBudgetsDemographicItemID.ComboBoxItems.Count > 0)
                {
                    lcgAccountBudgetsDemographicItemID.IsRequired = true;
                    lcgAccountBudgetsDemographicItemID.IsMandatory = true;
                }
                else
                {
                    lcgAccountBudgetsDemographicItemID.IsRequired = false;
                    lcgAccountBudgetsDemographicItemID.IsMandatory = false;
                    }
                btnAddDemographicCategory.Visible = true;
                btnAddDemographicCategory.Enabled = true;
            }
            else
            {
                // Clearing the required flags when hidden keeps an invisible combo from failing
                // validation.
                lcgAccountBudgetsDemographicItemID.Visible = false;
                btnAddDemographicCategory.Visible = false;
                lcgAccountBudgetsDemographicItemID.IsRequired = false;
                lcgAccountBudgetsDemographicItemID.IsMandatory = false;
            }
        }

        /// <summary>
        /// Runs after the checkbox has already toggled. Cancel puts the box back to its previous
        /// state.
        /// </summary>
        private void chkUseAdvancedAccounting_CheckedChanged(object sender, EventArgs e)
        {
            DialogResult Result = MessageBox.Show("Changing accounting setup method will require all GL codes to be reconfigured.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

            if(Result != DialogResult.OK )
            {
                // The handler is detached while reverting. Otherwise setting Checked would raise
                // this event again and show the warning a second time.
                chkUseAdvancedAccounting.CheckedChanged -= chkUseAdvancedAccounting_CheckedChanged;
                chkUseAdvancedAccounting.Checked = !chkUseAdvancedAccounting.Checked;
                chkUseAdvancedAccounting.CheckedChanged += chkUseAdvancedAccounting_CheckedChanged;
            }
        }

        /// <summary>
        /// Removes the selected fiscal periods from the grid. Only rows with a positive
        /// CompanyFiscalPeriodID are kept in dtbDeletedFiscalPeriods, which Save sends as the
        /// DeletedFiscalPeriod table; rows with an ID of zero or less are simply dropped.
        /// </summary>
        private void grdFiscalPeriods_DeleteClick()
        {
            DataTable dtbDeleted = grdFiscalPeriods.RemoveSelectedRows();

            if (dtbDeletedFiscalPeriods == null)
            {
                // Created on first use. Clone copies only the schema, so the rows imported below
                // match the grid's columns.
                dtbDeletedFiscalPeriods = (grdFiscalPeriods.DataSource as DataTable).Clone();
            }

            foreach (DataRow dr in dtbDeleted.Rows)
            {
                if ((int)dr["CompanyFiscalPeriodID"] > 0)
                {
                    dtbDeletedFiscalPeriods.ImportRow(dr);
                }
            }
        }
        /// <summary>
        /// Opens the period editor on the grid's table. When the user confirms, the selected row is
        /// swapped for the first row the dialog returns, which is read back as a DataSet.
        /// </summary>
        private void grdFiscalPeriods_EditClick()
        {
            try
            {
                using (NORDABEX.UMS.Client.Forms.CodeLibrary.EditFiscalPeriod frmPeriod = new NORDABEX.UMS.Client.Forms.CodeLibrary.EditFiscalPeriod())
                {
                    frmPeriod.StartPosition = FormStartPosition.CenterParent;
                    frmPeriod.DataSource = grdFiscalPeriods.DataSource;

                    if (OpenEditDialog(frmPeriod, grdFiscalPeriods) == DialogResult.OK)
                    {
                        // Remove-then-import replaces the edited row. Unlike the delete button,
                        // this removal is not recorded in dtbDeletedFiscalPeriods.
                        grdFiscalPeriods.RemoveSelectedRows();
                        DataRow dr = ((DataSet)frmPeriod.DataSource).Tables[0].Rows[0];
                        (grdFiscalPeriods.DataSource as DataTable).ImportRow(dr);
                        // SortOnStartDateColumn returns a new table, so the grid is rebound and
                        // later reads of DataSource see the sorted copy.
                        grdFiscalPeriods.DataSource = SortOnStartDateColumn(grdFiscalPeriods.DataSource as DataTable);
                    }
                }
            }
            catch (FacadeException cErr)
            {
                MessageBox.Show(this, cErr.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception cErr)
            {
                MessageBox.Show(this, CustomMessage.Get(cErr), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens the period editor in add mode. A CompanyID column is added to each returned row
        /// and set to intCompanyID before the rows are imported into the grid's table.
        /// </summary>
        private void grdFiscalPeriods_AddClick()
        {
            try
            {
                using (NORDABEX.UMS.Client.Forms.CodeLibrary.EditFiscalPeriod frmPeriod = new NORDABEX.UMS.Client.Forms.CodeLibrary.EditFiscalPeriod())
                {
                    frmPeriod.StartPosition = FormStartPosition.CenterParent;
                    frmPeriod.DataSource = grdFiscalPeriods.DataSource;

                    if (OpenAddDialog(frmPeriod, grdFiscalPeriods) == DialogResult.OK)
                    {                        
                        DataTable dtbFiscalPeriods = (grdFiscalPeriods.DataSource as DataTable);
                        DataTable dtbAdded = ((DataSet)frmPeriod.DataSource).Tables[0];
                        // Columns.Add with only a name creates a string column. ImportRow matches
                        // columns by name, so the value lands in the grid table's CompanyID
                        // column.
                        dtbAdded.Columns.Add("CompanyID");
                        foreach (DataRow dr in dtbAdded.Rows)
                        {                            
                            dr["CompanyID"] = intCompanyID;
                            dtbFiscalPeriods.ImportRow(dr);
                        }
                        dtbFiscalPeriods = SortOnStartDateColumn(dtbFiscalPeriods);                        
                    }
                }
            }
            catch (FacadeException cErr)
            {
                MessageBox.Show(this, cErr.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception cErr)
            {
                MessageBox.Show(this, CustomMessage.Get(cErr), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sets Sort on the table's DefaultView, and that setting stays on the input table. ToTable
        /// then returns a new table in ascending StartDate order, so an earlier period always comes
        /// before a later one.
        /// </summary>
        private DataTable SortOnStartDateColumn(DataTable Table)
        {
            DataView dv = Table.DefaultView;
            dv.Sort = "StartDate";
            return dv.ToTable();
        }

        /// <summary>
        /// Refreshes the shared company list held by the ActiveCompanyViewModel singleton, so other
        /// screens see the created or renamed company.
        /// </summary>
        private void ReloadCompanies()
        {
            ActiveCompanyViewModel.Instance.RefreshCompanies();
        }

        /// <summary>
        /// Enables daily interest and refreshes the delinquency types when interest calculation changes
        /// </summary>
        private void chkWillCalcInterest_CheckedChanged(object sender, EventArgs e)
        {
            //For Interest Daily
            EnableDisableWillCalInterest();
            AdjustDelinquecyTypesAtPaymentArrangement();
        }

        /// <summary>
        /// This function enables and disables WillCalcInterestDaily checkbox based on the requirement
        /// </summary>
        private void EnableDisableWillCalInterest()
        {
            // Daily interest only applies when interest is calculated. When interest is off, daily
            // is also unchecked and locked, so it cannot be saved as on.
            if (chkWillCalcInterest.Checked.Equals(true))
            {
                chkWillCalcInterestDaily.Enabled = true;
                return;
            }

            if (chkWillCalcInterestDaily.Checked.Equals(true))
                chkWillCalcInterestDaily.Checked = false;

            chkWillCalcInterestDaily.Enabled = false;
        }

        private void chkWillCalcPenalty_CheckedChanged(object sender, EventArgs e)
        {
            AdjustDelinquecyTypesAtPaymentArrangement();
        }

        private void chkWillCalcShutOff_CheckedChanged(object sender, EventArgs e)
        {
            AdjustDelinquecyTypesAtPaymentArrangement();
        }

        /// <summary>
        /// Rebuilds the delinquency-type combo used for payment arrangements. It fetches the full
        /// list from the service on every call, removes the penalty, interest and shutoff types
        /// whose calculation box is not checked, and then restores the earlier selection if that
        /// type is still listed.
        /// </summary>
        private void AdjustDelinquecyTypesAtPaymentArrangement()
        {
            dtbDeliquency = WcfFactoryController.Invoke<ICompanyUtils, DataTable>(c => c.FetchDelinquencyTypesForPaymentArrangement());
            // Anything other than Checked, including Indeterminate, removes the type. For example,
            // if Penalty was selected and penalty calculation is turned off, the Penalty row is
            // removed and the combo ends up on the blank row.
            if (chkWillCalcPenalty.CheckState != CheckState.Checked)
                DeleteDelinquecyType(ref dtbDeliquency, (int)ControlEnumerations.SLIPType.Penalty);
            if (chkWillCalcInterest.CheckState != CheckState.Checked)
                DeleteDelinquecyType(ref dtbDeliquency, (int)ControlEnumerations.SLIPType.Interest);
            if (chkWillCalcShutOff.CheckState != CheckState.Checked)
                DeleteDelinquecyType(ref dtbDeliquency, (int)ControlEnumerations.SLIPType.Shutoff);

            // -1 is used when nothing is selected. It only matches if the list has a row with that
            // SLIPTypeID.
            int intSLIPTypeID = -1;
            if (lcgDelinquencyType.NordabexCombo.SelectedValue != null)
            {
                intSLIPTypeID = Convert.ToInt32(lcgDelinquencyType.NordabexCombo.SelectedValue);
            }
            // Rows.Contains below needs a primary key. Setting the key throws if SLIPTypeID has
            // duplicate values.
            dtbDeliquency.PrimaryKey = new DataColumn[] { dtbDeliquency.Columns["SLIPTypeID"] };
            // The old DataSource is cleared before Bind so the combo fully rebinds to the filtered
            // table and adds a blank first row.
            lcgDelinquencyType.NordabexCombo.DataSource = null;
            lcgDelinquencyType.AddBlankRow = true;
            lcgDelinquencyType.Bind(dtbDeliquency, "SLIPType", "SLIPTypeID");
            // Selection is reset first, so an old value that has been filtered out leaves the
            // combo blank instead of on an unrelated row.
            lcgDelinquencyType.ComboBoxSelectedIndex = -1;
            if (dtbDeliquency.Rows.Contains(intSLIPTypeID))
            {
                lcgDelinquencyType.NordabexCombo.SelectedValue = intSLIPTypeID;
            }
        }

        /// <summary>
        /// Removes the first row matching the SLIPTypeID, scanning from the end, and then stops. A
        /// null or empty table is left unchanged.
        /// </summary>
        private void DeleteDelinquecyType(ref DataTable dtbDelinquenciesType, int intSLIPTypeID)
        {
            if (dtbDelinquenciesType != null)
            {
                if (dtbDelinquenciesType.Rows.Count > 0)
                {
                    for (int index = dtbDelinquenciesType.Rows.Count - 1; index >= 0; index--)
                    {
                        // Compares both values as strings, so an int 5 matches a cell holding 5
                        // whatever the column's numeric type.
                        if (dtbDelinquenciesType.Rows[index]["SLIPTypeID"].ToString() == intSLIPTypeID.ToString())
                        {
                            dtbDelinquenciesType.Rows.RemoveAt(index);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the company call and the steps after it finish. It returns false
        /// while the unposted-transactions check is busy, when the deposit warning is declined,
        /// when address certification fails, or after any exception it reports in a message box.
        /// </summary>
        protected override bool Save()
        {
            if (IsBusyOnUnpostedTransactionsCheck)
            {
                return false;
            }

            if (_enableAutoGenerateDepositNo && _hasDeposits && chkAutoGenerateDepositNo.Checked)
            {
                if (MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.AutoPayCompanyDepositWarningMessage.ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }
            }

            DataTable dtbCompanyDetails = null;            
            DataTable dtbCompanyArrangement = null;
            
            // When certification is available but fails, the OK button is turned back on so the
            // user can correct the address and save again.
            if (NORDABEX.UMS.Client.Common.SingleAddressCorrection.CanCertify())

            {
                if (!this.CertifyAddress())
                {
                    this.ocgOKCancel.OKBtnEnabled = true;
                    return false;
                }
            }

            try
            {
                // Each AddEdit call below writes its values into the matching named table of
                // dsCompanyDetails before the whole DataSet is turned into XML.
                dtbCompanyDetails = dsCompanyDetails.Tables["CompanyDetails"];

                displayTextUpperCase();

                //To add/edit Company Details
                AddEditCompanyDetails(dtbCompanyDetails);
                                              
                // to save company address
                GeoCodeAddress(false);
              
                //To add/edit Company Arrangement
                dtbCompanyArrangement = dsCompanyDetails.Tables["CompanyArrangement"];

                AddEditCompanyArrangement(dtbCompanyArrangement);

                CheckFeeStatus(dsCompanyDetails.Tables["CalcMethod"]);

                // To add/edit Backflow Service
                AddEditCompanyBackflow(dsCompanyDetails.Tables["CompanyBackflow"]);

                // To add/edit Company Deposit
                AddEditCompanyDeposit(dsCompanyDetails.Tables["CompanyDeposit"]);

                // The column is added if the loaded table lacks it. With no selection the cell is
                // set to DBNull, and DataSet.GetXml leaves DBNull values out of the XML.
                if (!dtbCompanyDetails.Columns.Contains("CardGateWayID"))
                {
                    dtbCompanyDetails.Columns.Add("CardGateWayID");
                }
                if (lcgCreditCardGateway.ComboBoxSelectedValue == null)
                {
                    dtbCompanyDetails.Rows[0]["CardGateWayID"] = DBNull.Value;
                }
                else
                {
                    dtbCompanyDetails.Rows[0]["CardGateWayID"] = lcgCreditCardGateway.ComboBoxSelectedValue;
                }

                if (!dtbCompanyDetails.Columns.Contains("ECheckGateWayID"))
                {
                    dtbCompanyDetails.Columns.Add("ECheckGateWayID");
                }
                if (lcgECheckGateway.ComboBoxSelectedValue == null)
                {
                    dtbCompanyDetails.Rows[0]["ECheckGateWayID"] = DBNull.Value;
                }
                else
                {
                    dtbCompanyDetails.Rows[0]["ECheckGateWayID"] = lcgECheckGateway.ComboBoxSelectedValue;
                }
                
                // Added as an int column, unlike the untyped gateway columns above. No selection
                // stores DBNull.
                if (!dtbCompanyDetails.Columns.Contains("CompanyRelayClientCredentialsID"))
                {
                    dtbCompanyDetails.Columns.Add("CompanyRelayClientCredentialsID", typeof(int));
                }
                if (lcgRelayClientCredentials.ComboBoxSelectedValue != null)
                {
                    dtbCompanyDetails.Rows[0]["CompanyRelayClientCredentialsID"] = lcgRelayClientCredentials.ComboBoxSelectedValue;
                }
                else
                {
                    dtbCompanyDetails.Rows[0]["CompanyRelayClientCredentialsID"] = DBNull.Value;
                }

                if (!dtbCompanyDetails.Columns.Contains("ExemptInterestandpenalty"))
                {
                    dtbCompanyDetails.Columns.Add("ExemptInterestandpenalty");
                }
                dtbCompanyDetails.Rows[0]["ExemptInterestandpenalty"] = chkExemptInterestandpenalty.Checked;

                // The provider is written only while the credit review license is valid and not
                // expired. If nothing is selected, the cell keeps its existing value, which is
                // DBNull when the column has just been added.
                if (NORDABEXInit.CreditReviewLicense.IsLicensed && !NORDABEXInit.CreditReviewLicense.IsExpired)
                {
                    if (!dtbCompanyDetails.Columns.Contains("CreditReviewProviderID"))
                    {
                        dtbCompanyDetails.Columns.Add("CreditReviewProviderID", typeof(int));
                    }
                    if (lcgCreditReviewProviderID.ComboBoxSelectedIndex > -1)
                    {
                        dtbCompanyDetails.Rows[0]["CreditReviewProviderID"] = (int)lcgCreditReviewProviderID.ComboBoxSelectedValue;
                    }
                }

                // Add Preferred Meeting Dates
                if (dtbAssociatedPreferredDates != null)
                {
                    // Changes are accepted and the old CompanyPreferredDate table is detached, so
                    // GetPreferredDates can refill it and it can be added again under the same
                    // name without a duplicate-name error.
                    dtbAssociatedPreferredDates.AcceptChanges();
                    dtbAssociatedPreferredDates.TableName = "CompanyPreferredDate";

                    if (dsCompanyDetails.Tables.Contains("CompanyPreferredDate"))
                    {
                        dsCompanyDetails.Tables.Remove("CompanyPreferredDate");
                    }
                }

                // Gets the preferred dates from the UI Control and adds the records to the dataset table
                GetPreferredDates();

                // The table is added only when it has rows, so with no preferred dates the XML has
                // no CompanyPreferredDate table.
                if (dtbAssociatedPreferredDates != null && dtbAssociatedPreferredDates.Rows.Count > 0)
                {
                    dsCompanyDetails.Tables.Add(dtbAssociatedPreferredDates);
                }


                //To Delete the Preferred Dates
                if (dsCompanyDetails.Tables.Contains("DeletedCompanyPreferredDate"))
                {
                    dsCompanyDetails.Tables.Remove("DeletedCompanyPreferredDate");
                }

                if (dtbDeletedPreferredDates != null && dtbDeletedPreferredDates.Rows.Count > 0)
                {
                    dtbDeletedPreferredDates.TableName = "DeletedCompanyPreferredDate";
                    dsCompanyDetails.Tables.Add(dtbDeletedPreferredDates);
                }
                dtbCompanyDetails.Rows[0]["IsCommLocationAssociation"] = chkIsCommLocationAssociation.Checked;

                if (dsCompanyDetails.Tables.Contains("DeletedFiscalPeriod"))
                {
                    dsCompanyDetails.Tables.Remove("DeletedFiscalPeriod");
                }

                if (dtbDeletedFiscalPeriods != null && dtbDeletedFiscalPeriods.Rows.Count > 0)
                {
                    dtbDeletedFiscalPeriods.TableName = "DeletedFiscalPeriod";
                    dsCompanyDetails.Tables.Add(dtbDeletedFiscalPeriods);
                }

                if (!dtbCompanyDetails.Columns.Contains("AMSCreditCardPayMethodID"))
                {
                    dtbCompanyDetails.Columns.Add("AMSCreditCardPayMethodID", typeof(int));
                }
                // Unboxing SelectedValue to int throws when nothing is selected. That lands in the
                // generic catch below, and Save returns false.
                dtbCompanyDetails.Rows[0]["AMSCreditCardPayMethodID"] = (int)lcgAMSCreditCardPayMethod.SelectedValue;

                if (!dtbCompanyDetails.Columns.Contains("AMSCheckPayMethodID"))
                {
                    dtbCompanyDetails.Columns.Add("AMSCheckPayMethodID", typeof(int));
                }
                dtbCompanyDetails.Rows[0]["AMSCheckPayMethodID"] = (int)lcgAMSCheckPayMethod.SelectedValue;

                // Everything above must be in the DataSet by this point; changes made after
                // serializing never reach the service.
                string strCompanyXML = dsCompanyDetails.GetXml();

                // Deleted arrangement warnings are sent as a separate XML string. A copy is
                // wrapped because a DataTable can belong to only one DataSet at a time.
                DataSet dscopy = new DataSet();
                string strDeleteArrangementWarnings = string.Empty;
                if (dscopy.Tables.Contains(dtbDeletedArrangementWarnings.TableName))
                {
                    dscopy.Tables.Remove(dtbDeletedArrangementWarnings.TableName);
                }

               dscopy.Tables.Add(dtbDeletedArrangementWarnings.Copy());
                strDeleteArrangementWarnings= dscopy.GetXml();
                // In add mode the new ID returned by CreateCompany is stored in intCompanyID, and
                // the logo, credit review and endorsement calls below need it.
                if (this.FormMode.Equals(FormModes.ADD))
                {
                    intCompanyID = WcfFactoryController.Invoke<ICompany, int>(c => c.CreateCompany(strCompanyXML));
                }
                else if (this.FormMode.Equals(FormModes.EDIT))
                {
                    WcfFactoryController.Invoke<ICompany>(c => c.EditCompany(strCompanyXML, strDeleteArrangementWarnings, true));
                }

                //To upload the company logo if selected
                SaveCompanyLogo();

                // Settings are saved only when a configuration object exists and a provider is
                // selected.
                if (objCreditReviewConfiguration != null && lcgCreditReviewProviderID.ComboBoxSelectedIndex != -1)
                {
                    WcfFactoryController.Invoke<ICreditReviewService>(c =>
                    c.SaveSettings((int)lcgCreditReviewProviderID.ComboBoxSelectedValue, objCreditReviewConfiguration, intCompanyID));
                }

                // Each endorsement has its own try/catch, so a failure here shows an error while
                // the rest of the save still runs and Save returns true.
                if (checkEndorsementAdded == 1)
                {
                    try
                    {
                        CompanyEndorsement companyEndorsement = new CompanyEndorsement();
                        companyEndorsement.CompanyID = intCompanyID;
                        companyEndorsement.EndorsementType = new EndorsementType();
                        companyEndorsement.EndorsementType.EndtTypeID = EndtTypeID.Check;
                        companyEndorsement.EndorsementDefinition = new EndorsementDefinition();
                        // The selected endorsement definition is converted with Convert.ToInt16,
                        // so a value outside the Int16 range throws and is reported by the catch
                        // blocks below.
                        companyEndorsement.EndorsementDefinition.EndorsementDefinitionID = Convert.ToInt16(lcgCheckEndorsements.SelectedValue);

                        WcfFactoryController.Invoke<IAdministration, CompanyEndorsement>(a => a.PersistCompanyEndorsement(companyEndorsement));
                    }
                    catch (FacadeException cErr)
                    {
                        MessageBox.Show(this, cErr.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception cErr)
                    {
                        MessageBox.Show(this, CustomMessage.Get(cErr), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (paymentStubEndorsementAdded == 1)
                {
                    try
                    {
                        CompanyEndorsement companyEndorsement = new CompanyEndorsement();
                        companyEndorsement.CompanyID = intCompanyID;
                        companyEndorsement.EndorsementType = new EndorsementType();
                        companyEndorsement.EndorsementType.EndtTypeID = EndtTypeID.PaymentStub;
                        companyEndorsement.EndorsementDefinition = new EndorsementDefinition();
                        companyEndorsement.EndorsementDefinition.EndorsementDefinitionID = Convert.ToInt16(lcgPaymentStubEndorsements.SelectedValue);

                        WcfFactoryController.Invoke<IAdministration, CompanyEndorsement>(a => a.PersistCompanyEndorsement(companyEndorsement));
                    }
                    catch (FacadeException cErr)
                    {
                        MessageBox.Show(this, cErr.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception cErr)
                    {
                        MessageBox.Show(this, CustomMessage.Get(cErr), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                //save shut off settings for user
                SaveUserShutOffNotification();
                //Save autopay signup setting for user
                SaveUserAutoPaySignUpNotification();


                // After a create or edit, both the company list and the CompanyOptions singleton
                // are refreshed, so cached values match what was just saved.
                if (FormMode == FormModes.ADD ||
                    FormMode == FormModes.EDIT)
                {
                    ReloadCompanies();
                }

                CompanyOptions.Instance.Refresh();
                return true;
            }
            catch (FacadeException cErr)
            {
                // Facade errors are formatted with the eprValidate error provider and shown over
                // the owner form. All other errors use the plain message.
                MessageBox.Show(Owner, CustomMessage.Get(cErr, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception cErr)
            {
                MessageBox.Show(this, CustomMessage.Get(cErr), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }


        /// <summary>
        /// Saves the logo only when imgCompanyLogo.FileName points to an existing file. The image
        /// is re-encoded as JPEG whatever its source format, and the bytes are sent with
        /// intCompanyID.
        /// </summary>
        private void SaveCompanyLogo()
        {
            byte[] bytCompanyLogo;
            // Any failure is rethrown to Save's generic catch, so Save returns false even though
            // the company data has already been stored.
            try
            {
                if (File.Exists(imgCompanyLogo.FileName))
                {
                    MemoryStream output = new MemoryStream();
                    // Save the image to the stream in JPEG format
                    Image.FromFile(imgCompanyLogo.FileName)
                                 .Save(output, System.Drawing.Imaging.ImageFormat.Jpeg);
                    bytCompanyLogo = output.ToArray();

                    WcfFactoryController.Invoke<ICompany>(c => c.SaveLogo(intCompanyID, bytCompanyLogo));
                    output = null;
                }

            }
            catch (Exception cErr) { throw cErr; }
        }
        #region UI Methods

        /// <summary>
        /// This method formats the primary address
        /// </summary>
        private void FormatPrimayAddress(DataTable addressTable)
        {
            StringBuilder sbAddress = new StringBuilder();
            
            if (addressTable != null)
            {
                if (addressTable.Rows.Count > 0)
                {
                    // Rows whose CountryID is zero, negative or null do not match the filter. If
                    // no row matches, nothing is appended.
                    DataRow[] drs = addressTable.Select("CountryID > 0");
                    if(drs.Length > 0)
                    {
                        sbAddress.Append(drs[0]["CompanyAdrs1"]?.ToString()+ Environment.NewLine);
                        // A DataRow cell holds DBNull rather than null for a missing value.
                        // DBNull.ToString() gives an empty string, so the Length check is what
                        // skips empty lines.
                        if (drs[0]["CompanyAdrs2"] != null && drs[0]["CompanyAdrs2"].ToString().Length > 0)
                        {
                            sbAddress.Append(drs[0]["CompanyAdrs2"]?.ToString()+ Environment.NewLine);
                        }

                        if (drs[0]["CompanyAdrs3"] != null && drs[0]["CompanyAdrs3"].ToString().Length > 0)
                        {
                            sbAddress.Append(drs[0]["CompanyAdrs3"]?.ToString()+ Environment.NewLine);
                        }

                        sbAddress.Append(drs[0]["CompanyCity"]?.ToString() + ", ");

                        if (drs[0]["CompanyZip"] != null && drs[0]["CompanyZip"].ToString().Length > 0)
                        {
                            sbAddress.Append(drs[0]["StateAbv"]?.ToString() + " ");
                            sbAddress.Append(drs[0]["CompanyZip"]?.ToString() + Environment.NewLine);
                        }
                        else
                        {
                            sbAddress.Append(drs[0]["StateAbv"]?.ToString() + Environment.NewLine);
                        }

                        if (drs[0]["CountyName"] != null && drs[0]["CountyName"].ToString().Length > 0)
                        {
                            sbAddress.Append(drs[0]["CountyName"]?.ToString() + Environment.NewLine);
                        }

                        sbAddress.Append(drs[0]["CountryName"]);
                    }
                }
            }
        }
        #endregion
    }
}
