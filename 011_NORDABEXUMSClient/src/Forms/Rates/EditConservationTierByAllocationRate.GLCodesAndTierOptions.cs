/*
 * Event handlers and helpers for the conservation tier by allocation rate form. They cover
 * creating a GL code and reselecting it, loading read measurement types and filtering them by the
 * selected alternate service, opening advanced tier options, and showing the Top N or custom
 * routine fields for the chosen aggregation option. Handlers that change rate data set
 * ocgRateBase.OKBtnEnabled and the blnTextChanged flag together. FilterRateUsageMeasurementType
 * does nothing until PopulateRateUsageReadMeasurementType has stored dtbRateUsageMeasurementType.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using LiveCharts;
using LiveCharts.Wpf;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Application;
using ComboBox = System.Windows.Forms.ComboBox;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridCellInfo = System.Windows.Controls.DataGridCellInfo;
using MessageBox = System.Windows.Forms.MessageBox;
using Point = System.Windows.Point;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditConservationTierByAllocationRate : RateBase
    { 
        /// <summary>
        /// The accounting type is fetched from the server on every click, inside the try, so a
        /// failed lookup is shown in a message box like any dialog error.
        /// </summary>
        private void btnGlCode_Click(object sender, EventArgs e)
        {
            try { 
			if (GetAccountingType() == AccountingType.Advanced)
                {
                    // On the advanced path the GL codes are refreshed whatever the window returns,
                    // because its result is never read.
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Revenue);
                    RefreshGLCodes();
            }
            else
            {
                using (EditGLCodeDetails editGLCodeDetails = new EditGLCodeDetails())
                {
                    ((NordabexBaseForm)editGLCodeDetails).FormMode = 1;
                    ((EditGLCodeDetails)editGLCodeDetails).GLType = 1;
                    // On the simple path the refresh runs only after OK, and is skipped when the
                    // dialog's chkIsActive box exists and is unchecked. If no such control is
                    // found, the refresh still runs.
                    if (((Form)editGLCodeDetails).ShowDialog(this) == DialogResult.OK)
                    {
                        // Passing true makes Find search nested child controls as well, not only
                        // the dialog's top-level controls.
                        if (editGLCodeDetails.Controls.Find("chkIsActive", true).Length != 0)
                        {
                            if (!(editGLCodeDetails.Controls.Find("chkIsActive", true)[0] as NordabexCheckBox).Checked)
                                return;
                        }
                        this.RefreshGLCodes();
                    }
                }
            }
			} catch (System.Exception ex) {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Reloads the consumption codes, rebinds the GL combo and selects the highest GLCodeID.
        /// For example, IDs 3, 7 and 12 select 12. The row-count check matters because Max over an
        /// empty table gives DBNull, which Convert.ToInt32 rejects. OK is enabled even when no rows
        /// come back.
        /// </summary>
        private void RefreshGLCodes()
        {
            DataSet prepopulateDS = RemoteObjects.Invoke((IRatesUtils objRateUtils) => { return objRateUtils.PrepopulateConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4); });
            // The returned DataSet is expected to contain a table named ConsumptionCode.
            this.PopulateGlCombo(prepopulateDS.Tables["ConsumptionCode"]);
            if (prepopulateDS.Tables["ConsumptionCode"].Rows.Count > 0)
            {
                var lastGLCode = prepopulateDS.Tables["ConsumptionCode"].Compute("Max(GLCodeID)", "");
                lcgUsageGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(lastGLCode);
                lcgUsageGLCodeID.Focus();
            }
            ocgRateBase.OKBtnEnabled = true;
        }
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            // The using block disposes the window after its modal ShowDialog returns. The caller
            // then refreshes the codes itself.
            using (EditAdvancedAccountingGLCodeWindow window = new EditAdvancedAccountingGLCodeWindow())
            {
                window.OwnerForm = this;
                var viewModel = new EditAdvancedAccountingGLCodeViewModel(new AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType });
                window.DataContext = viewModel;
                window.ShowDialog();
            }
        }

        private AccountingType GetAccountingType()
        {
           // Not cached, so each call makes a remote request.
           return  RemoteObjects.Invoke((ICodeLibrary objCodeLib) => { return objCodeLib.GetAccountingType(AccessManager.CompanyID); });
        }
		
		private void RateComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a focused combo marks the rate as changed, so selections made by data binding
            // or code do not enable OK.
            if (((System.Windows.Forms.ComboBox)sender).Focused)
            {
                ocgRateBase.OKBtnEnabled = true;
                blnTextChanged = true;
            }
        }
        /// <summary>
        /// Keeps both the DataSet and its table in fields for later filtering, then binds the
        /// checked list. If the server returns no tables, the list keeps its previous binding and
        /// no filter is applied.
        /// </summary>
        private void PopulateRateUsageReadMeasurementType(int rateId)
        {
            dsRateUsageMeasurementType = RemoteObjects.Invoke((IRatesUtils objRateUtils) =>
            {
                return objRateUtils.FetchRateUsageMeasurementType(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID, rateId);
            });

            if (dsRateUsageMeasurementType.Tables.Count > 0)
            {
                dtbRateUsageMeasurementType = dsRateUsageMeasurementType.Tables["tblRateUsageMeasurementType"];
                lstRateUsageMeasurementType.DataSource = dtbRateUsageMeasurementType;
                lstRateUsageMeasurementType.DisplayMember = "ReadMeasurementTypeDesc";
                lstRateUsageMeasurementType.ValueMember = "ReadMeasurementTypeID";
                lstRateUsageMeasurementType.CheckMember = "IsSelected";

                FilterRateUsageMeasurementType();
            }
        }

        /// <summary>
        /// With ServiceTypeID 3 on the selected alternate service, the filter becomes
        /// "ServiceTypeID = 3". With no selection or a DBNull value, only rows with ServiceTypeID 0
        /// stay visible.
        /// </summary>
        private void FilterRateUsageMeasurementType()
        {
            if (dtbRateUsageMeasurementType != null)
            {
                DataRowView drv = lcgAltServiceID.ComboBoxSelectedItem as DataRowView;
                if (drv != null && drv["ServiceTypeID"] != null && drv["ServiceTypeID"] != DBNull.Value)
                {
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = " + drv["ServiceTypeID"].ToString();
                }
                else
                {
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = 0";
                }
            }
        }

        /// <summary>
        /// Re-applies the filter each time the alternate service selection changes.
        /// </summary>
        void lcgAltServiceID_CmbBoxSelectedValueChanged()
        {
            FilterRateUsageMeasurementType();
        }

        private void btnAdvancedTierOptions_Click(object sender, EventArgs e)
        {
            Int32 intServiceID = 0;

            DataRowView drv = lcgServiceID.ComboBoxSelectedItem as DataRowView;

            // A service must be selected, otherwise a "service type is required" message is shown
            // and no options open.
            if (drv != null && drv["ServiceID"] != null && drv["ServiceID"] != DBNull.Value)
            {
                intServiceID = Convert.ToInt32(drv["ServiceID"]);
                // objRateTierMultiplier is passed by ref, so the controller may replace it. A true
                // result marks the form as changed.
                if (RateAdvancedTierOptionsController.ShowRateAdvancedTierOptions(this, objFormRateUsage, ref objRateTierMultiplier, (Enumerations.FormMode)objRatesEldato.FormMode, intServiceID))
                {
                    ocgRateBase.OKBtnEnabled = true;
                    blnTextChanged = true;
                }
            }
            else
            {
                MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.E_SERVICETYPEISREQUIRED.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
		
		private void AggregationOptionChanged(object sender, EventArgs e)
        {
            // A null selection leaves every field as it is. Otherwise the (int) cast expects the
            // combo value to be a boxed int.
            if (lcgAverageAggregationOptionID.ComboBoxSelectedValue == null)
              return;

            int selectedAggregation = (int)lcgAverageAggregationOptionID.ComboBoxSelectedValue;
            bool customRoutineSelect = selectedAggregation == (int)Shared.Models.Rates.AverageAggregationType.Custom;
            // Top N covers every enum value from AverageLowestN through SumHighestN. Adding
            // a member inside that numeric range makes it a Top N option too, and reordering the
            // enum changes which options show the field.
            bool topNSelect = selectedAggregation >= (int)Shared.Models.Rates.AverageAggregationType.AverageLowestN && selectedAggregation <= (int)Shared.Models.Rates.AverageAggregationType.SumHighestN;

            ltgTopN.Visible = topNSelect;
            ltgTopN.IsMandatory = topNSelect;
            ltgTopN.TextBoxEnabled = topNSelect;
            // The Top N minimum is 1 while the field is shown and drops back to 0 when it is
            // hidden and optional.
            ltgTopN.MinimumValue = topNSelect ? 1 : 0;

            ltgCustomAveragingRoutine.Visible = customRoutineSelect;
            ltgCustomAveragingRoutine.IsMandatory = customRoutineSelect;
            ltgCustomAveragingRoutine.TextBoxEnabled = customRoutineSelect;
            // The average flags panel is hidden only while the custom routine is selected.
            pnlAverageFlags.Visible = !customRoutineSelect;
        }
    }
}
