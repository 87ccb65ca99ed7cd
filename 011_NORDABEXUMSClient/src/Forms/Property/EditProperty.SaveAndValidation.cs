/*
 * Collects the property editor's control values into the first row of DtbProperty and stages the
 * related tables in the form's DataSource DataSet under fixed table names. It then serializes that
 * DataSet to XML for the remote property service to create or edit the property. Records marked
 * for deletion go in a separate server call before the main one. Invoice and payment-stub
 * endorsements are then persisted against the resulting property ID, and a save click reloads the
 * property and puts the form in edit mode. IsValidData checks payoff, routes, rates and code
 * selections on the same form state, and dsPayoff, filled by the Define button, is what Save
 * merges in.
 */
#region Using statements

using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Shared.Models;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using VWFormIDs = NORDABEX.UMS.FWK.UI.UMSActivity;

#endregion Using statements

namespace NORDABEX.UMS.Client.Forms.Property
{
    /// <summary>
    /// This Class is used to EDIT the Property details
    /// </summary>
    public partial class EditProperty : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Base Class Methods

        /// <summary>
        /// This method is used to add a new record or update an existing one
        ///</summary>
        protected override bool Save()
        {
            // isSaveFailed is true only while the deleted-service call runs, so the catch blocks
            // rebuild the grid just when that call failed; dtbDummyResult later holds the copy of
            // the selected-services grid.
            bool isSaveFailed = false;
            DataTable dtbDummyResult = new DataTable();

            try
            {
                //Check for the required columns
                if (!DtbProperty.Columns.Contains("RouteID"))
                {
                    // Columns written further down are added when the loaded table lacks them,
                    // since assigning to a missing DataRow column throws; the types matter:
                    // PropertyLogo holds byte arrays and both gateway IDs hold ints, so -1 fits.
                    DtbProperty.Columns.Add("RouteID");
                }
                if (!DtbProperty.Columns.Contains("Address1"))
                {
                    DtbProperty.Columns.Add("Address1");
                }
                if (!DtbProperty.Columns.Contains("Address2"))
                {
                    DtbProperty.Columns.Add("Address2");
                }
                if (!DtbProperty.Columns.Contains("PropertyLogo"))
                {
                    DtbProperty.Columns.Add("PropertyLogo", typeof(Byte[]));
                }
                if (!DtbProperty.Columns.Contains("FaxNo"))
                {
                    DtbProperty.Columns.Add("FaxNo", typeof(String));
                }

                if (!DtbProperty.Columns.Contains("CardGateWayID"))
                {
                    DtbProperty.Columns.Add("CardGateWayID", typeof(Int32));
                }

                if (!DtbProperty.Columns.Contains("ECheckGateWayID"))
                {
                    DtbProperty.Columns.Add("ECheckGateWayID", typeof(Int32));
                }

                if (!DtbProperty.Columns.Contains("IsRequireApproval"))
                {
                    DtbProperty.Columns.Add("IsRequireApproval");
                }

                if (!DtbProperty.Columns.Contains("PropertyStmtDate"))
                {
                    DtbProperty.Columns.Add("PropertyStmtDate");
                }
                if (!DtbProperty.Columns.Contains("IsBillOnly"))
                {
                    DtbProperty.Columns.Add("IsBillOnly");
                }
                // Both branches write the checkbox state, so the payoff flag always reflects the
                // control.
                if (chkIsOverridePayoff.Checked == true)
                {
                    DtbProperty.Rows[0]["IsOverridePayoff"] = chkIsOverridePayoff.Checked;
                }
                else
                {
                    DtbProperty.Rows[0]["IsOverridePayoff"] = chkIsOverridePayoff.Checked;
                }

                if (chkIsOverrideFeeDistribution.Checked == true)
                {
                    DtbProperty.Rows[0]["IsOverrideFeeDistribution"] = chkIsOverrideFeeDistribution.Checked;
                }
                else
                {
                    DtbProperty.Rows[0]["IsOverrideFeeDistribution"] = chkIsOverrideFeeDistribution.Checked;
                }
                // PropertyRelayClientCredentialsID is added only when neither credentials column
                // exists; with no combo selection the ID is stored as 0.
                if(!DtbProperty.Columns.Contains("CompanyRelayClientCredentialsID") && !DtbProperty.Columns.Contains("PropertyRelayClientCredentialsID"))
                    DtbProperty.Columns.Add("PropertyRelayClientCredentialsID", typeof(int));
                if (lcgRelayClientCredentials.ComboBoxSelectedValue != null)
                    DtbProperty.Rows[0]["PropertyRelayClientCredentialsID"] = lcgRelayClientCredentials.ComboBoxSelectedValue;
                else
                    DtbProperty.Rows[0]["PropertyRelayClientCredentialsID"] = 0;

                // Address, state and fax are written before certification, so they already sit in
                // the row even when certification stops the save.
                DtbProperty.Rows[0]["Address1"] = txtAddress1.Text;
                DtbProperty.Rows[0]["Address2"] = txtAddress2.Text;
                DtbProperty.Rows[0]["StateID"] = lcgStateID.ComboBoxSelectedValue;
                DtbProperty.Rows[0]["FaxNo"] = ltgFaxNo.TextBoxText;

                // When certification is available and CertifyAddress returns false, the OK button
                // is re-enabled so the user can retry, and false is returned before any related
                // table is staged or any server call is made.
                if (SingleAddressCorrection.CanCertify() && !CertifyAddress())
                {
                    ocgOKCancel.OKBtnEnabled = true;
                    return false;
                }

                // A gateway with no selection is stored as -1 rather than left empty, e.g. no card
                // gateway chosen gives CardGateWayID -1, while a chosen one stores its combo
                // value.
                if (lcgCreditCardGateway.ComboBoxSelectedValue == null)
                {
                    DtbProperty.Rows[0]["CardGateWayID"] = -1;
                }
                else
                {
                    DtbProperty.Rows[0]["CardGateWayID"] = lcgCreditCardGateway.ComboBoxSelectedValue;
                }
                if (lcgECheckGateway.ComboBoxSelectedValue == null)
                {
                    DtbProperty.Rows[0]["ECheckGateWayID"] = -1;
                }
                else
                {
                    DtbProperty.Rows[0]["ECheckGateWayID"] = lcgECheckGateway.ComboBoxSelectedValue;
                }
                DtbProperty.Rows[0]["IsRequireApproval"] = chkIsRequireApproval.Checked;
                DtbProperty.Rows[0]["IsBillOnly"] = chkIsBillOnly.Checked;

                DtbProperty.Rows[0]["DoNotAcceptPayments"] = chkDoNotAcceptPayments.Checked;
                DtbProperty.Rows[0]["PropertyStmtDate"] = ldpPropertyStmtDate.DatePickerValue;
                // The null-conditional keeps the save going when either notification checkbox is
                // null; its flag is then stored as false.
                DtbProperty.Rows[0]["WillEmailOnShutOffPayment"] = (chkIsEmailOnShutOffPayment?.Checked ?? false);
                DtbProperty.Rows[0]["WillEmailOnAutoPaySignUp"] = (chkIsEmailOnAutoPaySignUp?.Checked ?? false);

                // Get the Image from the Control  
                if (File.Exists(imgprePropertyLogo.FileName))
                {
                    System.Drawing.Image img = System.Drawing.Image.FromFile(imgprePropertyLogo.FileName);

                    // Convert the Image to Bytes to store in db
                    Byte[] imgBytes;
                    imgBytes = ConvertImageToByteArray(img, System.Drawing.Imaging.ImageFormat.Jpeg);

                    DtbProperty.Rows[0]["PropertyLogo"] = imgBytes;
                    img = null;
                }

                // The export columns are added only when the export tab is part of tabProperty;
                // this method adds them but does not fill them.
                if (tabProperty.Controls.Contains(tpgExportDetails))
                {

                    if (!DtbProperty.Columns.Contains("UserName"))
                    {
                        DtbProperty.Columns.Add("UserName");
                    }

                    if (!DtbProperty.Columns.Contains("ExPassword"))
                    {
                        DtbProperty.Columns.Add("ExPassword");
                    }

                    if (!DtbProperty.Columns.Contains("NotificationEmail"))
                    {
                        DtbProperty.Columns.Add("NotificationEmail");
                    }

                    if (!DtbProperty.Columns.Contains("NotificationURL"))
                    {
                        DtbProperty.Columns.Add("NotificationURL");
                    }

                    if (!DtbProperty.Columns.Contains("ExportTypeID"))
                    {
                        DtbProperty.Columns.Add("ExportTypeID");
                    }

                    if (!DtbProperty.Columns.Contains("PMCURL"))
                    {
                        DtbProperty.Columns.Add("PMCURL");
                    }
                }

                // Each related table is removed by name before it is added, since
                // DataTableCollection.Add throws when a table of that name is already present, as
                // happens on a second save from the same form.
                if (((DataSet)DataSource).Tables.Contains("PropertyService"))
                {
                    ((DataSet)DataSource).Tables.Remove("PropertyService");
                }

                // The grid's table is copied because a DataTable can belong to only one DataSet,
                // and the copy is renamed so the XML carries it as PropertyService.
                dtbDummyResult = ((DataTable)grdServiceSel.DataSource).Copy();
                dtbDummyResult.TableName = "PropertyService";
                ((DataSet)DataSource).Tables.Add(dtbDummyResult);

                // update interface connection details
                PersistInterfaceDetails();

                //Setup the datatable containing the info about routes to be persisted
                if (dtbRoutes != null)
                {
                    if (((DataSet)DataSource).Tables.Contains("PropertyRoutes"))
                    {
                        ((DataSet)DataSource).Tables.Remove("PropertyRoutes");
                    }
                    dtbRoutes.TableName = "PropertyRoutes";
                    ((DataSet)DataSource).Tables.Add(dtbRoutes);
                }

                // The rate tables are renamed and any older copy removed here, but they are added
                // back only further down; AcceptChanges first drops rows marked Deleted and marks
                // the rest Unchanged, so only live rates reach the XML.
                if (dtbServiceRates != null)
                {
                    dtbServiceRates.AcceptChanges();
                    dtbServiceRates.TableName = "ServiceRates";
                    if (((DataSet)DataSource).Tables.Contains("ServiceRates"))
                    {
                        ((DataSet)DataSource).Tables.Remove("ServiceRates");
                    }
                }

                if (dtbServiceRateOverrides != null)
                {
                    dtbServiceRateOverrides.AcceptChanges();
                    dtbServiceRateOverrides.TableName = "ServiceRateOverride";
                    if (((DataSet)DataSource).Tables.Contains("ServiceRateOverride"))
                    {
                        ((DataSet)DataSource).Tables.Remove("ServiceRateOverride");
                    }
                }

                // With no rows in the selected-services copy, neither rate table is added back, so
                // the XML carries no ServiceRates or ServiceRateOverride table; an empty rate
                // table is skipped the same way.
                if (dtbDummyResult != null && dtbDummyResult.Rows.Count > 0)
                {
                    if (dtbServiceRates != null && dtbServiceRates.Rows.Count > 0)
                    {
                        ((DataSet)DataSource).Tables.Add(dtbServiceRates);
                    }
                    //Overriden servicerates
                    if (dtbServiceRateOverrides != null && dtbServiceRateOverrides.Rows.Count > 0)
                    {
                        string strDefaultRows = string.Empty;
                        // In edit mode (FormMode 2) GetOverriddenRates receives the
                        // CommunityRateOverrideID filter fragment, in other modes an empty string,
                        // and the override table is added after that call.
                        if (FormMode == 2 && dtbServiceRateOverrides != null)
                        {
                            strDefaultRows = " AND CommunityRateOverrideID = 0 ";
                        }
                        GetOverriddenRates(strDefaultRows);
                        ((DataSet)DataSource).Tables.Add(dtbServiceRateOverrides);
                    }
                }

                // Property PreferredDates
                if (dtbAssociatedPreferredDates != null)
                {
                    // Same rename and remove steps as the rate tables; GetPreferredDates runs
                    // after the old table is gone, and the table is added only if it has rows
                    // after that call.
                    dtbAssociatedPreferredDates.AcceptChanges();
                    dtbAssociatedPreferredDates.TableName = "CommunityPreferredDate";
                    if (((DataSet)DataSource).Tables.Contains("CommunityPreferredDate"))
                    {
                        ((DataSet)DataSource).Tables.Remove("CommunityPreferredDate");
                    }
                }

                GetPreferredDates();

                if (dtbAssociatedPreferredDates != null && dtbAssociatedPreferredDates.Rows.Count > 0)
                {
                    ((DataSet)DataSource).Tables.Add(dtbAssociatedPreferredDates);
                }

                // Fiscal periods are taken from a fresh copy of the grid's table on each save,
                // replacing whatever dtbFiscalPeriods held; an empty grid skips both the removal
                // and the add.
                dtbFiscalPeriods = (grdFiscalPeriods.DataSource as DataTable).Copy();

                if (dtbFiscalPeriods != null && dtbFiscalPeriods.Rows.Count > 0)
                {
                    if (((DataSet)DataSource).Tables.Contains("CommunityFiscalPeriod"))
                    {
                        ((DataSet)DataSource).Tables.Remove("CommunityFiscalPeriod");
                    }
                    ((DataSet)DataSource).Tables.Add(dtbFiscalPeriods);
                }

                if (dtbDeletedFiscalPeriods != null && dtbDeletedFiscalPeriods.Rows.Count > 0)
                {
                    if (((DataSet)DataSource).Tables.Contains("DeletedCommunityFiscalPeriod"))
                    {
                        ((DataSet)DataSource).Tables.Remove("DeletedCommunityFiscalPeriod");
                    }
                    // The deleted fiscal periods are renamed and attached as they are, not copied,
                    // and only when there is at least one.
                    dtbDeletedFiscalPeriods.TableName = "DeletedCommunityFiscalPeriod";
                    ((DataSet)DataSource).Tables.Add(dtbDeletedFiscalPeriods);
                }

                //Captures the deleted records from the Service Rates table
                if (FormMode == 2)
                {
                    if (dtbDeletedServiceRateRecs != null && dtbDeletedServiceRateRecs.Rows.Count > 0)
                    {
                        //Assign a name to the dataTable
                        dtbDeletedServiceRateRecs.TableName = "DeletedServiceRates";

                        if (((DataSet)DataSource).Tables.Contains("DeletedServiceRates"))
                        {
                            ((DataSet)DataSource).Tables.Remove("DeletedServiceRates");
                        }
                        //Add the table to the DataSet
                        ((DataSet)DataSource).Tables.Add(dtbDeletedServiceRateRecs);
                    }

                    //Captures the deleted records from the Service Rates Override table
                    if (dtbDeletedOverriddenRateRecs != null && dtbDeletedOverriddenRateRecs.Rows.Count > 0)
                    {
                        //Assign a name to the dataTable
                        dtbDeletedOverriddenRateRecs.TableName = "DeletedOverriddenRates";

                        if (((DataSet)DataSource).Tables.Contains("DeletedOverriddenRates"))
                        {
                            ((DataSet)DataSource).Tables.Remove("DeletedOverriddenRates");
                        }

                        //Add the table to the DataSet
                        ((DataSet)DataSource).Tables.Add(dtbDeletedOverriddenRateRecs);
                    }


                    // The deleted-preferred-dates table is removed even when there are no new
                    // deletions, so a table staged by an earlier save is not sent again.
                    if (((DataSet)DataSource).Tables.Contains("DeletedCommunityPreferredDate"))
                    {
                        ((DataSet)DataSource).Tables.Remove("DeletedCommunityPreferredDate");
                    }

                    //Property Preferred dates
                    if (dtbDeletedPreferredDates != null && dtbDeletedPreferredDates.Rows.Count > 0)
                    {
                        dtbDeletedPreferredDates.TableName = "DeletedCommunityPreferredDate";
                        ((DataSet)DataSource).Tables.Add(dtbDeletedPreferredDates);
                    }
                }

                // Copies of the two code tables are added, so the form keeps its own
                // dtbAssocCodeDeletedRecs and dtbAssocCommunityCode outside DataSource; the
                // deleted-code rows are cleared after a save click.
                if (dtbAssocCodeDeletedRecs != null)
                {
                    if (((DataSet)DataSource).Tables.Contains("AssocCodeDeletedRecs"))
                    {
                        ((DataSet)DataSource).Tables.Remove("AssocCodeDeletedRecs");
                    }

                    dtbAssocCodeDeletedRecs.TableName = "AssocCodeDeletedRecs";
                    ((DataSet)DataSource).Tables.Add(dtbAssocCodeDeletedRecs.Copy());
                }

                //Associated Community(Property) Codes
                if (dtbAssocCommunityCode != null)
                {
                    if (((DataSet)DataSource).Tables.Contains("AssocCommunityCodes"))
                    {
                        ((DataSet)DataSource).Tables.Remove("AssocCommunityCodes");
                    }
                    dtbAssocCommunityCode.TableName = "AssocCommunityCodes";
                    ((DataSet)DataSource).Tables.Add(dtbAssocCommunityCode.Copy());
                }

                //PayOff
                if (chkIsOverridePayoff.Checked && dsPayoff != null)
                {
                    if (((DataSet)DataSource).Tables.Contains("Company"))
                    {
                        ((DataSet)DataSource).Tables.Remove("Company");
                    }

                    if (((DataSet)DataSource).Tables.Contains("ServiceCategory"))
                    {
                        ((DataSet)DataSource).Tables.Remove("ServiceCategory");
                    }

                    if (((DataSet)DataSource).Tables.Contains("ProperySelectedPriorities"))
                    {
                        ((DataSet)DataSource).Tables.Remove("ProperySelectedPriorities");
                    }
                    //dsPayoff to DataSource
                    ((DataSet)DataSource).Merge(dsPayoff);
                }

                // CalcMethod is removed on each save and merged back only when the fee
                // distribution override is checked, so unchecking it sends no CalcMethod table.
                if (((DataSet)DataSource).Tables.Contains("CalcMethod"))
                {
                    ((DataSet)DataSource).Tables.Remove("CalcMethod");
                }


                // CheckFeeStatus tags each CalcMethod row with a FormMode before the merge,
                // marking new rows apart from existing ones.
                if (chkIsOverrideFeeDistribution.Checked == true)
                {
                    //Check For the New and edited rows of CalcMethod
                    CheckFeeStatus(dsCompanyDetails.Tables["CalcMethod"]);

                    ((DataSet)DataSource).Merge(dsCompanyDetails.Tables["CalcMethod"]);
                }



                // The XML is taken once every table has been staged; anything changed after this
                // point is not part of the create or edit call.
                string strPropertyxml = ((DataSet)DataSource).GetXml();

                //Create the Dummy Dataset for the deleted records
                DataSet dsDeletedRecs = new DataSet();

                //Add the Dummy table to the DataSet if it is not already there
                if (dsDeletedRecs.Tables.Count == 0 && !dsDeletedRecs.Tables.Contains("DeletedRecs"))
                    dsDeletedRecs.Tables.Add(dtbDeletedRecs.Copy());

                //Set the String Property with the xml of only the deleted records dtb
                strDeleteXML = dsDeletedRecs.GetXml();

                //Check if there exists any deleted records
                if (strDeleteXML != "" || strDeleteXML == null)
                {
                    // isSaveFailed is raised just around DeletePropertyService: if it throws,
                    // control reaches a catch with the flag still true and PopulateGridOnFailed
                    // rebuilds the grid; on success the pending deletions and their XML are
                    // cleared so they are not resent.
                    isSaveFailed = true;
                    RemoteObjects.Invoke<IProperty>((objProperty) => objProperty.DeletePropertyService(strDeleteXML));

                    strDeleteXML = "";

                    this.dtbDeletedRecs.Clear();
                    dsDeletedRecs.Tables.Clear();

                    isSaveFailed = false;
                }
                // FormMode 1 creates the property and stores the returned ID in intPropertyID,
                // which the endorsements and the reload below use; any other mode edits it and
                // then saves the shut-off and auto-pay sign-up notification settings.
                if (FormMode == 1)
                {
                    intPropertyID = RemoteObjects.Invoke<IProperty, int>((objProperty) => objProperty.CreateProperty(strPropertyxml));
                }
                else
                {
                    RemoteObjects.Invoke<IProperty>((objProperty) => objProperty.EditProperty(strPropertyxml));
                    SaveUserShutOffNotification();
                    SaveUserAutoPaySignUpNotification();
                }

                // Add the endorsements if they were added to the community
                if (checkEndorsementAdded == 1)
                {
                    try
                    {
                        CommunityEndorsement ce = new CommunityEndorsement();
                        ce.CommunityID = intPropertyID;
                        ce.EndorsementType = new Shared.Models.Admin.EndorsementType();
                        ce.EndorsementType.EndtTypeID = Shared.Models.EndtTypeID.InvoiceEndorsement;
                        ce.EndorsementDefinition = new Shared.Models.EndorsementDefinition();
                        // Convert.ToInt16 returns 0 for a null SelectedValue, so with nothing
                        // chosen in the combo the definition ID is sent as 0.
                        ce.EndorsementDefinition.EndorsementDefinitionID = Convert.ToInt16(lcgCheckEndorsements.SelectedValue);

                        // Endorsements are persisted in their own server call after the property
                        // itself, so a new property's ID is known. A failure is shown to the user
                        // but does not stop the rest of the save.
                        RemoteObjects.Invoke<IAdministration, CommunityEndorsement>((objAdmin) => objAdmin.PersistCommunityEndorsement(ce));
                    }
                    catch (FacadeException facadeExp)
                    {
                        MessageBox.Show(this, facadeExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // Add the endorsements if they were added to the community
                if (paymentStubEndorsementAdded == 1)
                {
                    try
                    {
                        CommunityEndorsement ce = new CommunityEndorsement();
                        ce.CommunityID = intPropertyID;
                        ce.EndorsementType = new Shared.Models.Admin.EndorsementType();
                        ce.EndorsementType.EndtTypeID = Shared.Models.EndtTypeID.PaymentStubEndorsement;
                        ce.EndorsementDefinition = new Shared.Models.EndorsementDefinition();
                        ce.EndorsementDefinition.EndorsementDefinitionID = Convert.ToInt16(lcgPaymentStubEndorsements.SelectedValue);

                        RemoteObjects.Invoke<IAdministration, CommunityEndorsement>((objAdmin) => objAdmin.PersistCommunityEndorsement(ce));
                    }
                    catch (FacadeException facadeExp)
                    {
                        MessageBox.Show(this, facadeExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // The EBillType handler is detached before the reload so value changes made while
                // the property is re-read do not run it; the reload goes by intPropertyID and
                // leaves the form in edit mode.
                if (IsSaveClicked)
                {
                    lcgEBillTypeID.ComboBoxSelectedValueChanged -= new NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgEBillTypeID_ComboBoxSelectedValueChanged);
                    PopulatePropertyDetails(intPropertyID);
                    PopulateGrid();
                    this.dtbAssocCodeDeletedRecs.Rows.Clear();
                }

                // The export button is enabled only when the first interface row has connection
                // details; an empty interface table disables it.
                if ((dtbPropertyInterfaceData.Rows.Count > 0) && (dtbPropertyInterfaceData.Rows[0]["ConnDetails"] != System.DBNull.Value))
                {
                    btnExportTransactions.Enabled = true;
                }
                else
                {
                    btnExportTransactions.Enabled = false;
                }

                // True only after every step above ran; a failed address certification or a caught
                // exception returns false instead.
                return true;
            }
            catch (FacadeException facadeExp)
            {
                // Facade errors are formatted together with eprValidate and the form, while other
                // exceptions get the generic message; either way the grid is rebuilt only when the
                // deletion call was the one that failed.
                MessageBox.Show(this, CustomMessage.Get(facadeExp, eprValidate, this), Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                //If the error is because of the deleted record populate the grid again,
                //as the deleted record may contain a service whose service code is being used in
                //temp batch which cannot be deleted
                if (isSaveFailed)
                {
                    PopulateGridOnFailed();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                if (isSaveFailed)
                {
                    PopulateGridOnFailed();
                }
            }
            return false;
        }

        /// <summary>
        /// Tags each fee row for the server: CompanyFeeDistributionID 0 gives FormMode 1, a
        /// positive ID gives 2, and a negative ID is left alone, e.g. IDs 0, 15 and -1 give 1, 2
        /// and unchanged; a null or empty table does nothing.
        /// </summary>
        private void CheckFeeStatus(DataTable dtb_FeeType)
        {
            try
            {
                if (dtb_FeeType != null && dtb_FeeType.Rows.Count > 0)
                {
                    for (int ifeeType = 0; ifeeType < dtb_FeeType.Rows.Count; ifeeType++)
                    {
                        if (Convert.ToInt32(dtb_FeeType.Rows[ifeeType]["CompanyFeeDistributionID"]) == 0)
                        {
                            dtb_FeeType.Rows[ifeeType].BeginEdit();
                            dtb_FeeType.Rows[ifeeType]["FormMode"] = 1;
                            dtb_FeeType.Rows[ifeeType].EndEdit();
                        }
                        else if (Convert.ToInt32(dtb_FeeType.Rows[ifeeType]["CompanyFeeDistributionID"]) > 0)
                        {
                            dtb_FeeType.Rows[ifeeType].BeginEdit();
                            dtb_FeeType.Rows[ifeeType]["FormMode"] = 2;
                            dtb_FeeType.Rows[ifeeType].EndEdit();

                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // A DBNull ID makes Convert.ToInt32 throw InvalidCastException, which lands here;
                // the message is shown and the rows after it stay untagged, while Save goes on.
                MessageBox.Show(exp.Message);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Method to launch the payment order setup form to allow the user to 
        /// define the payoff order for the property
        /// </summary>
        private void btnDefine_Click(object sender, System.EventArgs e)
        {
            // Opens the payoff order form modally for the current property; only when it reports
            // SaveRecord is dsPayoff replaced by PayOffOrder, which Save later merges, so
            // cancelling leaves the previous order in place.
            try
            {
                //Launch the payment order setup form
                SetupPayOffOrder objSetupPayOffOrder = new SetupPayOffOrder();
                objSetupPayOffOrder.FormMode = 1;
                objSetupPayOffOrder.FormParent = this;
                objSetupPayOffOrder.CallFromPropertyScreen = true;
                objSetupPayOffOrder.PropertyID = intPropertyID;
                objSetupPayOffOrder.FormID = (int)VWFormIDs.PropertyPaymentOrder;
                objSetupPayOffOrder.ShowDialog();

                //Check if the user has selected to save the transaciton
                if (objSetupPayOffOrder.SaveRecord)
                {
                    if (dsPayoff != null)
                    {
                        // The old dataset's tables are cleared before dsPayoff points at the new
                        // order.
                        dsPayoff.Tables.Clear();
                    }
                    dsPayoff = objSetupPayOffOrder.PayOffOrder;
                    NotifyStateChange();  //Make the form dirty
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException facadeExp)
            {
                MessageBox.Show(this, facadeExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Method to launch the SetupCommPrefMessageTemplate form to allow the user to 
        /// manage the communication preference message templates
        /// </summary>
        private void btnSetupCommPrefMessageTemplates_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The form's Owner, not the form itself, is passed as owner along with the
                // property and company IDs.
                CommunicationPreferenceMessageTemplateController.Show(Owner, intPropertyID, intCompanyID);
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException facadeExp)
            {
                MessageBox.Show(this, facadeExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Method to allow for the payoff to override the Community
        /// </summary>
        private void chkIsOverridePayoff_Click(object sender, System.EventArgs e)
        {
            //Check if the control is checked
            if (chkIsOverridePayoff.Checked)
            {
                // The Define button is shown and enabled only while the override is checked;
                // NotifyStateChange runs in both cases, so unchecking also counts as a change.
                btnDefine.Visible = true;
                btnDefine.Enabled = true;
            }
            else //Control is unchecked, hide the define button
            {
                btnDefine.Visible = false;
                btnDefine.Enabled = false;
            }
            NotifyStateChange();
        }
        #endregion Event Handler

        #region Validation

        /// <summary>
        /// This method will validate data and return true if all the data in the input fields 
        /// on the specific form are valid
        ///</summary>
        public override bool IsValidData()
        {
            // Checks run in a fixed order and stop at the first failure, each setting an error on
            // its control and switching to the tab that holds it; true comes back only when every
            // check passes or is skipped. The two counters tally selected service and tax codes.
            int i_ServiceCodeCounter = 0;
            int i_TaxCodeCounter = 0;
            //Validate whether any service selected or not
            if (chkIsOverridePayoff.Checked && dsPayoff == null)
            {
                SetError(chkIsOverridePayoff, Globalization.GetMessage("PROPERTY_PAYMENT_ORDER").ToString());
                tabProperty.SelectedTab = tpgTransactionDetail;
                return false;
            }
            // At least one route must be listed.
            if (lstRoutes.Items.Count <= 0)
            {
                SetError(lstRoutes, Globalization.GetMessage("PROPERTY_NO_ROUTE").ToString());
                tabProperty.SelectedTab = tpgRoutes;
                return false;
            }

            if (dtbService != null)
            {
                //Rates for all services must be defined
                if (dtbService != null && dsPayoff != null && chkIsOverridePayoff.Checked && dsPayoff.Tables.Count > 0 && dtbService.Rows.Count != dsPayoff.Tables[1].Rows.Count)
                {
                    // The server message is kept up to its first period and the active-services
                    // phrase is appended.
                    String result = Globalization.GetServerMessage("90002");
                    result = result.Substring(0, result.IndexOf("."));
                    SetError(chkIsOverridePayoff, String.Concat(result, " for services in active services list."));
                    tabProperty.SelectedTab = tpgTransactionDetail;
                    dsPayoff = null;
                    return false;
                }


                if (dtbService.Rows.Count > 0)
                {
                    // Working on copies with AcceptChanges drops rows marked Deleted, so removed
                    // services need no rate and removed rates don't count, while the real tables
                    // keep their row states for the save.
                    DataTable dtbServicesList = dtbService.Copy();
                    dtbServicesList.AcceptChanges();

                    //Check whether rates are defined for all the service codes
                    if (dtbServiceRates != null && dtbServiceRates.Rows.Count > 0)
                    {
                        DataTable dtbServiceRateList = dtbServiceRates.Copy();
                        dtbServiceRateList.AcceptChanges();

                        // Each remaining service needs at least one rate row with its ServiceID,
                        // e.g. services 3 and 7 with rates only for 3 fail on 7; having no rate
                        // rows at all fails while any service remains.
                        foreach (DataRow dRow in dtbServicesList.Rows)
                        {
                            if (dtbServiceRateList.Select("ServiceID = " + dRow[SERVICEID]).Length == 0)
                            {
                                SetError(lstRates, Globalization.GetMessage("SERVICERATE_EXIST").ToString());
                                tabProperty.SelectedTab = tpgServices;
                                return false;
                            }
                        }
                    }
                    else
                    {
                        SetError(lstRates, Globalization.GetMessage("SERVICERATE_EXIST").ToString());
                        tabProperty.SelectedTab = tpgServices;
                        return false;
                    }
                }
            }

            //Added for FCL Codes
            if (dtbAssocCommunityCode != null)
            {
                if (dtbAssocCommunityCode.Rows.Count > 0)
                {
                    // Selected codes are counted by type, 2 for service codes and 4 for tax codes;
                    // zero or one of each passes. The tax check runs first, so with two of each
                    // the billing-code message is the one shown.
                    for (int i = 0; i < dtbAssocCommunityCode.Rows.Count; i++)
                    {
                        //To check whether only one ServiceCode has been selected.
                        if (Convert.ToInt32(dtbAssocCommunityCode.Rows[i]["CodeTypeID"].ToString()) == 2
                            && Convert.ToBoolean(dtbAssocCommunityCode.Rows[i]["Selected"].ToString()))
                        {
                            i_ServiceCodeCounter = i_ServiceCodeCounter + 1;
                        }

                        //To Check whether only one TaxCode has been selected.
                        if (Convert.ToInt32(dtbAssocCommunityCode.Rows[i]["CodeTypeID"].ToString()) == 4
                            && Convert.ToBoolean(dtbAssocCommunityCode.Rows[i]["Selected"].ToString()))
                        {
                            i_TaxCodeCounter = i_TaxCodeCounter + 1;
                        }
                    }

                    if (i_TaxCodeCounter > 1)
                    {
                        SetError(grdAssocCommunityCodes, Globalization.GetMessage("SELECT_BILLING_CODE").ToString());
                        tabProperty.SelectedTab = tpgRoutes;
                        return false;
                    }

                    if (i_ServiceCodeCounter > 1)
                    {
                        SetError(grdAssocCommunityCodes, Globalization.GetMessage("SELECT_SERVICE_CODE").ToString());
                        tabProperty.SelectedTab = tpgRoutes;
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion Validation

        #region Methods


        //To populate the screen
        private void PopulatePropertyDetails(int propertyID)
        {
            // Re-reads the property by ID, renames the result Property and puts it in place of the
            // old table in DataSource; FormMode 2 makes later saves call EditProperty, and
            // FormLoad refills the controls. Reading Rows[0] needs the server to return at least
            // one row.
            DataTable dtbDummyResult = RemoteObjects.Invoke<IPropertyUtils, DataTable>((objPropertyUtils) => objPropertyUtils.GetPropertyDetails(propertyID));

            dtbDummyResult.TableName = "Property";

            strPropertyName = dtbDummyResult.Rows[0]["PropertyName"].ToString();
            FormMode = 2;
            if (((DataSet)DataSource).Tables.Contains("Property"))
            {
                ((DataSet)DataSource).Tables.Remove("Property");
            }
            ((DataSet)DataSource).Tables.Add(dtbDummyResult);
            FormLoad();
        }
        #endregion
    }
}
