/*
 * Lets the conservation-tier-by-month rate form create GL codes, bind and filter read measurement
 * types, and adjust tier and averaging options. The GL code button checks the company's accounting
 * type. It opens either the advanced accounting window or the code-library dialog, then reloads
 * the consumption GL codes and selects the highest ID. Measurement types fetched for a rate are
 * bound to a checked list and filtered by the selected alternate service's service type, and are
 * filtered again when that selection changes. Handlers mark the form dirty by enabling OK and
 * setting blnTextChanged.
 */
namespace NORDABEX.UMS.Client.Forms.Rates
{
    using Common = NORDABEX.UMS.Client.Common;
    using System;
    using System.Linq;
    using System.Data;
    using System.Windows.Forms;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Shared.Models;

    public partial class EditConservationTierByMonthRate : RateBase
    {
        /// <summary>
        /// In advanced accounting the list is refreshed whenever the window closes, whatever the
        /// outcome. Otherwise it is refreshed only when the dialog returns OK and the added code is
        /// not flagged inactive.
        /// </summary>
        private void btnGlCode_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.GetAccountingType() == AccountingType.Advanced)
                {
                    this.ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Consumption);
                    this.RefreshGLCodes();
                }
                else
                {
                    using (Forms.CodeLibrary.EditGLCodeDetails editGLCodeDetails = new Forms.CodeLibrary.EditGLCodeDetails())
                    {
                        editGLCodeDetails.FormMode = (int)Utils.Enumerations.FormMode.Add;
                        editGLCodeDetails.GLType = (int)GLCodeTypeType.Consumption;
                        if (editGLCodeDetails.ShowDialog(this) == DialogResult.OK)
                        {
                            // An unchecked chkIsActive NordabexCheckBox in the dialog means the
                            // code was saved as inactive, so the GL list is left as it was and OK
                            // is not enabled.
                            if (editGLCodeDetails.Controls.Find("chkIsActive", true).Length > 0 && editGLCodeDetails.Controls.Find("chkIsActive", true)
                                .Where(control => control is FWK.UI.CheckBox.NordabexCheckBox)
                                .First() is FWK.UI.CheckBox.NordabexCheckBox chkBox && !chkBox.Checked)
                            {
                                return;
                            }

                            this.RefreshGLCodes();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialogs or the remote calls end up here and are shown to the
                // user rather than thrown.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RefreshGLCodes()
        {
            var dsPrepopulate = Utils.RemoteObjects.Invoke<Interfaces.IRatesUtils, DataSet>(
                objRateUtils => objRateUtils.PrepopulateConsumptionRate(
                    Common.NORDABEXInit.CompanyID,
                    1,
                    2,
                    4));

            // The combo is rebound before anything is selected, so the selection can only target
            // an ID that is present in the freshly loaded table.
            this.PopulateGlCombo(dsPrepopulate.Tables["ConsumptionCode"]);

            if (dsPrepopulate.Tables["ConsumptionCode"].Rows.Count > 0)
            {
                // Compute returns the largest GLCodeID. For example, rows with IDs 3, 7 and 12
                // select 12.
                object obj = dsPrepopulate.Tables["ConsumptionCode"].Compute("Max(GLCodeID)", "");
                this.lcgUsageGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(obj);
                this.lcgUsageGLCodeID.Focus();
            }

            // OK is enabled even when the table came back empty.
            this.ocgRateBase.OKBtnEnabled = true;
        }

        /// <summary>
        /// The window is modal, and its result is not read here, so callers cannot tell whether a
        /// code was saved.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            using (var openEditAdvancedAccountingGLCodeDialog = new Common.Windows.Accounting.EditAdvancedAccountingGLCodeWindow())
            {
                openEditAdvancedAccountingGLCodeDialog.OwnerForm = this;

                var viewModel = new Common.ViewModels.Accounting.EditAdvancedAccountingGLCodeViewModel(new ViewModels.Accounting.AdvancedAccountingGLCodeViewModel
                {
                    GLCodeType = GLCodeType
                });

                openEditAdvancedAccountingGLCodeDialog.DataContext = viewModel;
                openEditAdvancedAccountingGLCodeDialog.ShowDialog();
            }
        }

        private AccountingType GetAccountingType()
        {
            return Utils.RemoteObjects.Invoke<Interfaces.ICodeLibrary, AccountingType>(objCodeLib =>
                objCodeLib.GetAccountingType(AccessManager.CompanyID));
        }

        private void RateComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes raised while the combo lacks focus, such as values set from code, do not
            // mark the form as changed.
            if (sender is ComboBox cmbBox)
            {
                if (cmbBox.Focused)
                {
                    this.ocgRateBase.OKBtnEnabled = true;
                    this.blnTextChanged = true;
                }
            }
        }

        private void PopulateRateUsageReadMeasurementType(int rateID)
        {

            // The dataset and table are kept in fields that FilterRateUsageMeasurementType reads
            // later. If no tables come back, the earlier binding is left untouched.
            dsRateUsageMeasurementType = Utils.RemoteObjects.Invoke<Interfaces.IRatesUtils, DataSet>(objRateUtils =>
                objRateUtils.FetchRateUsageMeasurementType(AccessManager.CompanyID, rateID));

            if (dsRateUsageMeasurementType.Tables.Count > 0)
            {
                dtbRateUsageMeasurementType = dsRateUsageMeasurementType.Tables["tblRateUsageMeasurementType"];
                lstRateUsageMeasurementType.DataSource = dtbRateUsageMeasurementType;

                lstRateUsageMeasurementType.DisplayMember = "ReadMeasurementTypeDesc";
                lstRateUsageMeasurementType.ValueMember = "ReadMeasurementTypeID";
                lstRateUsageMeasurementType.CheckMember = "IsSelected";
                // Filtering right after binding makes the first list shown match the currently
                // selected alternate service.
                FilterRateUsageMeasurementType();
            }
        }

        private void FilterRateUsageMeasurementType()
        {
            // Until a measurement-type table has been bound there is nothing to filter, so the
            // call does nothing.
            if (dtbRateUsageMeasurementType != null)
            {
                if (lcgAltServiceID.ComboBoxSelectedItem is DataRowView selectedAltService && 
                    selectedAltService["ServiceTypeID"] != null && selectedAltService["ServiceTypeID"] != DBNull.Value)
                {
                    // A selected service type of 3 gives the filter "ServiceTypeID = 3".
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = " + selectedAltService["ServiceTypeID"];
                }
                else
                {
                    // With no usable alternate service, only rows whose ServiceTypeID is 0 stay
                    // visible.
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = 0";
                }
            }
        }

        private void lcgAltServiceID_CmbBoxSelectedValueChanged()
        {
            FilterRateUsageMeasurementType();
        }

        private void btnAdvancedTierOptions_Click(object sender, EventArgs e)
        {
            int intServiceID = 0;
            // A service with a non-null ServiceID must be selected first. Otherwise an
            // invalid-selection message is shown and no options window opens.
            if (this.lcgServiceID.ComboBoxSelectedItem is DataRowView selectedService && selectedService["ServiceID"] != null && selectedService["ServiceID"] != DBNull.Value)
            {
                intServiceID = Convert.ToInt32(selectedService["ServiceID"]);

                // The multiplier is passed by ref so the controller can replace it. A true result
                // means options changed and marks the form dirty.
                if (Controllers.Rates.RateAdvancedTierOptionsController.ShowRateAdvancedTierOptions(this, this.objFormRateUsage,
                        ref objRateTierMultiplier, (Utils.Enumerations.FormMode)this.objRatesEldato.FormMode, intServiceID))
                {
                    this.ocgRateBase.OKBtnEnabled = true;
                    blnTextChanged = true;
                }
            }
            else
            {
                MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InvalidSelection.ToString()), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void AggregationOptionChanged(object sender, System.EventArgs e)
        {
            // No selection yields null. The cast below expects the selected value to be a boxed
            // int.
            if (lcgAverageAggregationOptionID.ComboBoxSelectedValue == null)
            {
                return;
            }
            int intAvgOption = (int)this.lcgAverageAggregationOptionID.ComboBoxSelectedValue;
            bool blnCustomAvgRoutineVisible = (intAvgOption == 9);/*Custom Average Rotuine*/
            // Option 6 shows Top N with a minimum of 1, hides the custom routine and keeps the
            // flags panel. Option 9 shows the custom routine and hides Top N and the flags panel.
            bool blnTopNVisible = (intAvgOption >= 5) && (intAvgOption <= 8);/*Monthly-Avg Bottom N and Top N*/

            this.ltgTopN.Visible = blnTopNVisible;
            this.ltgTopN.IsMandatory = blnTopNVisible;
            this.ltgTopN.TextBoxEnabled = blnTopNVisible;
            // When hidden, Top N is neither mandatory nor limited to a minimum above 0.
            this.ltgTopN.MinimumValue = blnTopNVisible ? 1 : 0;//force minimum to 1 if visible

            this.ltgCustomAveragingRoutine.Visible = blnCustomAvgRoutineVisible;
            this.ltgCustomAveragingRoutine.IsMandatory = blnCustomAvgRoutineVisible;
            this.ltgCustomAveragingRoutine.TextBoxEnabled = blnCustomAvgRoutineVisible;

            // The average flags panel and the custom averaging routine are never visible together.
            this.pnlAverageFlags.Visible = !blnCustomAvgRoutineVisible;
        }
    }
}
