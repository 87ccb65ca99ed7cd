/*
 * Handles the payment-arrangement, automatic batching, fiscal period, preferred date, backflow and
 * payment gateway parts of the company edit form. Arrangement warnings live in a DataTable shared
 * by the grid, the dtbArrangementWarning field and the company dataset. Add and edit hand that
 * table to a child dialog and take the dialog's table back on OK, while strWarningNo, set when a
 * row is selected, tells the edit dialog which warning to open. Checkbox handlers show, hide,
 * enable or make mandatory the controls that depend on them, clearing options before hiding them.
 * Preferred dates are loaded from the server into a grid padded with one row per date type, and
 * GetPreferredDates later strips placeholder rows and moves cleared links into a separate deleted
 * table for saving.
 */
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Settings;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NordabexBaseEditForm
    {
        /// <summary>
        /// Adds a warning through the EditArrangementWarning dialog, starting from the grid's
        /// current table. Only an OK result stores the dialog's table as the grid source, the
        /// dtbArrangementWarning field and the dataset's ArrangementWarnings table, then renumbers
        /// the rows.
        /// </summary>
        private void grdArrangementWarnings_AddClick()
        {
            try
            {
                using (var objEditArrangementWarning = new EditArrangementWarning())
                {
                    objEditArrangementWarning.dtbArrangementWarning = (DataTable)grdArrangementWarnings.DataSource;
                    objEditArrangementWarning.ParentFormMode = this.FormMode;
                    // Rebinding here makes the grid show whatever table the dialog holds after the
                    // assignment above.
                    grdArrangementWarnings.DataSource = objEditArrangementWarning.dtbArrangementWarning;
                    if (OpenAddDialog(objEditArrangementWarning, (DataTable)grdArrangementWarnings.DataSource) == DialogResult.OK)
                    {
                        grdArrangementWarnings.DataSource = objEditArrangementWarning.dtbArrangementWarning;
                        // A non-empty table clears any earlier error marker on the grid; an empty
                        // table keeps it.
                        if (((DataTable)grdArrangementWarnings.DataSource).Rows.Count > 0)
                        {
                            this.ClearError(grdArrangementWarnings);
                        }
                        dtbArrangementWarning = objEditArrangementWarning.dtbArrangementWarning;

                        // The dataset's table is swapped only when dsCompanyDetails exists and
                        // already has an ArrangementWarnings table. Remove runs before Add so the
                        // old table is out of the dataset before the edited one joins it.
                        if (dsCompanyDetails != null)
                        {
                            if (dsCompanyDetails.Tables.Contains("ArrangementWarnings"))
                            {
                                dsCompanyDetails.Tables.Remove("ArrangementWarnings");
                                dsCompanyDetails.Tables.Add(dtbArrangementWarning);
                            }
                        }

                        // Renumbering comes after the field is set, because SetWarningGridRowIndex
                        // works on dtbArrangementWarning, not on the grid source.
                        SetWarningGridRowIndex();
                        grdArrangementWarnings.WillNotifyStateChange = true;
                    }
                }
            }
            catch (FacadeException fexc)
            {
                MessageBox.Show(this, fexc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, Utils.Enumerations.ErrorType.PARENT), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gives every warning row a 1-based WarningNo in current row order, adding the column
        /// first if it is missing. Example: three rows get 1, 2 and 3; an empty table gets nothing.
        /// A column created here has the default string type, so the values are stored as "1", "2"
        /// and "3", matching how grdArrangementWarnings_SelectedRowChanged reads them back with
        /// ToString.
        /// </summary>
        private void SetWarningGridRowIndex()
        {
            if (!dtbArrangementWarning.Columns.Contains("WarningNo"))
            {
                dtbArrangementWarning.Columns.Add(new System.Data.DataColumn("WarningNo"));
            }
            int iRowCount = 0;
            for (iRowCount = 0; iRowCount <= dtbArrangementWarning.Rows.Count - 1; iRowCount++)
            {
                dtbArrangementWarning.Rows[iRowCount]["WarningNo"] = iRowCount + 1;
            }
        }

        private void grdArrangementWarnings_DoubleClick(object sender, System.EventArgs e)
        {
            grdArrangementWarnings_EditClick();
        }

        /// <summary>
        /// Keeps the grid enabled in line with the payment-arrangements checkbox and remembers the
        /// WarningNo of the first selected row in strWarningNo, which EditArrangementWarning passes
        /// to the edit dialog. Any exception is swallowed, leaving strWarningNo at its previous
        /// value.
        /// </summary>
        private void grdArrangementWarnings_SelectedRowChanged()
        {
            try
            {
                if (chkEnablePaymentArrangements.Checked == false)
                {
                    grdArrangementWarnings.EnableControl(false, true);
                }
                else
                {
                    grdArrangementWarnings.EnableControl(true, true);
                }

                // GetSelectedRows is checked for null and for zero rows before row 0 is read; with
                // no selection, strWarningNo is not changed.
                if (grdArrangementWarnings.DataSource != null && grdArrangementWarnings.GetSelectedRows() != null && grdArrangementWarnings.GetSelectedRows().Rows.Count > 0)
                {
                    strWarningNo = grdArrangementWarnings.GetSelectedRows().Rows[0]["WarningNo"].ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wraps EditArrangementWarning for the grid's edit action, which double-click also
        /// reaches.
        /// </summary>
        private void grdArrangementWarnings_EditClick()
        {
            try
            {
                EditArrangementWarning();
            }
            catch (FacadeException fexc)
            {
                MessageBox.Show(this, fexc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, Utils.Enumerations.ErrorType.PARENT), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the warning dialog for an existing row: blnIsNewRecord is false and
        /// strWarningNumber identifies the warning by the value last captured on row selection. On
        /// OK the dialog's table replaces the grid source and the dtbArrangementWarning field. The
        /// dataset table and the WarningNo values are not touched here.
        /// </summary>
        private void EditArrangementWarning()
        {
            try
            {
                using (EditArrangementWarning objEditArrangementWarning = new EditArrangementWarning())
                {
                    // strWarningNo is not re-read here, so it holds whatever the last selection
                    // change stored.
                    if (this.grdArrangementWarnings.GetSelectedRows() != null)
                    {
                        objEditArrangementWarning.strWarningNumber = strWarningNo;
                        objEditArrangementWarning.dtbArrangementWarning = (DataTable)this.grdArrangementWarnings.DataSource;
                        objEditArrangementWarning.blnIsNewRecord = false;
                        objEditArrangementWarning.ParentFormMode = this.FormMode;
                        if (this.OpenAddDialog(objEditArrangementWarning, dtbArrangementWarning) == DialogResult.OK)
                        {
                            grdArrangementWarnings.DataSource = objEditArrangementWarning.dtbArrangementWarning;
                            dtbArrangementWarning = objEditArrangementWarning.dtbArrangementWarning;
                            grdArrangementWarnings.WillNotifyStateChange = true;
                        }
                    }
                }
            }
            catch (FacadeException fexc)
            {
                MessageBox.Show(this, fexc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the checkbox itself in both branches. A box that reads checked is cleared only when
        /// the server reports no open customer arrangement for intCompanyID. If any arrangement
        /// exists, an error message is shown and the box stays checked. A box that reads unchecked
        /// is set checked. Nothing happens until IsFormLoaded is true.
        /// </summary>
        private void chkEnablePaymentArrangements_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsFormLoaded)
                {
                    CheckBox chk = (CheckBox)sender;
                    if (chk.Checked == true)
                    {
                        bool __OpenCustomerArrangement = false;
                        DataTable dtbCustomerArrangement = null;
                        // This server call runs on each such click. A null table and an empty
                        // table both count as no open arrangement.
                        dtbCustomerArrangement = WcfFactoryController.Invoke<ICompanyUtils, DataTable>(c => c.FetchOpenCustomerArrangement(intCompanyID));

                        if (dtbCustomerArrangement != null && dtbCustomerArrangement.Rows.Count > 0)
                        {
                            __OpenCustomerArrangement = true;
                        }

                        if (__OpenCustomerArrangement)
                        {
                            MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.OPEN_CUSTOMER_ARRANGEMENT_ON_ENABLE_PAYMENT_ARRANGEMENTS), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            chk.Checked = false;
                        }
                    }
                    else
                    {
                        chk.Checked = true;
                    }
                }
            }
            catch (FacadeException fexc)
            {
                MessageBox.Show(this, fexc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkEnablePaymentArrangements_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisablePaymentArrangements();
        }

        /// <summary>
        /// Enables the delinquency type, maximum number of payments, warning group and warning grid
        /// together when the box is checked, and disables all four otherwise.
        /// grdArrangementWarnings_SelectedRowChanged applies the same grid state.
        /// </summary>
        private void EnableDisablePaymentArrangements()
        {
            if (chkEnablePaymentArrangements.Checked)
            {
                lcgDelinquencyType.EnableControl(true);
                ltgMaximumNoOfPayments.EnableControl(true);
                grpArrangementWarning.EnableControl(true);
                grdArrangementWarnings.EnableControl(true, true);
            }
            else
            {
                lcgDelinquencyType.EnableControl(false);
                ltgMaximumNoOfPayments.EnableControl(false);
                grpArrangementWarning.EnableControl(false);
                grdArrangementWarnings.EnableControl(false, true);
            }
        }

        private void chkBatchElectronicPaymentsAuto_CheckChanged(object sender, EventArgs e)
        {
            EnabledDisabledBatchElectronicPaymentsAuto();
        }

        private void chkIncludeECheckInAutoBatching_CheckChanged(object sender, EventArgs e)
        {
            EnableDisableAutoBatchEChecksSeparate();
        }

        private void chkAutoBatchEchecksSeparate_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableAutoBatchDateEchecks();
        }

        /// <summary>
        /// Shows the e-check inclusion option, shut-off time and time zone only while automatic
        /// batching is on. On turning it off, the e-check option is cleared before it is hidden so
        /// it is not left set. The time zone is mandatory exactly when automatic batching is
        /// checked.
        /// </summary>
        private void EnabledDisabledBatchElectronicPaymentsAuto()
        {
            if (chkBatchElectronicPaymentsAuto.Checked)
            {
                chkIncludeECheckInAutoBatching.Show();
                dtpAutoBatchShutOffTime.Show();
                lcgTimeZone.Show();
            }
            else
            {
                chkIncludeECheckInAutoBatching.Checked = false;
                chkIncludeECheckInAutoBatching.Hide();
                dtpAutoBatchShutOffTime.Hide();
                lcgTimeZone.Hide();
            }
            lcgTimeZone.IsMandatory = chkBatchElectronicPaymentsAuto.Checked;
        }

        /// <summary>
        /// Same pattern one level down: the separate e-check batching option is visible only while
        /// e-checks are included, and is cleared before being hidden.
        /// </summary>
        private void EnableDisableAutoBatchEChecksSeparate()
        {
            if (chkIncludeECheckInAutoBatching.Checked)
            {
                chkAutoBatchEchecksSeparate.Show();
            }
            else
            {
                chkAutoBatchEchecksSeparate.Checked = false;
                chkAutoBatchEchecksSeparate.Hide();
            }
        }

        /// <summary>
        /// Shows the e-check shut-off time and time zone only for separate e-check batching, and
        /// makes both mandatory exactly then, so hidden controls are not left required.
        /// </summary>
        private void EnableDisableAutoBatchDateEchecks()
        {
            if (chkAutoBatchEchecksSeparate.Checked)
            {
                dtpAutoBatchShutOffTime_eCheck.Show();
                lcgTimeZone_eCheck.Show();
            }
            else
            {
                dtpAutoBatchShutOffTime_eCheck.Hide();
                lcgTimeZone_eCheck.Hide();
            }
            lcgTimeZone_eCheck.IsMandatory = chkAutoBatchEchecksSeparate.Checked;
            dtpAutoBatchShutOffTime_eCheck.IsMandatory = chkAutoBatchEchecksSeparate.Checked;
        }

        #region Fiscal Period Events

        /// <summary>
        /// Styles the fiscal period grid as read-only with Code, StartDate and EndDate columns. The
        /// style's MappingName "CompanyFiscalPeriod" must equal the name of the table that
        /// DisplayFiscalPeriods binds, or the grid falls back to default columns. Unlike
        /// ApplyPreferredDateGridStyles, existing table styles are not cleared first.
        /// </summary>
        private void ApplyFiscalPeriodGridStyles()
        {
            grdFiscalPeriods.ReadOnly = true;
            grdFiscalPeriods.Enabled = true;
            var dataGridTableStyle = new DataGridTableStyle
            {
                RowHeadersVisible = false,
                MappingName = "CompanyFiscalPeriod",
                ReadOnly = false
            };
            var dataGridColumnCode = new DataGridStringColumn
            {
                MappingName = "Code",
                Width = 141,
                ReadOnly = true
            };
            dataGridTableStyle.GridColumnStyles.Add(dataGridColumnCode);
            var dataGridColumnStartDate = new DataGridDateTimeColumn
            {
                MappingName = "StartDate",
                Width = 70,
                ReadOnly = true,
                Alignment = HorizontalAlignment.Center
            };
            dataGridTableStyle.GridColumnStyles.Add(dataGridColumnStartDate);
            var dataGridColumnEndDate = new DataGridDateTimeColumn
            {
                MappingName = "EndDate",
                Width = 70,
                ReadOnly = true,
                Alignment = HorizontalAlignment.Center
            };
            dataGridTableStyle.GridColumnStyles.Add(dataGridColumnEndDate);
            grdFiscalPeriods.TableStyles.Add(dataGridTableStyle);
        }

        #endregion Fiscal Period Events

        #region Preferred Dates

        /// <summary>
        /// Builds the preferred date grid and loads its data. The first column is a read-only combo
        /// showing each date type's description. The second is an editable combo of the company's
        /// preferred dates, sorted by code, with a blank entry. The company's current links are
        /// then fetched, padded with one row per missing type, named "PreferredDate" to match the
        /// style, and bound.
        /// </summary>
        private void ApplyPreferredDateGridStyles()
        {
            grdPreferredDates.ReadOnly = false;
            grdPreferredDates.Enabled = true;
            var dataGridTableStyle = new DataGridTableStyle
            {
                RowHeadersVisible = false,
                MappingName = "PreferredDate",
                ReadOnly = false
            };

            // The date types are kept in dtbPreferredDateTypes because GetPrerferredDateTypes
            // walks them to pad the grid.
            dtbPreferredDateTypes = WcfFactoryController.Invoke<ICompany, DataTable>(c => c.ListPreferredDateTypes());

            var dataGridColumnPreferredDateType = new DataGridComboBoxColumn
            {
                MappingName = "PreferredDateTypeId",
                DataSource = this.dtbPreferredDateTypes.DefaultView,
                DisplayMember = "PreferredDateTypeDesc",
                ValueMember = "PreferredDateTypeId",
                IsMandatory = false,
                Width = 114,
                ReadOnly = true
            };
            dataGridTableStyle.GridColumnStyles.Add(dataGridColumnPreferredDateType);

            DataTable dtbPreferredDates = WcfFactoryController.Invoke<ICompany, DataTable>(c => c.ListPreferredDate(intCompanyID, true));
            var dataGridColumnPreferredDate = new DataGridComboBoxColumn
            {
                MappingName = "PreferredDateID",
                ValueMember = "PreferredDateID",
                DisplayMember = "PreferredDateCode",
                IsMandatory = false,
                Width = 114,
                ReadOnly = false
            };

            dtbPreferredDates.DefaultView.Sort = "PreferredDateCode";
            dataGridColumnPreferredDate.DataSource = dtbPreferredDates.DefaultView;

            // The blank entry has PreferredDateID 0 and an empty code, so with the view sorted by
            // code it lists first. Picking it stores 0, which GetPreferredDates treats as no date
            // for that type.
            DataRow drNewRow = dtbPreferredDates.NewRow();
            drNewRow["PreferredDateID"] = 0;
            drNewRow["PreferredDateCode"] = "";
            dtbPreferredDates.Rows.InsertAt(drNewRow, 0);
            dataGridColumnPreferredDate.AddBlankRow = true;

            dataGridTableStyle.GridColumnStyles.Add(dataGridColumnPreferredDate);
            // Clearing first lets this method run again after the lookup dialog without adding a
            // second style with the mapping name "PreferredDate".
            if (grdPreferredDates.TableStyles.Count > 0)
            {
                grdPreferredDates.TableStyles.Clear();
            }

            dataGridTableStyle.AllowSorting = false;
            grdPreferredDates.TableStyles.Add(dataGridTableStyle);
            // This replaces dtbAssociatedPreferredDates with a fresh fetch, so on a rerun any
            // unsaved choices in the grid are dropped.
            dtbAssociatedPreferredDates = WcfFactoryController.Invoke<ICompany, DataTable>(c => c.GetAssoicatedPreferredDates(intCompanyID, 0));
            // Padding must come after the fetch above, since it adds rows to the new table.
            GetPrerferredDateTypes();
            dtbAssociatedPreferredDates.TableName = "PreferredDate";
            grdPreferredDates.DataSource = dtbAssociatedPreferredDates;
        }

        /// <summary>
        /// Opens the preferred date maintenance dialog in VIEW mode. On OK, the grid styles, combo
        /// lists and data are rebuilt so dates changed there show up.
        /// </summary>
        private void btnPreferredDateLkUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditPreferredDate form = new EditPreferredDate())
                {
                    form.FormParent = this;
                    form.FormMode = FormModes.VIEW;
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        this.ApplyPreferredDateGridStyles();
                    }
                }
            }
            catch (FacadeException fexc)
            {
                MessageBox.Show(this, fexc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a row holding only PreferredDateTypeID for each date type the company has no row
        /// for, so the grid shows one line per type. Example: types 1, 2 and 3 with saved rows for
        /// 1 and 3 gain a new row for type 2. The Save button state read first is written back
        /// afterwards to IsDirty, the OK button and Save, so the padding alone does not change
        /// them. AllowNew is then turned off so users cannot add further rows.
        /// </summary>
        private DataView GetPrerferredDateTypes()
        {
            bool blnSaveButtonState = btnSave.Enabled;

            foreach (DataRow drPreferredDateType in dtbPreferredDateTypes.Rows)
            {
                // Each type ID goes into the filter as its string form, for example
                // "PreferredDateTypeID = 2".
                if (dtbAssociatedPreferredDates.Select("PreferredDateTypeID = " + drPreferredDateType["PreferredDateTypeID"].ToString()).Length == 0)
                {
                    DataRow drNew = dtbAssociatedPreferredDates.NewRow();
                    drNew["PreferredDateTypeID"] = drPreferredDateType["PreferredDateTypeID"];
                    dtbAssociatedPreferredDates.Rows.Add(drNew);
                }
            }
            //------------------------------------------------------------------
            //For BT#25509: In "Edit Company" Detail, after adding an Extra Preferred Date,
            //pressing the expand/collapse button disables the "Save" button.
            this.IsDirty = blnSaveButtonState;
            ocgOKCancel.OKBtnEnabled = blnSaveButtonState;
            btnSave.Enabled = blnSaveButtonState;
            //------------------------------------------------------------------
            dtbAssociatedPreferredDates.DefaultView.AllowNew = false;
            return dtbAssociatedPreferredDates.DefaultView;
        }

        /// <summary>
        /// Prepares the preferred date links for saving and returns the same table. Rows never
        /// saved and without a date are dropped. Saved rows whose date was set to the blank entry
        /// (ID 0) are copied into dtbDeletedPreferredDates and arlDeletedPreferredDates, then
        /// removed. Example: rows (CompanyPreferredDateID null, date 0), (7, 0) and (8, 3) leave
        /// (8, 3) in the table and (7, 0) in the deleted set. Both deleted holders are reset to
        /// null on each call and stay null when nothing is deleted.
        /// </summary>
        private DataTable GetPreferredDates()
        {
            DataRow[] drRemovedPreferredDates = dtbAssociatedPreferredDates.Select("CompanyPreferredDateID IS NULL AND (PreferredDateID IS NULL OR PreferredDateID = 0)");

            if (dtbDeletedPreferredDates != null)
            {
                dtbDeletedPreferredDates = null;
            }

            if (arlDeletedPreferredDates != null)
            {
                arlDeletedPreferredDates = null;
            }

            // Rows.Remove takes rows out entirely rather than marking them deleted, which is why
            // removed saved links are carried in the separate deleted table.
            foreach (DataRow drr in drRemovedPreferredDates)
            {
                dtbAssociatedPreferredDates.Rows.Remove(drr);
            }

            // Every row left with PreferredDateID 0 has a non-null CompanyPreferredDateID, since
            // the first pass removed those with null. The Convert.ToInt32 below therefore does not
            // meet a null value.
            DataRow[] drrpDeleted = dtbAssociatedPreferredDates.Select("PreferredDateID = 0 ");

            if (drrpDeleted != null && drrpDeleted.Length > 0)
            {
                for (int i = 0; i <= drrpDeleted.Length - 1; i++)
                {
                    if (dtbDeletedPreferredDates == null)
                    {
                        // Clone copies only the schema, so copied rows can be filled through
                        // ItemArray in the same column order.
                        dtbDeletedPreferredDates = dtbAssociatedPreferredDates.Clone();
                    }

                    if (arlDeletedPreferredDates == null)
                    {
                        arlDeletedPreferredDates = new ArrayList();
                    }

                    if (dtbAssociatedPreferredDates.Columns.Contains("CompanyPreferredDateID"))
                    {
                        if (Convert.ToInt32(drrpDeleted[i]["CompanyPreferredDateID"]) > 0)
                        {
                            DataRow drNew = dtbDeletedPreferredDates.NewRow();
                            drNew.ItemArray = drrpDeleted[i].ItemArray;
                            arlDeletedPreferredDates.Add(drNew);
                            dtbDeletedPreferredDates.Rows.Add(drNew);
                            // AcceptChanges leaves the copied rows Unchanged in the deleted table.
                            dtbDeletedPreferredDates.AcceptChanges();
                        }
                    }
                    dtbAssociatedPreferredDates.Rows.Remove(drrpDeleted[i]);
                }
            }

            // After this every remaining row is Unchanged, so the caller cannot tell new rows from
            // edited ones by RowState.
            dtbAssociatedPreferredDates.AcceptChanges();
            return dtbAssociatedPreferredDates;
        }

        #endregion Preferred Dates

        #region Fiscal Period Data Binding

        /// <summary>
        /// Copies the first CompanyBackflow row into the test kit, recalibration months and active
        /// certificate controls. If the table is missing or has no rows, the controls keep their
        /// current values.
        /// </summary>
        private void DisplayCompanyBackflow()
        {
            DataTable dtbCompanyBackflow = dsCompanyDetails.Tables["CompanyBackflow"];
            if (dtbCompanyBackflow != null && dtbCompanyBackflow.Rows.Count > 0)
            {
                DataRow drwBackFlow = dtbCompanyBackflow.Rows[0];

                chkIsTestKitRequired.Checked = drwBackFlow["IsTestKitRequired"] != null ? Convert.ToBoolean(drwBackFlow["IsTestKitRequired"].ToString()) : false;
                txtTestKitRecalibrationMonths.Text = drwBackFlow["TestKitRecalibrationMonths"].ToString();
                chkIsActiveCertRequired.Checked = drwBackFlow["IsActiveCertRequired"] != null ? Convert.ToBoolean(drwBackFlow["IsActiveCertRequired"]) : false;
            }
        }

        private void DisplayFiscalPeriods()
        {
            DataTable dtbFiscalPeriods = dsCompanyDetails.Tables["CompanyFiscalPeriod"];

            grdFiscalPeriods.DataSource = dtbFiscalPeriods;
        }

        /// <summary>
        /// Writes the backflow controls back into the table, keeping a single row: an empty table
        /// gets a new row stamped with intCompanyID, otherwise row 0 is edited between BeginEdit
        /// and EndEdit. UserAltered is set to the current user ID in either case.
        /// </summary>
        private void AddEditCompanyBackflow(DataTable dtbCompanyBackflow)
        {
            DataRow drwCompanyBackflow = null;
            bool blnNew = false;

            if (dtbCompanyBackflow.Rows.Count == 0)
            {
                drwCompanyBackflow = dtbCompanyBackflow.NewRow();
                drwCompanyBackflow["CompanyID"] = intCompanyID;
                blnNew = true;
            }
            else
            {
                drwCompanyBackflow = dtbCompanyBackflow.Rows[0];
                drwCompanyBackflow.BeginEdit();
            }
            drwCompanyBackflow["IsTestKitRequired"] = chkIsTestKitRequired.Checked;
            // Convert.ToByte accepts 0 to 255, so "12" gives 12. Empty text, non-numeric text or
            // "300" throws before the row is added or EndEdit runs.
            drwCompanyBackflow["TestKitRecalibrationMonths"] = Convert.ToByte(txtTestKitRecalibrationMonths.Text.ToString());
            drwCompanyBackflow["IsActiveCertRequired"] = chkIsActiveCertRequired.Checked;
            drwCompanyBackflow["UserAltered"] = NORDABEXInit.UserIDNo;

            if (blnNew)
            {
                // A new row joins the table only after every field is filled.
                dtbCompanyBackflow.Rows.Add(drwCompanyBackflow);
            }
            else
            {
                drwCompanyBackflow.EndEdit();
            }
        }

        #endregion Fiscal Period Data Binding

        /// <summary>
        /// Opens the gateway setup window as a child of this form. It then reloads the three
        /// gateway combos so gateways created or changed there appear, and puts back the previous
        /// selections.
        /// </summary>
        private void btnConfigureGateways_Click(object sender, EventArgs e)
        {
            try
            {
                object oCrdtCardGtwy;
                object oECheckGtwy;
                object oRelayClientCredentials;
                // The inner try shows dialog errors but lets execution continue, so the combos are
                // still repopulated afterwards.
                try
                {
                    using (SetupPaymentGatewayViewModel viewModel = new SetupPaymentGatewayViewModel())
                    {
                        using (SetupPaymentGatewayWindow window = new SetupPaymentGatewayWindow())
                        {
                            window.ViewModel = viewModel;
                            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                            window.OwnerForm = this;
                            var result = window.ShowDialog();
                            if (result.HasValue && result.Value)
                            {
                                this.Refresh();
                            }

                            // Clearing OwnerForm before disposal drops the window's link to this
                            // form.
                            window.OwnerForm = null;
                        }
                    }
                }
                catch (FacadeException fexc)
                {
                    MessageBox.Show(this, fexc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (System.Exception exc)
                {
                    MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The current selections are read before PopulateGatewayCombo refills the lists,
                // and only non-null values are restored.
                oCrdtCardGtwy = lcgCreditCardGateway.SelectedValue;
                oECheckGtwy = lcgECheckGateway.SelectedValue;
                oRelayClientCredentials = lcgRelayClientCredentials.SelectedValue;
                //need to repopulate combos since repopulation happens only in load
                PopulateGatewayCombo();
                if (oCrdtCardGtwy != null)
                {
                    lcgCreditCardGateway.SelectedValue = oCrdtCardGtwy;
                }
                if (oECheckGtwy != null)
                {
                    lcgECheckGateway.SelectedValue = oECheckGtwy;
                }
                if (oRelayClientCredentials != null)
                {
                    lcgRelayClientCredentials.SelectedValue = oRelayClientCredentials;
                }
                // Lets the form recheck its state after the combos were refilled.
                this.NotifyStateChange();
            }
            catch (FacadeException fexc)
            {
                MessageBox.Show(this, fexc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
