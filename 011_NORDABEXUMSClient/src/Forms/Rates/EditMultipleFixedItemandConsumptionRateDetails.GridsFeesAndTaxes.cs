/*
 * Holds the rate form's code for editing and deleting multiple fixed item rows, refreshing the
 * main and MFI charge grids, renumbering tiers, styling both grids, and turning table rows and
 * combo selections into rate detail, fee, tax and phase entities for saving. The MFI grid is bound
 * straight to dtbRateDetailMFI and cannot be sorted, so a grid row index also indexes the table.
 * PopulateFees and PopulateTaxes fill objRateFeeArr and objRateTaxArr from loaded tables and set
 * the combos. GetFees and GetTaxes later reuse those entries by type, so the loads must run first
 * or every fee and tax is built as a new CloneRecord entry.
 */
namespace NORDABEX.UMS.Client.Forms.Rates
{
    using Addin;
    using ClientValidator;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.Shared.Models;
    using NORDABEX.UMS.Client.ELDATO.Rates;
    using NORDABEX.UMS.ELDATO.Rates;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using NORDABEX.UMS.ExceptionManager;
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using Utils;

    /// <summary>
    /// MultiForm Screen/Window/Panel 
    /// </summary>
    /// <remarks>
    /// Lists Tax, Slip and RateDetailProperties
    /// </remarks>
    public partial class EditMultipleFixedItemandConsumptionRateDetails : RateBase
    {
        /// <summary>
        /// Calls the MultiFormItemDetail Screen 
        /// </summary>
        private void btnAddEditDeleteMfItems_EditClicked()
        {
            // Errors from the child form or the copy steps are shown in a message box and not
            // rethrown, so the caller carries on whether or not the edit was applied.
            try
            {
                FormNavigatorClass objFNavigator = new FormNavigatorClass();

                using (EditMultipleFixedItem objMfItems = new EditMultipleFixedItem())
                {
                    // The selected grid row is copied into objFormRateDetailMFI before the child
                    // form opens. The ModifyRecord mode set here is later read back by
                    // PopulateMFIChargeCalculationGrid, which passes it to AddRowToDataTable
                    // because isCloning is false.
                    objFormatter.CloneGridToFormProperty(grdMFIChargeCalculation, objFormRateDetailMFI);
                    objFormRateDetailMFI.FormMode = ((int)SaveMode.ModifyRecord).ToString();
                    objMfItems.ELDATOProperty = objFormRateDetailMFI;
                    // The child form gets the service chosen on this form and the whole MFI table,
                    // not only the selected row.
                    objMfItems.ServiceId = Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue);
                    objMfItems.RateDetails = dtbRateDetailMFI;
                    // On Cancel nothing is copied back and the using block still disposes the
                    // child form. Any other dialog result goes on to apply the edit.
                    if ((objFNavigator.ShowChildForm(objMfItems, this)) == DialogResult.Cancel) return;

                    // A null ELDATOProperty from the child means there is nothing to apply, so the
                    // grid and the change flags are left as they were.
                    if (objMfItems.ELDATOProperty != null)
                    {
                        // The edited form values go into the objRateDetailMFI entity first, and
                        // the grid is then rebuilt from the same form object.
                        objFormatter.CloneFormPropertyToEntity(objFormRateDetailMFI, objRateDetailMFI);
                        PopulateMFIChargeCalculationGrid(objFormRateDetailMFI, false);
                        grdMFIChargeCalculation.Refresh();
                        // blnTextChanged and the enabled OK button mark the form as having unsaved
                        // changes.
                        blnTextChanged = true;
                        ocgRateBase.OKBtnEnabled = true;
                        // The style is added only when the grid has no table styles collection.
                        if (grdMFIChargeCalculation.TableStyles == null)
                        {
                            ApplyMFIGridStyle();
                        }
                        ocgRateBase.OKBtnEnabled = true;
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAddEditDeleteMfItems_DeleteClicked()
        {
            // CurrentRowIndex is -1 when the grid has no current row, and then the delete does
            // nothing.
            int SelectedIndex = grdMFIChargeCalculation.CurrentRowIndex;
            if (SelectedIndex >= 0)
            {
                try
                {
                    // The button group's deleteStatus flag gates the delete. It is cleared at the
                    // end, so every delete needs the flag set again.
                    if (btnAddEditDeleteMfItems.deleteStatus)
                    {
                        // The last remaining row cannot be deleted. The user gets an error message
                        // and the table is left unchanged.
                        if (dtbRateDetailMFI.Rows.Count == 1)
                        {
                            MessageBox.Show(Utils.Globalization.GetMessage(((int)Messages.DeleteLastDbRecord).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (grdMFIChargeCalculation.IsSelected(SelectedIndex))
                        {
                            // Rows marked LocalRow "Y" are only removed from the table. Other rows
                            // are queued in arlMfiDelList as RateDetailID, base64 Version_No and
                            // user id joined by "ß", for example "42ß<base64>ß7". If Version_No is
                            // not a byte array the cast throws, the generic handler shows the
                            // error, and the row stays.
                            if (dtbRateDetailMFI.Rows[SelectedIndex]["LocalRow"].ToString() != "Y")
                            {
                                string strKeyValueItem = dtbRateDetailMFI.Rows[SelectedIndex]["RateDetailID"].ToString() + "ß" + Convert.ToBase64String((byte[])dtbRateDetailMFI.Rows[SelectedIndex]["Version_No"]) + "ß" + NORDABEXInit.UserIDNo.ToString();
                                arlMfiDelList.Add(strKeyValueItem);
                            }

                            // The row is removed by the grid index. This is correct because the
                            // grid is bound to this same table and sorting is off, so grid and
                            // table rows line up.
                            objFormRateDetailMFI.Refresh();
                            dtbRateDetailMFI.Rows.RemoveAt(SelectedIndex);
                            blnTextChanged = true;
                            ocgRateBase.OKBtnEnabled = true;
                            // After the removal the grid is re-bound through
                            // PopulateMFIChargeCalculationGrid, which passes the refreshed form
                            // object and its FormMode to AddRowToDataTable.
                            PopulateMFIChargeCalculationGrid(objFormRateDetailMFI, false);
                            grdMFIChargeCalculation.Refresh();
                            ocgRateBase.NordabexOKBtn.Enabled = true;
                        }

                        // The flag is reset even when the delete was refused or the row was not
                        // selected.
                        btnAddEditDeleteMfItems.deleteStatus = false;
                    }
                }
                catch (FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region Populate Methods

        /// <summary>
        /// Populates the Main Charge Calculation grid
        /// </summary>
        /// <param name="intProperty"></param>
        /// <param name="isCloning"></param>
        private void PopulateChargeCalculationGrid(object intProperty, bool isCloning)
        {
            try
            {
                // A value that is not a FormRateDetail fails the cast. The generic handler reports
                // it and the grid is left unchanged.
                objFormRateDetail = (FormRateDetail)intProperty;
                // When cloning, the row is always added with ModifyRecord mode. Otherwise the
                // form's FormMode string is parsed, so a non-numeric mode throws before the grid
                // is touched.
                objFormatter.AddRowToDataTable(objFormRateDetail, dtbRateDetail, grdChargeCalculation, !isCloning ? Convert.ToInt32(objFormRateDetail.FormMode) : (int)SaveMode.ModifyRecord);
                // The main grid shows a copy of dtbRateDetail, so edits made in the grid do not
                // write back to the table. The copy keeps the table name that the "tblRateTier"
                // style maps to.
                grdChargeCalculation.DataSource = dtbRateDetail.Copy();
                grdChargeCalculation.Refresh();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Populates the Multiple Fixed Item Charge Calculation grid
        /// </summary>
        /// <param name="intProperty"></param>
        /// <param name="isCloning"></param>
        private void PopulateMFIChargeCalculationGrid(object intProperty, bool isCloning)
        {
            try
            {
                objFormRateDetailMFI = (FormRateDetail)intProperty;
                objFormatter.AddRowToDataTable(objFormRateDetailMFI, dtbRateDetailMFI, grdMFIChargeCalculation, !isCloning ? Convert.ToInt32(objFormRateDetailMFI.FormMode) : (int)SaveMode.ModifyRecord);
                // Clearing DataSource first makes the grid re-bind to the same table instance and
                // show rows added or removed since the last binding.
                grdMFIChargeCalculation.DataSource = null;
                grdMFIChargeCalculation.DataSource = dtbRateDetailMFI;
                grdMFIChargeCalculation.Refresh();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ReOrderTier(string datestr)
        {
            // A null or unparseable date leaves the tier numbers unchanged. The trial conversion
            // exists only to reach the early return.
            if (datestr == null)
            {
                return;
            }
            else
            {
                try
                {
                    Convert.ToDateTime(datestr);
                }
                catch
                {
                    return;
                }
            }

            // Pending edits are committed before the select. The second AcceptChanges after the
            // loop keeps the new TierNo values from showing as row modifications.
            dtbRateDetail.AcceptChanges();
            // "1 = 1" is always true. EffectiveDate is matched against the short date string of
            // datestr in the current culture, so any time part of datestr is dropped before
            // comparing.
            string filterExpression = " 1 = 1 " +
                                        "AND EffectiveDate = '" + Convert.ToDateTime(datestr).ToShortDateString()
                                        + "'";

            DataRow[] rowArr = dtbRateDetail.Select(filterExpression);

            // Matching rows are numbered from 1 in the order Select returns them. Three rows for
            // the same date get TierNo 1, 2 and 3, and rows for other dates keep their numbers.
            for (int i = 0; i < rowArr.Length; i++)
            {
                rowArr[i].BeginEdit();
                rowArr[i]["TierNo"] = i + 1;
                rowArr[i].EndEdit();
            }

            dtbRateDetail.AcceptChanges();
        }

        #endregion

        #region Grids

        /// <summary>
        /// Applies the grid style
        /// </summary>
        private void ApplyGridStyle()
        {
            //Create DataGridTableStyle
            DataGridTableStyle dgTableStyle = new DataGridTableStyle();
            // The mapping name has to equal the bound table's name for these column styles to take
            // effect.
            dgTableStyle.MappingName = "tblRateTier";
            dgTableStyle.RowHeadersVisible = false;
            //Create DataGridColumnStyle
            DataGridColumnStyle dgColumnStyle = new DataGridIntegerColumn();
            // Associate with mapping name
            dgColumnStyle.MappingName = "RateDetailID";
            dgColumnStyle.HeaderText = "RateDetailID";
            dgColumnStyle.NullText = "";
            // Width 0 keeps the column in the style but hides it. RateDetailID, RDTypeID and
            // DateAltered are hidden this way.
            dgColumnStyle.Width = 0;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridIntegerColumn();
            dgColumnStyle.MappingName = "RDTypeID";
            dgColumnStyle.HeaderText = "RDTypeID";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 0;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridIntegerColumn();
            dgColumnStyle.MappingName = "TierNo";
            dgColumnStyle.HeaderText = "Tier No";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 54;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridCurrencyColumn();
            // The charge column shows up to eight decimal digits.
            dgColumnStyle.MappingName = "CostPerUnit";
            dgColumnStyle.HeaderText = "Charge ";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 78;
            ((DataGridCurrencyColumn)dgColumnStyle).CurrencyDecimalDigits = 8;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridDecimalColumn();
            dgColumnStyle.MappingName = "UnitVolume";
            dgColumnStyle.HeaderText = "Number Of Units ";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 105;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridDecimalColumn();
            dgColumnStyle.MappingName = "VolumeAllocation";
            dgColumnStyle.HeaderText = "Max Number Of Units ";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 118;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridDateTimeColumn();
            dgColumnStyle.MappingName = "EffectiveDate";
            dgColumnStyle.HeaderText = "Effective Date";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 119;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridDateTimeColumn();
            dgColumnStyle.MappingName = "DateAltered";
            dgColumnStyle.HeaderText = "DateAltered";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 0;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            // The tier multiplier flag is shown as a check box column with no NullText.
            DataGridColumnStyle colTierMultiplierExcluded = new DataGridCheckBoxColumn();
            colTierMultiplierExcluded.MappingName = "TierMultiplierExcluded";
            colTierMultiplierExcluded.HeaderText = "TierMultiplierExcluded";
            colTierMultiplierExcluded.Width = 142;
            dgTableStyle.GridColumnStyles.Add(colTierMultiplierExcluded);
            // Add a DataGridTableStyle instance to the GridTableStylesCollection.

            grdChargeCalculation.TableStyles.Add(dgTableStyle);

            // Sorting is turned off so that grid row order stays the same as table row order.
            grdChargeCalculation.TableStyles[0].AllowSorting = false;
        }

        /// <summary>
        /// Applies a grid style for the MFItem Charge Calculation Grid
        /// </summary>
        private void ApplyMFIGridStyle()
        {
            //Create DataGridTableStyle
            DataGridTableStyle dgTableStyle = new DataGridTableStyle();
            // Must equal dtbRateDetailMFI's table name. Only the Item, Charge Per Item and
            // Effective Date columns have a width above 0.
            dgTableStyle.MappingName = "tblMFI";
            dgTableStyle.RowHeadersVisible = false;
            //Create DataGridColumnStyle
            DataGridColumnStyle dgColumnStyle = new DataGridIntegerColumn();
            // Associate with mapping name
            dgColumnStyle.MappingName = "RateDetailID";
            dgColumnStyle.HeaderText = "RateDetailID";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 0;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridIntegerColumn();
            dgColumnStyle.MappingName = "RDTypeID";
            dgColumnStyle.HeaderText = "RDTypeID";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 0;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridStringColumn();
            dgColumnStyle.MappingName = "MFItemCode";
            dgColumnStyle.HeaderText = "Item";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 170;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridIntegerColumn();
            dgColumnStyle.MappingName = "MFItemID";
            dgColumnStyle.HeaderText = "MFItemID";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 0;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridCurrencyColumn();
            dgColumnStyle.MappingName = "CostPerUnit";
            dgColumnStyle.HeaderText = "Charge Per Item ";
            dgColumnStyle.NullText = "";
            // Charge Per Item uses the same eight-digit currency display as the main grid.
            dgColumnStyle.Width = 200;
            ((DataGridCurrencyColumn)dgColumnStyle).CurrencyDecimalDigits = 8;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridDateTimeColumn();
            dgColumnStyle.MappingName = "EffectiveDate";
            dgColumnStyle.HeaderText = "Effective Date";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 118;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            //Create DataGridColumnStyle
            dgColumnStyle = new DataGridDateTimeColumn();
            dgColumnStyle.MappingName = "DateAltered";
            dgColumnStyle.HeaderText = "DateAltered";
            dgColumnStyle.NullText = "";
            dgColumnStyle.Width = 0;
            // Add the column to DataGridtableStyle

            dgTableStyle.GridColumnStyles.Add(dgColumnStyle);

            // Add a DataGridTableStyle instance to the GridTableStylesCollection.
            grdMFIChargeCalculation.TableStyles.Add(dgTableStyle);

            // Sorting stays off because the delete handler indexes dtbRateDetailMFI with the
            // grid's CurrentRowIndex.
            grdMFIChargeCalculation.TableStyles[0].AllowSorting = false;
        }

        #endregion

        #region Get Methods

        /// <summary>
        /// Builds one RateDetail per table row by copying the row into a FormRateDetail and then
        /// into the entity. An empty table gives an empty array.
        /// </summary>
        private RateDetail[] GetRateDetails(DataTable dbDetails, int rDType)
        {
            FormRateDetail[] objFormRateDetail = new FormRateDetail[dbDetails.Rows.Count];
            RateDetail[] objRateDetail = new RateDetail[dbDetails.Rows.Count];
            for (int i = 0; i < dbDetails.Rows.Count; i++)
            {
                objFormRateDetail[i] = new FormRateDetail();
                objRateDetail[i] = new RateDetail();
                objFormRateDetail[i].Refresh();
                objRateDetail[i].Refresh();
                objFormatter.CloneDatasetToFormProperty(dbDetails, objFormRateDetail[i], i);
                objFormatter.CloneFormPropertyToEntity(objFormRateDetail[i], objRateDetail[i]);
                // The RateID test runs before RateID is overwritten below. In modify mode, only
                // rows whose own RateID is 0 become CloneRecord entries with the current time and
                // rDType, and the other rows keep their copied mode and dates.
                if (objRatesEldato.FormMode == (int)SaveMode.CloneRecord || objRateDetail[i].RateID == 0)
                {
                    objRateDetail[i].FormMode = (int)SaveMode.CloneRecord;
                    objRateDetail[i].DateAltered = DateTime.Now;
                    objRateDetail[i].RDTypeID = rDType;
                }
                // Every row, new or existing, gets the current user and the rate's RateID.
                objRateDetail[i].UserAltered = intUserId;
                objRateDetail[i].RateID = objRatesEldato.RateID;
            }
            return objRateDetail;
        }

        /// <summary>
        /// Gets the Fees
        /// </summary>
        /// <returns></returns>
        private RateSLIP[] GetFees()
        {
            // Collects the fee entries in the order interest, lien, penalty, shutoff. A type is
            // included only when the company settings enable it and its combo has a value. For
            // example, with only lien and penalty enabled and selected, the result has two
            // elements.
            ArrayList alRateFee = new ArrayList();
            RateSLIP objRateFee = null;
            if (CompanyTaxAndFees.WillCalcInterest && lcgInterestCode.ComboBoxSelectedValue != null)
            {
                objRateFee = GetRateSLIP(Enumerations.SLIPType.Interest);
                // The code from the combo replaces any SLIPCodeID loaded from the database, so the
                // user's current choice is what gets saved.
                objRateFee.SLIPCodeID = Convert.ToInt32(lcgInterestCode.ComboBoxSelectedValue);
                alRateFee.Add(objRateFee);
            }

            if (CompanyTaxAndFees.WillCalcLien && lcgLienCode.ComboBoxSelectedValue != null)
            {
                objRateFee = GetRateSLIP(Enumerations.SLIPType.Lien);
                objRateFee.SLIPCodeID = Convert.ToInt32(lcgLienCode.ComboBoxSelectedValue);
                alRateFee.Add(objRateFee);
            }

            if (CompanyTaxAndFees.WillCalcPenalty && lcgPenaltyCode.ComboBoxSelectedValue != null)
            {
                objRateFee = GetRateSLIP(Enumerations.SLIPType.Penalty);
                objRateFee.SLIPCodeID = Convert.ToInt32(lcgPenaltyCode.ComboBoxSelectedValue);
                alRateFee.Add(objRateFee);
            }

            if (CompanyTaxAndFees.WillCalcShutOff && lcgShutoffCode.ComboBoxSelectedValue != null)
            {
                objRateFee = GetRateSLIP(Enumerations.SLIPType.Shutoff);
                objRateFee.SLIPCodeID = Convert.ToInt32(lcgShutoffCode.ComboBoxSelectedValue);
                alRateFee.Add(objRateFee);
            }

            return (RateSLIP[])alRateFee.ToArray(typeof(RateSLIP));
        }

        /// <summary>
        /// Gets the Rate Fees payment array from the form
        /// </summary>
        /// <param name="enmSLIPType"></param>
        /// <returns></returns>
        private RateSLIP GetRateSLIP(Enumerations.SLIPType enmSLIPType)
        {
            int SLIPType = (int)enmSLIPType;

            // objRateFeeArr is filled by PopulateFees. The first loaded entry of the requested
            // type is returned with its UserAltered set to the current user.
            if (objRateFeeArr != null)
            {
                foreach (RateSLIP objRateFee in objRateFeeArr)
                {
                    if (objRateFee.SLIPTypeID == SLIPType)
                    {
                        objRateFee.UserAltered = intUserId;
                        return objRateFee;
                    }
                }
            }

            // With nothing loaded for this type, a new CloneRecord entry is built. The caller
            // fills in SLIPCodeID.
            return new RateSLIP { FormMode = (int)SaveMode.CloneRecord, RateID = objRatesEldato.RateID, DateAltered = DateTime.Now, SLIPTypeID = SLIPType, UserAltered = intUserId };
        }

        /// <summary>
        /// Gets the Taxes
        /// </summary>
        /// <returns></returns>
        private RateTax[] GetTaxes()
        {
            // Same pattern as GetFees, in the order City, County, Federal, Other, State.
            ArrayList alRateTax = new ArrayList();
            RateTax objRateTax = null;

            if (CompanyTaxAndFees.WillCalcCityTax && lcgCity.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(Enumerations.TaxType.City);
                objRateTax.TaxID = Convert.ToInt32(lcgCity.ComboBoxSelectedValue);
                alRateTax.Add(objRateTax);
            }

            if (CompanyTaxAndFees.WillCalcCountyTax && lcgCounty.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(Enumerations.TaxType.County);
                objRateTax.TaxID = Convert.ToInt32(lcgCounty.ComboBoxSelectedValue);
                alRateTax.Add(objRateTax);
            }

            if (CompanyTaxAndFees.WillCalcFedTax && lcgFederal.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(Enumerations.TaxType.Federal);
                objRateTax.TaxID = Convert.ToInt32(lcgFederal.ComboBoxSelectedValue);
                alRateTax.Add(objRateTax);
            }

            if (CompanyTaxAndFees.WillCalcOtherTax && lcgOther.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(Enumerations.TaxType.Other);
                objRateTax.TaxID = Convert.ToInt32(lcgOther.ComboBoxSelectedValue);
                alRateTax.Add(objRateTax);
            }

            if (CompanyTaxAndFees.WillCalcStateTax && lcgState.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(Enumerations.TaxType.State);
                objRateTax.TaxID = Convert.ToInt32(lcgState.ComboBoxSelectedValue);
                alRateTax.Add(objRateTax);
            }

            return (RateTax[])alRateTax.ToArray(typeof(RateTax));
        }

        /// <summary>
        /// Gets the Rate Tax payment array from the form
        /// </summary>
        /// <param name="enmTaxType"></param>
        /// <returns></returns>
        private RateTax GetRateTax(Enumerations.TaxType enmTaxType)
        {
            // TaxTypeID is held as a byte, so the enum value is converted to a byte before
            // comparing. A value above 255 would throw.
            byte TaxType = Convert.ToByte((int)enmTaxType);
            if (objRateTaxArr != null)
            {
                foreach (RateTax objRateTax in objRateTaxArr)
                {
                    if (objRateTax.TaxTypeID == TaxType)
                    {
                        objRateTax.UserAltered = intUserId;
                        return objRateTax;
                    }
                }
            }

            // With nothing loaded for this tax type, a new CloneRecord entry is built. The caller
            // sets TaxID.
            return new RateTax { FormMode = (int)SaveMode.CloneRecord, RateID = objRatesEldato.RateID, DateAltered = DateTime.Now, TaxTypeID = TaxType, UserAltered = intUserId };
        }

        #endregion

        #region Rate Phase

        /// <summary>
        /// Gets the Rate Phase from the form
        /// </summary>
        /// <returns></returns>
        private RatePhase[] GetRatePhase()
        {
            // Fills exactly three phases, with indexes 0, 1 and 2 mapped to phase A, B and C.
            // Outside clone mode, the existing entries in objFormRatePhase and objRatePhase are
            // updated in place, so both arrays must already hold three objects.
            for (int i = 0; i < 3; i++)
            {
                // In clone mode, fresh objects replace any earlier phase entries, and only these
                // new ones get a DateAltered stamp.
                if (objRatesEldato.FormMode == (int)SaveMode.CloneRecord)
                {
                    objFormRatePhase[i] = new FormRatePhase();
                    objRatePhase[i] = new RatePhase();
                    objFormRatePhase[i].DateAltered = System.DateTime.Now.ToString();
                }
                // Every phase takes its FormMode from objFormRates, not from objRatesEldato.
                objFormRatePhase[i].FormMode = objFormRates.FormMode;
                objFormRatePhase[i].UserAltered = intUserId.ToString();

                if (i == 0)
                {
                    objFormRatePhase[i].PhaseID = ((int)Enumerations.PhaseType.A).ToString();
                }

                if (i == 1)
                {
                    objFormRatePhase[i].PhaseID = ((int)Enumerations.PhaseType.B).ToString();
                }

                if (i == 2)
                {
                    objFormRatePhase[i].PhaseID = ((int)Enumerations.PhaseType.C).ToString();
                }
                // The entity is copied only after PhaseID is set, so it carries the right phase.
                // The shared array itself is returned.
                objFormatter.CloneFormPropertyToEntity(objFormRatePhase[i], objRatePhase[i]);
            }

            return objRatePhase;
        }

        #endregion

        #region Populate Methods

        /// <summary>
        /// Populates the Fees
        /// </summary>
        /// <param name="dbFees"></param>
        private void PopulateFees(DataTable dbFees)
        {
            try
            {
                // Replaces objRateFeeArr with one entry per fee row, each taking objRatesEldato's
                // FormMode and RateID. If a row fails to convert, the handler stops the loop and
                // later rows are not loaded.
                objRateFeeArr = new RateSLIP[dbFees.Rows.Count];
                for (int i = 0; i < dbFees.Rows.Count; i++)
                {
                    objRateFeeArr[i] = new RateSLIP();
                    objRateFeeArr[i].FormMode = objRatesEldato.FormMode;
                    objRateFeeArr[i].DateAltered = Convert.ToDateTime(dbFees.Rows[i]["DateAltered"]);
                    objRateFeeArr[i].RateID = objRatesEldato.RateID;
                    objRateFeeArr[i].RateSLIPID = Convert.ToInt32(dbFees.Rows[i]["RateSLIPID"]);
                    objRateFeeArr[i].SLIPCodeID = Convert.ToInt32(dbFees.Rows[i]["SLIPCodeID"]);
                    objRateFeeArr[i].SLIPTypeID = Convert.ToInt32(dbFees.Rows[i]["SLIPTypeID"]);
                    objRateFeeArr[i].UserAltered = Convert.ToInt32(dbFees.Rows[i]["UserAltered"]);
                    // Version_No is kept as base64 text of the row's byte array.
                    objRateFeeArr[i].Version_No = Convert.ToBase64String((byte[])dbFees.Rows[i]["Version_No"]);

                    // Each loaded fee also sets its combo, so the combos show the saved codes when
                    // GetFees reads them back.
                    PopulateFeeCombos(objRateFeeArr[i]);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PopulateFeeCombos(RateSLIP objRateFee)
        {
            try
            {
                // Converts the integer type to the enum. A type that matches no case changes no
                // combo.
                switch ((Enumerations.SLIPType)Enum.ToObject(typeof(Enumerations.SLIPType), objRateFee.SLIPTypeID))
                {
                    case Enumerations.SLIPType.Interest:
                        lcgInterestCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                        break;
                    case Enumerations.SLIPType.Lien:
                        lcgLienCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                        break;
                    case Enumerations.SLIPType.Penalty:
                        lcgPenaltyCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                        break;
                    case Enumerations.SLIPType.Shutoff:
                        lcgShutoffCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                        break;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Populates the taxes grid
        /// </summary>
        /// <param name="dbTaxes"></param>
        private void PopulateTaxes(DataTable dbTaxes)
        {
            try
            {
                // Same as PopulateFees, except TaxTypeID is read as a byte, so values above 255
                // throw and stop the load.
                objRateTaxArr = new RateTax[dbTaxes.Rows.Count];
                for (int i = 0; i < dbTaxes.Rows.Count; i++)
                {
                    objRateTaxArr[i] = new RateTax();
                    objRateTaxArr[i].FormMode = objRatesEldato.FormMode;
                    objRateTaxArr[i].DateAltered = Convert.ToDateTime(dbTaxes.Rows[i]["DateAltered"]);
                    objRateTaxArr[i].RateID = objRatesEldato.RateID;
                    objRateTaxArr[i].RateTaxID = Convert.ToInt32(dbTaxes.Rows[i]["RateTaxID"]);
                    objRateTaxArr[i].TaxID = Convert.ToInt32(dbTaxes.Rows[i]["TaxID"]);
                    objRateTaxArr[i].TaxTypeID = Convert.ToByte(dbTaxes.Rows[i]["TaxTypeID"]);
                    objRateTaxArr[i].UserAltered = Convert.ToInt32(dbTaxes.Rows[i]["UserAltered"]);
                    objRateTaxArr[i].Version_No = Convert.ToBase64String((byte[])dbTaxes.Rows[i]["Version_No"]);

                    // Sets the matching tax combo so that GetTaxes reads back the saved TaxID
                    // unless the user changes it.
                    PopulateTaxCombos(objRateTaxArr[i]);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PopulateTaxCombos(RateTax objRateTaxs)
        {
            try
            {
                // A TaxTypeID that matches none of the five cases leaves every combo unchanged.
                switch ((Enumerations.TaxType)Enum.ToObject(typeof(Enumerations.TaxType), objRateTaxs.TaxTypeID))
                {

                    case Enumerations.TaxType.City:
                        lcgCity.ComboBoxSelectedValue = objRateTaxs.TaxID;
                        break;
                    case Enumerations.TaxType.County:
                        lcgCounty.ComboBoxSelectedValue = objRateTaxs.TaxID;
                        break;
                    case Enumerations.TaxType.Federal:
                        lcgFederal.ComboBoxSelectedValue = objRateTaxs.TaxID;
                        break;
                    case Enumerations.TaxType.Other:
                        lcgOther.ComboBoxSelectedValue = objRateTaxs.TaxID;
                        break;
                    case Enumerations.TaxType.State:
                        lcgState.ComboBoxSelectedValue = objRateTaxs.TaxID;
                        break;

                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Validations

        /// <summary>
        /// Checks if service was selected
        /// </summary>
        /// <returns></returns>
        private bool ServiceSelected()
        {
            // A new Validator is created for each call, bound to the eprBase error provider. The
            // result is its ValidationStatus after checking the service combo.
            validator = new Validator(eprBase);
            validator.IsValid(lcgServiceID, Enumerations.ValidMethods.None);

            return validator.ValidationStatus;
        }

        #endregion
    }
}
