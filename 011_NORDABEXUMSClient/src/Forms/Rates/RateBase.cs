/*
 * Base form for editing a rate for one company. PopulateCombos fetches that company's lookup
 * tables from the rates service in one PrepopulateRateBase call and binds them to the combos. It
 * also reads the company's calculation flags into objCompanyDetails and enables or disables each
 * fee and tax control from those flags. The bill period combo supplies the minimum, maximum and
 * average days that ValidateRateData uses to check the optional override fields. The seasonal-rate
 * DataSet is held here and each of its rows carries a Mode value that the checkbox handler
 * rewrites. PopulateCombos has to run first: it sets intCompanyID, which the quick-add buttons use
 * when they refetch, and it clears blnComboLoading, which lets combo changes mark the form as
 * edited.
 */
#region Using Directives
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace NORDABEX.UMS.Client.Forms.Rates
{
    using Common = NORDABEX.UMS.Client.Common;
    using RateType = NORDABEX.UMS.Client.Utils.Enumerations.RateType;
    /// <summary>
    /// Represent the RateBase class
    /// </summary>
    public partial class RateBase : NordabexForm
    {
        #region "Private variables "
        /// <summary>
        /// Declared here rather than with the designer fields, but InitializeComponent creates it.
        /// It starts hidden and disabled.
        /// </summary>
        private NordabexButtonBase btnDefineSeason;
        /// <summary>
        /// Stays null until GetCompanyDetails runs inside PopulateCombos. EnableDisableCombos reads
        /// it, and CompanyTaxAndFees exposes it to callers.
        /// </summary>
        private CompanyDetails objCompanyDetails;
        protected NordabexCheckBox chkSeasonalRate;
        /// <summary>
        /// Starts true and becomes false only after PopulateCombos finishes without an exception.
        /// Until then RateBaseComboBoxSelectedIndexChanged ignores every selection change, so
        /// binding the lists does not count as an edit.
        /// </summary>
        private bool blnComboLoading = true;
        /// <summary>
        /// Parsed from the companyid passed to PopulateCombos. The quick-add handlers reuse it to
        /// refetch the lookup tables, and it stays 0 if PopulateCombos was never called or failed
        /// before this assignment.
        /// </summary>
        private int intCompanyID;
        /// <summary>
        /// MedianDays of the selected bill period. It is the upper bound for the overridden minimum
        /// days and the lower bound for the overridden maximum days in ValidateRateData.
        /// </summary>
        private int intAverageDays;
        /// <summary>
        /// A new instance is created on each ValidateRateData call, so earlier results do not carry
        /// over.
        /// </summary>
        private Validator objValidator;
        /// <summary>
        /// Starts as an empty DataSet with no tables, so the getter and the checkbox handler find
        /// zero tables rather than null until a value is assigned.
        /// </summary>
        private DataSet dsSeasonalRate = new DataSet();
        #endregion

        #region "Public Properties"
        /// <summary>
        /// Gets or sets the seasonal rate.
        /// </summary>
        /// <value>
        /// The seasonal rate.
        /// </value>
        public DataSet SeasonalRate
        {
            // The getter renames the first table on every read, so callers always receive a table
            // named SeasonalRate, whatever name it had when it was assigned.
            get
            {
                // A null or table-less DataSet is returned unchanged.
                if (dsSeasonalRate != null && dsSeasonalRate.Tables.Count > 0)
                    dsSeasonalRate.Tables[0].TableName = "SeasonalRate";
                return dsSeasonalRate;
            }
            // Assigning a DataSet with at least one row adds the Mode column and then checks the
            // checkbox. Any other value, including null, unchecks it.
            set
            {
                dsSeasonalRate = value;
                if (dsSeasonalRate != null && dsSeasonalRate.Tables.Count > 0 && dsSeasonalRate.Tables[0].Rows.Count > 0)
                {
                    // This has to come before setting Checked, because a change to Checked runs
                    // chkSeasonalRate_CheckedChanged, which writes Mode only when the column
                    // already exists.
                    CreateDefaultSeasonalColumns();
                    chkSeasonalRate.Checked = true;
                }
                else
                {
                    // If the checkbox was already unchecked, no CheckedChanged event fires and the
                    // button keeps its current visibility.
                    chkSeasonalRate.Checked = false;
                }
            }
        }

        /// <summary>
        /// This method is used to create the seasonal columns with default values
        /// </summary>
        private void CreateDefaultSeasonalColumns()
        {
            // Runs only once per table. If Mode already exists, the values in the rows are kept,
            // so flags set by chkSeasonalRate_CheckedChanged survive a later reassignment.
            if (!dsSeasonalRate.Tables[0].Columns.Contains("Mode"))
            {
                dsSeasonalRate.Tables[0].Columns.Add("Mode", typeof(int));
                // The default applies only to rows added after this point. Rows that already exist
                // get their value from the loop below.
                dsSeasonalRate.Tables[0].Columns["Mode"].DefaultValue = 1;

                //// set already created rows as an edit=2
                foreach (DataRow drSRate in dsSeasonalRate.Tables[0].Rows)
                {
                    drSRate["Mode"] = (int)UpdateMode.Edit; // all rows are added with Update mode add =1 so make it edit (=2) 
                }
            }
        }

        /// <summary>
        /// Gets the company tax and fees.
        /// </summary>
        /// <value>
        /// The company tax and fees.
        /// </value>
        public CompanyDetails CompanyTaxAndFees
        {
            get { return objCompanyDetails; }
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// Initializes a new instance of the <see cref="RateBase" /> class.
        /// </summary>
        public RateBase()
        {
            // Must run first, because every later call in the constructor uses controls that
            // InitializeComponent creates.
            InitializeComponent();
            DisplayTextInUpperCase();
            // Hooks the eleven fee and tax combos to the change tracker. Bill period, service and
            // rate type are not part of that set.
            InitializeComboBoxEventHandlers();
            // Uses the button group's own cancel button as the form's CancelButton, so pressing
            // Escape triggers it just like clicking Cancel.
            CancelButton = ocgRateBase.NordabexCancelBtn;
        }
        #endregion


        #region "General Methods"
        /// <summary>
        /// Cancel button function.
        /// </summary>
        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            // Closing directly skips validation and any save step.
            Close();
        }

        /// <summary>
        /// This method is used to populate the combo box with values from the database.
        /// </summary>
        /// <param name="companyid">The CompanyID.</param>
        protected void PopulateCombos(string companyid)
        {
            try
            {
                // A single service call returns every lookup table for the company, and the code
                // reads each one by name. A non-numeric companyid makes int.Parse throw a
                // FormatException, which the generic catch below shows.
                DataSet dsParentRecord = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRatesUtils, DataSet>(objRatesUtils => { return objRatesUtils.PrepopulateRateBase(int.Parse(companyid)); });

                intCompanyID = int.Parse(companyid);

                // The discount list gets its own blank entry instead of AddBlankRow: a row with
                // DiscountID 0 and a single-space code is inserted at position 0.
                DataTable dtblDiscount = dsParentRecord.Tables["Discount"];
                DataRow rowDis = dtblDiscount.NewRow();
                rowDis["DiscountID"] = 0;
                rowDis["DiscountCode"] = " ";
                dtblDiscount.Rows.InsertAt(rowDis, 0);
                // Commits the inserted blank row so the table holds no pending insert before it is
                // copied.
                dtblDiscount.AcceptChanges();

                // The combo receives a copy, so later changes to the fetched table do not reach
                // the combo's data.
                lcgDiscountID.Bind(dtblDiscount.Copy(), "DiscountCode", "DiscountID", "Discount");
                // Index -1 leaves nothing selected even though the blank row sits at position 0.
                lcgDiscountID.ComboBoxSelectedIndex = -1;

                DataTable dtblPenalty = dsParentRecord.Tables["Penalty"];
                // AddBlankRow is set before Bind, so the blank entry is in place when this and
                // each of the following SLIP and tax lists are bound.
                lcgPenaltyCode.AddBlankRow = true;
                lcgPenaltyCode.Bind(dtblPenalty.Copy(), "SLIPCode", "SLIPCodeID", "Slip");
                lcgPenaltyCode.ComboBoxSelectedIndex = -1;

                DataTable dtblInterestCode = dsParentRecord.Tables["InterestCode"];
                lcgInterestCode.AddBlankRow = true;
                lcgInterestCode.Bind(dtblInterestCode.Copy(), "SLIPCode", "SLIPCodeID", "Slip");
                lcgInterestCode.ComboBoxSelectedIndex = -1;

                DataTable dtblLien = dsParentRecord.Tables["Lien"];
                lcgLienCode.AddBlankRow = true;
                lcgLienCode.Bind(dtblLien.Copy(), "SLIPCode", "SLIPCodeID", "Slip");
                lcgLienCode.ComboBoxSelectedIndex = -1;

                DataTable dtblShutOff = dsParentRecord.Tables["Shutoff"];
                lcgShutoffCode.AddBlankRow = true;
                lcgShutoffCode.Bind(dtblShutOff.Copy(), "SLIPCode", "SLIPCodeID", "Slip");
                lcgShutoffCode.ComboBoxSelectedIndex = -1;

                DataTable dtblCity = dsParentRecord.Tables["City"];
                lcgCity.AddBlankRow = true;
                // The tax combos bind the fetched table itself rather than a copy, unlike the fee
                // combos above.
                lcgCity.Bind(dtblCity, "TaxCode", "TaxID", "Tax");
                lcgCity.ComboBoxSelectedIndex = -1;

                DataTable dtblFederal = dsParentRecord.Tables["Federal"];
                lcgFederal.AddBlankRow = true;
                lcgFederal.Bind(dtblFederal, "TaxCode", "TaxID", "Tax");
                lcgFederal.ComboBoxSelectedIndex = -1;

                DataTable dtblCounty = dsParentRecord.Tables["County"];
                lcgCounty.AddBlankRow = true;
                lcgCounty.Bind(dtblCounty, "TaxCode", "TaxID", "Tax");
                lcgCounty.ComboBoxSelectedIndex = -1;

                DataTable dtblState = dsParentRecord.Tables["State"];
                lcgState.AddBlankRow = true;
                lcgState.Bind(dtblState, "TaxCode", "TaxID", "Tax");
                lcgState.ComboBoxSelectedIndex = -1;

                DataTable dtblOther = dsParentRecord.Tables["Other"];
                lcgOther.AddBlankRow = true;
                lcgOther.Bind(dtblOther, "TaxCode", "TaxID", "Tax");
                lcgOther.ComboBoxSelectedIndex = -1;

                lcgServiceID.ComboBoxDisplayMember = "Service";
                lcgServiceID.ComboBoxValueMember = "ServiceID";
                // Service and rate type bind the table's DefaultView directly instead of going
                // through Bind.
                lcgServiceID.ComboBoxDataSource = dsParentRecord.Tables["Service"].DefaultView;
                lcgServiceID.ComboBoxSelectedIndex = -1;

                lcgRateTypeID.ComboBoxDisplayMember = "RateType";
                lcgRateTypeID.ComboBoxValueMember = "RateTypeID";

                lcgRateTypeID.ComboBoxDataSource = dsParentRecord.Tables["RateType"].DefaultView;
                lcgRateTypeID.ComboBoxSelectedIndex = -1;

                DataTable dtblBillPeriod = dsParentRecord.Tables["BillPeriod"];
                lcgBillPeriodID.ComboBoxDisplayMember = "BillPeriod";
                lcgBillPeriodID.ComboBoxValueMember = "BillPeriodID";
                // The bill period combo gets a copy. The default row below is still read from the
                // original table, which has the same row order.
                lcgBillPeriodID.ComboBoxDataSource = dtblBillPeriod.Copy();
                // The third bill period is the default; with fewer periods the last one is used.
                int intDefaultIndex = Math.Min(2, dtblBillPeriod.Rows.Count - 1);
                // Worked example: with 5 periods index 2 is selected, with 2 periods index 1, and
                // with none index -1, which leaves the combo empty.
                lcgBillPeriodID.ComboBoxSelectedIndex = intDefaultIndex;

                // Must read the same row as the default selection above, because the day-range
                // checks use intAverageDays. With no periods the average stays 0.
                intAverageDays = intDefaultIndex >= 0 ? Convert.ToInt32(dtblBillPeriod.Rows[intDefaultIndex]["MedianDays"]) : 0;
                // Attached only after the default selection, so setting it does not overwrite
                // the day fields through the handler.
                lcgBillPeriodID.CmbBoxSelectedIndexChanged += new CmbBoxSelectedIndexChangedHandler(lcgBillPeriodID_CmbBoxSelectedIndexChanged);
                // The three labels bind to the same object the combo reports as its data source.
                // In WinForms they therefore share one position, and each label shows the selected
                // period's value without any handler code.
                this.lblMaxDays.DataBindings.Add("Text", lcgBillPeriodID.ComboBoxDataSource, "MaxDays");
                this.lblMinDays.DataBindings.Add("Text", lcgBillPeriodID.ComboBoxDataSource, "MinDays");
                this.lblMedianDays.DataBindings.Add("Text", lcgBillPeriodID.ComboBoxDataSource, "MedianDays");
                // Seeds the override fields with the default period's days, read from the bound
                // labels. Later bill period changes update them through
                // lcgBillPeriodID_CmbBoxSelectedIndexChanged.
                ltgRateMaxDays.TextBoxText = lblMaxDays.Text;
                ltgRateMinDays.TextBoxText = lblMinDays.Text;

                DataTable dbSurCharge = dsParentRecord.Tables["SurCharge"];
                // PopulateSurCharge inserts its blank row into this fetched table before binding a
                // copy of it.
                PopulateSurCharge(dbSurCharge);

                // Only the first row of the Company table is read.
                GetCompanyDetails(dsParentRecord.Tables["Company"]);

                // Must come after GetCompanyDetails, because every enable decision reads
                // objCompanyDetails.
                EnableDisableCombos();

                // Any exception above jumps past this line, so blnComboLoading stays true and user
                // combo changes never enable OK.
                blnComboLoading = false;
            }
            catch (FacadeException ax)
            {
                // Service-layer failures show their own message. Every other exception is
                // converted by CustomMessage.Get using ErrorType.UI.
                MessageBox.Show(this, ax.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Penalty interest shutoff.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void PenaltyInterestShutoff(object sender, EventArgs e)
        {
            try
            {
                // The slip type passed to the edit dialog is chosen by which button raised the
                // event: interest 2, penalty 1, shutoff 4. Any other sender leaves it at 0.
                int intSlipType = 0;
                if (sender == btnInterest)
                {
                    intSlipType = 2;
                }
                else if (sender == btnPenalty)
                {
                    intSlipType = 1;
                }
                else if (sender == btnShutoff)
                {
                    intSlipType = 4;
                }

                // The using block disposes the dialog after it closes, on both the OK path and the
                // cancel path.
                using (EditPenaltyInterestShutoffCode frmEdit = new EditPenaltyInterestShutoffCode())
                {
                    frmEdit.StartPosition = FormStartPosition.CenterParent;

                    frmEdit.SlipType = intSlipType;
                    frmEdit.FormID = this.FormID;
                    // The dialog always opens in add mode. These buttons create a new code and do
                    // not edit the one currently selected.
                    frmEdit.FormMode = (int)Mode.AddNew;

                    // The lists are refetched only when the dialog returns OK. Any other result
                    // leaves the combo and its selection as they were.
                    if (frmEdit.ShowDialog(this) == DialogResult.OK)
                    {
                        // All lookup tables are fetched again for intCompanyID, but only the combo
                        // that belongs to the clicked button is rebound.
                        DataSet dsParentRecord = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRatesUtils, DataSet>(objRatesUtils => { return objRatesUtils.PrepopulateRateBase(intCompanyID); });

                        if (sender == btnPenalty)
                        {
                            DataTable dtblPenalty = dsParentRecord.Tables["Penalty"];
                            lcgPenaltyCode.Bind(dtblPenalty.Copy(), "SLIPCode", "SLIPCodeID");
                            if (dtblPenalty.Rows.Count > 0)
                            {
                                // The highest SLIPCodeID in the refreshed table is selected. With
                                // IDs 3, 7 and 12, value 12 is chosen.
                                object objMaxTypeID = dtblPenalty.Compute("Max(SLIPCodeID)", string.Empty);
                                // Focus is set before the value.
                                // RateBaseComboBoxSelectedIndexChanged counts a change as an edit
                                // only while the combo is focused.
                                lcgPenaltyCode.Focus();
                                lcgPenaltyCode.ComboBoxSelectedValue = Convert.ToInt32(objMaxTypeID);
                            }
                        }
                        else if (sender == btnInterest)
                        {
                            DataTable dtblInterestCode = dsParentRecord.Tables["InterestCode"];
                            lcgInterestCode.Bind(dtblInterestCode.Copy(), "SLIPCode", "SLIPCodeID");
                            if (dtblInterestCode.Rows.Count > 0)
                            {
                                object objMaxTypeID = dtblInterestCode.Compute("Max(SLIPCodeID)", string.Empty);
                                lcgInterestCode.Focus();
                                lcgInterestCode.ComboBoxSelectedValue = Convert.ToInt32(objMaxTypeID);
                            }
                        }
                        else if (sender == btnShutoff)
                        {
                            DataTable dtblShutOff = dsParentRecord.Tables["Shutoff"];
                            lcgShutoffCode.Bind(dtblShutOff.Copy(), "SLIPCode", "SLIPCodeID");
                            if (dtblShutOff.Rows.Count > 0)
                            {
                                object objMaxTypeID = dtblShutOff.Compute("Max(SLIPCodeID)", string.Empty);
                                lcgShutoffCode.Focus();
                                lcgShutoffCode.ComboBoxSelectedValue = Convert.ToInt32(objMaxTypeID);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch shows the raw exception message without
                // going through CustomMessage.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Discount LookUp
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void DiscountLookUp(object sender, EventArgs e)
        {
            try
            {
                // Follows the same pattern as PenaltyInterestShutoff, but for discount codes, and
                // no form ID or type is passed to the dialog.
                using (EditDiscountCode frmEdit = new EditDiscountCode())
                {
                    frmEdit.StartPosition = FormStartPosition.CenterParent;

                    frmEdit.FormMode = (int)Mode.AddNew;

                    if (frmEdit.ShowDialog(this) == DialogResult.OK)
                    {
                        DataSet dsParentRecord = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRatesUtils, DataSet>(objRatesUtils => { return objRatesUtils.PrepopulateRateBase(intCompanyID); });

                        DataTable dtblDiscount = dsParentRecord.Tables["Discount"];
                        lcgDiscountID.Bind(dtblDiscount.Copy(), "DiscountCode", "DiscountID");
                        if (dtblDiscount.Rows.Count > 0)
                        {
                            // The highest DiscountID becomes the selection. With IDs 1, 4 and 9,
                            // value 9 is chosen.
                            object objMaxTypeID = dtblDiscount.Compute("Max(DiscountID)", string.Empty);
                            lcgDiscountID.Focus();
                            lcgDiscountID.ComboBoxSelectedValue = Convert.ToInt32(objMaxTypeID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lien LookUp
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void LienLookUp(object sender, EventArgs e)
        {
            try
            {
                // Same add-then-refresh pattern for lien codes. Here the refetched table is bound
                // directly, not a copy.
                using (EditLienCode frmEdit = new EditLienCode())
                {
                    frmEdit.StartPosition = FormStartPosition.CenterParent;

                    frmEdit.FormMode = (int)Mode.AddNew;

                    if (frmEdit.ShowDialog(this) == DialogResult.OK)
                    {
                        DataSet dsParentRecord = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRatesUtils, DataSet>(objRatesUtils => { return objRatesUtils.PrepopulateRateBase(intCompanyID); });

                        DataTable dtblLien = dsParentRecord.Tables["Lien"];
                        lcgLienCode.Bind(dtblLien, "SLIPCode", "SLIPCodeID");
                        if (dtblLien.Rows.Count > 0)
                        {
                            // Selects the highest SLIPCodeID among the refreshed lien codes.
                            object objMaxTypeID = dtblLien.Compute("Max(SLIPCodeID)", string.Empty);
                            lcgLienCode.Focus();
                            lcgLienCode.ComboBoxSelectedValue = Convert.ToInt32(objMaxTypeID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method is used to populate the surcharge combo
        /// </summary>
        /// <param name="dbSurCharge">
        /// Data Table from Database
        /// </param>
        public void PopulateSurCharge(DataTable dbSurCharge)
        {
            try
            {
                // Changes the caller's table. A row with RateID 0 and a single-space RateCode is
                // inserted at position 0 to serve as the empty choice.
                DataRow rowDis = dbSurCharge.NewRow();
                rowDis["RateID"] = 0;
                rowDis["RateCode"] = " ";
                dbSurCharge.Rows.InsertAt(rowDis, 0);
                // Marks the inserted row as unchanged before the table is copied.
                dbSurCharge.AcceptChanges();

                lcgSurchargeID.ComboBoxDisplayMember = "RateCode";
                lcgSurchargeID.ComboBoxValueMember = "RateID";
                // The combo gets a copy. Later edits to dbSurCharge do not alter the bound list,
                // but the blank row stays in dbSurCharge.
                lcgSurchargeID.ComboBoxDataSource = dbSurCharge.Copy();
                // Leaves nothing selected, so no surcharge is chosen by default.
                lcgSurchargeID.ComboBoxSelectedIndex = -1;
            }
            catch (FacadeException ax)
            {
                MessageBox.Show(this, ax.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// General Tax Codes Look-Up
        /// </summary>
        /// <param name="sender">A <see cref="System.Object" /> that contains the event data.</param>
        /// <param name="e">An <see cref="System.EventArgs" /> that contains the event data.</param>
        protected void TaxCodesLookUp(object sender, EventArgs e)
        {
            try
            {
                // Creating the dialog before choosing the tax type is fine, because the type is
                // only passed to the dialog just before it is shown.
                using (EditTaxCode frmEdit = new EditTaxCode())
                {
                    // Tax type per button: city 4, federal 1, county 3, state 2, other 5. An
                    // unrecognised sender sends 0.
                    int intTaxType = 0;
                    if (sender == btnCityTx)
                    {
                        intTaxType = 4;
                    }
                    else if (sender == btnFedTX)
                    {
                        intTaxType = 1;
                    }
                    else if (sender == btnCountyTx)
                    {
                        intTaxType = 3;
                    }
                    else if (sender == btnStateTx)
                    {
                        intTaxType = 2;
                    }
                    else if (sender == btnOtherTX)
                    {
                        intTaxType = 5;
                    }

                    frmEdit.StartPosition = FormStartPosition.CenterParent;
                    frmEdit.FormMode = (int)Mode.AddNew;
                    frmEdit.FormID = this.FormID;
                    frmEdit.TaxType = intTaxType;

                    // The dialog result is not checked here. The decision to refresh rests only on
                    // intTaxID, which the check below reads.
                    frmEdit.ShowDialog(this);

                    // A zero intTaxID means no tax code was saved (by OK or by Save), so the list
                    // and the user's tax choice are left alone.
                    if (frmEdit.intTaxID == 0)
                    {
                        return;
                    }

                    // Reached only after a tax code was saved. All lookup tables are refetched for
                    // intCompanyID.
                    DataSet dsParentRecord = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRatesUtils, DataSet>(objRatesUtils => { return objRatesUtils.PrepopulateRateBase(intCompanyID); });

                    if (sender == btnCityTx)
                    {
                        DataTable dtblCity = dsParentRecord.Tables["City"];
                        lcgCity.Bind(dtblCity, "TaxCode", "TaxID", "Tax");
                        lcgCity.Focus();
                        // Unlike the fee lookups, the selection is the ID returned by the dialog,
                        // not the highest ID in the table.
                        lcgCity.ComboBoxSelectedValue = frmEdit.intTaxID;
                    }
                    else if (sender == btnFedTX)
                    {
                        DataTable dtblFederal = dsParentRecord.Tables["Federal"];
                        lcgFederal.Bind(dtblFederal, "TaxCode", "TaxID", "Tax");
                        lcgFederal.Focus();
                        lcgFederal.ComboBoxSelectedValue = frmEdit.intTaxID;
                    }
                    else if (sender == btnCountyTx)
                    {
                        DataTable dtblCounty = dsParentRecord.Tables["County"];
                        lcgCounty.Bind(dtblCounty, "TaxCode", "TaxID", "Tax");
                        lcgCounty.Focus();
                        lcgCounty.ComboBoxSelectedValue = frmEdit.intTaxID;
                    }
                    else if (sender == btnStateTx)
                    {
                        DataTable dtblState = dsParentRecord.Tables["State"];
                        lcgState.Bind(dtblState, "TaxCode", "TaxID", "Tax");
                        lcgState.Focus();
                        lcgState.ComboBoxSelectedValue = frmEdit.intTaxID;
                    }
                    else if (sender == btnOtherTX)
                    {
                        DataTable dtblOther = dsParentRecord.Tables["Other"];
                        lcgOther.Bind(dtblOther, "TaxCode", "TaxID", "Tax");
                        lcgOther.Focus();
                        lcgOther.ComboBoxSelectedValue = frmEdit.intTaxID;
                    }
                }

            }
            catch (FacadeException ax)
            {
                MessageBox.Show(this, ax.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Gets the company details.
        /// </summary>
        /// <param name="dbCompCofig">Company Table</param>
        private void GetCompanyDetails(DataTable dbCompCofig)
        {
            try
            {
                // A new object replaces the old one before any flag is read. If a read fails, the
                // flags that were not yet read keep their default values and EnableDisableCombos
                // still uses this object.
                objCompanyDetails = new CompanyDetails();
                // Each flag comes from row 0. An empty table throws on the first access, and a
                // DBNull flag makes Convert.ToBoolean throw. Both cases are caught and shown
                // below.
                objCompanyDetails.WillCalcCityTax = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcCityTax"]);
                objCompanyDetails.WillCalcCountyTax = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcCountyTax"]);
                objCompanyDetails.WillCalcDiscount = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcDiscount"]);
                objCompanyDetails.WillCalcFedTax = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcFedTax"]);
                objCompanyDetails.WillCalcInterest = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcInterest"]);
                objCompanyDetails.WillCalcInterestDaily = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcInterestDaily"]);
                objCompanyDetails.WillCalcLien = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcLien"]);
                objCompanyDetails.WillCalcOtherTax = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcOtherTax"]);
                objCompanyDetails.WillCalcPenalty = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcPenalty"]);
                objCompanyDetails.WillCalcShutOff = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcShutOff"]);
                objCompanyDetails.WillCalcStateTax = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcStateTax"]);
                objCompanyDetails.WillCalcSurcharge = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcSurcharge"]);
                objCompanyDetails.WillCalcSupplimental = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcSupplimental"]);
            }
            catch (FacadeException ax)
            {
                MessageBox.Show(this, ax.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method is used to determine the visibility of seasonal rate button
        /// </summary>
        private void SetDefineSeasonalRateVisibility()
        {
            // The button is enabled here but stays hidden. Only chkSeasonalRate_CheckedChanged
            // makes it visible.
            btnDefineSeason.Enabled = true;
            // Both seasonal controls are hidden first, so switching to an excluded rate type
            // removes them from view.
            chkSeasonalRate.Visible = false;
            btnDefineSeason.Visible = false;
            // The selected value is cast straight to RateType. The only caller checks SelectedItem
            // for null first, since a null value would fail the cast.
            if (
                ((RateType)this.lcgRateTypeID.ComboBoxSelectedValue != RateType.Penalty)
                && ((RateType)this.lcgRateTypeID.ComboBoxSelectedValue != RateType.Interest)
                && ((RateType)this.lcgRateTypeID.ComboBoxSelectedValue != RateType.Lien)
                && ((RateType)this.lcgRateTypeID.ComboBoxSelectedValue != RateType.Shutoff)
                )
            {
                // The seasonal checkbox is offered only for rate types other than penalty,
                // interest, lien and shutoff.
                chkSeasonalRate.Visible = true;
            }
        }

        /// <summary>
        /// This method is used to enable or disable the combo box viz city, county, fedtax, statetax and other
        /// </summary>
        private void EnableDisableCombos()
        {
            try
            {
                // Each combo and its quick-add button are enabled only when the company calculates
                // that item and the form is not view-only.
                lcgCity.ComboBoxEnabled = objCompanyDetails.WillCalcCityTax && !IsViewOnly();
                btnCityTx.Enabled = objCompanyDetails.WillCalcCityTax && !IsViewOnly();

                lcgCounty.ComboBoxEnabled = objCompanyDetails.WillCalcCountyTax && !IsViewOnly();
                btnCountyTx.Enabled = objCompanyDetails.WillCalcCountyTax && !IsViewOnly();

                lcgDiscountID.ComboBoxEnabled = objCompanyDetails.WillCalcDiscount && !IsViewOnly();
                btnDiscount.Enabled = objCompanyDetails.WillCalcDiscount && !IsViewOnly();

                lcgFederal.ComboBoxEnabled = objCompanyDetails.WillCalcFedTax && !IsViewOnly();
                btnFedTX.Enabled = objCompanyDetails.WillCalcFedTax && !IsViewOnly();

                lcgInterestCode.ComboBoxEnabled = objCompanyDetails.WillCalcInterest && !IsViewOnly();
                btnInterest.Enabled = objCompanyDetails.WillCalcInterest && !IsViewOnly();

                lcgLienCode.ComboBoxEnabled = objCompanyDetails.WillCalcLien && !IsViewOnly();
                btnLien.Enabled = objCompanyDetails.WillCalcLien && !IsViewOnly();

                lcgOther.ComboBoxEnabled = objCompanyDetails.WillCalcOtherTax && !IsViewOnly();
                btnOtherTX.Enabled = objCompanyDetails.WillCalcOtherTax && !IsViewOnly();

                lcgPenaltyCode.ComboBoxEnabled = objCompanyDetails.WillCalcPenalty && !IsViewOnly();
                btnPenalty.Enabled = objCompanyDetails.WillCalcPenalty && !IsViewOnly();

                lcgShutoffCode.ComboBoxEnabled = objCompanyDetails.WillCalcShutOff && !IsViewOnly();
                btnShutoff.Enabled = objCompanyDetails.WillCalcShutOff && !IsViewOnly();

                lcgState.ComboBoxEnabled = objCompanyDetails.WillCalcStateTax && !IsViewOnly();
                btnStateTx.Enabled = objCompanyDetails.WillCalcStateTax && !IsViewOnly();

                // Surcharge has no quick-add button, so only its combo is switched.
                lcgSurchargeID.ComboBoxEnabled = objCompanyDetails.WillCalcSurcharge && !IsViewOnly();
            }
            catch (FacadeException ax)
            {
                MessageBox.Show(this, ax.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines whether this instance is view only.
        /// </summary>
        /// <returns>
        /// True if this instance is view only.
        /// </returns>
        private bool IsViewOnly()
        {
            // Counts as view-only only when FormMode is ViewOnly and the base class does not
            // report add mode. In add mode the fields stay editable even if FormMode says
            // ViewOnly.
            return ((this.FormMode == (int)Mode.ViewOnly) && ((int)base.CheckFormMode() != (int)Mode.AddNew));
        }

        /// <summary>
        /// Event fires for combo changes
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RateBaseComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made while PopulateCombos is still loading are ignored, so initial binding
            // never enables OK.
            if (!blnComboLoading)
            {
                // Only a change in the focused combo counts as a user edit. Code that sets a value
                // on an unfocused combo leaves the form unmarked.
                if (((ComboBox)sender).Focused)
                {
                    ocgRateBase.OKBtnEnabled = true;
                    // blnTextChanged is the edit flag that this form shares with its base class.
                    blnTextChanged = true;
                }
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkIsOverrideBillPeriod control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void chkIsOverrideBillPeriod_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box shows both override fields and turns validation on for them. Both
            // fields start out hidden and not validating.
            if (chkIsOverrideBillPeriod.Checked)
            {
                ltgRateMaxDays.Visible = true;
                ltgRateMinDays.Visible = true;

                ltgRateMaxDays.CausesValidation = true;
                ltgRateMinDays.CausesValidation = true;

                // Each time the box is checked, the fields are reset to the current bill period's
                // label values, which replaces anything typed earlier.
                ltgRateMaxDays.TextBoxText = lblMaxDays.Text;
                ltgRateMinDays.TextBoxText = lblMinDays.Text;

            }
            else
            {
                // Unchecking only hides the fields. Their text and their CausesValidation setting
                // stay as they were.
                ltgRateMaxDays.Visible = false;
                ltgRateMinDays.Visible = false;
            }
        }

        /// <summary>
        /// Validates hte rate data
        /// </summary>
        /// <returns>
        /// Validation status
        /// </returns>
        protected bool ValidateRateData()
        {

            // Errors on the three controls this method checks are cleared first, so a message from
            // an earlier run is not left showing.
            bool blnIsValid = true;
            eprBase.SetError(ltgRateMaxDays, "");
            eprBase.SetError(ltgRateMinDays, "");
            eprBase.SetError(btnDefineSeason, "");

            objValidator = new Validator(eprBase);
            // The day ranges are checked only when the override box is ticked, because the fields
            // are hidden otherwise.
            if (chkIsOverrideBillPeriod.Checked)
            {
                objValidator.IsValid(ltgRateMaxDays, ValidMethods.IsWholeNumber);
                objValidator.IsValid(ltgRateMinDays, ValidMethods.IsWholeNumber);

                // The minimum must lie between 1 and the average days. With an average of 30, a
                // minimum of 45 fails.
                objValidator.IsValid(ltgRateMinDays, "1", intAverageDays.ToString(), ValidMethods.IsNumberBetween);

                // The maximum must lie between the average days and 545. With an average of 30, a
                // maximum of 20 fails.
                objValidator.IsValid(ltgRateMaxDays, intAverageDays.ToString(), "545", ValidMethods.IsNumberBetween);
            }
            if (chkSeasonalRate.Checked == true)
            {
                // A ticked seasonal box with no rows fails, whether dsSeasonalRate is null, has no
                // tables or has an empty first table.
                if (dsSeasonalRate == null || dsSeasonalRate.Tables.Count == 0 || dsSeasonalRate.Tables[0].Rows.Count == 0)
                {
                    eprBase.SetError(btnDefineSeason, Globalization.GetMessage(ClientExceptionName.SeasonalRateIsNotDefined));
                    blnIsValid = false;
                }
            }
            // The form is valid only if both the validator's checks and the seasonal check passed.
            return objValidator.ValidationStatus & blnIsValid;
        }

        /// <summary>
        /// Bill Period Combo box selected index changed
        /// </summary>
        private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
        {
            // Does nothing when no period is selected, so the previous average and day values
            // stay.
            if (lcgBillPeriodID.ComboBoxSelectedItem != null)
            {
                //Find select row
                DataRowView rowSelected = (DataRowView)lcgBillPeriodID.ComboBoxSelectedItem;
                // For a DataTable source each item is a DataRowView, so the column can be read by
                // name. The new median immediately changes the bounds ValidateRateData uses.
                intAverageDays = Convert.ToInt32(rowSelected["MedianDays"]);
                // Overwrites the override fields even when the user has already typed values into
                // them.
                ltgRateMaxDays.TextBoxText = rowSelected["MaxDays"].ToString();
                ltgRateMinDays.TextBoxText = rowSelected["MinDays"].ToString();
            }
        }

        /// <summary>
        /// Rate Type Combo-box selected index changed.
        /// </summary>
        private void lcgRateTypeID_CmbBoxSelectedIndexChanged()
        {
            try
            {
                // The null check keeps SetDefineSeasonalRateVisibility from casting an empty
                // selection.
                if (this.lcgRateTypeID.ComboBoxSelectedItem != null)
                {
                    SetDefineSeasonalRateVisibility();
                }
            }
            catch (FacadeException ax)
            {
                MessageBox.Show(this, ax.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Displays the text in upper case.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            // Only the rate code box is forced to upper case, and only when the global setting
            // asks for it. Otherwise it keeps the designer's normal casing.
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgRateCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDefineSeason control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnDefineSeason_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is disposed explicitly after ShowDialog returns, not through a using
                // block.
                SeasonalRateOptions seasonalRateOptionsForm = new SeasonalRateOptions();
                seasonalRateOptionsForm.FormMode = (int)Mode.Edit;

                // Reading SeasonalRate also renames the first table to SeasonalRate before the
                // dialog receives it.
                seasonalRateOptionsForm.SeasonalRateDataSource = SeasonalRate;
                // Add mode is chosen only when the property is null. An empty DataSet still opens
                // the dialog in edit mode.
                if (SeasonalRate == null)
                {
                    seasonalRateOptionsForm.FormMode = (int)Mode.AddNew;
                }
                seasonalRateOptionsForm.RateType = (RateType)this.lcgRateTypeID.ComboBoxSelectedValue;
                seasonalRateOptionsForm.FormID = (int)UMSWindows.EditSeasonalRate;
                seasonalRateOptionsForm.ShowDialog();
                if (seasonalRateOptionsForm.DialogResult == DialogResult.OK)
                {
                    // Assigning through the setter adds the Mode column and sets the checkbox from
                    // whether the returned data has rows.
                    SeasonalRate = seasonalRateOptionsForm.SeasonalRateDataSource;
                    // Accepting the dialog counts as an edit and enables OK.
                    this.ocgRateBase.OKBtnEnabled = true;
                    this.blnTextChanged = true;
                }
                seasonalRateOptionsForm.Dispose();
            }
            catch (FacadeException ax)
            {
                MessageBox.Show(this, ax.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkSeasonalRate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void chkSeasonalRate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The define button follows the checkbox. It appears only when the box is ticked.
                btnDefineSeason.Visible = chkSeasonalRate.Checked;

                // Only the first row is examined, and nothing further happens when there is no
                // data.
                if (SeasonalRate != null && SeasonalRate.Tables.Count > 0 && SeasonalRate.Tables[0].Rows.Count > 0)
                {
                    DataRow drSeasonalRate = SeasonalRate.Tables[0].Rows[0];
                    if (chkSeasonalRate.Checked)
                    {
                        // The ID is unboxed as int, so the column has to hold Int32 values. A row
                        // with a positive ID is marked Edit, and any other row is marked Add.
                        if (SeasonalRate.Tables[0].Columns.Contains("RateSeasonalID") &&
                            (drSeasonalRate["RateSeasonalID"] != null &&
                             drSeasonalRate["RateSeasonalID"] != DBNull.Value &&
                             ((int)drSeasonalRate["RateSeasonalID"] > 0)))
                        {
                            if (drSeasonalRate.Table.Columns.Contains("Mode"))
                            {
                                drSeasonalRate["Mode"] = (int)UpdateMode.Edit;
                            }
                        }
                        else
                        {
                            if (drSeasonalRate.Table.Columns.Contains("Mode"))
                            {
                                drSeasonalRate["Mode"] = (int)UpdateMode.Add;
                            }
                        }
                    }
                    else
                    {
                        // Unticking a row that has a positive RateSeasonalID marks it Remove, and
                        // the row stays in the DataSet.
                        if (drSeasonalRate.Table.Columns.Contains("Mode") &&
                            DataRecords.GetValue<int>(drSeasonalRate, "RateSeasonalID") > 0)
                        {
                            drSeasonalRate["Mode"] = (int)UpdateMode.Remove;
                        }
                        else
                        {
                            // A row without a positive ID is dropped by replacing the whole
                            // DataSet with an empty one. The setter then keeps the box unchecked
                            // without raising the event again.
                            this.SeasonalRate = new DataSet();
                        }
                    }
                }
            }
            catch (FacadeException ax)
            {
                MessageBox.Show(this, ax.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.UI), this.Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wires the inner combo of every fee and tax group to
        /// RateBaseComboBoxSelectedIndexChanged, so a user change in any of them enables OK and
        /// marks the form as edited.
        /// </summary>
        private void InitializeComboBoxEventHandlers()
        {
            lcgCity.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            this.lcgCounty.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            this.lcgDiscountID.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            this.lcgFederal.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            this.lcgInterestCode.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            this.lcgLienCode.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            this.lcgOther.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            this.lcgPenaltyCode.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            this.lcgShutoffCode.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            this.lcgState.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
            // Surcharge is wired here even though it has no quick-add button, which makes eleven
            // combos in total.
            this.lcgSurchargeID.NordabexCombo.SelectedIndexChanged += new EventHandler(RateBaseComboBoxSelectedIndexChanged);
        }

        #endregion
    }
}
