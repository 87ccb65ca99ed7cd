/*
 * Manages the routes, service rates, rate overrides, community codes, e-bill and fee distribution
 * sections of the property edit form. The working data sits in DataTables shared across the
 * handlers: dtbRoutes, dtbServiceRates, dtbServiceRateOverrides and dtbAssocCommunityCode.
 * Selection dialogs return rows that are merged into these tables, and the list and grid controls
 * are then rebound to them. In Edit mode, a route or service rate is deleted only after a remote
 * ILocation count shows no location still uses it. Removed routes and codes are copied into
 * separate deleted-record tables, and access permission with form mode decides which add and
 * delete buttons are enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using ModeType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using FormPermType = NORDABEX.UMS.FWK.UI.AccessPermission;

namespace NORDABEX.UMS.Client.Forms.Property
{
    /// <summary>
    /// This form is for Property Edit/Add Pages.
    /// </summary>

    public partial class EditProperty : NordabexBaseEditForm
    {
        #region Private Methods

        /// <summary>
        /// For one service and rate, makes sure dtbServiceRateOverrides has a row for each of the
        /// first four override types in dtbCodeOverrideTypes. Each block filters DefaultView on
        /// service, rate and type and adds a row only when the view is empty, so repeated calls add
        /// no duplicates. Example: service 5 and rate 12 with only the Rows[0] type present gain
        /// three new rows. dtbCodeOverrideTypes needs at least four rows, otherwise Rows[n] throws.
        /// The method leaves DefaultView.RowFilter set to the fourth type's filter, and anything
        /// bound to that view sees that filter.
        /// </summary>
        private void AddOverriddenRate ( int intServiceID, int intRateID )
        {
            // The IDs are integers, so they are concatenated into the filter expression without
            // quotes.
            dtbServiceRateOverrides.DefaultView.RowFilter = "ServiceID = " + intServiceID + "  AND RateId = " +
                                                            intRateID +
                                                            "  AND CodeOverrideTypeId = " +
                                                            dtbCodeOverrideTypes.Rows[0][CODEOVERRIDETYPEID];

            if ( dtbServiceRateOverrides.DefaultView.Count <= 0 )
            {
                // Only the type, service and rate columns are filled; every other column keeps its
                // default value.
                DataRow newOverridenRateRow = dtbServiceRateOverrides.NewRow();
                newOverridenRateRow[CODEOVERRIDETYPEID] = dtbCodeOverrideTypes.Rows[0][CODEOVERRIDETYPEID];
                newOverridenRateRow[SERVICEID] = intServiceID;
                newOverridenRateRow[RATEID] = intRateID;
                dtbServiceRateOverrides.Rows.Add(newOverridenRateRow);
            }

            dtbServiceRateOverrides.DefaultView.RowFilter = "ServiceID = " + intServiceID + "  AND RateId = " +
                                                            intRateID + "  AND CodeOverrideTypeId = " +
                                                            dtbCodeOverrideTypes.Rows[1][CODEOVERRIDETYPEID];

            if ( dtbServiceRateOverrides.DefaultView.Count <= 0 )
            {
                DataRow newOverridenRateRow = dtbServiceRateOverrides.NewRow();
                newOverridenRateRow[CODEOVERRIDETYPEID] = dtbCodeOverrideTypes.Rows[1][CODEOVERRIDETYPEID];
                newOverridenRateRow[SERVICEID] = intServiceID;
                newOverridenRateRow[RATEID] = intRateID;
                dtbServiceRateOverrides.Rows.Add(newOverridenRateRow);
            }

            dtbServiceRateOverrides.DefaultView.RowFilter = "ServiceID = " + intServiceID + "  AND RateId = " +
                                                            intRateID + "  AND CodeOverrideTypeId = " +
                                                            dtbCodeOverrideTypes.Rows[2][CODEOVERRIDETYPEID];

            if ( dtbServiceRateOverrides.DefaultView.Count <= 0 )
            {
                DataRow newOverridenRateRow = dtbServiceRateOverrides.NewRow();
                newOverridenRateRow[CODEOVERRIDETYPEID] = dtbCodeOverrideTypes.Rows[2][CODEOVERRIDETYPEID];
                newOverridenRateRow[SERVICEID] = intServiceID;
                newOverridenRateRow[RATEID] = intRateID;
                dtbServiceRateOverrides.Rows.Add(newOverridenRateRow);
            }

            dtbServiceRateOverrides.DefaultView.RowFilter = "ServiceID = " + intServiceID + "  AND RateId = " +
                                                            intRateID + "  AND CodeOverrideTypeId = " +
                                                            dtbCodeOverrideTypes.Rows[3][CODEOVERRIDETYPEID];

            if ( dtbServiceRateOverrides.DefaultView.Count <= 0 )
            {
                DataRow newOverridenRateRow = dtbServiceRateOverrides.NewRow();
                newOverridenRateRow[CODEOVERRIDETYPEID] = dtbCodeOverrideTypes.Rows[3][CODEOVERRIDETYPEID];
                newOverridenRateRow[SERVICEID] = intServiceID;
                newOverridenRateRow[RATEID] = intRateID;
                dtbServiceRateOverrides.Rows.Add(newOverridenRateRow);
            }
        }

        /// <summary>
        /// Ignores a null selection. When SetEBillStatus returns false and a property row is
        /// loaded, the e-bill password type is cleared in the data row and in the combo.
        /// </summary>
        private void lcgEBillTypeID_ComboBoxSelectedValueChanged ( )
        {
            if ( lcgEBillTypeID.ComboBoxSelectedValue == null )
            {
                return;
            }

            var eBillStatus = SetEBillStatus();

            if ( eBillStatus == false && DtbProperty != null && DtbProperty.Rows.Count > 0 )
            {
                // Row 0 holds the property record; it is put into edit mode before its password
                // type is set to DBNull.
                DtbProperty.Rows[0].BeginEdit();
                DtbProperty.Rows[0]["EBillPasswordTypeID"] = DBNull.Value;
                // Setting the value to 0 and the index to -1 leaves the password combo with
                // nothing selected.
                lcgEBillPasswordTypeID.ComboBoxSelectedValue = 0;
                lcgEBillPasswordTypeID.ComboBoxSelectedIndex = -1;
            }
        }

        #endregion

        private void chkIsOverrideEbill_CheckedChanged ( object sender, EventArgs e )
        {
            // The status result is ignored here, so unlike the e-bill type handler this path never
            // clears the password type.
            SetEBillStatus();
        }

        private void EditProperty_Load ( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Opens SetupRoute in selection mode with the routes already chosen, then merges the
        /// returned routes into dtbRoutes and rebinds lstRoutes. The first time, the dialog's table
        /// is adopted as it is. Later selections are copied column by column into new rows of the
        /// existing table.
        /// </summary>
        private void tbtnAssociateRoutes_AddClicked ( )
        {
            try
            {
                SetupRoute frmRoute = new SetupRoute();
                frmRoute.IsSelectionMode = true;
                frmRoute.FormID = 198;
                frmRoute.FormMode = (int) ModeType.View;
                // The dialog receives the same dtbRoutes reference, not a copy.
                frmRoute.SavedRoutes = dtbRoutes;
                frmRoute.ShowDialog();
                // The display member is set before the data source is reassigned below, so the
                // rebound list shows RouteDesc.
                lstRoutes.DisplayMember = "RouteDesc";

                if ( frmRoute.IsRouteSelected )
                {
                    lstRoutes.WillNotifyStateChange = true;
                    btnSave.Enabled = true;

                    if ( dtbRoutes == null )
                    {
                        // With no routes yet, dtbRoutes becomes the dialog's SelectedRoutes table
                        // itself, and its schema becomes the schema for later merges.
                        dtbRoutes = frmRoute.SelectedRoutes;
                    }
                    else
                    {
                        foreach ( DataRow selectedDataRow in frmRoute.SelectedRoutes.Rows )
                        {
                            DataRow newRouteRecord = dtbRoutes.NewRow();
                            newRouteRecord["RouteID"] = selectedDataRow["RouteID"];
                            newRouteRecord["Route"] = selectedDataRow["Route"];
                            newRouteRecord["CompanyID"] = selectedDataRow["CompanyID"];
                            newRouteRecord["RouteDesc"] = selectedDataRow["RouteDesc"];
                            newRouteRecord["CompanyID"] = selectedDataRow["CompanyID"];
                            dtbRoutes.Rows.Add(newRouteRecord);
                            // AcceptChanges marks each added row Unchanged, so RowState cannot be
                            // used afterwards to tell newly associated routes from loaded ones.
                            newRouteRecord.AcceptChanges();
                        }
                    }
                    dtbRoutes.AcceptChanges();
                }

                lstRoutes.DataSource = dtbRoutes;
                // Convert.ToBoolean on an int gives true for any nonzero count, so Delete is
                // enabled only while the list has items (0 items gives false).
                tbtnAssociateRoutes.DeleteBtnEnabled = Convert.ToBoolean(lstRoutes.Items.Count);
                frmRoute.Dispose();
            }
            catch ( FacadeException ex )
            {
                // Facade errors show their own message. Every other exception is turned into text
                // by CustomMessage.Get and shown over Owner.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch ( Exception ex )
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the selected route from dtbRoutes. In Edit mode it first asks the remote
        /// ILocation service how many locations use this property and route, and refuses with the
        /// UMSE_RouteExists message when that count is nonzero. In other modes the count stays 0
        /// and the route is removed without the remote call or a deleted-record copy.
        /// </summary>
        private void tbtnAssociateRoutes_DeleteClicked ( )
        {
            try
            {
                if ( lstRoutes.SelectedItems.Count <= 0 )
                {
                    return;
                }
                
                // lstRoutes is bound to a DataTable, so its items are DataRowView objects and .Row
                // gives the underlying DataRow.
                var selectedRouteRow = ( ( DataRowView ) lstRoutes.SelectedItem ).Row;
                var intLocationCountByPropertyRoute = 0;
               
                if (FormMode == (int)ModeType.Edit)
                {
                    intLocationCountByPropertyRoute = RemoteObjects.Invoke<ILocation, int>(objLocation =>
                        objLocation.GetLocationCountByPropertyRoute( intPropertyID, Convert.ToInt32( selectedRouteRow["RouteId"] ) )
                        );
                }

                if ( intLocationCountByPropertyRoute == 0 )
                {
                    if (FormMode == (int)ModeType.Edit)
                    {
                        //Added for Route Deletion
                        if (dtbDeletedRouteRecs == null)
                        {
                            // The deleted-routes table is created on first use by cloning the
                            // schema of dtbRoutes, without copying any rows.
                            dtbDeletedRouteRecs = dtbRoutes.Clone();
                        }

                        DataRow deleteRoute = dtbDeletedRouteRecs.NewRow();
                        // A DataRow cannot belong to two tables, so the values are copied through
                        // ItemArray into a new row of the deleted-records table.
                        deleteRoute.ItemArray = selectedRouteRow.ItemArray;
                        dtbDeletedRouteRecs.Rows.Add(deleteRoute);
                        dtbDeletedRouteRecs.AcceptChanges();
                    }

                    try
                    {
                        // Any exception from the removal is ignored, and the handler still goes on
                        // to update the buttons and raise the state change.
                        dtbRoutes.Rows.Remove(selectedRouteRow);
                    }
                    catch ( Exception )
                    {
                    }
                    tbtnAssociateRoutes.DeleteBtnEnabled = Convert.ToBoolean(lstRoutes.Items.Count);

                    lstRoutes.WillNotifyStateChange = true;
                    // Turning on the list's notify flag before NotifyStateChange lets the removal
                    // count as a change to the form.
                    NotifyStateChange();
                }
                else
                {
                    string strMessage = Globalization.GetMessage(((int)ClientExceptionName.UMSE_RouteExists).ToString());
                    MessageBox.Show(strMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grpRoutesAssociation_Enter ( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Takes the service from the first selected row of grdServiceSel and does nothing when
        /// none is selected or its ID is not positive. It opens SelectRates for that service,
        /// merges the chosen rates into dtbServiceRates and rebinds lstRates to that service's
        /// rates.
        /// </summary>
        private void tbtnServiceRates_AddClicked ( )
        {
            try
            {
                int intServiceID = 0;
                DataTable dtbSelectedRates = null;

                if ( grdServiceSel.GetSelectedRows() != null && grdServiceSel.GetSelectedRows().Rows.Count > 0 )
                {
                    intServiceID = Convert.ToInt32(grdServiceSel.GetSelectedRows().Rows[0]["ServiceId"]);
                }

                if ( intServiceID > 0 )
                {
                    SelectRates frmRates = new SelectRates(intServiceID);
                    frmRates.FormMode = (int) ModeType.View;

                    if ( dtbServiceRates != null )
                    {
                        // DataView.Table returns the whole underlying table, so SavedRates
                        // receives the rates of every service while the default view is filtered
                        // to this one.
                        dtbServiceRates.DefaultView.RowFilter = "ServiceID = " + intServiceID; //Setting up View for current service
                        DataView dtvServiceRates = dtbServiceRates.DefaultView;
                        frmRates.SavedRates = dtvServiceRates.Table; // Setting up Rates data table along with ServiceId in Select Rates

                    }

                    frmRates.ShowDialog();

                    if ( frmRates.IsRateSelected )
                    {
                        lstRoutes.WillNotifyStateChange = true;
                        dtbSelectedRates = frmRates.SelectedRates;
                        NotifyStateChange();

                        if ( dtbServiceRates == null )
                        {
                            // With no rates yet, the dialog's SelectedRates table is adopted as
                            // dtbServiceRates itself.
                            dtbServiceRates = dtbSelectedRates;
                        }
                        else
                        {
                            foreach ( DataRow selectedDataRow in dtbSelectedRates.Rows )
                            {
                                DataRow newRateRecord = dtbServiceRates.NewRow();
                                newRateRecord[SERVICEID] = selectedDataRow[SERVICEID];
                                newRateRecord[RATEID] = selectedDataRow[RATEID];
                                newRateRecord["RateDescription"] = selectedDataRow["RateDescription"];
                                dtbServiceRates.Rows.Add(newRateRecord);
                                // As with routes, each merged rate is accepted at once and so is
                                // left in the Unchanged state.
                                newRateRecord.AcceptChanges();
                            }
                        }

                        // Clearing DataSource before rebinding makes the list pick up the new
                        // display member and the refreshed service filter. Binding a DataTable
                        // shows its DefaultView, so only this service's rates are listed.
                        lstRates.DataSource = null;
                        lstRates.DisplayMember = "RateDescription";
                        dtbServiceRates.DefaultView.RowFilter = "ServiceID = " + intServiceID;
                        lstRates.DataSource = dtbServiceRates;
                    }
                    tbtnServiceRates.DeleteBtnEnabled = Convert.ToBoolean(lstRates.Items.Count);
                    frmRates.Dispose();
                }
            }
            catch ( FacadeException ex )
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch ( Exception ex )
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// After a Yes to the delete question, removes the selected rate from dtbServiceRates. In
        /// Edit mode a remote count of locations using this property, service and rate must be
        /// zero, otherwise the UMSE_RateExists message is shown and nothing changes.
        /// </summary>
        private void tbtnServiceRates_DeleteClicked ( )
        {
            try
            {
                if (lstRates.SelectedItems.Count > 0)
                {
                    if (MessageBox.Show(this,
                                        Globalization.GetMessage(ClientExceptionName.UMSE_Delete_Q),
                                        Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        lstRates.WillNotifyStateChange = true;
                        var selectedRateRow = ( ( DataRowView )lstRates.SelectedItem ).Row;

                        var intLocationCountByPropertyServiceRate = 0;
                        if (FormMode == (int)ModeType.Edit)
                        {
                            intLocationCountByPropertyServiceRate = RemoteObjects.Invoke<ILocation, int>(objLocation =>
                                objLocation.GetLocationCountByPropertyServiceRate(intPropertyID, Convert.ToInt32(selectedRateRow[SERVICEID]), Convert.ToInt32(selectedRateRow[RATEID])));
                        }

                        if (intLocationCountByPropertyServiceRate == 0)
                        {
                            // The override and rate helpers are called before the row leaves
                            // dtbServiceRates, while its service and rate IDs are still read from
                            // it.
                            DeleteRateOverrides(Convert.ToInt32(selectedRateRow[SERVICEID]), Convert.ToInt32(selectedRateRow[RATEID]));
                            DeleteRates(selectedRateRow);
                            dtbServiceRates.Rows.Remove(selectedRateRow);
                            dtbServiceRates.AcceptChanges();

                            if (lstRates.SelectedItems.Count == 0)
                            {
                                // With no rate left selected, the overrides grid is bound to an
                                // empty clone of the overrides schema. AllowNew false hides the
                                // new-row line, so the grid shows columns and no rows.
                                DataTable dtbNewRateOverrides = dtbServiceRateOverrides.Clone();
                                dtbNewRateOverrides.DefaultView.AllowNew = false;
                                grdServiceRateOverrides.DataSource = dtbNewRateOverrides;
                            }

                            tbtnServiceRates.DeleteBtnEnabled = Convert.ToBoolean(lstRates.Items.Count);
                        }
                        else
                        {
                            string strMessage = Globalization.GetMessage(((int) ClientExceptionName.UMSE_RateExists).ToString());
                            MessageBox.Show(strMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebinds lstRates to the rates of the service now selected in grdServiceSel, sorted by
        /// description, and enables the rate toolbar only when a positive service ID is found. The
        /// Save button state read at the start is written back to IsDirty, the OK button and Save,
        /// so the rebinding is not counted as a user edit.
        /// </summary>
        private void grdServiceSel_SelectedRowChanged ( )
        {
            try
            {
                int intPrintServiceID = 0;
                bool IsDirtySave = btnSave.Enabled;

                if ( dtbService != null && dtbService.Rows.Count > 0
                     && grdServiceSel.GetSelectedRows() != null && grdServiceSel.GetSelectedRows().Rows.Count > 0 )
                {
                    intPrintServiceID = Convert.ToInt32(grdServiceSel.GetSelectedRows().Rows[0]["ServiceId"]);
                }

                if ( intPrintServiceID > 0 )
                {
                    DataView dtvServiceRates = null;
                    tbtnServiceRates.Enabled = true;
                    tbtnServiceRates.Enabled = true;

                    if ( dtbServiceRates != null )
                    {
                        // The filter and sort live on the shared DefaultView, so they also apply
                        // to every other user of dtbServiceRates.DefaultView.
                        dtbServiceRates.DefaultView.RowFilter = "ServiceID = " + intPrintServiceID;
                        dtvServiceRates = dtbServiceRates.DefaultView;
                        dtvServiceRates.Sort = "RateDescription ASC";
                    }

                    lstRates.DataSource = null;
                    lstRates.DisplayMember = "RateDescription";
                    // When dtbServiceRates is null the list is bound to null and shows nothing.
                    lstRates.DataSource = dtvServiceRates;

                    IsDirty = IsDirtySave;
                    ocgOKCancel.OKBtnEnabled = IsDirtySave;
                    btnSave.Enabled = IsDirtySave;
                    
                }
                else
                {
                    tbtnServiceRates.Enabled = false;
                }
                tbtnServiceRates.DeleteBtnEnabled = Convert.ToBoolean(lstRates.Items.Count);
                // SetRateButtonStatus runs after the count-based delete setting and can override
                // it. Under the All permission it sets only Add, so the count-based Delete state
                // stays.
                SetRateButtonStatus();

                IsDirty = IsDirtySave;
            }
            catch ( Exception ex )
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns off grid notifications while GetServiceRates runs and the overrides grid is
        /// rebound, so loading a rate's overrides is not reported as an edit. Notifications are
        /// turned back on only if no exception occurs.
        /// </summary>
        private void lstRates_SelectedIndexChanged ( object sender, EventArgs e )
        {
            try
            {
                grdServiceRateOverrides.WillNotifyStateChange = false;

                GetServiceRates();

                grdServiceRateOverrides.DataSource = null;
                // Setting DataSource to null first forces the grid to rebind even though the table
                // reference is unchanged.
                grdServiceRateOverrides.DataSource = dtbServiceRateOverrides; // Added for clearing the grid first
                grdServiceRateOverrides.WillNotifyStateChange = true;
            }
            catch ( Exception ex )
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdServiceRateOverrides_CurrentCellChanged ( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Filters the associated community codes by the selected code type when the table has
        /// rows. A value of 0 uses a self-comparison on CodeTypeID to list all types, and a
        /// positive value keeps only that type. A negative value or an empty table leaves the
        /// current filter in place. Grid notifications are switched off here and are not switched
        /// back on in this handler.
        /// </summary>
        private void lcgCodeType_ComboBoxSelectedIndexChanged ( )
        {
            try
            {
                grdAssocCommunityCodes.WillNotifyStateChange = false;
                
                if ( dtbAssocCommunityCode.Rows.Count > 0 )
                {
                    if ( Convert.ToInt32(lcgCodeType.ComboBoxSelectedValue) == 0 )
                    {
                        dtbAssocCommunityCode.DefaultView.RowFilter = "CodeTypeID = CodeTypeID";
                    }
                    else if ( Convert.ToInt32(lcgCodeType.ComboBoxSelectedValue) > 0 )
                    {
                        dtbAssocCommunityCode.DefaultView.RowFilter = "CodeTypeID = " + lcgCodeType.ComboBoxSelectedValue;
                    }
                }
                
            }
            catch ( FacadeException ex )
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch ( Exception ex )
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the first selected community code. It copies that row into
        /// dtbAssocCodeDeletedRecs, which must already exist and is re-cloned from the grid's
        /// schema whenever it is empty. It then removes the matching row from
        /// dtbAssocCommunityCode.
        /// </summary>
        private void grdAssocCommunityCode_DeleteClick ( )
        {
            try
            {
                if ( dtbAssocCodeDeletedRecs.Rows.Count == 0 )
                {
                    dtbAssocCodeDeletedRecs = ( ( DataTable ) grdAssocCommunityCodes.DataSource ).Clone();
                }

                var selectedRows = new ArrayList { grdAssocCommunityCodes.GetSelectedRows().Rows[0] };
                DataRow selectedRow = grdAssocCommunityCodes.GetSelectedRows().Rows[0];
                int indexOfAssocCommunityCode = selectedRow.Table.Columns.IndexOf("AssocCommunityCodeID");
                var assocCommunityCodeType = selectedRow["CodeTypeID"].ToString();
                var assocCommunityCodeIdentifer = selectedRow["CodeIdentifier"].ToString();
                var row = ( ( DataRow ) selectedRows[0] );

                DataRow newRow = dtbAssocCodeDeletedRecs.NewRow();
                newRow.ItemArray = row.ItemArray;
                dtbAssocCodeDeletedRecs.Rows.Add(newRow);

                // The code identifier and type are concatenated unquoted into the Select
                // expression. If no row matches, dataRow[0] throws, and the general catch shows
                // the message as Information.
                var dataRow =
                    dtbAssocCommunityCode.Select("CodeIdentifier = " + assocCommunityCodeIdentifer + " And CodeTypeID = " +
                                                 assocCommunityCodeType);
                dtbAssocCommunityCode.Rows.Remove(dataRow[0]);
                dtbAssocCommunityCode.AcceptChanges();

                grdAssocCommunityCodes.Refresh();
                NotifyStateChange();
                selectedRows.Clear();

                // The table name is set after each delete, including the first one that created
                // the table by cloning.
                dtbAssocCodeDeletedRecs.TableName = "AssocCodeDeletedRecs";
            }
            catch ( FacadeException ex )
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch ( Exception ex )
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Information), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens SelectCommunityCodes with the current codes and code type. On a selection it takes
        /// the dialog's SavedCodes as the new table and moves the type combo to the type chosen in
        /// the dialog.
        /// </summary>
        private void grdAssocCommunityCode_AddClick ()
        {
            try
            {
                SelectCommunityCodes commCodes = new SelectCommunityCodes();
                commCodes.FormID = 198;
                commCodes.FormMode = (int) ModeType.View;
                commCodes.SavedCodes = dtbAssocCommunityCode;
                // The cast needs the combo value to be a boxed int. A null or any other type
                // throws, and the general catch reports it.
                commCodes.SelectedCodeType = (int) lcgCodeType.ComboBoxSelectedValue;
                commCodes.ShowDialog();

                if ( commCodes.IsCodeSelected )
                {
                    dtbAssocCommunityCode = commCodes.SavedCodes;
                    grdAssocCommunityCodes.WillNotifyStateChange = true;
                    lcgCodeType.ComboBoxSelectedValue = commCodes.SelectedCodeType;
                    NotifyStateChange();
                }

                // The table name is set and the grid rebound even when nothing was selected, so
                // the grid always shows the current dtbAssocCommunityCode.
                dtbAssocCommunityCode.TableName = "AssocCommunityCodes";
                grdAssocCommunityCodes.DataSource = dtbAssocCommunityCode;
                commCodes.Dispose();
            }
            catch ( FacadeException ex )
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch ( Exception ex )
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the rate toolbar by permission. ListPrintFile disables Add and Delete. ViewAdd
        /// enables Add only in View mode and always disables Delete. All enables Add and leaves
        /// Delete as it was. Any other permission leaves both buttons unchanged.
        /// </summary>
        private void SetRateButtonStatus ( )
        {
            if ( AccessManager.GetPermission(FormID) == (int) FormPermType.ListPrintFile ) // ListPrintFile
            {
                tbtnServiceRates.AddBtnEnabled = false;
                tbtnServiceRates.DeleteBtnEnabled = false;
            }
            else if ( AccessManager.GetPermission(FormID) == (int) FormPermType.ViewAdd )
            {
                if ( FormMode == (int) ModeType.View )
                {
                    tbtnServiceRates.AddBtnEnabled = true;
                    tbtnServiceRates.DeleteBtnEnabled = false;
                }
                else
                {
                    tbtnServiceRates.AddBtnEnabled = false;
                    tbtnServiceRates.DeleteBtnEnabled = false;
                }
            }
            else if ( AccessManager.GetPermission(FormID) == (int) FormPermType.All )
            {
                tbtnServiceRates.AddBtnEnabled = true;
            }
        }
        /// <summary>
        /// Applies the same permission and mode rules as SetRateButtonStatus, but to the route
        /// toolbar.
        /// </summary>
        private void SetRouteButtonStatus()
        {
            if (AccessManager.GetPermission(FormID) == (int)FormPermType.ListPrintFile) // ListPrintFile
            {
                tbtnAssociateRoutes.AddBtnEnabled = false;
                tbtnAssociateRoutes.DeleteBtnEnabled = false;
            }
            else if (AccessManager.GetPermission(FormID) == (int)FormPermType.ViewAdd)
            {
                if (FormMode == (int)ModeType.View)
                {
                    tbtnAssociateRoutes.AddBtnEnabled = true;
                    tbtnAssociateRoutes.DeleteBtnEnabled = false;
                }
                else
                {
                    tbtnAssociateRoutes.AddBtnEnabled = false;
                    tbtnAssociateRoutes.DeleteBtnEnabled = false;
                }
            }
            else if (AccessManager.GetPermission(FormID) == (int)FormPermType.All)
            {
                tbtnAssociateRoutes.AddBtnEnabled = true;
            }
        }

        /// <summary>
        /// When the override box is checked and the fee grid is bound to an empty table, it loads
        /// the company-level fee distribution and fills the grid, then shows the grid and Edit
        /// button and expands the group. A null DataSource skips the load. Unchecking hides the
        /// grid and Edit button and shrinks the group, but leaves btnEdit.Enabled as it was.
        /// </summary>
        private void chkIsOverrideFeeDistribution_CheckedChanged ( object sender, EventArgs e )
        {
            if ( chkIsOverrideFeeDistribution.Checked )
            {
                if ( grdFeeDistribution.DataSource != null && ( ( DataTable ) grdFeeDistribution.DataSource ).Rows.Count == 0 )
                {
                    //Get the Fee distribution data from community level for company

                    GetFeeDistributionCompanyWise();
                    PopulateFeeDistributionGrid();
                }
                grdFeeDistribution.Visible = true;
                btnEdit.Visible = true;
                btnEdit.Enabled = true;
                grpCommunityDefinedFeeDistribution.Height = 211;
            }
            else
            {
                grdFeeDistribution.Visible = false;
                btnEdit.Visible = false;
                grpCommunityDefinedFeeDistribution.Height = 60;
            }
        }

        private void grdFeeDistribution_DoubleClick ( object sender, EventArgs e )
        {
            try
            {
                // The cursor position is in screen coordinates, so it is converted to grid client
                // coordinates before hit-testing.
                Point ClientPoint = grdFeeDistribution.PointToClient(Cursor.Position);
                DataGrid.HitTestInfo HitTest = grdFeeDistribution.HitTest(ClientPoint);
                // Only a double-click on a row area opens the editor. Clicks on empty space or on
                // the column header, or with no current row, are ignored.
                if (HitTest.Type != DataGrid.HitTestType.None
                    && HitTest.Type != DataGrid.HitTestType.ColumnHeader
                    && grdFeeDistribution.CurrentRowIndex > -1
                   )
                {
                    //Launch the Percentage form with percentage and Override data for the selected row.
                    btnEdit_Click(sender, e);
                }
            }
            catch ( FacadeException ex )
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch ( Exception ex )
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdFeeDistribution_EnterKeyPress ( )
        {
            // The Enter key opens the same editor as a double-click, but only while the grid holds
            // focus and has a current row.
            if ( grdFeeDistribution.ContainsFocus && grdFeeDistribution.CurrentRowIndex > -1 )
            {
                btnEdit_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens the FeeDistribution dialog modally for the fee type of the selected row, passing
        /// the whole grid table, this form's ID and mode, and the property ID. Nothing opens when
        /// EditRow returns null or an empty table.
        /// </summary>
        private void btnEdit_Click ( object sender, EventArgs e )
        {
            try
            {
                // Show Feedistribution Form as modal
                DataTable dtbFeeType = ( DataTable ) grdFeeDistribution.DataSource;
                DataTable dtbSelRow = grdFeeDistribution.EditRow();
                
                if ( dtbSelRow != null && dtbSelRow.Rows.Count > 0 )
                {   
                    // The (int) cast on FeeTypeID requires that column to hold Int32 values; any
                    // other type throws and is reported by the general catch.
                    new NORDABEX.UMS.Client.Forms.Company.FeeDistribution
                    {
                        StartPosition = FormStartPosition.CenterParent,
                        FormParent = this,
                        FormID = FormID,
                        FormMode = FormMode,
                        FeeType = dtbFeeType,
                        Fee = ( int ) dtbSelRow.Rows[0]["FeeTypeID"],
                        isPropertyCall = true,
                        PropertyID = intPropertyID
                    }.ShowDialog(this);
                }
            }
            catch ( FacadeException ex )
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch ( Exception ex )
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnSetupInterface_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after OpenEditDialog returns.
            using (var frmSetupCommunityInterface = new SetupCommunityInterface())
            {
                frmSetupCommunityInterface.StartPosition = FormStartPosition.CenterParent;
                // DataSource must be a DataSet holding a Property table, otherwise the cast or the
                // table lookup fails.
                OpenEditDialog(frmSetupCommunityInterface, ((DataSet) DataSource).Tables["Property"]);
            }
        }

        private void btnExportTransactions_Click(object sender, EventArgs e)
        {
            // The data exchange dialog is scoped to this property and shown modally, then disposed
            // when the using block ends.
            using (var frmDataExchange = new ExternalInterfaces.DataExchange())
            {
                frmDataExchange.PropertyID = intPropertyID;
                frmDataExchange.ShowDialog(this);
            }
        }
    }
}
