/*
 * Lists utility rates in a read-only grid and routes add, edit, clone and delete actions to the
 * matching editor or remote call. Load fetches one prepopulation DataSet for the company, fills
 * the four combo boxes from its tables, sets up the grid style and runs a first search. A search
 * fetches rates from the server into dtbRateDetails according to the Filter for value. The
 * Service, Rate type and Rate status combos then narrow a copy of that table on the client through
 * a DataView RowFilter, without another fetch. After an editor closes, the list is refetched with
 * the last search inputs and the advanced filter is re-applied, and a saved header sort is
 * replayed after each rebind.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.ELDATO;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using System.Data.SqlClient;
using NORDABEX.UMS.Client.Forms.Rates;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Common.Controls.Common;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    using Common = NORDABEX.UMS.Client.Common;
    public partial class SetupRate : NordabexForm
    {
        #region module-level variables

        /// <summary>
        /// Rate types from the prepopulation DataSet, with the 'All' row that PopulateRateType
        /// inserts at index 0. It holds an empty table until Load replaces it, and the Add handler
        /// copies it and drops that first row.
        /// </summary>
        DataTable dtbRatetype = new DataTable("Table1");
        /// <summary>
        /// Result of PrepopulateSetupRate; PopulateComboBoxes reads its Service, RateType,
        /// RateStatus and RateFilter tables by name.
        /// </summary>
        DataSet dsSetUpRatePrePop = new DataSet();        
        /// <summary>
        /// Unfiltered result of the latest fetch. ApplyAdvanceFilter filters a copy, so this table
        /// keeps the full list for the next filter change.
        /// </summary>
        DataTable dtbRateDetails;
        /// <summary>
        /// Last search inputs, saved by the Search handler so Add, Edit and Clone can refetch the
        /// same list after their editor closes.
        /// </summary>
        int intFilterVal;
        String strForVal;
        /// <summary>
        /// Captured at load; intCompanyId scopes the prepopulation call and the list calls.
        /// </summary>
        int intCompanyId;
        int intUserId;

        #endregion

        /// <summary>
        /// Enter in the form triggers Search, and header clicks are tracked so the chosen sort can
        /// be replayed whenever the grid gets a new data source.
        /// </summary>
        public SetupRate()
        {
            InitializeComponent();
            this.AcceptButton = btnSearch;
            grdRate.ColumnHeaderClicked += grdRate_ColumnHeaderClicked;
        }

        /// <summary>
        /// Refresh requests aimed at the grid re-run the search through the Search button, which
        /// also resets the advanced filters to index 0.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdRate)
                btnSearch.PerformClick();
        }
                
        /// <summary>
        /// Stores the clicked column and the grid's resulting direction; PopulateGrid and
        /// ApplyAdvanceFilter pass both to SortColumn after each rebind.
        /// </summary>
        private void grdRate_ColumnHeaderClicked(object sender, NORDABEX.UMS.SDK.Common.EventArgs<DataGridColumnStyle> e)
        {
            CurrentSortMappingName = e.Value.MappingName;
            CurrentSortDirection = grdRate.SortDirection;
        }

        /// <summary>
        /// Order matters here: the combos must be filled before the search resets them to index 0,
        /// and BuildGrid must create dtbRateDetails before ApplyGridStyles reads its TableName.
        /// </summary>
        private void SetupRate_Load(object sender, EventArgs e)
        {
            intCompanyId = NORDABEXInit.CompanyID;
            intUserId = NORDABEXInit.UserIDNo;
            try
            {
                grdRate.TableStyles.Clear();
                ltgFor.TextBoxEnabled = false;
                // One remote call returns every lookup table for the company; if it throws, the
                // rest of the setup is skipped and the matching catch below reports the error.
                dsSetUpRatePrePop = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRatesUtils, System.Data.DataSet>((objRateUtils) => objRateUtils.PrepopulateSetupRate(intCompanyId));
                PopulateComboBoxes(dsSetUpRatePrePop);
                BuildGrid();
                ApplyGridStyles();
                Utils.Globalization.GetCaptions(this);
                // Preselects the filter entry whose value is "2", which PopulateGrid maps to
                // ListRates for the current company with no keyword, then runs that search
                // directly.
                lcgFilter.ComboBoxSelectedValue = "2";
                nordabexButton1_Click_1(btnSearch, EventArgs.Empty);
                // The advanced combos are switched on explicitly, since
                // lcgFilter_CmbBoxSelectedIndexChanged disables them when the blank filter entry
                // is chosen.
                lcgServiceId.ComboBoxEnabled = true;
                lcgRateTypeId.ComboBoxEnabled = true;
                lcgIsActive.ComboBoxEnabled = true;

                // Adds a help link control at the bottom left; the null-conditional chain passes
                // null to the factory when the remote settings or their help section are absent.
                _externalLinkHelper = ExternalHelpLinkControl.CreateWinFormsControl(NORDABEX.UMS.Shared.Settings.RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.SetupRatesURI);
                _externalLinkHelper.Location = new System.Drawing.Point(10, 463);
                _externalLinkHelper.TabIndex = 30;
                _externalLinkHelper.TabStop = false;
                _externalLinkHelper.Size = new System.Drawing.Size(24, 24);
                Controls.Add(_externalLinkHelper);
                _externalLinkHelper.BringToFront();
            }
            catch (SqlException se)
            {
                // SQL errors show the server message followed by its error number.
                MessageBox.Show(se.Message + " " + se.Number.ToString());
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the three advanced combos to index 0, which ApplyAdvanceFilter treats as
        /// match-all, so a fresh result is not hidden by an earlier filter; then saves the filter
        /// value and keyword for later refreshes.
        /// </summary>
        private void nordabexButton1_Click_1(object sender, EventArgs e)
        {
            try
            {
                lcgServiceId.ComboBoxSelectedIndex = 0;
                lcgRateTypeId.ComboBoxSelectedIndex = 0;
                lcgIsActive.ComboBoxSelectedIndex = 0;
                intFilterVal = Convert.ToInt32(lcgFilter.ComboBoxSelectedValue);
                strForVal = ltgFor.TextBoxText.Trim();
                // Single quotes are doubled before the keyword is sent, e.g. it's becomes it''s.
                strForVal = strForVal.Replace("'", "''");
                // PopulateGrid picks its query from the combo's current value, not from
                // intFilterVal.
                PopulateGrid(intFilterVal, strForVal);                

                lcgServiceId.ComboBoxEnabled = true;
                lcgRateTypeId.ComboBoxEnabled = true;
                lcgIsActive.ComboBoxEnabled = true;

            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each advanced combo re-filters the rows already fetched when its selection is committed;
        /// no server call is made.
        /// </summary>
        private void lcgServiceId_CmbBoxSelectionChangeCommitted()
        {
            ApplyAdvanceFilter();
        }

        private void lcgRateTypeId_CmbBoxSelectionChangeCommitted()
        {
            ApplyAdvanceFilter();
        }

        private void lcgIsActive_CmbBoxSelectionChangeCommitted()
        {
            ApplyAdvanceFilter();
        }

        /// <summary>
        /// btnClose is also the form's CancelButton, so Escape closes the form through the same
        /// button.
        /// </summary>
        private void nordabexButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the rate type picker, then refetches with the last search inputs and re-applies
        /// the advanced filter so a newly added rate shows under the current view.
        /// </summary>
        private void nordabexTriBtnGrp1_AddClicked()
        {
            try
            {
                using (SelectRateType objSetupRate = new SelectRateType())
                {
                    FormNavigatorClass objNav = new FormNavigatorClass();
                    // Copied so that removing the 'All' row leaves dtbRatetype untouched; index 0
                    // holds that row because PopulateRateType inserted it into this same table.
                    DataTable dtbAddRateType = dtbRatetype.Copy();
                    dtbAddRateType.Rows.RemoveAt(0);//'All' option removal
                    objSetupRate.RateType = dtbAddRateType;
                    objNav.ShowChildForm(objSetupRate, this);
                }
                //Refresh grid
                PopulateGrid(intFilterVal, strForVal);
                ApplyAdvanceFilter();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills a rate entity from grdRate in Edit mode, opens the editor for its type through
        /// OpenChild, then refetches and re-filters once OpenChild returns.
        /// </summary>
        private void nordabexTriBtnGrp1_EditClicked()
        {
            try
            {
                NordabexRate objRate = new NordabexRate();
                FormNordabexRate objFormRate = new FormNordabexRate();
                objRate.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;
                objFormRate.FormMode = objRate.FormMode.ToString();
                Formatter objFormatter = new Formatter();
                objFormatter.CloneGridToEntity(this.grdRate, objFormRate, objRate);
                OpenChild(objRate);
                //Refresh grid
                PopulateGrid(intFilterVal, strForVal);
                ApplyAdvanceFilter();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Acts only when tbgSetupRate.deleteStatus is set; the flag is cleared after success and
        /// after either failure, so each delete starts from false.
        /// </summary>
        private void tbgSetupRate_DeleteClicked()
        {
            if (tbgSetupRate.deleteStatus)
            {
                NordabexRate objRate = new NordabexRate();
                FormNordabexRate objFormRate = new FormNordabexRate();
                objRate.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;
                objFormRate.FormMode = objRate.FormMode.ToString();
                Formatter objFormatter = new Formatter();
                objFormatter.CloneGridToEntity(this.grdRate, objFormRate, objRate);
                // The delete payload is the XML of a one-element rate array built from the entity
                // filled above.
                string strXmlDelete = objFormatter.GetXML(new NordabexRate[] { objRate });
                try
                {
                    NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRates>((objRates) => objRates.DeleteRate(strXmlDelete));
                    tbgSetupRate.deleteStatus = false;
                    // Refresh grid
                    PopulateGrid(Convert.ToInt32(lcgFilter.ComboBoxSelectedValue), ltgFor.TextBoxText);
                    ApplyAdvanceFilter();
                }
                catch (FacadeException fe)
                {
                    MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbgSetupRate.deleteStatus = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Unknown), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbgSetupRate.deleteStatus = false;
                }
            }
        }

        /// <summary>
        /// Picks an editor from the rate's RateTypeID: first the RateTypeEnum cases, each shown
        /// modally and disposed by its using block, then type 7, then the
        /// Utils.Enumerations.RateType cases. Each editor gets FormMode, RateID and CloneRateID
        /// from the entity, or the whole entity in the last group. A type that matches none of
        /// these opens nothing.
        /// </summary>
        private void OpenChild(NordabexRate objRate)
        {
            // ToEnum converts the numeric RateTypeID; this Shared.Models enum is checked before
            // the client Utils enum used in the switch below.
            NORDABEX.UMS.Shared.Models.RateTypeEnum enumRateType = NORDABEX.UMS.SDK.Common.Utils.Extensions.Enums.ToEnum<NORDABEX.UMS.Shared.Models.RateTypeEnum>(objRate.RateTypeID);

            //S.B : Fixed Occupancy Rate Tiers
            if (enumRateType == RateTypeEnum.Occupancy)
            {
                using (EditOccupancyRate objEditOccupancyRate = new EditOccupancyRate())
                {
                    objEditOccupancyRate.FormID = this.FormID;
                    objEditOccupancyRate.FormMode = objRate.FormMode;
                    objEditOccupancyRate.RateID = objRate.RateID;
                    objEditOccupancyRate.CloneRateID = objRate.CloneRateID;
                    objEditOccupancyRate.ShowDialog(this);
                }
                return;
            }
            //EO : Fixed Occupancy Rate Tiers

            //S.B : Fixed SquareFootage Rate Tiers
            if (enumRateType == RateTypeEnum.SquareFootage)
            {
                using (EditSquareFootageRate objEditSquareFootageRate = new EditSquareFootageRate())
                {
                    objEditSquareFootageRate.FormID = this.FormID;
                    objEditSquareFootageRate.FormMode = objRate.FormMode;
                    objEditSquareFootageRate.RateID = objRate.RateID;
                    objEditSquareFootageRate.CloneRateID = objRate.CloneRateID;
                    objEditSquareFootageRate.ShowDialog(this);
                }
                return;
            }
            //EO : Fixed SquareFootageRate Rate Tiers

            if (enumRateType == RateTypeEnum.OccupancyAndSquareFootage)
            {
                using (EditOccupancySquareFootageRate objEditOccupancySquareFootageRate = new EditOccupancySquareFootageRate())
                {
                    objEditOccupancySquareFootageRate.FormID = this.FormID;
                    objEditOccupancySquareFootageRate.FormMode = objRate.FormMode;
                    objEditOccupancySquareFootageRate.RateID = objRate.RateID;
                    objEditOccupancySquareFootageRate.CloneRateID = objRate.CloneRateID;
                    objEditOccupancySquareFootageRate.ShowDialog(this);
                }
                return;
            }

            // Conservation rates go through a controller instead of a form: a nonzero RateID
            // edits, otherwise a nonzero CloneRateID clones, otherwise an add dialog opens.
            // Example: cloning rate 42 gives RateID 0 and CloneRateID 42, so ShowCloneDialog(42)
            // runs.
            if (enumRateType == RateTypeEnum.ConservationRate)
            {
                if (objRate.RateID != 0)
                {
                    ConservationRateController.ShowEditDialog(objRate.RateID, this);
                }
                else if (objRate.CloneRateID != 0)
                {
                    ConservationRateController.ShowCloneDialog(objRate.CloneRateID, this);
                }
                else
                {
                    ConservationRateController.ShowAddDialog(this);
                }
                return;
            }
           

            // Compared as a raw number rather than through either enum.
            if (objRate.RateTypeID == 7)
            {
                using (EditServiceDependentRateDetails objEditServiceDependentRateDetailsForm = new EditServiceDependentRateDetails())
                {
                    objEditServiceDependentRateDetailsForm.FormID = this.FormID;
                    objEditServiceDependentRateDetailsForm.FormMode = objRate.FormMode;
                    objEditServiceDependentRateDetailsForm.RateID = objRate.RateID;
                    objEditServiceDependentRateDetailsForm.CloneRateID = objRate.CloneRateID;
                    objEditServiceDependentRateDetailsForm.ShowDialog(this);
                }
                return;
            }
            
            // Declared outside the try so the finally block can dispose whichever editor was
            // created.
            NordabexForm objEditRate = null;
            try
            {
                FormNavigatorClass objNav = new FormNavigatorClass();
                // Enum.ToObject accepts any integer, so an id with no named member reaches no case
                // and leaves objEditRate null.
                switch ((Utils.Enumerations.RateType)Enum.ToObject(typeof(Utils.Enumerations.RateType), objRate.RateTypeID))
                {
                    case Utils.Enumerations.RateType.CommodityAdjustmentRate://Commodity Adjustment
                        objEditRate = new EditCommodityAdjustmentRateDetails();
                        break;
                    case Utils.Enumerations.RateType.SurchargeRate://Surcharge
                        objEditRate = new EditSurchargeRateDetails();
                        break;
                    case Utils.Enumerations.RateType.MultipleFixedItemRate://Multiple Item
                        objEditRate = new EditMultipleItemFixedRateDetails();
                        break;
                    case Utils.Enumerations.RateType.MultipleFixedItemAndConsumption:
                        objEditRate = new EditMultipleFixedItemandConsumptionRateDetails();
                        break;
                    case Utils.Enumerations.RateType.MinimumAndConsumption:
                        objEditRate = new EditMinimumandConsumptionRateDetails();
                        break;
                    case Utils.Enumerations.RateType.Fixed:
                        objEditRate = new EditFixedRate();
                        break;
                    case Utils.Enumerations.RateType.Consumption:
                        objEditRate = new EditConsumptionRateDetails();
                        break;
                    case Utils.Enumerations.RateType.ContractRate: 
                        //S.B : Added for Contract
                        objEditRate = new EditContractRate();
                        //E.B : Added for Contract
                        break;

                    case Utils.Enumerations.RateType.ConservationTierByAllocation:
                        objEditRate = new EditConservationTierByAllocationRate();
                        break;

                    case Utils.Enumerations.RateType.ConservationTierByMonth:
                        objEditRate = new EditConservationTierByMonthRate();
                        break;
                }
                // For an unmatched type nothing is shown; the finally block still runs but finds
                // nothing to dispose.
                if (objEditRate == null)
                    return;
                // These editors receive the whole entity through ELDATOProperty instead of
                // separate id properties.
                objEditRate.ELDATOProperty = objRate;
                objNav.ShowChildForm(objEditRate, this);
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (objEditRate != null)
                    objEditRate.Dispose();
            }
        }

        /// <summary>
        /// Tables are looked up by name; a missing table comes back null, and the populate step
        /// that receives it throws inside its own try, where its catch reports the error.
        /// </summary>
        private void PopulateComboBoxes(DataSet setUpRatePrePop)
        {
            try
            {
                DataTable dbServices = setUpRatePrePop.Tables["Service"];                
                PopulateServices(dbServices);

                // dtbRatetype now refers to this same table, so the 'All' row PopulateRateType
                // inserts is present in it as well.
                dtbRatetype = setUpRatePrePop.Tables["RateType"];
                PopulateRateType(dtbRatetype);

                DataTable dbStatus = setUpRatePrePop.Tables["RateStatus"];                
                PopulateRateStatus(dbStatus);
                
                DataTable dbFilterOptions = setUpRatePrePop.Tables["RateFilter"];                
                PopulateFilterFor(dbFilterOptions);
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts a blank entry at the top whose value is 3. PopulateGrid maps "3" to
        /// ListRates(-1), and lcgFilter_CmbBoxSelectedIndexChanged loads that list at once when
        /// index 0 is chosen. Cells are set by position: column 0 takes the text and column 1 the
        /// value.
        /// </summary>
        private void PopulateFilterFor(DataTable dbFilterOptions)
        {
            try
            {
                DataRow dtrFilter = dbFilterOptions.NewRow();
                dtrFilter[0] = "";
                dtrFilter[1] = 3;
                dbFilterOptions.Rows.InsertAt(dtrFilter, 0);
                // Binds the table's own view without copying, so the inserted blank row is part of
                // the list.
                lcgFilter.ComboBoxDataSource = dbFilterOptions.DefaultView;
                lcgFilter.ComboBoxDisplayMember = "CONST_NAME";
                lcgFilter.ComboBoxValueMember = "CONST_VAL";
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds an 'All' row with ServiceID 0 at index 0; ApplyAdvanceFilter treats it as match-all
        /// by its index, not by its id.
        /// </summary>
        private void PopulateServices(DataTable dbServiceOption)
        {
            try
            {                
                DataRow dtrServiceOption = dbServiceOption.NewRow();
                dtrServiceOption["ServiceID".ToString()] = 0;
                dtrServiceOption["Service".ToString()] = "All";
                dbServiceOption.Rows.InsertAt(dtrServiceOption,0);

                // The combo gets a copy, so later changes to the source table do not reach its
                // list.
                lcgServiceId.ComboBoxDataSource = dbServiceOption.Copy().DefaultView;
                lcgServiceId.ComboBoxDisplayMember = "Service";
                lcgServiceId.ComboBoxValueMember = "ServiceID";
                // Starts with no selection; the Search handler later sets index 0.
                lcgServiceId.ComboBoxSelectedIndex = -1;             
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// dbRateTypeOptions is the same object as dtbRatetype, so the row inserted here is the one
        /// the Add handler later removes from its copy.
        /// </summary>
        private void PopulateRateType(DataTable dbRateTypeOptions)
        {
            try
            {
                //for viewing all the rates
                DataRow dtrRateTypeOption = dbRateTypeOptions.NewRow();
                dtrRateTypeOption["RateTypeID".ToString()] = 0;
                dtrRateTypeOption["RateType".ToString()] = "All";
                dbRateTypeOptions.Rows.InsertAt(dtrRateTypeOption, 0);

                lcgRateTypeId.ComboBoxDataSource = dbRateTypeOptions.Copy().DefaultView;
                lcgRateTypeId.ComboBoxDisplayMember = "RateType";
                lcgRateTypeId.ComboBoxValueMember = "RateTypeID";
                lcgRateTypeId.ComboBoxSelectedIndex = -1;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// No 'All' row is added here. ApplyAdvanceFilter reads positions 0, 1 and 2 of this list
        /// as all, active and inactive, so those positions rest on the order of the server rows.
        /// </summary>
        private void PopulateRateStatus(DataTable dbStatusOption)
        {
            try
            {
                lcgIsActive.ComboBoxDataSource = dbStatusOption.DefaultView;
                lcgIsActive.ComboBoxDisplayMember = "CONST_NAME";
                lcgIsActive.ComboBoxValueMember = "CONST_VAL";
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fetches rates according to lcgFilter's current value and binds them. The filter
        /// parameter is not read; keyWord is sent only for "1" (matched on RateCode) and "0"
        /// (matched on Rate). Any other value leaves dtbRateDetails as it was, so the previous list
        /// is rebound.
        /// </summary>
        private void PopulateGrid(int filter, String keyWord)
        {
            try
            {
                switch (lcgFilter.ComboBoxSelectedValue.ToString())
                {
                    case "3":
                        dtbRateDetails = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRates, DataTable>((objRates) => objRates.ListRates(-1));
                        break;
                    case "2":
                        dtbRateDetails = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRates, DataTable>((objRates) => objRates.ListRates(intCompanyId));
                        break;
                    case "1":
                        dtbRateDetails = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRates, DataTable>((objRates) => objRates.ListRates2(intCompanyId, "RateCode", keyWord));
                        break;
                    case "0":
                        dtbRateDetails = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRates, DataTable>((objRates) => objRates.ListRates2(intCompanyId, "Rate", keyWord));
                        break;
                    default:
                        break;
                }


                if (dtbRateDetails != null)
                {
                    // A DataGrid applies a table style only when its MappingName equals the bound
                    // table's name, so styles are rebuilt when the fetched table's name differs
                    // from the current style's, e.g. the first fetch after BuildGrid's
                    // 'RateDetails' table. Clear must come first because ApplyGridStyles adds only
                    // to an empty collection.
                    if (grdRate.TableStyles.Count == 0 || (grdRate.TableStyles.Count > 0 && grdRate.TableStyles[0].MappingName != dtbRateDetails.TableName))
                    {
                        grdRate.TableStyles.Clear();
                        ApplyGridStyles();
                    }
                    // Binds the unfiltered view; the advanced filter is not applied here, so
                    // callers follow with ApplyAdvanceFilter when they need it.
                    grdRate.DataSource = dtbRateDetails.DefaultView;

                    // Replays the last header sort on the new source.
                    string sortMappingName = CurrentSortMappingName;
                    if (!string.IsNullOrEmpty(sortMappingName))
                    {
                        grdRate.SortColumn(sortMappingName, CurrentSortDirection);
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a DataView RowFilter from the three combo positions, joined with AND. Index -1
        /// adds nothing, and index 0 adds a column-equals-itself term that keeps every row.
        /// Example: service at index 2 with value 5, rate type at index 0 and status at index 1
        /// give ServiceID = '5' AND RateTypeID = RateTypeID AND IsActive = 1.
        /// </summary>
        private void ApplyAdvanceFilter()
        {
            try
            {
                string filterDetails = "";

                switch (lcgServiceId.ComboBoxSelectedIndex)
                {
                    case -1:
                        break;
                    case 0:
                        filterDetails = "ServiceID = ServiceID";
                        break;
                    default:
                        filterDetails = "ServiceID = '" + lcgServiceId.ComboBoxSelectedValue + "'";
                        break;
                }

                switch (lcgRateTypeId.ComboBoxSelectedIndex)
                {
                    case -1:
                        break;
                    case 0:
                        if (filterDetails != "")
                            filterDetails += " AND " + "RateTypeID = RateTypeID";
                        else
                            filterDetails = "RateTypeID = RateTypeID";
                        break;
                    default:
                        if (filterDetails != "")
                            filterDetails += " AND " + "RateTypeID = '" + lcgRateTypeId.ComboBoxSelectedValue + "'";
                        else
                            filterDetails = "RateTypeID = '" + lcgRateTypeId.ComboBoxSelectedValue + "'";
                        break;
                }

                switch (lcgIsActive.ComboBoxSelectedIndex)
                {
                    case -1:
                        break;
                    case 0:
                        if (filterDetails != "")
                            filterDetails += " AND " + "IsActive = IsActive";
                        else
                            filterDetails = "IsActive = IsActive";
                        break;
                    // Convert.ToInt32(true) is 1 and Convert.ToInt32(false) is 0, so the active
                    // and inactive positions compare IsActive with 1 and with 0.
                    case 1:
                        if (filterDetails != "")
                            filterDetails += " AND " + "IsActive = " + Convert.ToInt32(true).ToString();
                        else
                            filterDetails = "IsActive = " + Convert.ToInt32(true).ToString();
                        break;
                    case 2:
                        if (filterDetails != "")
                            filterDetails += " AND " + "IsActive = " + Convert.ToInt32(false).ToString();
                        else
                            filterDetails = "IsActive = " + Convert.ToInt32(false).ToString();
                        break;
                }

                // With no fetched rows the grid keeps its current source. The filter is set on a
                // copy, so dtbRateDetails stays complete for the next change; an empty filter
                // string shows every row.
                if (dtbRateDetails.Rows.Count > 0)
                {
                    DataTable objRateTable = dtbRateDetails.Copy();
                    objRateTable.DefaultView.RowFilter = filterDetails;
                    grdRate.DataSource = objRateTable.DefaultView;

                    string sortMappingName = CurrentSortMappingName;
                    if (!string.IsNullOrEmpty(sortMappingName))
                    {
                        grdRate.SortColumn(sortMappingName, CurrentSortDirection);
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds one table style for dtbRateDetails's current table name. The columns with width 0
        /// (RateID, DateAltered, RateTypeID) are bound but not visible. The style is added only
        /// when the grid has none, so callers must clear TableStyles first to replace it.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle dtgTableStyle = new DataGridTableStyle();
            // Requires dtbRateDetails to be non-null, which is why Load calls BuildGrid first.
            dtgTableStyle.MappingName = dtbRateDetails.TableName;
            dtgTableStyle.RowHeadersVisible = false;
            dtgTableStyle.RowHeaderWidth = 0;
            DataGridTextBoxColumn dtgRateID = new DataGridIntegerColumn();
            dtgRateID.HeaderText = "Rate ID";
            dtgRateID.MappingName = "RateID";
            dtgRateID.NullText = "";
            dtgRateID.Width = 0;
            dtgTableStyle.GridColumnStyles.Add(dtgRateID);
            DataGridTextBoxColumn dtgDateAltered = new DataGridDateTimeColumn();
            dtgDateAltered.HeaderText = "Date Altered";
            dtgDateAltered.MappingName = "DateAltered";
            dtgDateAltered.NullText = "";
            dtgDateAltered.Width = 0;
            dtgTableStyle.GridColumnStyles.Add(dtgDateAltered);
            DataGridTextBoxColumn dtgtxtRateCode = new DataGridStringColumn();
            dtgtxtRateCode.HeaderText = "Rate Code";
            dtgtxtRateCode.MappingName = "RateCode";
            dtgtxtRateCode.NullText = "";
            dtgtxtRateCode.Width = 60;
            dtgTableStyle.GridColumnStyles.Add(dtgtxtRateCode);
            DataGridTextBoxColumn dtgtxtService = new DataGridStringColumn();
            dtgtxtService.HeaderText = "Service";
            dtgtxtService.MappingName = "Service";
            dtgtxtService.NullText = "";
            dtgtxtService.Width = 45;
            dtgTableStyle.GridColumnStyles.Add(dtgtxtService);
            DataGridTextBoxColumn dtgtxtRateType = new DataGridStringColumn();
            dtgtxtRateType.HeaderText = "Rate Type";
            dtgtxtRateType.MappingName = "RateType";
            dtgtxtRateType.NullText = "";
            dtgtxtRateType.Width = 100;
            dtgTableStyle.GridColumnStyles.Add(dtgtxtRateType);
            DataGridTextBoxColumn dtgtxtBillPeriod = new DataGridStringColumn();
            dtgtxtBillPeriod.HeaderText = "Bill Period";
            dtgtxtBillPeriod.MappingName = "BillPeriod";
            dtgtxtBillPeriod.NullText = "";
            dtgtxtBillPeriod.Width = 65;
            dtgTableStyle.GridColumnStyles.Add(dtgtxtBillPeriod);
            DataGridTextBoxColumn dtgtxtDescription = new DataGridStringColumn();
            dtgtxtDescription.HeaderText = "Description";
            dtgtxtDescription.MappingName = "Rate";
            dtgtxtDescription.NullText = "";
            dtgtxtDescription.Width = 110;
            dtgTableStyle.GridColumnStyles.Add(dtgtxtDescription);
            // IsActive shows as a centred check box, with "0" as its NullText.
            DataGridBoolColumn dtgtxtActive = new DataGridCheckBoxColumn();
            dtgtxtActive.HeaderText = "Active";
            dtgtxtActive.MappingName = "IsActive";
            dtgtxtActive.NullText = "0";
            dtgtxtActive.Width = 38;
            dtgtxtActive.Alignment = HorizontalAlignment.Center;
            dtgTableStyle.GridColumnStyles.Add(dtgtxtActive);
            DataGridTextBoxColumn dtgRatetypeId = new DataGridIntegerColumn();
            dtgRatetypeId.HeaderText = "RateTypeID";
            dtgRatetypeId.MappingName = "RateTypeID";
            dtgRatetypeId.NullText = "0";
            dtgRatetypeId.Width = 0;
            dtgTableStyle.GridColumnStyles.Add(dtgRatetypeId);

            if (grdRate.TableStyles.Count <= 0)
                grdRate.TableStyles.Add(dtgTableStyle);
        }

        /// <summary>
        /// Creates an empty table named 'RateDetails' whose columns match the style mappings,
        /// giving ApplyGridStyles a table name before the first fetch. Only DateAltered is given a
        /// type; the others default to string.
        /// </summary>
        private void BuildGrid()
        {
            dtbRateDetails = new DataTable("RateDetails");
            dtbRateDetails.Columns.Add("RateID");
            dtbRateDetails.Columns.Add("DateAltered", typeof(DateTime));
            dtbRateDetails.Columns.Add("RateCode");
            dtbRateDetails.Columns.Add("Service");
            dtbRateDetails.Columns.Add("RateType");
            dtbRateDetails.Columns.Add("BillPeriod");
            dtbRateDetails.Columns.Add("Rate");
            dtbRateDetails.Columns.Add("IsActive");
            dtbRateDetails.Columns.Add("RateTypeID");
            dtbRateDetails.AcceptChanges();
        }

        /// <summary>
        /// Always lets the form close; base.OnClosing is not called from this override.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// Opens the editor for the clicked row. The cursor's screen position is turned into grid
        /// coordinates for HitTest; clicks on a column header or on empty space are ignored, so
        /// sorting by header never opens an editor, and CurrentRowIndex &gt; -1 requires a current
        /// row.
        /// </summary>
        private void grdRate_DoubleClick(object sender, EventArgs e)
        {
            //Open the form            
            Point GridPointToScreen = grdRate.PointToClient(Cursor.Position);
            DataGrid.HitTestInfo ht = grdRate.HitTest(GridPointToScreen);
            if (ht.Type != DataGrid.HitTestType.None && ht.Type != DataGrid.HitTestType.ColumnHeader)
            {
                if (grdRate.CurrentRowIndex > -1)
                {
                    nordabexTriBtnGrp1_EditClicked();
                }
            }
        }

        /// <summary>
        /// Resets the advanced combos to index 0, then sets the keyword box and the Search button
        /// by filter position. Index 0, the blank entry with value 3, loads its list at once and
        /// disables Search and the advanced combos. Index 1 enables Search with the keyword box
        /// cleared and disabled, any later index enables both, and -1 clears and disables both.
        /// </summary>
        private void lcgFilter_CmbBoxSelectedIndexChanged()
        {
            try
            {
                lcgServiceId.ComboBoxSelectedIndex = 0;
                lcgRateTypeId.ComboBoxSelectedIndex = 0;
                lcgIsActive.ComboBoxSelectedIndex = 0;
                switch (lcgFilter.ComboBoxSelectedIndex)
                {
                    case -1:
                        ltgFor.TextBoxText = "";
                        ltgFor.TextBoxEnabled = false;
                        btnSearch.Enabled = false;
                        break;
                    case 0:
                        ltgFor.TextBoxText = "";
                        ltgFor.TextBoxEnabled = false;
                        btnSearch.Enabled = false;
                        // PopulateGrid ignores the -1 argument; the combo's value 3 is what
                        // selects ListRates(-1).
                        PopulateGrid(-1, "");
                        lcgServiceId.ComboBoxEnabled = false;
                        lcgRateTypeId.ComboBoxEnabled = false;
                        lcgIsActive.ComboBoxEnabled = false;
                        break;
                    case 1:
                        ltgFor.TextBoxText = "";
                        ltgFor.TextBoxEnabled = false;
                        btnSearch.Enabled = true;
                        break;
                    default:
                        ltgFor.TextBoxText = "";
                        ltgFor.TextBoxEnabled = true;
                        btnSearch.Enabled = true;
                        break;
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region function declared
        /// <summary>
        /// Fills the entity from grdRate in Add mode, moves its RateID into CloneRateID and clears
        /// the id, description, code and DateAltered, so OpenChild sees RateID 0 with the source id
        /// in CloneRateID. Example: a row with RateID 42 becomes RateID 0 and CloneRateID 42.
        /// </summary>
        private void btnCloneRate_Click(object sender, EventArgs e)
        {
            try
            {
                NordabexRate objRate = new NordabexRate();
                FormNordabexRate objFormRate = new FormNordabexRate();
                objRate.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                objFormRate.FormMode = objRate.FormMode.ToString();
                Formatter objFormatter = new Formatter();
                objFormatter.CloneGridToEntity(this.grdRate, objFormRate, objRate);
                objRate.CloneRateID = objRate.RateID;
                objRate.RateID = 0;
                objRate.Rate = null;
                objRate.RateCode = null;
                // new DateTime() is DateTime.MinValue.
                objRate.DateAltered = new DateTime();
                OpenChild(objRate);
                //Refresh grid
                PopulateGrid(intFilterVal, strForVal);
                ApplyAdvanceFilter();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Data), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Designer member variables

        /// <summary>
        /// Null until a header is clicked; while it is empty, rebinding applies no sort.
        /// </summary>
        private string CurrentSortMappingName;
        private ImageButton btnCloneRate;
        private ListSortDirection CurrentSortDirection;
        /// <summary>
        /// Host for the help link control, created and placed in Load.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost _externalLinkHelper;

        #endregion



    }
}
