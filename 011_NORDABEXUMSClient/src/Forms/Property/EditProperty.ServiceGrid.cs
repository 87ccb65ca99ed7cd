/*
 * Manages the grids on the property edit form. These are a fiscal-period grid whose rows are added
 * and edited through a dialog, a service grid, a rate-override grid and a read-only grid of
 * associated community codes. Data for the service, code and lookup grids comes from remote calls
 * through RemoteObjects.Invoke. Edits stay in local DataTables, and removed rows are copied into
 * deletion tables (dtbDeletedFiscalPeriods, dtbDeletedRecs, dtbDeletedServiceRateRecs). Deleting a
 * service also removes its rows from dtbServiceRates and dtbServiceRateOverrides. A table can only
 * be bound after its TableName is set to match the style's MappingName, and the grid can be
 * rebound with its SelectedRowChanged handler attached exactly once.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using System.ServiceModel;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using RemoteObjects = NORDABEX.UMS.Client.Utils.RemoteObjects;
using NORDABEX.UMS.Client.Common;
using NordabexFWK = NORDABEX.UMS.FWK;

namespace NORDABEX.UMS.Client.Forms.Property
{
    public partial class EditProperty : NordabexBaseEditForm
    {
        /// <summary>
        /// Removes the selected rows from the grid and keeps a copy of those with a positive
        /// CommunityFiscalPeriodID. For example, if rows with IDs 12 and -1 are deleted, only 12 is
        /// recorded; rows with zero or negative IDs are simply dropped.
        /// </summary>
        private void grdFiscalPeriods_DeleteClick()
        {
            DataTable dtbChanged = grdFiscalPeriods.RemoveSelectedRows();

            // Created lazily as a schema-only clone of the grid's table so imported rows have the
            // same columns. Once created it keeps collecting rows across later deletes.
            if (dtbDeletedFiscalPeriods == null)
                dtbDeletedFiscalPeriods = (grdFiscalPeriods.DataSource as DataTable).Clone();

            foreach (DataRow row in dtbChanged.Rows)
            {
                if ((int)row["CommunityFiscalPeriodID"] > 0)
                    dtbDeletedFiscalPeriods.ImportRow(row);
            }
        }

        /// <summary>
        /// Opens EditFiscalPeriod over the grid's table. On OK, the selected row is replaced by the
        /// first row of the first table in the dialog's DataSet, and the grid is rebound to a copy
        /// sorted by StartDate.
        /// </summary>
        private void grdFiscalPeriods_EditClick()
        {

            try
            {
                using (CodeLibrary.EditFiscalPeriod frmFiscalPeriod = new CodeLibrary.EditFiscalPeriod())
                {
                    frmFiscalPeriod.StartPosition = FormStartPosition.CenterParent;
                    // The dialog is handed the grid's DataTable, but afterwards its DataSource is
                    // read back as a DataSet.
                    frmFiscalPeriod.DataSource = grdFiscalPeriods.DataSource;

                    if (OpenEditDialog(frmFiscalPeriod, grdFiscalPeriods) == DialogResult.OK)
                    {
                        // The old row is removed before the edited one is imported so the grid
                        // does not hold both; this removal is not recorded in
                        // dtbDeletedFiscalPeriods.
                        grdFiscalPeriods.RemoveSelectedRows();
                        DataRow row = (frmFiscalPeriod.DataSource as DataSet).Tables[0].Rows[0];

                        (grdFiscalPeriods.DataSource as DataTable).ImportRow(row);
                        // SortOnStartDateColumn returns a new table, so the grid has to be rebound
                        // to see the order.
                        grdFiscalPeriods.DataSource = SortOnStartDateColumn(grdFiscalPeriods.DataSource as DataTable);
                    }
                }
            }
            catch (FacadeException fac)
            {
                // Facade errors show their own message; any other exception is turned into text by
                // CustomMessage.Get.
                MessageBox.Show(this, fac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Opens the same dialog in add mode. On OK, every row in the dialog's first table is
        /// stamped with CommunityID = intPropertyID and imported into the grid's bound table.
        /// </summary>
        private void grdFiscalPeriods_AddClick()
        {

            try
            {
                using (CodeLibrary.EditFiscalPeriod frmFiscalPeriod = new CodeLibrary.EditFiscalPeriod())
                {
                    frmFiscalPeriod.StartPosition = FormStartPosition.CenterParent;
                    frmFiscalPeriod.DataSource = grdFiscalPeriods.DataSource;

                    if (OpenAddDialog(frmFiscalPeriod, grdFiscalPeriods) == DialogResult.OK)
                    {
                        DataTable dtbFiscalPeriods = (grdFiscalPeriods.DataSource as DataTable);
                        DataTable dtbAddedFiscalPeriods = (frmFiscalPeriod.DataSource as DataSet).Tables[0];

                        // Columns.Add throws if the dialog's table already has a CommunityID
                        // column; that exception is reported by the generic handler below.
                        dtbAddedFiscalPeriods.Columns.Add("CommunityID");

                        foreach (DataRow row in dtbAddedFiscalPeriods.Rows)
                        {
                            row["CommunityID"] = intPropertyID;
                            // ImportRow copies the row into the bound table, so the grid shows it
                            // without a rebind.
                            dtbFiscalPeriods.ImportRow(row);
                        }
                        dtbFiscalPeriods = SortOnStartDateColumn(dtbFiscalPeriods);
                    }
                }
            }
            catch (FacadeException fac)
            {
                MessageBox.Show(this, fac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Deletes the selected services, but only if no locations use them. In edit mode the
        /// server counts locations for this property and the first selected row's ServiceId. If the
        /// count is zero, every selected row is moved to dtbDeletedRecs, and the rates and
        /// overrides for that one ServiceId are removed. Otherwise message 643 is shown and nothing
        /// changes.
        /// </summary>
        private void grdServiceSel_DeleteClick()
        {
            int intServiceID = 0;

            try
            {
                // dtbDeletedRecs must already exist. It is re-cloned only while empty, so earlier
                // deletions are kept until PopulateGridOnFailed clears them.
                if (dtbDeletedRecs.Rows.Count == 0)
                    dtbDeletedRecs = ((DataTable)grdServiceSel.DataSource).Clone();
                ArrayList alstItems = new ArrayList();

                intServiceID = 0;

                // With no selection, intServiceID stays 0, and the rate cleanup later filters on
                // ServiceID = 0.
                if (grdServiceSel.GetSelectedRows() != null && grdServiceSel.GetSelectedRows().Rows.Count > 0)
                    intServiceID = Convert.ToInt32(grdServiceSel.GetSelectedRows().Rows[0]["ServiceId"]);

                int intNoOfLocations = 0;

                // Outside edit mode there is no server call, and the count stays 0, so the
                // deletion always goes ahead.
                if (FormMode == (int)Enumerations.FormMode.EditMode)
                {
                    intNoOfLocations = RemoteObjects.Invoke<ILocation, int>(objLocation => objLocation.GetLocationCountByPropertyService(intPropertyID, intServiceID));
                }

                if (intNoOfLocations == 0)
                {
                    // The CurrencyManager exposes the rows in the grid's view order. Position -1
                    // means there is no current row, for example an empty list, and nothing is
                    // removed.
                    CurrencyManager cm = grdServiceSel.BindingContext[grdServiceSel.DataSource, grdServiceSel.DataMember] as CurrencyManager;

                    if (cm == null || cm.Position == -1)
                        return;

                    // Selected rows are collected first, walking from the end, so removing them
                    // afterwards cannot shift the indexes being tested.
                    for (int intIndex = cm.List.Count - 1; intIndex >= 0; intIndex--)
                    {
                        if (grdServiceSel.IsSelected(intIndex))
                            alstItems.Add(((DataRowView)cm.List[intIndex]).Row);
                    }

                    for (int intIndex = 0; intIndex <= alstItems.Count - 1; intIndex++)
                    {
                        if (alstItems[intIndex] is DataRow)
                        {
                            DataRow drChanged = (DataRow)alstItems[intIndex];
                            // A DataRow can belong to only one table, so a new row takes a copy of
                            // the values through ItemArray before the original is removed.
                            DataRow drDeleted = dtbDeletedRecs.NewRow();

                            drDeleted.ItemArray = drChanged.ItemArray;
                            dtbDeletedRecs.Rows.Add(drDeleted);
                            ((DataTable)grdServiceSel.DataSource).Rows.Remove(drChanged);
                        }
                    }
                    ((DataTable)grdServiceSel.DataSource).AcceptChanges();
                    // Refresh, then NotifyStateChange, so the form sees the change after the grid
                    // has redrawn.
                    grdServiceSel.Refresh();
                    NotifyStateChange();
                    alstItems.Clear();
                    dtbDeletedRecs.TableName = "DeletedRecs";
                    // Runs after the service rows are gone and uses only the single ID read above,
                    // even when several rows were removed.
                    DeleteServiceRates(intServiceID);
                }
                else
                {
                    // Shown when the server reports locations for this service; the grid is left
                    // unchanged.
                    MessageBox.Show(Globalization.GetMessage(643.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch (FacadeException fac)
            {
                MessageBox.Show(this, fac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                // Errors other than facade errors are reported with the DBConnection error type.
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Enumerations.ErrorType.DBConnection), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Sets the sort on the table's DefaultView, and ToTable returns a new table in that order.
        /// For example, rows with March and January start dates come back January first. The passed
        /// table keeps its row order, but its DefaultView stays sorted. It needs a StartDate
        /// column.
        /// </summary>
        private DataTable SortOnStartDateColumn(DataTable Table)
        {
            DataView dvTable = Table.DefaultView;

            dvTable.Sort = "StartDate";

            return dvTable.ToTable();
        }

        /// <summary>
        /// Removes every rate whose ServiceID matches, for example the filter "ServiceID = 7". Each
        /// one is recorded for deletion, its overrides are removed, and then the rate row itself
        /// goes. AcceptChanges runs once at the end. Nothing happens when dtbServiceRates is null
        /// or has no match.
        /// </summary>
        private void DeleteServiceRates(int intServiceID)
        {
            if (dtbServiceRates != null)
            {
                DataRow[] drSelectedServiceRates = dtbServiceRates.Select("ServiceID = " + intServiceID.ToString());
                if (drSelectedServiceRates != null && drSelectedServiceRates.Length != 0)
                {
                    for (int index = 0; index <= drSelectedServiceRates.Length - 1; index++)
                    {
                        // Both helpers read the rate row, so they run before the row is removed
                        // from dtbServiceRates.
                        DeleteRates(drSelectedServiceRates[index]);
                        DeleteRateOverrides(intServiceID, Convert.ToInt32(drSelectedServiceRates[index][RATEID]));
                        dtbServiceRates.Rows.Remove(drSelectedServiceRates[index]);
                    }
                    dtbServiceRates.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Records a deleted rate, in edit mode only; in other modes nothing is kept. The copy is
        /// added both to dtbDeletedServiceRateRecs, a lazy clone of dtbServiceRates, and to
        /// arlDeletedRates, so both hold the same DataRow objects.
        /// </summary>
        private void DeleteRates(DataRow drRate)
        {
            if (FormMode == (int)Enumerations.FormMode.EditMode)
            {
                if (dtbDeletedServiceRateRecs == null)
                    dtbDeletedServiceRateRecs = dtbServiceRates.Clone();

                if (arlDeletedRates == null)
                {
                    arlDeletedRates = new ArrayList();
                }

                DataRow deletedRate = dtbDeletedServiceRateRecs.NewRow();
                deletedRate.ItemArray = drRate.ItemArray;
                arlDeletedRates.Add(deletedRate);
                dtbDeletedServiceRateRecs.Rows.Add(deletedRate);
                // Marks the copied rows Unchanged instead of Added.
                dtbDeletedServiceRateRecs.AcceptChanges();
            }
        }

        /// <summary>
        /// Removes the overrides that match both IDs, for example "ServiceID = 7 AND RateID = 3".
        /// No deletion record is kept for overrides. Unlike dtbServiceRates,
        /// dtbServiceRateOverrides is used without a null check, so it must already exist.
        /// </summary>
        private void DeleteRateOverrides(int intServiceID, int intRateID)
        {
            DataRow[] drSelectedServiceRateOverrides = dtbServiceRateOverrides.Select("ServiceID = " + intServiceID.ToString() + " AND RateID = " + intRateID.ToString());
            if (drSelectedServiceRateOverrides != null && drSelectedServiceRateOverrides.Length != 0)
            {
                for (int index = 0; index <= drSelectedServiceRateOverrides.Length - 1; index++)
                {
                    dtbServiceRateOverrides.Rows.Remove(drSelectedServiceRateOverrides[index]);
                }
                dtbServiceRateOverrides.AcceptChanges();
            }
        }
        private void grdServiceSel_DeleteBtnEnableChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Builds the column layout for the service grid and replaces any earlier one. The
        /// allocation-type list is fetched from the server on every call, and this runs each time
        /// the grid is rebound.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle tsServiceSel = new DataGridTableStyle();

            tsServiceSel.RowHeadersVisible = false;
            // A table style applies only when the bound DataTable's TableName equals this
            // MappingName. That is why every binding path names its table "PropertyService".
            tsServiceSel.MappingName = "PropertyService";
            tsServiceSel.ReadOnly = false;
            //Service Id
            NordabexFWK.UI.DataGridColumnStyles.DataGridIntegerColumn clPropertySvcId = new NordabexFWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            clPropertySvcId.MappingName = "ServiceID";
            clPropertySvcId.NullText = "";
            // Width 0 keeps ServiceID in the style but hides it from view.
            clPropertySvcId.Width = 0;
            tsServiceSel.GridColumnStyles.Add(clPropertySvcId);

            //Service name
            NordabexFWK.UI.DataGridColumnStyles.DataGridStringColumn clServiceName = new NordabexFWK.UI.DataGridColumnStyles.DataGridStringColumn();
            clServiceName.MappingName = "Service";
            clServiceName.Width = 100;
            clServiceName.ReadOnly = true;
            tsServiceSel.GridColumnStyles.Add(clServiceName);

            //Allocation Type

            DataTable dtbAllocationType = RemoteObjects.Invoke<IRUBSUtils, DataTable>(objRubsUtils => objRubsUtils.ListAllocationType());

            // Stores AllocationTypeID and shows the AllocationType text from the server list. New
            // services are given AllocationTypeID 0 in grdServiceSel_AddClick.
            NordabexFWK.UI.DataGridColumnStyles.DataGridComboBoxColumn clAllocType = new NordabexFWK.UI.DataGridColumnStyles.DataGridComboBoxColumn();
            clAllocType.MappingName = "AllocationTypeID";

            clAllocType.DataSource = dtbAllocationType.DefaultView;
            clAllocType.DisplayMember = "AllocationType";
            clAllocType.ValueMember = "AllocationTypeID";

            clAllocType.IsMandatory = true;
            clAllocType.Width = 185;
            clAllocType.ReadOnly = false;
            tsServiceSel.GridColumnStyles.Add(clAllocType);

            //Common area

            NordabexFWK.UI.DataGridColumnStyles.DataGridDecimalColumn clCommAreaPerc = new NordabexFWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            clCommAreaPerc.MappingName = "CommonArea";
            clCommAreaPerc.Width = 80;
            clCommAreaPerc.IsMandatory = true;
            // The common-area column is set with a 0 to 100 minimum and maximum and an 8-character
            // input limit.
            clCommAreaPerc.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            clCommAreaPerc.MaxLength = 8;

            clCommAreaPerc.MinimumValue = Decimal.Zero;
            clCommAreaPerc.MaximumValue = new Decimal(100);

            clCommAreaPerc.ValueToCompare = "";
            clCommAreaPerc.ReadOnly = false;

            tsServiceSel.GridColumnStyles.Add(clCommAreaPerc);

            //Daily Rate

            NordabexFWK.UI.DataGridColumnStyles.DataGridDecimalColumn clInternalDailyRate = new NordabexFWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            clInternalDailyRate.MappingName = "DailyRate";
            clInternalDailyRate.Width = 80;
            clInternalDailyRate.IsMandatory = true;
            clInternalDailyRate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            clInternalDailyRate.Precision = 15;
            clInternalDailyRate.Scale = 5;
            clInternalDailyRate.ValueToCompare = "";
            clInternalDailyRate.ReadOnly = false;

            tsServiceSel.GridColumnStyles.Add(clInternalDailyRate);

            //Include Vacant
            NordabexFWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn colIncludeVacant = new NordabexFWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            colIncludeVacant.MappingName = "IncludeVacantUnits";
            colIncludeVacant.Alignment = HorizontalAlignment.Center;
            colIncludeVacant.Width = 90;
            colIncludeVacant.ReadOnly = false;
            tsServiceSel.GridColumnStyles.Add(colIncludeVacant);

            // Styles are cleared first because WinForms rejects a second table style with the same
            // MappingName, and this method runs on every rebind.
            if (grdServiceSel.TableStyles.Count > 0)
            {
                grdServiceSel.TableStyles.Clear();
            }
            grdServiceSel.TableStyles.Add(tsServiceSel);
        }
        /// <summary>
        /// Lays out three read-only, centred text columns for the associated codes. The whole grid
        /// is made read-only after the style is added.
        /// </summary>
        private void ApplyAssocCommunityCodeGridStyles()
        {
            DataGridTableStyle tsAssocCommunityCodes = new DataGridTableStyle();

            tsAssocCommunityCodes.RowHeadersVisible = false;
            // Matches the TableName set in PopulateAssocCommunityGrid.
            tsAssocCommunityCodes.MappingName = "AssocCommunityCodes";
            tsAssocCommunityCodes.ReadOnly = false;

            //Configurable Code type
            NordabexFWK.UI.DataGridColumnStyles.DataGridStringColumn clCodeTypeID = new NordabexFWK.UI.DataGridColumnStyles.DataGridStringColumn();
            clCodeTypeID.MappingName = "CodeType";
            clCodeTypeID.Alignment = HorizontalAlignment.Center;
            clCodeTypeID.Width = 110;
            clCodeTypeID.ReadOnly=true;
            tsAssocCommunityCodes.GridColumnStyles.Add(clCodeTypeID);
            
            NordabexFWK.UI.DataGridColumnStyles.DataGridStringColumn clCodesID = new NordabexFWK.UI.DataGridColumnStyles.DataGridStringColumn();
            clCodesID.MappingName = "Code";
            clCodesID.Alignment = HorizontalAlignment.Center;
            clCodesID.Width = 150;
            clCodesID.ReadOnly = true;
            tsAssocCommunityCodes.GridColumnStyles.Add(clCodesID);

            NordabexFWK.UI.DataGridColumnStyles.DataGridStringColumn clCodeTypeDescID = new NordabexFWK.UI.DataGridColumnStyles.DataGridStringColumn();
            clCodeTypeDescID.MappingName = "Description";
            clCodeTypeDescID.Alignment = HorizontalAlignment.Center;
            clCodeTypeDescID.Width = 274;
            clCodeTypeDescID.ReadOnly = true;
            tsAssocCommunityCodes.GridColumnStyles.Add(clCodeTypeDescID);

            if (grdAssocCommunityCodes.TableStyles.Count > 0)
            {
                grdAssocCommunityCodes.TableStyles.Clear();
            }
            grdAssocCommunityCodes.TableStyles.Add(tsAssocCommunityCodes);
            grdAssocCommunityCodes.ReadOnly = true;
        }
        /// <summary>
        /// Lays out the rate-override grid: hidden ServiceID and RateID columns, a read-only
        /// override-type combo, and an editable SLIP code combo. Both lookup lists are fetched from
        /// the server on each call, and the override types are also kept in dtbCodeOverrideTypes.
        /// </summary>
        private void ApplyRateOverrideGridStyles()
        {
            grdServiceRateOverrides.ReadOnly = false;
            grdServiceRateOverrides.Enabled = true;
            DataGridTableStyle tsRateOverride = new DataGridTableStyle();
            tsRateOverride.RowHeadersVisible = false;
            tsRateOverride.MappingName = "RateOverride";
            tsRateOverride.ReadOnly = false;

            NordabexFWK.UI.DataGridColumnStyles.DataGridIntegerColumn clServiceID = new NordabexFWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            clServiceID.MappingName = "ServiceID";
            clServiceID.NullText = "";
            clServiceID.Width = 0;
            tsRateOverride.GridColumnStyles.Add(clServiceID);

            NordabexFWK.UI.DataGridColumnStyles.DataGridIntegerColumn clRateID = new NordabexFWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            clRateID.MappingName = "RateID";
            clRateID.NullText = "";
            clRateID.Width = 0;
            tsRateOverride.GridColumnStyles.Add(clRateID);

            //Code Override Type

            dtbCodeOverrideTypes = RemoteObjects.Invoke<IPropertyUtils, DataTable>(objPropertyUtils => objPropertyUtils.ListCodeOverrideTypes());

            NordabexFWK.UI.DataGridColumnStyles.DataGridComboBoxColumn clCodeOverrideTypeId = new NordabexFWK.UI.DataGridColumnStyles.DataGridComboBoxColumn();
            clCodeOverrideTypeId.MappingName = CODEOVERRIDETYPEID;

            clCodeOverrideTypeId.DataSource = dtbCodeOverrideTypes.DefaultView;
            clCodeOverrideTypeId.DisplayMember = "CodeOverrideType";
            clCodeOverrideTypeId.ValueMember = CODEOVERRIDETYPEID;

            clCodeOverrideTypeId.IsMandatory = false;
            clCodeOverrideTypeId.Width = 155;
            clCodeOverrideTypeId.ReadOnly = true;
            tsRateOverride.GridColumnStyles.Add(clCodeOverrideTypeId);

            DataTable dtbSLIPCodes = RemoteObjects.Invoke<IPropertyUtils, DataTable>(objPropertyUtils => objPropertyUtils.ListSlipCodes(NORDABEXInit.CompanyID));

            NordabexFWK.UI.DataGridColumnStyles.DataGridComboBoxColumn clCodeIdentifier = new NordabexFWK.UI.DataGridColumnStyles.DataGridComboBoxColumn();
            clCodeIdentifier.ShowDescription = true;
            // This combo is set to filter on CodeOverrideTypeId and to add a blank entry.
            clCodeIdentifier.FilterColumns = new String[] { "CodeOverrideTypeId" };
            // The description member is the third column of the returned SLIP code table, taken by
            // position rather than by name, so it depends on the server's column order.
            clCodeIdentifier.ComboBoxDescriptionMember = dtbSLIPCodes.Columns[2].ToString();
            clCodeIdentifier.MappingName = "CodeIdentifier";
            clCodeIdentifier.DisplayMember = "SLIPCode";
            clCodeIdentifier.ValueMember = "SLIPCodeID";

            clCodeIdentifier.IsMandatory = false;
            clCodeIdentifier.Width = 160;
            clCodeIdentifier.ReadOnly = false;
            // The sort is set on the view before the view is assigned as the combo's source.
            dtbSLIPCodes.DefaultView.Sort = "SLIPCode";
            clCodeIdentifier.DataSource = dtbSLIPCodes.DefaultView;
            clCodeIdentifier.ApplyFilter = true;
            clCodeIdentifier.AddBlankRow = true;
            tsRateOverride.GridColumnStyles.Add(clCodeIdentifier);

            if (grdServiceRateOverrides.TableStyles.Count > 0)
            {
                grdServiceRateOverrides.TableStyles.Clear();
            }
            // Sorting is turned off for this grid.
            tsRateOverride.AllowSorting = false;
            grdServiceRateOverrides.TableStyles.Add(tsRateOverride);
        }

        /// <summary>
        /// Loads the property's services from the server and adds a bool NewRow column set to
        /// false, because loaded rows are not new. It then applies the service styles, binds the
        /// table and styles the override grid.
        /// </summary>
        private void PopulateGrid()
        {
            dtbService = RemoteObjects.Invoke<IPropertyUtils, DataTable>(objPropertyUtils => objPropertyUtils.ListPropertyServiceDtls(NORDABEXInit.CompanyID, intPropertyID));
            dtbService.TableName = "PropertyService";
            if (!dtbService.Columns.Contains("NewRow"))
            {
                dtbService.Columns.Add("NewRow", typeof(bool));
            }

            foreach (DataRow drow in dtbService.Rows)
            {
                drow["NewRow"] = false;
            }
            for (int index = 0; index < dtbService.Rows.Count - 1; index++)
            {
                dtbService.Rows[index]["NewRow"] = false;
            }

            ApplyGridStyles();
            dtbService.DefaultView.AllowNew = false;
            // Removing the handler before adding it leaves exactly one subscription, because -= on
            // an absent delegate does nothing. The handler is also detached while the new table is
            // assigned.
            grdServiceSel.SelectedRowChanged -= new NordabexFWK.UI.DataGrid.SelectedRowChangedHandler(grdServiceSel_SelectedRowChanged);
            grdServiceSel.DataSource = dtbService;
            grdServiceSel.SelectedRowChanged += new NordabexFWK.UI.DataGrid.SelectedRowChangedHandler(grdServiceSel_SelectedRowChanged);
            // The override grid's style is applied here, after binding, and not in
            // ApplyGridStyles.
            ApplyRateOverrideGridStyles();
            if (dtbService != null && dtbService.Rows.Count > 0)
            {
                grdServiceSel.Focus();
            }
        }

        /// <summary>
        /// Undoes pending service deletions by rebinding the grid to a copy of its table with the
        /// rows from dtbDeletedRecs added back, then clearing dtbDeletedRecs. Only the service rows
        /// return; rates and overrides removed by DeleteServiceRates are not touched here.
        /// </summary>
        private void PopulateGridOnFailed()
        {
            try
            {
                DataTable dtbLocService = ((DataTable)grdServiceSel.DataSource).Copy();
                dtbLocService.TableName = "PropertyService";
                if (!dtbLocService.Columns.Contains("NewRow"))
                {
                    dtbLocService.Columns.Add("NewRow");
                }
                for (int index = 0; index <= dtbLocService.Rows.Count - 1; index++)
                {
                    dtbLocService.Rows[index]["NewRow"] = false;
                }
                for (int index = 0; index <= dtbDeletedRecs.Rows.Count - 1; index++)
                {
                    DataRow restoredService = dtbLocService.NewRow();
                    // Each restored row is filled through ItemArray, and AcceptChanges after each
                    // add leaves it Unchanged.
                    restoredService.ItemArray = dtbDeletedRecs.Rows[index].ItemArray;
                    dtbLocService.Rows.Add(restoredService);
                    dtbLocService.AcceptChanges();
                }
                ApplyGridStyles();
                dtbLocService.DefaultView.AllowNew = false;
                grdServiceSel.SelectedRowChanged -= new NordabexFWK.UI.DataGrid.SelectedRowChangedHandler(grdServiceSel_SelectedRowChanged);
                grdServiceSel.DataSource = dtbLocService;
                grdServiceSel.SelectedRowChanged += new NordabexFWK.UI.DataGrid.SelectedRowChangedHandler(grdServiceSel_SelectedRowChanged);
                dtbDeletedRecs.Clear();
            }
            catch (FacadeException fac)
            {
                MessageBox.Show(this, fac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Enumerations.ErrorType.DBConnection), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Loads the associated codes and names the table to match the style's MappingName before
        /// binding, then applies the style.
        /// </summary>
        private void PopulateAssocCommunityGrid()
        {
            dtbAssocCommunityCode = RemoteObjects.Invoke<IProperty, DataTable>(objProperty => objProperty.GetAssocCommunityCodes(intPropertyID, NORDABEXInit.CompanyID));
            dtbAssocCommunityCode.TableName = "AssocCommunityCodes";
            grdAssocCommunityCodes.DataSource = dtbAssocCommunityCode;
            ApplyAssocCommunityCodeGridStyles();
        }
        /// <summary>
        /// Opens SelectPropertyServices with the server's service list, filtered to exclude
        /// services already in the grid. The chosen rows are imported into a copy of the grid's
        /// table, and the grid is rebound to that copy.
        /// </summary>
        private void grdServiceSel_AddClick()
        {
            try
            {
                using (SelectPropertyServices FormPropSvcs = new SelectPropertyServices())
                {
                    string strServices = "";
                    FormPropSvcs.PropertyID = intPropertyID;

                    FormPropSvcs.FormParent = this;
                    DataTable dtbExistingServices = RemoteObjects.Invoke<IPropertyUtils, DataTable>(objPropertyUtils => objPropertyUtils.ListExistingServices(NORDABEXInit.CompanyID, intPropertyID));

                    foreach (DataRow drService in ((DataTable)grdServiceSel.DataSource).Rows)
                    {
                        // Builds the ID list. For example, services 4 and 9 give "4 , 9" and the
                        // filter "ServiceID NOT IN (4 , 9)". An empty grid gives no filter, so
                        // every service is offered.
                        if (strServices == "")
                            strServices = drService[SERVICEID].ToString();
                        else
                            strServices = strServices + " , " + drService[SERVICEID].ToString();
                    }

                    if (strServices != "")
                        dtbExistingServices.DefaultView.RowFilter = "ServiceID NOT IN (" + strServices + ")";

                    FormPropSvcs.FiteredData = dtbExistingServices.DefaultView;
                    if (OpenDialog(FormPropSvcs) == DialogResult.OK)
                    {
                        // DataTable.Copy keeps the TableName "PropertyService", so the rebuilt
                        // table still matches ApplyGridStyles. The dtbService field is replaced by
                        // this copy.
                        dtbService = ((DataTable)grdServiceSel.DataSource).Copy();
                        foreach (DataRow drPart in FormPropSvcs.Service)
                        {
                            // The dialog's rows are changed in place before they are imported.
                            drPart["AllocationTypeID"] = 0;

                            // The || stops before Convert.ToInt32 when the value is DBNull. A
                            // missing or zero PropertyServiceID gets Mode 1 and NewRow true.
                            if ((drPart["PropertyServiceID"] == DBNull.Value || Convert.ToInt32(drPart["PropertyServiceID"]) == 0))
                            {
                                drPart["Mode"] = 1;
                            }
                            if ((drPart["PropertyServiceID"] == DBNull.Value || Convert.ToInt32(drPart["PropertyServiceID"]) == 0))
                            {
                                drPart["NewRow"] = true;
                            }
                            dtbService.ImportRow(drPart);
                        }
                        dtbService.AcceptChanges();
                        dtbService.DefaultView.AllowNew = false;
                        ApplyGridStyles();
                        grdServiceSel.SelectedRowChanged -= new NordabexFWK.UI.DataGrid.SelectedRowChangedHandler(grdServiceSel_SelectedRowChanged);
                        grdServiceSel.DataSource = dtbService;
                        grdServiceSel.SelectedRowChanged += new NordabexFWK.UI.DataGrid.SelectedRowChangedHandler(grdServiceSel_SelectedRowChanged);
                        NotifyStateChange();
                    }
                }
            }
            catch (FacadeException fac)
            {
                MessageBox.Show(this, fac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Opens EditTranCodes modally for this property. The dialog result is not checked, and the
        /// form is disposed by using.
        /// </summary>
        private void btnTranCodes_Click(object sender, EventArgs e)
        {
            using (EditTranCodes trandlg = new EditTranCodes())
            {
                trandlg.PropertyID = intPropertyID;
                trandlg.ShowDialog(this);
            }
        }
    }
}
