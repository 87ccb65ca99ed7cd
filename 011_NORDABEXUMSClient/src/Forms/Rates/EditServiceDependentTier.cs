/*
 * A dialog that adds or edits one service-dependent rate tier inside a tier DataTable the caller
 * hands over through the public fields, before or after showing it. On load it fills the
 * comparison-method combo from a remote call, then either proposes defaults and a next effective
 * date for a new tier, or fills the fields from the row whose TierNo matches the given tier
 * number. A tier that already has history is reopened as a new tier instead. The leave handlers
 * reformat amounts and percentages and keep the dirty flag honest. Save validates, applies the
 * change to a copy of the table, and rechains the From values of every tier through
 * AdjustServiceDependentTiers. Only when that succeeds does the copy replace the caller's table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// Summary description for EditServiceDependentTier.
	/// </summary>
	public class EditServiceDependentTier : NordabexBaseEditForm
	{		
        // The message the base edit form shows when Save or SaveAsNew meets an invalid record.
        private const string MESSAGE_CODE_FOR_VALIDATION_IN_SAVEORSAVEASNEW_METHOD_FOR_AN_INVALIDRECORD = "123";
		#region globalvariables
      
        /// <summary>
        /// Set by the caller before the form loads; Save replaces it with a sorted, adjusted copy
        /// once a save succeeds.
        /// </summary>
        public DataTable dtbServiceDependentTier; //Dependent rate tiers
       
        /// <summary>
        /// After a successful Save in new mode this holds the added row, which belongs to the copy
        /// that became dtbServiceDependentTier.
        /// </summary>
        public DataRow drSelectedRow; //Selected row for editing.
        /// <summary>
        /// Compared as text with each row's TierNo, and also concatenated unquoted into the Select
        /// filter in IsTierValid, so in edit mode it must be numeric text.
        /// </summary>
        public string strChargeCalculationTierNumber=string.Empty;//used for editing the dependent rate tiers.

        /// <summary>
        /// Cache filled by IsHistoryExist with one remote fetch; Save sets it to null afterwards,
        /// so the next check fetches fresh data.
        /// </summary>
        private DataTable dtbServiceDepRateTierHistory;//Dependent rate tier having been already assigned TO any CIS Accounts
        ///<summary>
        ///The latest effective date of available tiers
        ///</summary>
        private DateTime maxEffectiveDate = new DateTime();
        ///<summary>
        ///If the user has already opted to ignore history check then no need of further history checks
        ///</summary> 
        private bool overRideHistoryCheck;

        /// <summary>
        /// Set by GetMaxEffectiveDate when a row that raises the running maximum date still has
        /// Mode NEW; nothing shown here resets it to false.
        /// </summary>
        private bool isLastTierNew=false;

        /// <summary>
        /// Number format shared by every conversion on this form, so text written by
        /// ConvertToCurrencyString parses back the same way in ConvertStringToDecimal.
        /// </summary>
        private readonly System.Globalization.CultureInfo cultureInfoForNumberFormats;

		#endregion
        
        #region constructor
        public EditServiceDependentTier()
		{
            // CurrentCulture may be read-only, so its clone is changed instead; the clone is
            // writable.
            cultureInfoForNumberFormats = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone(); 
            // Five currency digits, so 12.5M is shown as "$12.50000" under an en-US culture. This
            // matches the Scale of 5 on the amount controls.
            cultureInfoForNumberFormats.NumberFormat.CurrencyDecimalDigits = 5;
            // This call is required by the Windows Form Designer.
            InitializeComponent();

		}
        #endregion

                
        #region events
        /// <summary>
        /// Runs after InitializeComponent and the caller's field setup, so dtbServiceDependentTier
        /// and the tier number are already available.
        /// </summary>
        private void EditServiceDependentTier_Load(object sender, System.EventArgs e)
        {
                       
            //The control 'ltgServiceChargeFrom' will be disabled always
            ltgServiceChargeFrom.EnableControl(false);
            
            // In new mode the defaults are written first and then the form is marked clean with OK
            // disabled, so the default values alone do not count as a user edit.
            if (FormMode == FormModes.NEW)
            {
                SetDefaults();   

                IsDirty = false;
                ocgOKCancel.OKBtnEnabled = false;              

                // SetFieldsData then supplies the title and the proposed effective date for the
                // new tier.
                SetFieldsData();
            }
            else
            {
                // In edit mode SetFieldsData may itself switch FormMode to NEW, when the chosen
                // tier has history.
                SetFieldsData();
            }            
        }
        private void SetDefaults()
        {

            // The From charge starts at zero; its control is disabled, and
            // AdjustServiceDependentTiers recomputes the value on save anyway.
            ltgServiceChargeFrom.TextBoxText = ConvertToCurrencyString(0M);
            
            ltgServiceChargeTo.TextBoxText = ConvertToCurrencyString(0M);

            ltgFixedCost.TextBoxText = ConvertToCurrencyString(0M);

            // Eight decimals, the same shape that ConvertToPercentageString produces, so leaving
            // the field untouched is not seen as a change.
            ltgPercentage.TextBoxText = "0.00000000";
            
        }
        private void SetFieldsData()
        {
            // The dataset must contain a "ComparisionMethod" table (spelled that way) with CCM and
            // CCMID columns for the combo binding below.
            DataSet dtsPrepopulate = RemoteObjects.Invoke<IRatesUtils, DataSet>((objRatesUtils) =>
            {
                return objRatesUtils.PrepopulateServiceDependentRate(NORDABEXInit.CompanyID, 0, NORDABEXInit.HideOldRateTiers);
                });

            DataTable dtbTemp = RemoteObjects.Invoke<IRatesUtils, DataTable>((objRatesUtils) =>
            {
                return objRatesUtils.PrepopulateSurchargeRate2(0, 0, 0);
            });

            // dtbCCMIDs is used twice: as the combo's data source and later to match the tier's
            // ComparisonMethodId.
            DataTable dtbCCMIDs = dtsPrepopulate.Tables["ComparisionMethod"];

            lcgSurchargeCCMID.NordabexCombo.DisplayMember = "CCM";
            lcgSurchargeCCMID.NordabexCombo.ValueMember = "CCMID";
            lcgSurchargeCCMID.NordabexCombo.DataSource = dtbCCMIDs.DefaultView;
            
            //Edit Flow
            DateTime dt = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            // Edit flow. The date picker is first set to a 1990 floor so it has a value even when
            // no row matches the tier number.
            if (FormMode != FormModes.NEW)
            {
                dtpEffectiveDate1.DatePickerValue = dt;
                DateTime _dtEffectiveDate;
                // With a null or empty tier table nothing is loaded and the fields keep their
                // designer values.
                if (dtbServiceDependentTier != null && dtbServiceDependentTier.Rows.Count > 0)
                {
                    try
                    {
                        // Every row is scanned without stopping, so if several rows share the tier
                        // number, the last one determines what is shown.
                        foreach (DataRow dataRow in dtbServiceDependentTier.Rows)
                        {
                            if (dataRow["TierNo"].ToString() == strChargeCalculationTierNumber)
                            {
                                // A local copy of the reference is needed because IsHistoryExist
                                // takes its row by ref.
                                DataRow drTier = dataRow;
                                //Fix for 884 changing the logic to fetch the history from database so that much better performance can be achieved.
                                if (IsHistoryExist(ref drTier))
                                {
                                    // A tier with history is left untouched: the form turns into a
                                    // new-tier form dated today with default amounts, and Save
                                    // will add a separate row.
                                    _dtEffectiveDate = System.DateTime.Now;
                                    dtpEffectiveDate1.DatePickerValue = _dtEffectiveDate;

                                    // Changing FormMode here makes Save and IsTierValid take the
                                    // new-tier path.
                                    FormMode = FormModes.NEW;         
                                    Text = ResourceHolder.GetString("NewServiceDependentTier");
                                    SetDefaults();
                                }
                                else
                                {
                                    Text = ResourceHolder.GetString("EditServiceDependentTier");
                                    // Only when no history exists are the stored values loaded,
                                    // with amounts formatted to five currency decimals.
                                    string strEffDate = dataRow["EffectiveFrom"].ToString();
                                    dtpEffectiveDate1.DatePickerValue = System.Convert.ToDateTime(strEffDate);
                                    ltgServiceChargeFrom.TextBoxText = ConvertToCurrencyString(System.Convert.ToDecimal(dataRow["ServiceChargeFrom"]));
                                    ltgServiceChargeTo.TextBoxText = ConvertToCurrencyString(System.Convert.ToDecimal(dataRow["ServiceChargeto"]));
                                    // RatePercent is shown as stored and only takes the
                                    // eight-decimal form once the field is left.
                                    ltgPercentage.TextBoxText = dataRow["RatePercent"].ToString();                                      
                                    ltgFixedCost.TextBoxText = ConvertToCurrencyString(System.Convert.ToDecimal(dataRow["FixedAmount"]));
                                }
                                // Selects the combo entry whose CCMID equals the tier's
                                // ComparisonMethodId; if none matches, the selection stays as it
                                // was.
                                for (int iCCMID = 0; iCCMID <= dtbCCMIDs.Rows.Count - 1; iCCMID++)
                                {
                                    if (dtbCCMIDs.Rows[iCCMID]["CCMID"].ToString() == dataRow["ComparisonMethodId"].ToString())
                                    {
                                        lcgSurchargeCCMID.ComboBoxSelectedValue = int.Parse(dtbCCMIDs.Rows[iCCMID]["CCMID"].ToString());
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception ex)	
                    {
                        // Any conversion or remote failure is only reported, and the form stays
                        // open with whatever fields were filled before it.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            else
            {               
                try
                {
                    Text = ResourceHolder.GetString("NewServiceDependentTier");
                    // Reads the latest EffectiveFrom in the table and, as a side effect, sets
                    // isLastTierNew.
                    maxEffectiveDate = GetMaxEffectiveDate();
                    // If the latest tier is itself an unsaved new one, the new tier shares its
                    // date and joins that set; otherwise it starts the day after the latest date
                    // D, that is D+1.
                    dtpEffectiveDate1.DatePickerValue = isLastTierNew ? System.Convert.ToDateTime(maxEffectiveDate) : System.Convert.ToDateTime(maxEffectiveDate).AddDays(1);             
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }
        private void ocgOKCancel_OKClicked()
        {
        }
        private void ocgOKCancel_Load(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region control events

        /// <summary>
        /// Reformats the percentage on leave and sets the dirty state only if the numeric value
        /// actually changed.
        /// </summary>
        private void ltgPercentage_TextBoxLeave()
        {
            // Both sides are compared as numbers, so "5" becoming "5.00000000" is not an edit. An
            // empty field is null on both sides, which also counts as no change.
            decimal? beforeModification = ltgPercentage.TextBoxText.Trim() != string.Empty ? ConvertStringToDecimal(ltgPercentage.TextBoxText) : (decimal?)null;

            decimal? afterModification = null;
            // The earlier dirty and OK states are kept so that a no-op leave can restore them
            // exactly.
            bool isDirtyBefore = IsDirty;
            bool modifyBefore = ocgOKCancel.OKBtnEnabled;
            if (ltgPercentage.TextBoxText.Trim() != string.Empty)
            {
                // Text that does not parse raises FormatException out of this handler.
                afterModification = ConvertStringToDecimal(ltgPercentage.TextBoxText);
                ltgPercentage.TextBoxText = ConvertToPercentageString(afterModification.GetValueOrDefault());
            }
            // Nullable comparison: null against a value counts as a change, null against null does
            // not.
            if (beforeModification != afterModification)
            {
                IsDirty = true;
                ocgOKCancel.OKBtnEnabled = true;
            }
            else
            {
                IsDirty = isDirtyBefore;
                ocgOKCancel.OKBtnEnabled = modifyBefore;
            }
        }
        /// <summary>
        /// Uses the "c" format with the cloned culture, so the result always carries five decimals
        /// and the culture's currency symbol.
        /// </summary>
        private string ConvertToCurrencyString(decimal d)
        {
            return d.ToString("c", cultureInfoForNumberFormats);
        }
        /// <summary>
        /// Fixed eight decimals, formatted with the current culture, whose separators match those
        /// of the cloned culture used for parsing.
        /// </summary>
        private string ConvertToPercentageString(decimal d)
        {
            return d.ToString("0.00000000");
        }
        /// <summary>
        /// Parses text written by either converter back to a decimal, accepting the currency
        /// symbol, thousands separators and a sign on either side.
        /// </summary>
        private decimal ConvertStringToDecimal(string s)
        {            
            // A null argument throws ArgumentNullException. Empty or malformed text throws
            // FormatException from decimal.Parse, which Save's catch reports.
            if (s == null)
            {
                throw new ArgumentNullException();
            }
            return decimal.Parse(s, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite
                | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign
                | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands
                | System.Globalization.NumberStyles.AllowCurrencySymbol, cultureInfoForNumberFormats);
        }
        /// <summary>
        /// Unlike the percentage handler, this compares the text itself: "10" becoming "$10.00000"
        /// marks the form dirty, while leaving already formatted text does not.
        /// </summary>
        private void ltgServiceChargeTo_TextBoxLeave()
        {
            string beforeModification = ltgServiceChargeTo.TextBoxText;
            bool isDirtyBefore = IsDirty;
            bool modifyBefore = ocgOKCancel.OKBtnEnabled;
            if (ltgServiceChargeTo.TextBoxText.Trim() != string.Empty)
            {
                ltgServiceChargeTo.TextBoxText = ConvertToCurrencyString(ConvertStringToDecimal(ltgServiceChargeTo.TextBoxText));
            }
            if (beforeModification != ltgServiceChargeTo.TextBoxText)
            {
                IsDirty = true;
                ocgOKCancel.OKBtnEnabled = true;
            }
            else
            {
                IsDirty = isDirtyBefore;
                ocgOKCancel.OKBtnEnabled = modifyBefore;
            }
        }
        /// <summary>
        /// Same text-based dirty tracking as the To charge handler, applied to the fixed amount.
        /// </summary>
        private void ltgFixedCost_TextBoxLeave()
        {
            string beforeModification = ltgFixedCost.TextBoxText;
            bool isDirtyBefore = IsDirty;
            bool modifyBefore = ocgOKCancel.OKBtnEnabled;
            if (ltgFixedCost.TextBoxText.Trim() != string.Empty)
            {
                ltgFixedCost.TextBoxText = ConvertToCurrencyString(ConvertStringToDecimal(ltgFixedCost.TextBoxText));
            }
            if (beforeModification != ltgFixedCost.TextBoxText)
            {
                IsDirty = true;
                ocgOKCancel.OKBtnEnabled = true;
            }
            else
            {
                IsDirty = isDirtyBefore;
                ocgOKCancel.OKBtnEnabled = modifyBefore;
            }
        }
        #endregion
        #region other methods
        /// <summary>
        /// Rules checked before saving: the To charge must be nonzero, a new tier may not predate
        /// the latest effective date, and no other tier may share this To charge and effective
        /// date.
        /// </summary>
        private bool IsTierValid()
        {
			DataRow [] drServiceDependentRateEntry;
			// A zero To charge fails here first; an empty field throws FormatException instead,
			// which Save catches.
			if (ConvertStringToDecimal(ltgServiceChargeTo.TextBoxText.Trim()) == 0M)
            {
                string message = Globalization.GetMessage(ClientExceptionName.MinFieldValueReq);
                string find = "~1";
                // Fills the "~1" placeholder in the message with the field name.
                message = GetValidMessage(message, find, "To Charge");   
                SetError(ltgServiceChargeTo, message);
                MessageBox.Show(this, Globalization.GetMessage(MESSAGE_CODE_FOR_VALIDATION_IN_SAVEORSAVEASNEW_METHOD_FOR_AN_INVALIDRECORD), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ltgServiceChargeTo.Focus();
                return false;
            }
            // This placeholder array is replaced in both branches below.
            drServiceDependentRateEntry = new DataRow[1];
            if (FormMode == FormModes.NEW)
            {
                // A new tier conflicts with any row that has the same To charge and effective
                // date; the filter is built from the values' default string forms.
                drServiceDependentRateEntry = dtbServiceDependentTier.Select
                    ("ServiceChargeto = '" + ConvertStringToDecimal(ltgServiceChargeTo.TextBoxText.Trim())
                        + "' AND EffectiveFrom = '" + dtpEffectiveDate1.DatePickerValue + "'");

                // The comparison uses the date part, and equality is allowed, so a tier can be
                // added to the latest date set but not to an earlier one.
                if (dtpEffectiveDate1.DatePickerValue.Date < GetMaxEffectiveDate())
                {
                    GetDateError();
                    return false;
                }
            }
            else
            {
                // In edit mode the tier being edited is excluded through TierNo, so keeping its
                // own values is not reported as a duplicate.
                drServiceDependentRateEntry = dtbServiceDependentTier.Select
                    ("ServiceChargeto = '" + ConvertStringToDecimal(ltgServiceChargeTo.TextBoxText.Trim())
                        + "' AND EffectiveFrom = '" + dtpEffectiveDate1.DatePickerValue
                            + "' AND TierNo <> " + strChargeCalculationTierNumber);
            }
            // A duplicate marks both the To charge and the date fields, because it is the pair
            // that must be unique.
            if (drServiceDependentRateEntry.Length > 0)
            {
                SetError(ltgServiceChargeTo, Globalization.GetMessage(((int)ClientExceptionName.DuplicateToCharge).ToString()));
                SetError(dtpEffectiveDate1, Globalization.GetMessage(((int)ClientExceptionName.DuplicateEffectiveDate).ToString()));
                MessageBox.Show(this, Globalization.GetMessage(MESSAGE_CODE_FOR_VALIDATION_IN_SAVEORSAVEASNEW_METHOD_FOR_AN_INVALIDRECORD), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ltgServiceChargeTo.Focus();
                return false;
            }
            else
            {
                // Errors from an earlier failed attempt are cleared once the tier passes.
                ClearError(ltgServiceChargeTo);
                ClearError(dtpEffectiveDate1);
            }
            return true;
            

        }
        /// <summary>
        /// Marks the date field with the past-date message, with "~1" replaced by "Effective Date",
        /// and shows the generic invalid-record box.
        /// </summary>
        private void GetDateError()
        {

            string message = Globalization.GetMessage(ClientExceptionName.EFFECTIVE_DATE_CANNOT_BE_A_PAST_DATE);
            string find = "~1";
            message = GetValidMessage(message, find, "Effective Date");   
            SetError(dtpEffectiveDate1, message);
            MessageBox.Show(this, Globalization.GetMessage(MESSAGE_CODE_FOR_VALIDATION_IN_SAVEORSAVEASNEW_METHOD_FOR_AN_INVALIDRECORD), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            dtpEffectiveDate1.Focus();
        } 

        /// <summary>
        /// Returns the date part of the latest EffectiveFrom in the tier table, or 1990-01-01 when
        /// the table has no rows.
        /// </summary>
        private DateTime GetMaxEffectiveDate()
        {
            DateTime maxDate = new DateTime(1990, 1, 1, 0, 0, 0, 0);
            foreach (DataRow dr in dtbServiceDependentTier.Rows)
            {
                string strEffDate = dr["EffectiveFrom"].ToString();
                // Strict comparison, so only the first row reaching a given maximum is considered
                // for the isLastTierNew flag.
                if (maxDate < System.Convert.ToDateTime(strEffDate))
                {
                    maxDate = System.Convert.ToDateTime(strEffDate);
                    //Mode of the newly added row.
                    if ((int)dr["Mode"] == (int)FormModes.NEW)
                    {
                        isLastTierNew = true;
                    }
                }
            }
            return maxDate.Date;
        }

        // Saves the updated values into the tier table
        protected override bool Save()
        {
            // Stays true when IsValid is false, so an invalid form reports success without
            // changing anything.
            bool recordIsValid = true;
            try
            {
                if (IsValid)
                {
                    // Uniqueness and date rules run before any copying, so a rejected tier never
                    // touches the table.
                    if (!IsTierValid())//The valid to charge will be checked.
                    {
                        return false;
                    }

                    // All work happens on a copy; the caller's table is replaced only after
                    // AdjustServiceDependentTiers succeeds.
                    DataTable tblTiers = dtbServiceDependentTier.Copy();
                    if (FormMode == FormModes.NEW)
                    {
                        // The new row comes from the copy, so it has the same columns and is added
                        // to that copy.
                        drSelectedRow = tblTiers.NewRow();
                        drSelectedRow["ServiceChargeFrom"] = ConvertStringToDecimal(ltgServiceChargeFrom.TextBoxText);
                        drSelectedRow["ServiceChargeto"] = ConvertStringToDecimal(ltgServiceChargeTo.TextBoxText);
                        // Parentheses are turned into a leading minus, so "(1.5)" is stored as
                        // "-1.5".
                        drSelectedRow["RatePercent"] = ltgPercentage.TextBoxText.Replace("(", "-").Replace(")", "");
                        drSelectedRow["FixedAmount"] = ConvertStringToDecimal(ltgFixedCost.TextBoxText);

                        DateTime maxEffectdate = GetMaxEffectiveDate();
                        // When the new tier joins the latest date set, the rows of that set with a
                        // larger To charge will get a new From, so their Mode is recomputed here.
                        if (maxEffectdate == dtpEffectiveDate1.DatePickerValue.Date) 
                        {
                            foreach (DataRow tierRow in tblTiers.Rows)
                            {
                                DataRow drTier = tierRow;
                                if ((decimal)tierRow["ServiceChargeto"] > ConvertStringToDecimal(ltgServiceChargeTo.TextBoxText))
                                {
                                    if (System.Convert.ToDateTime(tierRow["EffectiveFrom"]).Date == dtpEffectiveDate1.DatePickerValue.Date)
                                    {
                                        // GetRecordMode throws for a combination it does not
                                        // expect, and Save's catch then reports the error.
                                        tierRow["Mode"] = GetRecordMode(ref drTier);
                                        // Switching to Modify and setting overRideHistoryCheck
                                        // makes AdjustServiceDependentTiers skip the history
                                        // check. The flag is a field, so it stays set for later
                                        // saves on this form.
                                        FormMode = FormModes.Modify;
                                        overRideHistoryCheck = true;
                                    }
                                }
                            }
                        }
                        // Only the date part is stored, matching the date-only comparisons used
                        // elsewhere.
                        drSelectedRow["EffectiveFrom"] = dtpEffectiveDate1.DatePickerValue.Date;
                        drSelectedRow["ComparisonMethodId"] = lcgSurchargeCCMID.ComboBoxSelectedValue;
                        drSelectedRow["UserAltered"] = NORDABEXInit.UserIDNo;

                        drSelectedRow["Mode"] = FormModes.NEW;
                        tblTiers.Rows.Add(drSelectedRow);
                    }

                    //update all rows                      
                    else
                    {
                        // Edit path: the row whose TierNo matches is overwritten with the field
                        // values.
                        foreach (DataRow dr in tblTiers.Rows)
                        {
                            if (dr["TierNo"].ToString() == strChargeCalculationTierNumber)
                            {
                                dr["ServiceChargeFrom"] = ConvertStringToDecimal(ltgServiceChargeFrom.TextBoxText);
                                dr["ServiceChargeto"] = ConvertStringToDecimal(ltgServiceChargeTo.TextBoxText);
                                dr["RatePercent"] = System.Convert.ToDecimal(ltgPercentage.TextBoxText.Replace("(", "-").Replace(")", ""));
                                dr["FixedAmount"] = ConvertStringToDecimal(ltgFixedCost.TextBoxText);
                                dr["EffectiveFrom"] = System.Convert.ToDateTime(dtpEffectiveDate1.DatePickerValue);
                                dr["ComparisonMethodId"] = System.Convert.ToInt32(lcgSurchargeCCMID.ComboBoxSelectedValue);
                                dr["UserAltered"] = NORDABEXInit.UserIDNo;
                                 
                                if (FormMode == FormModes.NEW)
                                {
                                    dr["Mode"] = (int)FormModes.NEW;
                                }
                                else if (FormMode == FormModes.Modify && System.Convert.ToInt32(dr["ServiceDependentRateTierID"]) == 0)
                                {
                                    dr["Mode"] = (int)FormModes.NEW;
                                }
                                else
                                {
                                    dr["Mode"] = (int)FormModes.Modify;
                                }
                            }
                        }
                    }

                    // Rechains the From values and runs the history check; on success the copy
                    // becomes the caller's table.
                    if (AdjustServiceDependentTiers(ref tblTiers))
                    {
                        dtbServiceDependentTier = tblTiers;
                        // The history cache is cleared on both outcomes, so the next check fetches
                        // current history.
                        dtbServiceDepRateTierHistory = null;
                    }
                    else
                    {
                        dtbServiceDepRateTierHistory = null;
                        // On failure the caller's table is left unchanged and the form stays open.
                        MessageBox.Show(Globalization.GetMessage(((int)ClientExceptionName.SETTINGS_NOT_SAVED).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }            
            catch (Exception ex)
            {
                // Any exception, including those from GetRecordMode and
                // AdjustServiceDependentTiers, is shown, and Save returns false.
                MessageBox.Show(ex.Message);
                recordIsValid = false;                
            }
            return recordIsValid;
        }
        /// <summary>
        /// The From and To slabs need to be ajusted accordingly based on recods addition & Deletoion.
        /// </summary>
        /// <param name="dtbTiers">Service Dependent Rate tiers table.</param>
        /// <returns>True if adjusted the records successfully.</returns>
        private bool AdjustServiceDependentTiers(ref DataTable dtbTiers)
        {
            // Stays true unless a modified or deleted stored tier is found to have history.
            bool isProperAdjusted = true;
            // Sorting by date and then by To charge puts each date set in ascending To order,
            // which the chaining below relies on.
            dtbTiers.DefaultView.Sort = "EffectiveFrom, ServiceChargeto Asc";
            // ToTable builds a new table, which is why the parameter is passed by ref: the caller
            // receives the sorted table.
            dtbTiers = dtbTiers.DefaultView.ToTable();
            string strEffDate = string.Empty;
            bool isFirstRow = true;
            if (dtbTiers != null && dtbTiers.Rows.Count > 0)
            {
                // Dates are compared as strings of their date part, so tiers on the same day but
                // at different times fall in one set.
                strEffDate = System.Convert.ToDateTime(dtbTiers.Rows[0]["EffectiveFrom"]).Date.ToString();
            }

            for (int iTiers = 0; iTiers < dtbTiers.Rows.Count; iTiers++)
            {
                 
                DataRow drTier = dtbTiers.Rows[iTiers];
                string strEffectiveDate = System.Convert.ToDateTime(dtbTiers.Rows[iTiers]["EffectiveFrom"]).Date.ToString();

                // A new date starts a new set, whose first row is handled by the branch below.
                if (strEffectiveDate != strEffDate)
                {
                    strEffDate = strEffectiveDate;
                    isFirstRow = true;
                }

                if(strEffDate == strEffectiveDate && isFirstRow)
			    {
				    // The first tier of each set must start at zero. The check compares text, so
				    // it depends on the stored value formatting as "0.00000".
				    if (dtbTiers.Rows[iTiers]["ServiceChargeFrom"].ToString() != "0.00000")
				    {
                        dtbTiers.Rows[iTiers]["ServiceChargeFrom"] = System.Convert.ToDecimal("0.00000");
                        dtbTiers.Rows[iTiers]["Mode"] = GetRecordMode(ref drTier);
				    }
                    isFirstRow = false;
			    }
                else if (strEffectiveDate == strEffDate && !isFirstRow) 
			    {
				    // Each later tier starts where the previous one ends: To charges of 100, 250
				    // and 500 on one date get From values of 0, 100 and 250.
				    if (dtbTiers.Rows[iTiers]["ServiceChargeFrom"].ToString() != dtbTiers.Rows[iTiers - 1]["ServiceChargeto"].ToString())
				    {
                        //let the original number be bigger and let the main table as smaller. or say let the previous val be constant always
                        if (System.Convert.ToDecimal(dtbTiers.Rows[iTiers]["ServiceChargeFrom"]) > System.Convert.ToDecimal(dtbTiers.Rows[iTiers - 1]["ServiceChargeto"]))
					    {
                            dtbTiers.Rows[iTiers]["ServiceChargeFrom"] = System.Convert.ToDecimal(dtbTiers.Rows[iTiers - 1]["ServiceChargeto"]);
					    }
					    else
					    {
                            dtbTiers.Rows[iTiers]["ServiceChargeFrom"] = System.Convert.ToDecimal(dtbTiers.Rows[iTiers - 1]["ServiceChargeto"]);
					    }
                        // Only rows whose From actually changed get their Mode recomputed.
                        dtbTiers.Rows[iTiers]["Mode"] = GetRecordMode(ref drTier);
				    }					
			    }
                else
                {
                    throw new Exception(ResourceHolder.GetMessage("MSG_RECORD_ADJUSTMENT_EXCEPTION"));
                }

                // The history check is skipped for new-tier saves and once overRideHistoryCheck
                // has been set.
                if(FormMode != FormModes.NEW)
                {
                    if (!overRideHistoryCheck)//If the user has clicked save atleast once.
                    {
                        DataRow drServiceDepRateTiers = dtbTiers.Rows[iTiers];
                        //New tiers added will not be checked for history check
                        if (((int)drServiceDepRateTiers["Mode"]) == (int)FormModes.Modify || ((int)drServiceDepRateTiers["Mode"]) == (int)FormModes.Delete)
                        {
                            // Only stored rows marked Modify or Delete are checked; rows added in
                            // this session cannot have history.
                            if (IsHistoryExist(ref drServiceDepRateTiers))//Check for History.
                            {
                                if (isProperAdjusted)//If any of the records have history then we should not make any cange made in this line.
                                {
                                    // Adjustment continues over every row even after a failure;
                                    // the caller discards the table when the result is false.
                                    isProperAdjusted = false; 
                                }
                            }
                        }
                    }
                }
            }
           return isProperAdjusted;
        }
        
        //The Mode for the selected row is still mode=1 when in Form mode = New/ edit so we need this function
        private int GetRecordMode(ref DataRow dr)
        {
            // Maps a row's stored ID and current Mode to the Mode it should be saved with.
            int iMode;
            // ID 0 with Mode NEW stays NEW; a nonzero ID with Mode None or Modify becomes Modify.
            // For example, a stored tier with ID 7 and Mode None returns Modify.
            if ((int)dr["ServiceDependentRateTierID"] == 0 && (int)dr["Mode"] == (int)FormModes.NEW)
            {
                iMode = (int)FormModes.NEW;
            }
            else if ((int)dr["ServiceDependentRateTierID"] != 0 && (int)dr["Mode"] == (int)FormModes.None)
            {
                iMode = (int)FormModes.Modify;
            }
            else if ((int)dr["ServiceDependentRateTierID"] != 0 && (int)dr["Mode"] == (int)FormModes.None)
            {
                iMode = (int)FormModes.Modify;
            }
            else if ((int)dr["ServiceDependentRateTierID"] != 0 && (int)dr["Mode"] == (int)FormModes.Modify)
            {
                iMode = (int)FormModes.Modify;
            }
            else
            {
                // Any other combination, such as ID 0 with Modify or a stored row with Delete,
                // throws, and Save's catch reports it.
                throw new Exception(ResourceHolder.GetMessage("MSG_MODE_SETTING_ERROR"));
            }
            return iMode;
        }

        //Fix for PRMT-200
        ///<summary>
        ///This will determine whether the modification can cause the CIS Accounts to be in 'No Rate Assigned' mode
        ///</summary>
        ///<param name="drServiceDepRateTiers">ServiceDependent Rate Teirs row</param>
        ///<returns>True if the CIS Accounts using this rate will be made 'No Rate Assigned'</returns>
        private bool IsHistoryExist(ref DataRow drServiceDepRateTiers)
        {
            // Returns true when the row is a stored tier whose ServiceDependentRateTierID appears
            // in the rate's history table.
            bool isHistoryExists = false;
            // Null rows and rows with ID 0 are never looked up and count as having no history.
            if (drServiceDepRateTiers != null && (int)drServiceDepRateTiers["ServiceDependentRateTierID"] != 0)
            {                            
                int intRateID = System.Convert.ToInt32(drServiceDepRateTiers["RateID"]);
                // The history is fetched by the row's RateID only when the cache is empty. An
                // empty result is fetched again on every call.
                if (dtbServiceDepRateTierHistory == null || dtbServiceDepRateTierHistory.Rows.Count <= 0)
                {
                    dtbServiceDepRateTierHistory = RemoteObjects.Invoke<IRatesUtils, DataTable>((objRatesServUtils)=>
                        {
                            return objRatesServUtils.FetchServiceDependetRateTiersHistory(intRateID);
                        });
                }
                
                if (dtbServiceDepRateTierHistory != null && dtbServiceDepRateTierHistory.Rows.Count > 0)
                {
                    for (int iRow = 0; iRow < dtbServiceDepRateTierHistory.Rows.Count; iRow++)
                    {
                        // IDs are compared as strings, and the first match ends the scan.
                        if (dtbServiceDepRateTierHistory.Rows[iRow]["ServiceDependentRateTierID"].ToString()
                            == drServiceDepRateTiers["ServiceDependentRateTierID"].ToString())
                        {
                            isHistoryExists = true;
                            break;
                        }
                        
                    }
                    
                }
            }
            return isHistoryExists;
        }
        /// <summary>
        /// Replaces every occurrence of strFind in strText with strReplace (colons removed) and
        /// appends a period when the result has none.
        /// </summary>
        private string GetValidMessage(string strText, string strFind, string strReplace) 
        {
            string strMessage = string.Empty;
            // Blank or whitespace-only text yields an empty message.
            if (strText.Trim().Length.Equals(0))
                return strMessage;
            int i = strText.IndexOf(strFind);
            int j=0;				
            // Example: "~1 is required" with "To Charge" becomes "To Charge is required", and then
            // a period is added at the end.
            while (i != -1)
            {
                strMessage += strText.Substring(0, i) + strReplace.Replace(":", "");
                strText = strText.Substring(i + strFind.Length);
                i = strText.IndexOf(strFind);
            }
            if (strText.Length > 0)
                strMessage += strText;

            // The period is appended only if none appears anywhere in the message, not just at the
            // end.
            j = strMessage.IndexOf(".");
            if (j.Equals(-1))
                strMessage += ".";   

            return strMessage;
        }

        #endregion

		#region Windows Form Designer generated code
        /// <summary>
        /// Holds the components created with this container, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServiceDependentTier;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgServiceChargeTo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgServiceChargeFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgPercentage;
        private NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox nordabexTextBox2;
        private NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox nordabexTextBox3;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgFixedCost;
        private NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox nordabexTextBox1;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSurchargeCCMID;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpEffectiveDate1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose, not from a finalizer; the base
			// form then releases its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpServiceDependentTier = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dtpEffectiveDate1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgSurchargeCCMID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgPercentage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgFixedCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgServiceChargeTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgServiceChargeFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.nordabexTextBox2 = new NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox(this.components);
            this.nordabexTextBox3 = new NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox(this.components);
            this.nordabexTextBox1 = new NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpServiceDependentTier.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 234);
            this.ocgOKCancel.TabIndex = 1;
            this.ocgOKCancel.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgOKCancel_OKClicked);
            this.ocgOKCancel.Load += new System.EventHandler(this.ocgOKCancel_Load);
            // 
            // grpServiceDependentTier
            // 
            this.grpServiceDependentTier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceDependentTier.Controls.Add(this.dtpEffectiveDate1);
            this.grpServiceDependentTier.Controls.Add(this.lcgSurchargeCCMID);
            this.grpServiceDependentTier.Controls.Add(this.ltgPercentage);
            this.grpServiceDependentTier.Controls.Add(this.ltgFixedCost);
            this.grpServiceDependentTier.Controls.Add(this.ltgServiceChargeTo);
            this.grpServiceDependentTier.Controls.Add(this.ltgServiceChargeFrom);
            this.grpServiceDependentTier.Location = new System.Drawing.Point(10, 12);
            this.grpServiceDependentTier.Name = "grpServiceDependentTier";
            this.grpServiceDependentTier.Size = new System.Drawing.Size(264, 206);
            this.grpServiceDependentTier.TabIndex = 0;
            this.grpServiceDependentTier.TabStop = false;
            this.grpServiceDependentTier.Tag = "grpServiceDependentTier";
            this.grpServiceDependentTier.Text = "Service dependent details";
            // 
            // dtpEffectiveDate1
            // 
            this.dtpEffectiveDate1.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEffectiveDate1.DatePickerValue = new System.DateTime(2003, 11, 30, 0, 0, 0, 0);
            this.dtpEffectiveDate1.LabelText = "Effective date:";
            this.dtpEffectiveDate1.Location = new System.Drawing.Point(10, 147);
            this.dtpEffectiveDate1.Name = "dtpEffectiveDate1";
            this.dtpEffectiveDate1.Size = new System.Drawing.Size(134, 36);
            this.dtpEffectiveDate1.TabIndex = 5;
            this.dtpEffectiveDate1.Tag = "dtpEffectiveDate";
            // 
            // lcgSurchargeCCMID
            // 
            this.lcgSurchargeCCMID.AddBlankRow = false;
            this.lcgSurchargeCCMID.ComboBoxCausesValidation = true;
            this.lcgSurchargeCCMID.ComboBoxDataSource = null;
            this.lcgSurchargeCCMID.ComboBoxDescriptionMember = "";
            this.lcgSurchargeCCMID.ComboBoxDisplayMember = "";
            this.lcgSurchargeCCMID.ComboBoxEnabled = true;
            this.lcgSurchargeCCMID.ComboBoxItemHeight = 13;
            this.lcgSurchargeCCMID.ComboBoxMaxDropDownItems = 8;
            this.lcgSurchargeCCMID.ComboBoxMaxLength = 0;
            this.lcgSurchargeCCMID.ComboBoxSelectedIndex = -1;
            this.lcgSurchargeCCMID.ComboBoxSelectedItem = null;
            this.lcgSurchargeCCMID.ComboBoxSelectedText = "";
            this.lcgSurchargeCCMID.ComboBoxSelectedValue = null;
            this.lcgSurchargeCCMID.ComboBoxShowDescription = false;
            this.lcgSurchargeCCMID.ComboBoxSorted = false;
            this.lcgSurchargeCCMID.ComboBoxTabIndex = 1;
            this.lcgSurchargeCCMID.ComboBoxText = "";
            this.lcgSurchargeCCMID.ComboBoxValueMember = "";
            this.lcgSurchargeCCMID.ComboBoxWidth = 230;
            this.lcgSurchargeCCMID.IsRequired = false;
            this.lcgSurchargeCCMID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgSurchargeCCMID.LabelTabIndex = 0;
            this.lcgSurchargeCCMID.LabelText = "Comparison method:";
            this.lcgSurchargeCCMID.LabelWidth = 103;
            this.lcgSurchargeCCMID.Location = new System.Drawing.Point(10, 104);
            this.lcgSurchargeCCMID.Name = "lcgSurchargeCCMID";
            this.lcgSurchargeCCMID.SelectedValue = null;
            this.lcgSurchargeCCMID.Size = new System.Drawing.Size(236, 37);
            this.lcgSurchargeCCMID.TabIndex = 4;
            this.lcgSurchargeCCMID.Tag = "lcgCCMID";
            this.lcgSurchargeCCMID.ViewEnabled = false;
            // 
            // ltgPercentage
            // 
            this.ltgPercentage.AllowNegative = true;
            this.ltgPercentage.compareValidation = false;
            this.ltgPercentage.ControlToCompare = null;
            this.ltgPercentage.IsMandatory = true;
            this.ltgPercentage.IsRequired = false;
            this.ltgPercentage.LabelTabIndex = 0;
            this.ltgPercentage.LabelText = "Percentage:";
            this.ltgPercentage.Location = new System.Drawing.Point(10, 61);
            this.ltgPercentage.MinimumValue = new decimal(new int[] {
                        -1,
                        -1,
                        -1,
                 -2147483648});
            this.ltgPercentage.Name = "ltgPercentage";
            this.ltgPercentage.Precision = ((byte)(11));
            this.ltgPercentage.Scale = ((byte)(8));
            this.ltgPercentage.Size = new System.Drawing.Size(110, 37);
            this.ltgPercentage.TabIndex = 2;
            this.ltgPercentage.Tag = "ltgPercentage";
            this.ltgPercentage.TextBoxCausesValidation = true;
            this.ltgPercentage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPercentage.TextBoxEnabled = true;
            this.ltgPercentage.TextBoxMaxLength = 32767;
            this.ltgPercentage.TextBoxMultiline = false;
            this.ltgPercentage.TextBoxPasswordChar = '\0';
            this.ltgPercentage.TextBoxReadOnly = false;
            this.ltgPercentage.TextBoxTabIndex = 1;
            this.ltgPercentage.TextBoxText = "";
            this.ltgPercentage.TextBoxWidth = 110;
            this.ltgPercentage.ValueToCompare = null;
            this.ltgPercentage.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgPercentage_TextBoxLeave);
            // 
            // ltgFixedCost
            // 
            this.ltgFixedCost.IsMandatory = true;
            this.ltgFixedCost.LabelText = "Fixed amount:";
            this.ltgFixedCost.Location = new System.Drawing.Point(136, 60);
            this.ltgFixedCost.Name = "ltgFixedCost";
            this.ltgFixedCost.Precision = ((byte)(15));
            this.ltgFixedCost.Scale = ((byte)(5));
            this.ltgFixedCost.Size = new System.Drawing.Size(110, 37);
            this.ltgFixedCost.TabIndex = 3;
            this.ltgFixedCost.Tag = "ltgFixedCost";
            this.ltgFixedCost.TextBoxMaxLength = 16;
            this.ltgFixedCost.TextBoxTabIndex = 1;
            this.ltgFixedCost.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgFixedCost_TextBoxLeave);
            // 
            // ltgServiceChargeTo
            // 
            this.ltgServiceChargeTo.AllowNegative = false;
            this.ltgServiceChargeTo.compareValidation = false;
            this.ltgServiceChargeTo.ControlToCompare = null;
            this.ltgServiceChargeTo.IsMandatory = true;
            this.ltgServiceChargeTo.IsRequired = false;
            this.ltgServiceChargeTo.LabelTabIndex = 0;
            this.ltgServiceChargeTo.LabelText = "To charge:";
            this.ltgServiceChargeTo.Location = new System.Drawing.Point(136, 18);
            this.ltgServiceChargeTo.MinimumValue = new decimal(new int[] {
                        -1,
                        -1,
                        -1,
                 -2147483648});
            this.ltgServiceChargeTo.Name = "ltgServiceChargeTo";
            this.ltgServiceChargeTo.Precision = ((byte)(15));
            this.ltgServiceChargeTo.Scale = ((byte)(5));
            this.ltgServiceChargeTo.Size = new System.Drawing.Size(115, 36);
            this.ltgServiceChargeTo.TabIndex = 1;
            this.ltgServiceChargeTo.Tag = "ltgServiceChargeTo";
            this.ltgServiceChargeTo.TextBoxCausesValidation = true;
            this.ltgServiceChargeTo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgServiceChargeTo.TextBoxEnabled = true;
            this.ltgServiceChargeTo.TextBoxMaxLength = 16;
            this.ltgServiceChargeTo.TextBoxMultiline = false;
            this.ltgServiceChargeTo.TextBoxPasswordChar = '\0';
            this.ltgServiceChargeTo.TextBoxReadOnly = false;
            this.ltgServiceChargeTo.TextBoxTabIndex = 1;
            this.ltgServiceChargeTo.TextBoxText = "";
            this.ltgServiceChargeTo.TextBoxWidth = 110;
            this.ltgServiceChargeTo.ValueToCompare = null;
            this.ltgServiceChargeTo.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgServiceChargeTo_TextBoxLeave);
            // 
            // ltgServiceChargeFrom
            // 
            this.ltgServiceChargeFrom.AllowNegative = false;
            this.ltgServiceChargeFrom.compareValidation = false;
            this.ltgServiceChargeFrom.ControlToCompare = null;
            this.ltgServiceChargeFrom.IsMandatory = true;
            this.ltgServiceChargeFrom.IsRequired = false;
            this.ltgServiceChargeFrom.LabelTabIndex = 0;
            this.ltgServiceChargeFrom.LabelText = "From charge:";
            this.ltgServiceChargeFrom.Location = new System.Drawing.Point(10, 19);
            this.ltgServiceChargeFrom.MinimumValue = new decimal(new int[] {
                        -1,
                        -1,
                        -1,
                 -2147483648});
            this.ltgServiceChargeFrom.Name = "ltgServiceChargeFrom";
            this.ltgServiceChargeFrom.Precision = ((byte)(15));
            this.ltgServiceChargeFrom.Scale = ((byte)(5));
            this.ltgServiceChargeFrom.Size = new System.Drawing.Size(115, 36);
            this.ltgServiceChargeFrom.TabIndex = 0;
            this.ltgServiceChargeFrom.Tag = "ltgServiceChargeFrom";
            this.ltgServiceChargeFrom.TextBoxCausesValidation = true;
            this.ltgServiceChargeFrom.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgServiceChargeFrom.TextBoxEnabled = true;
            this.ltgServiceChargeFrom.TextBoxMaxLength = 19;
            this.ltgServiceChargeFrom.TextBoxMultiline = false;
            this.ltgServiceChargeFrom.TextBoxPasswordChar = '\0';
            this.ltgServiceChargeFrom.TextBoxReadOnly = false;
            this.ltgServiceChargeFrom.TextBoxTabIndex = 1;
            this.ltgServiceChargeFrom.TextBoxText = "";
            this.ltgServiceChargeFrom.TextBoxWidth = 110;
            this.ltgServiceChargeFrom.ValueToCompare = null;
            // 
            // NordabexCombo
            // 
            this.NordabexCombo.AddBlankRow = false;
            this.NordabexCombo.BackColor = System.Drawing.SystemColors.Window;
            this.NordabexCombo.DescriptionMember = "";
            this.NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NordabexCombo.IsMandatory = false;
            this.NordabexCombo.IsValid = true;
            this.NordabexCombo.ItemHeight = 13;
            this.NordabexCombo.Location = new System.Drawing.Point(0, 16);
            this.NordabexCombo.MessageKey = null;
            this.NordabexCombo.Name = "NordabexCombo";
            this.NordabexCombo.ShowDescription = false;
            this.NordabexCombo.Size = new System.Drawing.Size(230, 21);
            this.NordabexCombo.TabIndex = 0;
            this.NordabexCombo.ViewEnabled = false;
            // 
            // nordabexTextBox2
            // 
            this.nordabexTextBox2.CurrencyDecimalDigits = 2;
            this.nordabexTextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.nordabexTextBox2.Location = new System.Drawing.Point(0, 16);
            this.nordabexTextBox2.MaxLength = 16;
            this.nordabexTextBox2.Name = "nordabexTextBox2";
            this.nordabexTextBox2.Precision = ((byte)(15));
            this.nordabexTextBox2.Scale = ((byte)(5));
            this.nordabexTextBox2.Size = new System.Drawing.Size(110, 20);
            this.nordabexTextBox2.TabIndex = 0;
            this.nordabexTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nordabexTextBox2.ValueType = NORDABEX.UMS.FWK.UI.DataType.DECIMAL;
            this.nordabexTextBox2.ViewEnabled = false;
            // 
            // nordabexTextBox3
            // 
            this.nordabexTextBox3.CurrencyDecimalDigits = 2;
            this.nordabexTextBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.nordabexTextBox3.Location = new System.Drawing.Point(0, 16);
            this.nordabexTextBox3.MaxLength = 16;
            this.nordabexTextBox3.Name = "nordabexTextBox3";
            this.nordabexTextBox3.Precision = ((byte)(15));
            this.nordabexTextBox3.Scale = ((byte)(5));
            this.nordabexTextBox3.Size = new System.Drawing.Size(110, 20);
            this.nordabexTextBox3.TabIndex = 1;
            this.nordabexTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nordabexTextBox3.ValueType = NORDABEX.UMS.FWK.UI.DataType.DECIMAL;
            this.nordabexTextBox3.ViewEnabled = false;
            // 
            // nordabexTextBox1
            // 
            this.nordabexTextBox1.CurrencyDecimalDigits = 2;
            this.nordabexTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.nordabexTextBox1.Location = new System.Drawing.Point(0, 16);
            this.nordabexTextBox1.MaxLength = 16;
            this.nordabexTextBox1.Name = "nordabexTextBox1";
            this.nordabexTextBox1.Precision = ((byte)(15));
            this.nordabexTextBox1.Scale = ((byte)(5));
            this.nordabexTextBox1.Size = new System.Drawing.Size(110, 20);
            this.nordabexTextBox1.TabIndex = 0;
            this.nordabexTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nordabexTextBox1.ValueType = NORDABEX.UMS.FWK.UI.DataType.DECIMAL;
            this.nordabexTextBox1.ViewEnabled = false;
            // 
            // EditServiceDependentTier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 254);
            this.Controls.Add(this.grpServiceDependentTier);
            this.Name = "EditServiceDependentTier";
            this.Text = "New Service Dependent Tier";
            this.Load += new System.EventHandler(this.EditServiceDependentTier_Load);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpServiceDependentTier, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpServiceDependentTier.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
    }
}
