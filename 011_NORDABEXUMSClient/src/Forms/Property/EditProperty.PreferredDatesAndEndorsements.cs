/*
 * This partial class is the part of the property edit form that handles preferred dates, fiscal
 * periods, endorsements, county filtering and ACH setup. ApplyPreferredDateGridStyles loads the
 * property's preferred dates into an editable grid. GetPrerferredDateTypes pads that grid with one
 * placeholder row for each date type that has no date yet, and a blank choice with ID 0 is offered
 * in the date column. GetPreferredDates later prepares that same table for saving: it drops
 * unsaved placeholders and moves saved rows that were cleared to 0 into the deleted-rows fields.
 * The endorsement buttons open a modal editor and then reload and reselect their combo, and the
 * state combo handler refilters the county list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;

using System.ComponentModel.Composition;

using NORDABEX.UMS.Client.Common;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.DataGrid;

using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Forms.Property
{
    public partial class EditProperty : NordabexBaseEditForm
    {
        /// <summary>
        /// Opens the preferred-date editor as a modal child of this form; the using block disposes
        /// it once ShowDialog returns.
        /// </summary>
        private void btnPreferredDateLkUp_Click(object sender, EventArgs e)
        {
            // FacadeException messages are shown as they are, while any other exception is turned
            // into the unexpected-error text by CustomMessage.Get; the other handlers here follow
            // the same pattern.
            try
            {
                using (EditPreferredDate form = new EditPreferredDate())
                {
                    // FormParent gives the dialog a reference back to this form, and it is set
                    // before ShowDialog so the dialog has it while it runs.
                    form.FormParent = this;
                    form.FormMode = FormModes.Edit;
                    form.ShowDialog(this);
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException uex)
            {
                MessageBox.Show(this, uex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnexpectedError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the ACH setup form centred on this form with a fresh view model through
        /// OpenDialog; this handler has no try/catch of its own.
        /// </summary>
        private void btnConfigureACH_Click(object sender, EventArgs e)
        {
            using (var form = new NORDABEX.UMS.Client.Forms.Company.SetupACH())
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ViewModel = new SetupACHViewModel();
                OpenDialog(form);
            }
        }

        /// <summary>
        /// Reloads the property's fiscal periods from the server on every call and binds them to a
        /// display-only grid with three columns: Code, StartDate and EndDate.
        /// </summary>
        private void ApplyFiscalPeriodGridStyles()
        {
            grdFiscalPeriods.ReadOnly = true;
            grdFiscalPeriods.Enabled = true;

            // Replaces the dtbFiscalPeriods field each time, so earlier rows are not kept.
            dtbFiscalPeriods = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IProperty, DataTable>(objProperty => objProperty.FetchCommunityFiscalPeriods(intPropertyID));
            // The name has to equal the style's MappingName below, or the DataGrid ignores the
            // style and shows default columns.
            dtbFiscalPeriods.TableName = "CommunityFiscalPeriod";

            System.Windows.Forms.DataGridTableStyle oDGTableStyle = new System.Windows.Forms.DataGridTableStyle();
            oDGTableStyle.RowHeadersVisible = false;
            oDGTableStyle.MappingName = "CommunityFiscalPeriod";
            oDGTableStyle.ReadOnly = false;

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn communityFiscalPeriodCode = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            communityFiscalPeriodCode.MappingName = "Code";
            communityFiscalPeriodCode.Width = 145;
            communityFiscalPeriodCode.ReadOnly = true;
            oDGTableStyle.GridColumnStyles.Add(communityFiscalPeriodCode);


            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn colStartFiscalDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            colStartFiscalDate.MappingName = "StartDate";
            colStartFiscalDate.Width = 70;
            colStartFiscalDate.ReadOnly = true;
            colStartFiscalDate.Alignment = HorizontalAlignment.Center;
            oDGTableStyle.GridColumnStyles.Add(colStartFiscalDate);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn colEndFiscalDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            colEndFiscalDate.MappingName = "EndDate";
            colEndFiscalDate.Width = 70;
            colEndFiscalDate.ReadOnly = true;
            colEndFiscalDate.Alignment = HorizontalAlignment.Center;
            oDGTableStyle.GridColumnStyles.Add(colEndFiscalDate);

            // Earlier styles are cleared first so a reload does not leave two styles for the same
            // mapping name.
            this.grdFiscalPeriods.TableStyles.Clear();
            this.grdFiscalPeriods.TableStyles.Add(oDGTableStyle);
            this.grdFiscalPeriods.DataSource = this.dtbFiscalPeriods;
        }

        #region "Preferred Date Grid Code"
        /// <summary>
        /// Builds the preferred-date grid with one read-only type column and one editable date
        /// combo, then binds it to the property's associated dates after padding them with a row
        /// for each missing type.
        /// </summary>
        private void ApplyPreferredDateGridStyles()
        {
            this.grdPreferredDates.ReadOnly = false;
            this.grdPreferredDates.Enabled = true;

            System.Windows.Forms.DataGridTableStyle oDGTableStyle = new System.Windows.Forms.DataGridTableStyle();
            oDGTableStyle.RowHeadersVisible = false;
            oDGTableStyle.MappingName = "PreferredDate";
            oDGTableStyle.ReadOnly = false;


            // Kept in the dtbPreferredDateTypes field because GetPrerferredDateTypes walks these
            // rows to find the types that still need a placeholder.
            dtbPreferredDateTypes = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany, DataTable>(objCompany => objCompany.ListPreferredDateTypes());
            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn cboPreferredDateType = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn();
            cboPreferredDateType.MappingName = "PreferredDateTypeId";
            cboPreferredDateType.DataSource = dtbPreferredDateTypes.DefaultView;
            cboPreferredDateType.DisplayMember = "PreferredDateTypeDesc";
            cboPreferredDateType.ValueMember = "PreferredDateTypeId";
            cboPreferredDateType.IsMandatory = false;
            cboPreferredDateType.Width = 115;
            // The type column is read-only, so each row's type is fixed and the user only picks
            // the date for it.
            cboPreferredDateType.ReadOnly = true;
            oDGTableStyle.GridColumnStyles.Add(cboPreferredDateType);

            DataTable dtbPreferredDate = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany, DataTable>(objCompany => objCompany.ListPreferredDate(intCompanyID, true));
            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn cboPreferredDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn();
            cboPreferredDate.MappingName = "PreferredDateID";
            cboPreferredDate.DisplayMember = "PreferredDateCode";
            cboPreferredDate.ValueMember = "PreferredDateID";
            cboPreferredDate.IsMandatory = false;
            cboPreferredDate.Width = 115;
            cboPreferredDate.ReadOnly = false;
            // Sorting by code also puts the blank entry inserted below, whose code is empty, at
            // the top of the list.
            dtbPreferredDate.DefaultView.Sort = "PreferredDateCode";				//TFS/1156
            cboPreferredDate.DataSource = dtbPreferredDate.DefaultView;

            // Bug 840 PM161688 Patch 3
            DataRow row = dtbPreferredDate.NewRow();
            // The row with ID 0 and an empty code lets the user clear a date; GetPreferredDates
            // reads PreferredDateID 0 as a removal. The row is added after DataSource is set, and
            // the view still shows it because a DataView follows its table.
            row["PreferredDateID"] = 0;
            row["PreferredDateCode"] = "";
            dtbPreferredDate.Rows.InsertAt(row, 0);

            cboPreferredDate.AddBlankRow = true;
            oDGTableStyle.GridColumnStyles.Add(cboPreferredDate);

            // Clearing the old style keeps a reload from adding a second style under the same
            // mapping name.
            if (grdPreferredDates.TableStyles.Count > 0)
            {
                grdPreferredDates.TableStyles.Clear();
            }
            oDGTableStyle.AllowSorting = false;					//TFS/1156
            grdPreferredDates.TableStyles.Add(oDGTableStyle);

            // The result becomes the dtbAssociatedPreferredDates field, which
            // GetPrerferredDateTypes pads and GetPreferredDates later prepares for saving.
            dtbAssociatedPreferredDates = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IProperty, DataTable>(objProperty => objProperty.GetAssoicatedPreferredDates(intPropertyID, 0));
            // The returned view is not used here; the call is made for its side effects. It adds
            // the placeholder rows before the grid is bound and turns off AllowNew on the table's
            // default view.
            GetPrerferredDateTypes();
            // Named to match the style's MappingName "PreferredDate" so the column styles apply.
            dtbAssociatedPreferredDates.TableName = "PreferredDate";
            grdPreferredDates.DataSource = dtbAssociatedPreferredDates;
        }
        /**
         * Method: GetPrerferredDateTypes
         * Arguments: none
         * The method is used for getting the association between Property and Perferred Date Type.
		 * The method takes care of empty rows sent back from the Perferred Date Type table and adds a new row in the DataGrid control program can manipulate.
		 * The save button state is kept as it was before the rows were added.
         * Changes on 28-Dec-2007 to save the blank PreferredDateID
        */
        private DataView GetPrerferredDateTypes()
        {
            // The Save button state is read before any row is added, so the restore below puts
            // back the state the user had rather than one caused by the padding.
            bool enable = this.btnSave.Enabled;
            DataRow dtrRow;
            foreach (DataRow dtrPreferredDateType in this.dtbPreferredDateTypes.Rows)
            {
                // For example, if the types are 1, 2 and 3 and only type 2 has a row, rows are
                // added for types 1 and 3. Those new rows have null PreferredDateID and
                // CommunityPreferredDateID.
                if (this.dtbAssociatedPreferredDates.Select("PreferredDateTypeID = " + dtrPreferredDateType["PreferredDateTypeID"]).Length == 0)
                {

                    dtrRow = this.dtbAssociatedPreferredDates.NewRow();
                    dtrRow["PreferredDateTypeID"] = dtrPreferredDateType["PreferredDateTypeID"];
                    this.dtbAssociatedPreferredDates.Rows.Add(dtrRow);
                }
            }
            // Restores IsDirty, the OK button and the Save button to the captured value, so the
            // padding alone never makes the form look changed.
            this.IsDirty = enable;
            ocgOKCancel.OKBtnEnabled = enable;
            btnSave.Enabled = enable;
            DataView dvPreferredDate = this.dtbAssociatedPreferredDates.DefaultView;
            // With AllowNew off, the grid cannot append rows, which keeps one row per type.
            dvPreferredDate.AllowNew = false;
            return dvPreferredDate;
        }
        /**
         * Method: GetPreferredDates
         * Input: None
         * Description
         *		Method is used to save the datatable "dtbAssociatedPreferredDates" to the back end. 
         *		When the row is saved check if the row has changes (row state not equal to 'unchanged') 
         *		and also checks if the user added a blank row and tries to save the form without entering info
         *		The method returns the datatable with the deleted or added rows.
         * Changes on 28-Dec-2007 to save the blank PreferredDateID
        **/
        private DataTable GetPreferredDates()
        {
            // Step one removes placeholders that were never saved and got no date, matching rows
            // whose CommunityPreferredDateID is null and whose PreferredDateID is null or 0. For
            // example, a padded row for type 1 that the user left empty is dropped here.
            DataRow[] drawBlankPreferredDates = this.dtbAssociatedPreferredDates.Select("CommunityPreferredDateID IS NULL AND (PreferredDateID IS NULL OR PreferredDateID = 0)");
            // The deleted-rows table and list are reset on every call, so they only hold removals
            // found in this pass.
            if (dtbDeletedPreferredDates != null)
            {
                dtbDeletedPreferredDates = null;
            }
            if (arlDeletedPreferredDates != null)
            {
                arlDeletedPreferredDates = null;
            }

            foreach (DataRow drowBlankPreferredDate in drawBlankPreferredDates)
            {
                this.dtbAssociatedPreferredDates.Rows.Remove(drowBlankPreferredDate);
            }

            // Any row still matching has a CommunityPreferredDateID because the unsaved ones were
            // removed above; these are saved associations the user cleared to the blank choice.
            DataRow[] rows = this.dtbAssociatedPreferredDates.Select("PreferredDateID = 0 ");
            if ((rows != null) && (rows.Length > 0))
            {
                for (int intcount = 0; intcount <= rows.Length - 1; intcount++)
                {
                    if (dtbDeletedPreferredDates == null)
                    {
                        // The deleted-rows table is made lazily as a schema-only clone, so it
                        // stays null when nothing was cleared.
                        dtbDeletedPreferredDates = dtbAssociatedPreferredDates.Clone();
                    }

                    if (arlDeletedPreferredDates == null)
                    {
                        arlDeletedPreferredDates = new ArrayList();
                    }

                    // The Convert.ToInt32 call relies on the first step: null IDs with
                    // PreferredDateID 0 were removed already. For example, a row with
                    // CommunityPreferredDateID 7 and PreferredDateID 0 is copied here, while a row
                    // with 5 and 12 is left alone.
                    if (dtbAssociatedPreferredDates.Columns.Contains("CommunityPreferredDateID") && Convert.ToInt32(rows[intcount]["CommunityPreferredDateID"]) > 0) // This is a saved row
                    {
                        DataRow drow = dtbDeletedPreferredDates.NewRow();
                        // The values are copied into a new row of the cloned table, because a
                        // DataRow cannot belong to two tables.
                        drow.ItemArray = rows[intcount].ItemArray;
                        arlDeletedPreferredDates.Add(drow);
                        dtbDeletedPreferredDates.Rows.Add(drow);
                        // Accepting changes here leaves the copied rows Unchanged in the
                        // deleted-rows table.
                        dtbDeletedPreferredDates.AcceptChanges();
                    }

                    // Rows.Remove takes the row out at once instead of marking it Deleted, so the
                    // removal is kept only in the deleted-rows table and list.
                    dtbAssociatedPreferredDates.Rows.Remove(rows[intcount]);
                }
            }
            // After this every remaining row is Unchanged, so what is returned carries no Added or
            // Modified states.
            dtbAssociatedPreferredDates.AcceptChanges();
            return this.dtbAssociatedPreferredDates;
        }
        #endregion // Preferred Date Methods
        /// <summary>
        /// Opens the endorsement editor in its add mode for a new check endorsement. It then
        /// reloads the check endorsement data and combo, keeping the earlier selection when there
        /// was one.
        /// </summary>
        private void btnAddCheckEndorsement_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A new, empty definition is wrapped only to get the EndorsementDefinitionID that
                // is passed to the editor view model.
                var viewModel = new EndorsementDefinitionViewModel(new NORDABEX.UMS.Shared.Models.EndorsementDefinition());
                // 1 is passed for check endorsements and 2 for payment stub endorsements; the form
                // mode is 1 in both handlers.
                var endorsementType = 1;
                var formMode = 1;
                var endorsementDefinitionId = viewModel.EndorsementDefinitionID;

                try
                {
                    viewModel.Export();
                    using (var newViewModel = new NORDABEX.UMS.Client.Common.ViewModels.Admin.EditEndorsementViewModel(endorsementType, formMode, endorsementDefinitionId))
                    using (var editEndorsementDef = new NORDABEX.UMS.Client.Common.Windows.Admin.EditEndorsementWindow())
                    {
                        editEndorsementDef.ViewModel = newViewModel;
                        editEndorsementDef.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        // The WPF window gets this WinForms form as its owner while it is shown,
                        // and the link is cleared at the end of the using block.
                        editEndorsementDef.OwnerForm = this;
                        // ShowDialog returns a nullable bool here, so only an explicit true counts
                        // as accepted.
                        if (editEndorsementDef.ShowDialog() == true) 
                        {
                            Refresh();
                        }
                        editEndorsementDef.OwnerForm = null;
                    }
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
                {
                    MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnexpectedError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The selection is captured before the reload, because repopulating the combo
                // replaces its data.
                object selectedCheckEndorsement = lcgCheckEndorsements.SelectedValue;

                GetCheckEndorsementsDetails();
                PopulateCheckEndorsementsCombo();
                if (selectedCheckEndorsement != null)
                {
                    // The earlier choice is set back only when one existed; a null selection
                    // leaves the combo as the reload set it.
                    lcgCheckEndorsements.SelectedValue = selectedCheckEndorsement;
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnexpectedError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the check endorsement handler, but it uses type 2 and reloads the payment
        /// stub endorsement data and combo.
        /// </summary>
        private void btnAddPaymentStubEndorsement_Click(object sender, System.EventArgs e)
        {
            try
            {
                var viewModel = new EndorsementDefinitionViewModel(new NORDABEX.UMS.Shared.Models.EndorsementDefinition());
                var endorsementType = 2;
                var formMode = 1;
                var endorsementDefinitionId = viewModel.EndorsementDefinitionID;

                try
                {
                    viewModel.Export();
                    using (var newViewModel = new NORDABEX.UMS.Client.Common.ViewModels.Admin.EditEndorsementViewModel(endorsementType, formMode, endorsementDefinitionId))
                    using (var editEndorsementDef = new NORDABEX.UMS.Client.Common.Windows.Admin.EditEndorsementWindow())
                    {
                        editEndorsementDef.ViewModel = newViewModel;
                        editEndorsementDef.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        editEndorsementDef.OwnerForm = this;
                        if (editEndorsementDef.ShowDialog() == true)
                        {
                            Refresh();
                        }
                        editEndorsementDef.OwnerForm = null;
                    }
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
                {
                    MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnexpectedError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                object selectedPaymentStubEndorsement = lcgPaymentStubEndorsements.SelectedValue;

                GetPaymentStubEndorsementsDetails();
                PopulatePaymentStubEndorsementsCombo();
                if (selectedPaymentStubEndorsement != null)
                {
                    lcgPaymentStubEndorsements.SelectedValue = selectedPaymentStubEndorsement;
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnexpectedError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// When the state changes, the county combo is limited to that state's counties plus the -1
        /// entry, and then the property's stored county is selected.
        /// </summary>
        private void lcgStateID_ComboBoxSelectedValueChanged()
        {
            #region county code
            var oDataView = this.dsPropertyAddressInfo.Tables["County"].DefaultView;
            // If DtbProperty is null, dtrRow is null and the else branch selects -1. If the table
            // exists, it must hold at least one row.
            var dtrRow = DtbProperty?.Rows[0];

            oDataView.Sort = "CountyAbv ASC";
            // For a state text of "TX" the filter becomes "StateAbv = 'TX' OR CountyID = -1", so
            // the -1 entry stays in every state's list and can be selected below.
            oDataView.RowFilter = "StateAbv = '" + lcgStateID.ComboBoxText + "' OR CountyID = -1";
            this.lcgCountyID.ComboBoxDataSource = oDataView;
            lcgCountyID.Bind(oDataView, "CountyAbv", "CountyID");

            // The stored county is used only when the row exists and has a CountyID column;
            // otherwise the combo falls back to the -1 entry kept by the filter.
            if (dtrRow != null && dtrRow.Table.Columns.Contains("CountyID") && dtrRow["CountyID"] != null)
            {
                this.lcgCountyID.ComboBoxSelectedValue = dtrRow["CountyID"];
            }
            else
            {
                this.lcgCountyID.ComboBoxSelectedValue = -1;
            }
            #endregion
        }

        /// <summary>
        /// Holds a name for data binding and builds a caption from a fixed text and that name,
        /// raising change events so bound controls refresh.
        /// </summary>
        private class NameBindingHelper : INotifyPropertyChanged
        {
            private string _Name;
            private readonly string FormTextResource;

            public string FormText
            {
                get
                {
                    // For example, a resource "Property" and name "Main" give "Property - Main"; a
                    // null or empty name gives just "Property".
                    if (!string.IsNullOrEmpty(Name))
                    {
                        return FormTextResource + " - " + Name;
                    }
                    return FormTextResource;
                }
            }

            public string Name
            {
                get
                {
                    return _Name;
                }
                set
                {
                    // Setting the same value again raises no events.
                    if (_Name != value)
                    {
                        _Name = value;
                        // FormText is computed from Name, so a change to Name is reported for both
                        // properties. Nothing is raised when there are no subscribers.
                        if (PropertyChanged != null)
                        {
                            PropertyChanged(this, new PropertyChangedEventArgs("Name"));
                            PropertyChanged(this, new PropertyChangedEventArgs("FormText"));
                        }
                    }
                }
            }

            public NameBindingHelper(string FormTextResource)
            {
                this.FormTextResource = FormTextResource;
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }

    }
}
