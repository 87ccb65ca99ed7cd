/*
 * Edits one seasonal-rate record held in a DataSet: start and end month and day, optional start
 * and end fee codes, an active flag and, for some rate types, off-season exception values.
 * PreLoadData fills the fee combos from the server and the month combos from a local 1–12 table.
 * Picking a month rebuilds the matching day combo through LoadValidMonthDays, so the day list fits
 * that month and an earlier day is clamped. FormLoad binds to a caller-supplied
 * SeasonalRateDataSource when it has rows, or builds a new source and exposes it through that
 * property. Save only stamps the current user into the first row.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    using FormModeState = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
    public partial class SeasonalRateOptions : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Class level variables

        /// <summary>
        /// Column names shared by the month and day tables; the day and month combos bind to them
        /// as display and value members.
        /// </summary>
        private const string COL_NAME = "Name";
        private const string COL_VALUE = "Value";
        /// <summary>
        /// Read by FormLoad to decide whether the off-season exceptions group is shown, so it has
        /// to be set before the form loads.
        /// </summary>
        private RateType enuRateType;


        /// <summary>
        /// Starts empty with no tables, so FormLoad takes the build branch unless a populated
        /// DataSet is assigned first.
        /// </summary>
        DataSet dsSeasonalRateOptions = new DataSet();

        #endregion

        #region Constructor

        public SeasonalRateOptions()
        {
            InitializeComponent();
        }

        #endregion
        #region Properties

        /// <summary>
        /// After FormLoad runs with no usable data, this is replaced by the base form's DataSource,
        /// so the edited record is read from here in both cases.
        /// </summary>
        public DataSet SeasonalRateDataSource
        {
            get
            {
                return dsSeasonalRateOptions;
            }
            set
            {
                dsSeasonalRateOptions = value;
            }
        }
        public RateType RateType
        {
            get
            {
                return enuRateType;
            }
            set
            {
                enuRateType = value;
            }
        }

        #endregion

        #region Base Form Overidden Methods

        /// <summary>
        /// Loads the fee list for the current company and the month list. The day combos are not
        /// bound here; they are filled when a month selection fires its change handler. On any
        /// error it shows a message and returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                DataTable dtFees = RemoteObjects.Invoke<IPropertyUtils, System.Data.DataTable>(objPropertyUtil => {
                    return objPropertyUtil.ListAssocMiscFeeCodeAmount(0, NORDABEXInit.CompanyID);
                });

                lcgStartFeeID.AddBlankRow = true;
                lcgEndFeeID.AddBlankRow = true;
                // Each fee combo gets its own copy of the table, so the two combos never share one
                // DataTable.
                lcgStartFeeID.Bind(dtFees.Copy(), "MiscCode", "MiscCodeID", "Misc");
                lcgEndFeeID.Bind(dtFees.Copy(), "MiscCode", "MiscCodeID", "Misc");

                DataTable dtMonths = this.GetMonths();
                lcgStartMonth.Bind(dtMonths, COL_NAME, COL_VALUE);
                // Despite its name this is a copy of the month table, giving the end-month combo a
                // table separate from the start-month combo.
                DataTable dtDays = dtMonths.Copy();
                lcgEndMonth.Bind(dtDays, COL_NAME, COL_VALUE);

                return true;
            }
            catch (FacadeException fex)
            {
                // Facade errors show their own message; all other exceptions are formatted through
                // CustomMessage.
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.SQL), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public override void FormLoad()
        {
            try
            {
                // Only these six rate types make the off-season exceptions group visible; the
                // designer hides it by default.
                if ((RateType == RateType.NordavikExpanded) || (RateType == RateType.PelvitroExpanded) ||
                    (RateType == RateType.NordavikRateFixedCharge) || (RateType == RateType.NordavikExpandedFixedCharge) ||
                    (RateType == RateType.PelvitroExpandedFixedCharge) || (RateType == RateType.PelvitroRateFixedCharge))
                {
                    grpSeasonExceptions.Visible = true;
                }

                // Existing data counts only if the first table has at least one row. Otherwise the
                // form defaults to active and builds a new "SeasonalRate" source.
                if (SeasonalRateDataSource != null && SeasonalRateDataSource.Tables.Count > 0
                    && SeasonalRateDataSource.Tables[0].Rows.Count > 0)
                {
                    DataMember = "SeasonalRate";
                    SetDataSource(SeasonalRateDataSource);
                    SetDataBindings();
                }
                else
                {
                    chkIsActive.Checked = true;
                    BuildDataSource("SeasonalRate");
                    SeasonalRateDataSource = (DataSet)DataSource;
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.SQL), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds an int UserAltered column when it is missing and sets row 0 to the current user ID.
        /// If the first table has no rows, the indexer throws; the catch shows a message and
        /// returns false.
        /// </summary>
        protected override bool Save()
        {
            try
            {                               
                DataTable dtbl = SeasonalRateDataSource.Tables[0];
                if (!dtbl.Columns.Contains("UserAltered"))
                {
                    dtbl.Columns.Add("UserAltered", typeof(int));
                }
                dtbl.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;


                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.SQL), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region Private Events

        /// <summary>
        /// Shared by both fee lookup buttons; sender tells which one was clicked. It opens a
        /// new-fee dialog and stops if the dialog is cancelled or the new fee is left inactive.
        /// Otherwise it reloads the fees and rebinds both combos. The clicked button's combo
        /// selects the highest MiscCodeID. The other combo keeps its selection: -1 if it was null,
        /// 0 if TryParse fails. Example: start button, fee IDs 3, 7, 12, end combo on 7 → start
        /// selects 12, end stays 7.
        /// </summary>
        private void BindFees(object sender)
        {
            using (EditMiscFeeDetails objEditForm = new EditMiscFeeDetails())
            {
                objEditForm.FormMode = FormModeState.NEW;
                if (objEditForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The dialog's check box is found by name, searching child controls; if no
                    // such control exists, the rebinding goes ahead.
                    if (objEditForm.Controls.Find("chkIsActive", true).Length > 0)
                    {
                        if (!((CheckBox)objEditForm.Controls.Find("chkIsActive", true)[0]).Checked) return;
                    }

                    // This list comes from a different service call than the one PreLoadData uses.
                    DataTable dtFees = RemoteObjects.Invoke<ITransaction, System.Data.DataTable>(objTransactions => {
                        return objTransactions.ListMiscFeeCodeAmount(NORDABEXInit.CompanyID);
                    });
                    int newFeeID = -1;
                    // With an empty fee list the else branch runs even for the clicked button,
                    // keeping its old selection.
                    if (sender == btnStartFee && dtFees.Rows.Count > 0)
                    {
                        newFeeID = Convert.ToInt32(dtFees.Compute("Max(MiscCodeID)", ""));
                    }
                    else
                    {
                        if (lcgStartFeeID.ComboBoxSelectedValue != null) Int32.TryParse(lcgStartFeeID.ComboBoxSelectedValue.ToString(), out newFeeID);
                    }
                    lcgStartFeeID.Bind(dtFees.Copy(), "MiscCode", "MiscCodeID", "Misc");
                    lcgStartFeeID.AddBlankRow = true;
                    lcgStartFeeID.Focus();
                    // The value is assigned after Bind so it is matched against the freshly bound
                    // list.
                    lcgStartFeeID.ComboBoxSelectedValue = newFeeID;

                    int newEndFeeID = -1;
                    if (sender == btnEndFee && dtFees.Rows.Count > 0)
                    {
                        newEndFeeID = Convert.ToInt32(dtFees.Compute("Max(MiscCodeID)", ""));
                    }
                    else
                    {
                        if (lcgEndFeeID.ComboBoxSelectedValue != null) Int32.TryParse(lcgEndFeeID.ComboBoxSelectedValue.ToString(), out newEndFeeID);
                    }
                    lcgEndFeeID.Bind(dtFees.Copy(), "MiscCode", "MiscCodeID", "Misc");
                    lcgEndFeeID.AddBlankRow = true;
                    lcgEndFeeID.Focus();
                    lcgEndFeeID.ComboBoxSelectedValue = Convert.ToInt32(newEndFeeID);

                    // Focus goes back to the clicked button after both combos were focused, and
                    // the base form is then told of the change.
                    if (sender is Control)
                    {
                        ((Control)sender).Focus();
                    }
                    NotifyStateChange();
                }
            }
        }

        /// <summary>
        /// Builds a table of day numbers 1..N, with Name stored as text and Value as int. N is 28
        /// for February (no leap day), 30 for months 4, 6, 9 and 11, and 31 for every other value,
        /// including 0 or 13.
        /// </summary>
        private DataTable GetMonthDays(int month)
        {
            DataTable dtMonthDays = new DataTable { TableName = "Days" };
            AddStandardColumns(dtMonthDays, new[] { COL_NAME }, typeof(String), String.Empty);
            AddStandardColumns(dtMonthDays, new[] { COL_VALUE }, typeof(int), "0");
            dtMonthDays.AcceptChanges();
            
            int days = 31;

            if (month == 2)
            {
                days = 28;
            }
            else
            {
                if (month == 4 || month == 6 || month == 9 || month == 11)
                {
                    days = 30;
                }
            }

            for (int i=1; i<= days;i++)
            {
                DataRow row = dtMonthDays.NewRow();
                row[COL_NAME] =i;
                row[COL_VALUE] = i;
                dtMonthDays.Rows.Add(row);
            }
            dtMonthDays.AcceptChanges();
            return dtMonthDays;
        }

        /// <summary>
        /// Same shape as the day table, with rows 1 to 12.
        /// </summary>
        private DataTable GetMonths()
        {
            DataTable dtMonthDays = new DataTable { TableName = "Months" };
            AddStandardColumns(dtMonthDays, new[] { COL_NAME }, typeof(String), String.Empty);
            AddStandardColumns(dtMonthDays, new[] { COL_VALUE }, typeof(int), "0");
            dtMonthDays.AcceptChanges();

            for (int i = 1; i <= 12; i++)
            {
                DataRow row = dtMonthDays.NewRow();
                row[COL_NAME] = i;
                row[COL_VALUE] = i;
                dtMonthDays.Rows.Add(row);
            }
            dtMonthDays.AcceptChanges();
            return dtMonthDays;

        }

        /// <summary>
        /// Adds each named column not already in the table, giving it the default. Columns already
        /// present are left untouched. byte[] columns get an empty array as default, and
        /// defaultValue is ignored for them.
        /// </summary>
        private void AddStandardColumns(DataTable dtb, string[] columnName, System.Type type, string defaultValue)
        {
            foreach (string s in columnName)
            {
                if (!dtb.Columns.Contains(s))
                {
                    if (type == typeof(byte[]))
                    {
                        DataColumn dc = new DataColumn(s, type);
                        dc.DefaultValue = new byte[] { };
                        dtb.Columns.Add(dc);
                    }
                    else
                    {
                        DataColumn dc = new DataColumn(s, type);
                        dc.DefaultValue = defaultValue;
                        dtb.Columns.Add(dc);
                    }
                }
            }
        }

        #endregion

        private void btnStartFee_Click(object sender, EventArgs e)
        {
            try
            {
                BindFees(sender);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEndFee_Click(object sender, EventArgs e)
        {
            try
            {
                BindFees(sender);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With no selection, month stays 1, so 31 days are listed; a failed parse gives 0, which
        /// also yields 31. The month combo is refocused because LoadValidMonthDays moves focus to
        /// the day combo.
        /// </summary>
        private void lcgStartMonth_ComboBoxSelectedValueChanged()
        {
            try
            {
                Int32 month = 1;
                if (lcgStartMonth.ComboBoxSelectedValue != null) Int32.TryParse(lcgStartMonth.ComboBoxSelectedValue.ToString(), out month);

                LoadValidMonthDays(lcgStartDay, month);
                lcgStartMonth.Focus(); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.SQL), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirrors the start-month handler for the end day.
        /// </summary>
        private void lcgEndMonth_ComboBoxSelectedValueChanged()
        {
            try
            {
                Int32 month = 1;
                if (lcgEndMonth.ComboBoxSelectedValue != null) Int32.TryParse(lcgEndMonth.ComboBoxSelectedValue.ToString(), out month);

                LoadValidMonthDays(lcgEndDay, month);
                lcgEndMonth.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.SQL), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Rebinds target with the days of month and keeps the prior day, clamped to the month's
        /// last day. Example: day 31 chosen, month set to 4, maximum 30 → 30 is selected. With no
        /// prior selection it assigns -1.
        /// </summary>
        private void LoadValidMonthDays(FWK.UI.NordabexBtnGrp.NordabexLblComboGrp target, Int32 month)
        {
            DataTable dtMonthDays = GetMonthDays(month);
            Int32 lastSelectedValue = -1;
            if (target.ComboBoxSelectedValue != null) Int32.TryParse(target.ComboBoxSelectedValue.ToString(), out lastSelectedValue);

            Int32 maximumAllowed = (Int32)dtMonthDays.Compute("MAX(Value)", "");

            if (maximumAllowed < lastSelectedValue)
            {
                lastSelectedValue = maximumAllowed;
            }
            target.Bind(dtMonthDays, COL_NAME, COL_VALUE);
            target.Focus();
            // Assigned after Bind so the clamped value is looked up in the new day list.
            target.ComboBoxSelectedValue = lastSelectedValue;
        }
    }
}
