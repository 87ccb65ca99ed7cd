/*
 * Event handlers and helpers for the minimum and consumption rate edit form. Combo selection
 * handlers enable, disable, show or hide dependent groups and text boxes. When the service or bill
 * period changes, they reload the supplemental and surcharge rate lists through remote IRatesUtils
 * calls and keep the alternate service and measurement-type filter in step. Buttons open dialogs
 * for units of measure, GL codes, tier options, tier changes, the testing tool and net metering;
 * after the dialog they rebind combos or tier grids and set ocgRateBase.OKBtnEnabled, some also
 * setting blnTextChanged. PreLoadEvents attaches the shared click handlers and must run before
 * those buttons are used.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.SoftwareUpdate.Shared;
using FormMode = NORDABEX.UMS.Client.Utils.Enumerations.FormMode;
using FormModes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using Prorate = NORDABEX.UMS.Shared.Models.Rates.Prorate;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMinimumandConsumptionRateDetails : RateBase
    {
        private void lcgUsageCalcMethodID_CmbBoxSelectedIndexChanged()
        {
            // FacadeException text is shown as is, while any other exception is turned into a
            // UI-task message by CustomMessage.Get.
            try {
                if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null)
                {
                    // The selected value is parsed from its string form, so a non-numeric value
                    // raises FormatException and reaches the generic catch below.
                    int cboValue = int.Parse((lcgUsageCalcMethodID.ComboBoxSelectedValue).ToString());
                    // Only values 1 and 2 change the four groups; any other value leaves their
                    // enabled state as it was.
                    if (cboValue == 1)
                    {
                        grpAvgConsumptionSetup.Enabled = false;
                        grpRounding.Enabled = false;
                        grpAvgComparison.Enabled = false;
                        grpSpecialCases.Enabled = false;
                    }
                    else if (cboValue == 2)
                    {
                        grpAvgConsumptionSetup.Enabled = true;
                        grpRounding.Enabled = true;
                        grpAvgComparison.Enabled = true;
                        grpSpecialCases.Enabled = true;
                    }
                }
            }
            catch (FacadeException facadeException) {
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
            catch(Exception exception) 
            {
                MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.UITask), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        private void lcgNoUsageOptionID_CmbBoxSelectedIndexChanged()
        {
            try {
                if (lcgNoUsageOptionID.ComboBoxSelectedValue != null)
                {
                    // Convert.ToInt32 is used here, unlike the int.Parse call in the handler
                    // above.
                    int cboValue = Convert.ToInt32(lcgNoUsageOptionID.ComboBoxSelectedValue);

                    // Trace: 1 enables only the percent box, 2 enables only the cost box, 3
                    // disables both, 5 enables both, and any other value such as 4 disables both.
                    ltgAvgCostNone.TextBoxEnabled = (cboValue == 2);
                    ltgAvgPercentNone.TextBoxEnabled = (cboValue == 1);

                    if (cboValue == 3)
                    {
                        ltgAvgCostNone.TextBoxEnabled = false;
                        ltgAvgPercentNone.TextBoxEnabled = false;
                    }
                    else if (cboValue == 5)
                    {
                        ltgAvgCostNone.TextBoxEnabled = true;
                        ltgAvgPercentNone.TextBoxEnabled = true;
                    }

                    // Whenever the percent box ends up disabled, it is reset to 100, so values 2
                    // and 3 and all unlisted values leave 100 in it.
                    if (!ltgAvgPercentNone.TextBoxEnabled)
                    {
                        ltgAvgPercentNone.TextBoxText = "100";
                    }
                }
            }
            catch (FacadeException facadeException) {
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
            catch(Exception exception) 
            {
                MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.UITask), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Adds an empty row to the given table, binds a copy of it to the supplemental rate combo,
        /// and enables that combo from the company settings.
        /// </summary>
        private void PopulateCommAdjRate(DataTable commAdj)
        {
            try {
                // A second remote call is made on every refresh just to read the company's
                // WillCalcSupplimental flag.
                DataSet dsPrepop = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID));

                // The blank row (RateID 0, empty text) is inserted at index 0 of the caller's
                // table itself, so passing the same table twice would add two blank rows.
                DataRow drCommAdjRateEmpty = commAdj.NewRow();
                drCommAdjRateEmpty["RateID"] = 0;
                drCommAdjRateEmpty["Rate"] = "";
                commAdj.Rows.InsertAt(drCommAdjRateEmpty, 0);

                lcgSupplimentalRateID.ComboBoxDisplayMember = "Rate";
                lcgSupplimentalRateID.ComboBoxValueMember = "RateID";
                // The combo binds to a copy, so later changes to commAdj do not reach the list.
                lcgSupplimentalRateID.ComboBoxDataSource = commAdj.Copy();
                // Index -1 leaves nothing selected after each reload.
                lcgSupplimentalRateID.ComboBoxSelectedIndex = -1;

                // Reads the first Company row, so the prepopulate data set must return at least
                // one company row.
                lcgSupplimentalRateID.ComboBoxEnabled = (Convert.ToBoolean(dsPrepop.Tables["Company"].Rows[0]["WillCalcSupplimental"]));
            }
            catch (FacadeException facadeException) {
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
            catch(Exception exception) 
            {
                MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.UITask), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Reloads both dependent rate lists for the newly chosen service together with the current
        /// bill period.
        /// </summary>
        private void lcgServiceID_CmbBoxSelectedIndexChanged()
        {
            try {
                if (lcgRateTypeID.ComboBoxSelectedValue != null)
                {
                    // Convert.ToInt32 turns a null bill period value into 0, so the lists still
                    // load before a bill period is chosen.
                    DataTable dtblCommAdj = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils => objRatesUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                    PopulateCommAdjRate(dtblCommAdj);

                    DataTable dtblSurCharge = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils => objRatesUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                    PopulateSurCharge(dtblSurCharge);

                    // The alternate service index is set one higher than the service index:
                    // service index 2 selects alternate index 3, and no selection (-1) selects
                    // index 0.
                    lcgAltServiceID.ComboBoxSelectedIndex = lcgServiceID.ComboBoxSelectedIndex + 1;
                }
            }
            catch (FacadeException facadeException) {
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
            catch(Exception exception) 
            {
                MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.UITask), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Same reload as the service handler, then, for a chosen bill period, reads that period's
        /// median day count into intMedianDays. This handler has no try/catch.
        /// </summary>
        private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
        {
            if (lcgRateTypeID.ComboBoxSelectedValue != null)
            {
                DataTable dtblCommAdj = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                PopulateCommAdjRate(dtblCommAdj);

                DataTable dtblSurCharge = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                PopulateSurCharge(dtblSurCharge);
            }

            // Convert.ToInt32 of a null value gives 0, so the lookup runs only once a positive
            // bill period ID is selected.
            if (Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue) > 0)
            {
                var data = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateRateBase(int.Parse(CompanyID.ToString())));
                // The selected ID is quoted inside the filter expression; the first matching
                // BillPeriod row is used.
                DataRow[] drpprRow = data.Tables["BillPeriod"].Select("BillPeriodID = '" + lcgBillPeriodID.ComboBoxSelectedValue + "'");
                // Column index 2 of that row is parsed as the median days; a non-numeric value
                // there raises FormatException.
                intMedianDays = Convert.ToInt32(drpprRow[0][2].ToString());
            }
        }

        private void lcgRoundDirectionID_CmbBoxSelectedIndexChanged()
        {
            // Convert.ToString turns null into an empty string, so no selection falls to the else
            // branch and enables the increment control.
            if (Convert.ToString(lcgRoundDirectionID.ComboBoxSelectedValue) == "4")
            {
                // Value "4" forces the increment to "1" and disables the whole increment control,
                // not only its combo box.
                lcgRoundIncrementID.ComboBoxSelectedValue = "1";
                lcgRoundIncrementID.Enabled = false;
            }
            else
                lcgRoundIncrementID.Enabled = true;
        }

        private void lcgRoundUsageDirectionID_CmbBoxSelectedIndexChanged()
        {
            // Unlike the round direction handler, a null selection here counts as disabled, so the
            // increment is forced to "1" both for null and for "4".
            bool isenabled = lcgRoundUsageDirectionID.ComboBoxSelectedValue != null && !lcgRoundUsageDirectionID.ComboBoxSelectedValue.ToString().Equals("4");

            lcgRoundUsageIncrementID.ComboBoxEnabled = isenabled;
            if (!isenabled)
            {
                lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
            }
        }

        private void btnMeasurement_Click(object sender, EventArgs e)
        {
            using (NordabexBaseForm form = new EditUnitOfMeasure())
            {
                form.FormMode = FormModes.Add;
                DialogResult result = form.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // The new unit ID is written into the first Uom row of dsMinAndCon before
                    // rebinding; that table must already hold at least one row.
                    dsMinAndCon.Tables["Uom"].Rows[0]["MeasureUnitID"] = (form as EditUnitOfMeasure).MeasureUnitID;
                    DataSet dsUom = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtilsPop => objRateUtilsPop.PrepopulateMinimumConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4));
                    // The list is refetched so it contains the unit just added before that unit is
                    // selected.
                    lcgMeasureUnitID.Bind(dsUom.Tables["Uom"].DefaultView, "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");
                    lcgMeasureUnitID.ComboBoxSelectedValue = (form as EditUnitOfMeasure).MeasureUnitID;
                    // Bindings are reapplied after the combo is rebound and set, tying it back to
                    // the Uom row's MeasureUnitID.
                    DataBindingManager.SetDataBindings(dsMinAndCon.Tables["Uom"], "MeasureUnitID", lcgMeasureUnitID);
                    ocgRateBase.OKBtnEnabled = true;
                }
            }
        }

        private void btnMinCode_Click(object sender, EventArgs e)
        {
            try
            {
                // The accounting type is fetched remotely on every click and chooses which GL code
                // dialog opens.
                AccountingType accountingType = GetAccountingType();

                if (accountingType == AccountingType.Advanced)
                {
                    // On the advanced path the dialog result is not checked, so the base GL combo
                    // is refreshed however the window is closed.
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Base);
                    RefreshBaseGLCodes();
                }
                else
                {
                    using (NordabexBaseForm form = new EditGLCodeDetails())
                    {
                        form.FormMode = FormModes.Add;
                        (form as EditGLCodeDetails).GLType = 1;
                        DialogResult result = form.ShowDialog(this);
                        if (result == DialogResult.OK)
                        {
                            // If the dialog has a chkIsActive box that is unchecked, the new code
                            // is inactive and the combo is not refreshed; the control is cast
                            // through NordabexCheckBox to CheckBox to read Checked.
                            if (form.Controls.Find("chkIsActive", true).Length > 0 && !((CheckBox)(NordabexCheckBox)form.Controls.Find("chkIsActive", true)[0]).Checked)
                            { return; }

                            RefreshBaseGLCodes();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors here show the raw exception message rather than a CustomMessage text.
                MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        private void btnConCode_Click(object sender, EventArgs e)
        {
            try
            {
                AccountingType accountingType = GetAccountingType();

                if (accountingType == AccountingType.Advanced)
                {
                    // Uses the same Base GL code type and the same dialog flow as
                    // btnMinCode_Click, but refreshes the usage GL combo instead.
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Base);
                    RefreshUsageGLCodes();
                }
                else
                {
                    using (NordabexBaseForm form = new EditGLCodeDetails())
                    {
                        form.FormMode = FormModes.Add;
                        (form as EditGLCodeDetails).GLType = 1;
                        DialogResult result = form.ShowDialog(this);

                        if (result == DialogResult.OK)
                        {
                            // An unchecked chkIsActive ends the handler without refreshing, as in
                            // btnMinCode_Click.
                            if (form.Controls.Find("chkIsActive", true).Length > 0 && !((CheckBox)(NordabexCheckBox)form.Controls.Find("chkIsActive", true)[0]).Checked)
                            { return; }

                            RefreshUsageGLCodes();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        private void RefreshBaseGLCodes()
        {
            // Refetches the whole prepopulate data set and rebinds the base GL combo from its
            // MultipleFixedCode table.
            DataSet dsMultipleFixed = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateMinimumConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4));
            lcgBaseGLCodeID.Bind(dsMultipleFixed.Tables["MultipleFixedCode"], "GLCode", "GLCodeID", "GLCodeDesc");

            if (dsMultipleFixed.Tables["MultipleFixedCode"].Rows.Count > 0)
            {
                // Selects the row with the highest GLCodeID; with IDs 3, 7 and 12, value 12 is
                // selected and the combo receives focus.
                object objMax = dsMultipleFixed.Tables["MultipleFixedCode"].Compute("Max(GLCodeID)", "");
                lcgBaseGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(objMax);
                lcgBaseGLCodeID.Focus();
            }
            // The OK button is enabled even when the table is empty and nothing was selected.
            ocgRateBase.OKBtnEnabled = true;
        }

        /// <summary>
        /// Mirrors RefreshBaseGLCodes but fills the usage GL combo, converting the maximum through
        /// its string form.
        /// </summary>
        private void RefreshUsageGLCodes()
        {
            DataSet dsMultipleFixed = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateMinimumConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4));
            lcgUsageGLCodeID.Bind(dsMultipleFixed.Tables["MultipleFixedCode"], "GLCode", "GLCodeID", "GLCodeDesc");

            if (dsMultipleFixed.Tables["MultipleFixedCode"].Rows.Count > 0)
            {
                object objMax = dsMultipleFixed.Tables["MultipleFixedCode"].Compute("Max(GLCodeID)", "");
                lcgUsageGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(objMax.ToString());
                lcgUsageGLCodeID.Focus();
            }
            ocgRateBase.OKBtnEnabled = true;
        }

        /// <summary>
        /// Opens the advanced accounting GL code window modally with this form as owner, preset to
        /// the requested GL code type.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            using (EditAdvancedAccountingGLCodeWindow editAdvGLCodeWindow = new EditAdvancedAccountingGLCodeWindow())
            {
                editAdvGLCodeWindow.OwnerForm = this;

                // The new GL code view model carries only the code type; the edit view model wraps
                // it and becomes the window's DataContext.
                var vm = new NORDABEX.UMS.Client.Common.ViewModels.Accounting.EditAdvancedAccountingGLCodeViewModel(new NORDABEX.UMS.Client.ViewModels.Accounting.AdvancedAccountingGLCodeViewModel()
                {
                    GLCodeType = GLCodeType
                });

                editAdvGLCodeWindow.DataContext = vm;
                // ShowDialog blocks until the window closes; the using block then disposes it, and
                // its result is not returned to callers.
                editAdvGLCodeWindow.ShowDialog();
            }
        }

        private AccountingType GetAccountingType()
        {
            return RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(AccessManager.CompanyID));
        }

        private void RateComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a focused combo marks the form changed, so selections made in code while
            // binding or refreshing do not set blnTextChanged.
            if (((ComboBox)sender).Focused)
            {
                ocgRateBase.OKBtnEnabled = true;
                blnTextChanged = true;
            }
        }

        private void chkInAdvance_CheckedChanged(object sender, EventArgs e)
        {
            SetIsCreditedOnFinalBillVisibility();
        }

        private void SetIsCreditedOnFinalBillVisibility()
        {
            // The final-bill credit checkbox is shown only while the in-advance box is checked,
            // and hidden again when it is cleared.
            chkIsCreditedOnFinalBill.Visible = ((CheckBox)chkInAdvance).Checked;
        }

        private void PopulateRateUsageReadMeasurementType(int rateId)
        {
            // Loads the measurement types for the rate into dsRateUsageMeasurementType; when no
            // table comes back, dtbRateUsageMeasurementType keeps its earlier value.
            dsRateUsageMeasurementType = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtilsPop => objRateUtilsPop.FetchRateUsageMeasurementType(AccessManager.CompanyID, rateId));
            if (dsRateUsageMeasurementType.Tables.Count > 0)
            {
                dtbRateUsageMeasurementType = dsRateUsageMeasurementType.Tables["tblRateUsageMeasurementType"];

                lstRateUsageMeasurementType.DataSource = dtbRateUsageMeasurementType;
                lstRateUsageMeasurementType.DisplayMember = "ReadMeasurementTypeDesc";
                lstRateUsageMeasurementType.ValueMember = "ReadMeasurementTypeID";
                // CheckMember ties each item's check state to the IsSelected column, so checking
                // an item updates that row.
                lstRateUsageMeasurementType.CheckMember = "IsSelected";

                // The filter is applied right after binding so the list starts restricted to the
                // current alternate service.
                FilterRateUsageMeasurementType();
            }
        }

        private void FilterRateUsageMeasurementType()
        {
            // Does nothing until PopulateRateUsageReadMeasurementType has filled the table.
            if (dtbRateUsageMeasurementType != null)
            {
                DataRowView selectedService = lcgAltServiceID.ComboBoxSelectedItem as DataRowView;
                // Uses the ServiceTypeID of the selected alternate service row; for a row with
                // ServiceTypeID 3 the filter becomes "ServiceTypeID = 3".
                if (selectedService != null && selectedService["ServiceTypeID"] != null && selectedService["ServiceTypeID"] != DBNull.Value)
                {
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = " + selectedService["ServiceTypeID"].ToString();
                }
                else
                {
                    // With no usable service selected, the view is limited to rows with
                    // ServiceTypeID 0.
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = 0";
                }
            }
        }

        private void lcgAltServiceID_CmbBoxSelectedValueChanged()
        {
            FilterRateUsageMeasurementType();
            // Adding a measurement type needs a selection above index 0 and a form that is not
            // view-only.
            btnAddNewMeasurementType.EnableControl(lcgAltServiceID.ComboBoxSelectedIndex > 0 && !ViewOnly);
        }

        private void btnAdvancedTierOptions_Click(object sender, EventArgs e)
        {
            // Stays 0 when no service row is selected, and then the info message is shown instead
            // of the dialog.
            int intSelectServiceID = 0;
            DataRowView selectedService = lcgServiceID.ComboBoxSelectedItem as DataRowView;
            if (selectedService != null && selectedService["ServiceID"] != null && selectedService["ServiceID"] != DBNull.Value)
            {
                intSelectServiceID = Convert.ToInt32(selectedService["ServiceID"]);
                // objRateTierMultiplier is passed by ref so the dialog can replace it; a true
                // result marks the form changed.
                if (RateAdvancedTierOptionsController.ShowRateAdvancedTierOptions(this, objFormRateUsage, ref objRateTierMultiplier, (FormMode)objRate.FormMode, intSelectServiceID))
                {
                    ocgRateBase.OKBtnEnabled = true;
                    blnTextChanged = true;
                }
            }
            else
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.RateMD14.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void AggregationOptionChanged(object sender, EventArgs e)
        {
            // A null selection leaves the TopN and custom routine fields as they are.
            if (lcgAverageAggregationOptionID.ComboBoxSelectedValue == null)
                return;

            // The selected value is unboxed directly, so it must be a boxed int; any other type
            // raises InvalidCastException, which this handler does not catch.
            var selectedOption = (int)lcgAverageAggregationOptionID.ComboBoxSelectedValue;

            // Options 5 to 8 show TopN as a required field with minimum 1; for example, option 6
            // gives TopN visible, mandatory and enabled, with the custom routine hidden and the
            // flags panel shown.
            var adjustnumPeakVisibility = (selectedOption >= 5 && selectedOption <= 8);
            ltgTopN.Visible = adjustnumPeakVisibility;
            ltgTopN.IsMandatory = adjustnumPeakVisibility;
            ltgTopN.TextBoxEnabled = adjustnumPeakVisibility;
            ltgTopN.MinimumValue = adjustnumPeakVisibility ? 1 : 0;

            // Option 9 shows the required custom routine field and hides the average flags panel;
            // every other option shows the panel.
            var adjustCustomRoutineVisibility = (selectedOption == 9);
            ltgCustomAveragingRoutine.Visible = adjustCustomRoutineVisibility;
            ltgCustomAveragingRoutine.IsMandatory = adjustCustomRoutineVisibility;
            ltgCustomAveragingRoutine.TextBoxEnabled = adjustCustomRoutineVisibility;

            pnlAverageFlags.Visible = !adjustCustomRoutineVisibility;
        }

        /// <summary>
        /// Several buttons share one handler, which must tell them apart by sender; running this
        /// method twice would attach each handler twice and run it twice per click.
        /// </summary>
        private void PreLoadEvents()
        {
            btnDiscount.Click += DiscountLookUp;
            btnPenalty.Click += PenaltyInterestShutoff;
            btnLien.Click += LienLookUp;
            btnShutoff.Click += PenaltyInterestShutoff;
            btnInterest.Click += PenaltyInterestShutoff;
            btnCityTx.Click += TaxCodesLookUp;
            btnCountyTx.Click += TaxCodesLookUp;
            btnStateTx.Click += TaxCodesLookUp;
            btnFedTX.Click += TaxCodesLookUp;
            btnOtherTX.Click += TaxCodesLookUp;
            btnRateUsageChange.Click += btnRateUsageChange_Click;
            btnRateMinChargeChange.Click += btnRateUsageChange_Click;
            btnRateCodeTestingTool.Click += btnRateCodeTestingTool_Click;
        }

        private void btnRateCodeTestingTool_Click(object sender, EventArgs e)
        {
            // Validation runs first, and a failed OkToSave leaves the tool closed.
            if (!OkToSave())
                return;

            int intBaseUsageCCMID;
            // TryParse leaves 0 when the value does not parse.
            int.TryParse((lcgBaseUsageCCMID.ComboBoxSelectedValue).ToString(), out intBaseUsageCCMID);

            int intUsageProrateID;
            int.TryParse(objFormRateUsage.ProrateID, out intUsageProrateID);

            try
            {
                // An unsaved rate has RateID 0, so ID 1 is passed to the tool in its place.
                var rateId = objRate.RateID != 0 ? objRate.RateID : 1;

                var rateCodeTestingToolHelper = new RateCodeTestingToolHelper();

                // The three prorate combos are parsed into Prorate values, and RateChangeMethodID
                // is 1 when chkProrateChange is checked and 0 otherwise.
                RateCodeTestingToolBaseData data = new RateCodeTestingToolBaseData
                {
                    Model = TransformRateForTestingTool(rateId),
                    ProrateOptions = rateCodeTestingToolHelper.TransformProrateOptionsForTestingTool(
                        (Prorate)int.Parse((lcgProrateFirstID.ComboBoxSelectedValue).ToString()),
                        (Prorate)int.Parse((lcgProrateRegularID.ComboBoxSelectedValue).ToString()),
                        (Prorate)int.Parse((lcgProrateFinalID.ComboBoxSelectedValue).ToString())),
                    RateChangeMethodID = !chkProrateChange.Checked ? Convert.ToInt16(0) : Convert.ToInt16(1),
                    InAdvance = chkInAdvance.Checked,
                    IsProrateAllowance = chkIsProrateAllowance.Checked,
                    BaseUsageCCMID = intBaseUsageCCMID,
                    TierMultiplier = rateCodeTestingToolHelper.TransformRateTierMultiplierForTestingTool(rateId, objRateTierMultiplier),
                    UsageProrateID = intUsageProrateID
                };

                // The tool opens in the rate's current form mode with the data assembled above.
                RateCodeTestingToolController.ShowRateCodeTestingTool(
                    this,
                    (FormMode)objRate.FormMode,
                    data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UITask), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Serves both change buttons: the minimum charge button edits dtbMinTier and the other
        /// edits dtbConsTier, using the first row of that table for the IDs.
        /// </summary>
        private void btnRateUsageChange_Click(object sender, EventArgs e)
        {
            int intRDTypeID = 0;
            int intRateID = 0;
            DataRowView selectedService = lcgServiceID.ComboBoxSelectedItem as DataRowView;
            DataRow drconsumption = null;
            if (sender == btnRateMinChargeChange)
            {
                // An empty tier table leaves drconsumption null, which leads to the info message
                // below.
                drconsumption = dtbMinTier.Rows.Count > 0 ? dtbMinTier.Rows[0] : null;
            }
            else
            {
                drconsumption = dtbConsTier.Rows.Count > 0 ? dtbConsTier.Rows[0] : null;
            }

            if (selectedService != null && selectedService["ServiceID"] != null && selectedService["ServiceID"] != DBNull.Value && drconsumption != null)
            {
                // RDTypeID and RateID each stay 0 when their column holds null or DBNull.
                if (drconsumption["RDTypeID"] != null && drconsumption["RDTypeID"] != DBNull.Value)
                {
                    intRDTypeID = Convert.ToInt32(drconsumption["RDTypeID"]);
                }

                if (drconsumption["RateID"] != null && drconsumption["RateID"] != DBNull.Value)
                {
                    intRateID = Convert.ToInt32(drconsumption["RateID"]);
                }

                if (sender == btnRateMinChargeChange)
                {
                    // The tier table is passed by ref so the dialog can replace it; a true result
                    // marks the form changed and rebinds the grid.
                    if (RateChangeUsageController.ShowRateChangeTiers(this, objFormRateUsage, ref dtbMinTier, (FormMode)objRate.FormMode, intRateID, intRDTypeID))
                    {
                        ocgRateBase.OKBtnEnabled = true;
                        blnTextChanged = true;
                        // The grid gets a copy, so edits in the grid do not change dtbMinTier
                        // directly.
                        grdMinChargeCalculation.DataSource = dtbMinTier.Copy();
                    }
                }
                else
                {
                    if (RateChangeUsageController.ShowRateChangeTiers(this, objFormRateUsage, ref dtbConsTier, (FormMode)objRate.FormMode, intRateID, intRDTypeID))
                    {
                        ocgRateBase.OKBtnEnabled = true;
                        blnTextChanged = true;
                        // Same as the minimum charge branch, for the consumption tier table and
                        // grid.
                        grdConsChargeCalculation.DataSource = dtbConsTier.Copy();
                    }
                }
            }
            else
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.RateMD14.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnNetMeteringOption_Click(object sender, EventArgs arg)
        {
            // The service value is parsed without a null check, so this needs a selected service.
            var selectedSrv = int.Parse(lcgServiceID.ComboBoxSelectedValue.ToString());
            NetMeteringOptionController.ShowNetMeteringOption(this, (int)objRate.RateID, selectedSrv);
        }
    }
}
