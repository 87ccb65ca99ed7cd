/*
 * Lets the user pick a rate type from a combo box and then opens the matching add-mode editor. A
 * caller hands in a rate-type table through the RateType setter before the form loads. The Load
 * handler binds that table to the combo, showing the RateType column and using RateTypeID as the
 * value, and then drops its own reference. On OK the selected id is cast to Enumerations.RateType
 * and sent to one of three places: an editor shown through FormNavigatorClass, an editor shown
 * modally in place, or ConservationRateController. After any of these the dialog closes.
 * Construction also calls PrepopulateSetupRate on the remote rates service for the current company
 * and reports any failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;

using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.Utils;


namespace NORDABEX.UMS.Client.Forms.Rates
{
    public class SelectRateType : NordabexForm
    {
        /// <summary>
        /// Starts as an empty table, so PopulateTypeCombo binds nothing when no caller set
        /// RateType; it becomes null after the first bind.
        /// </summary>
        private DataTable dtbRateType = new DataTable();
        public SelectRateType() : base()
        {
            InitializeComponent();
            try
            {
                // The returned DataSet is discarded; only the call's effect and any exception
                // matter here. Exceptions are shown but do not stop construction.
                RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.PrepopulateSetupRate(NORDABEXInit.CompanyID));
            }
            catch (FacadeException facadeEx)
            {
                Globalization.GetCaptions(this);
                // Owner is still null at this point because nothing can set it during
                // construction, so this message box has no owner window.
                MessageBox.Show(Owner, facadeEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Only error code 90017 changes state: it sets the inherited InsufficientData flag
                // to false, while every other facade error is only displayed.
                if (facadeEx.ErrorCode == 90017) InsufficientData = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Pressing Esc now clicks the framework Cancel button, whose handler closes the form.
            CancelButton = nordabexOKCancelBtnGrp1.NordabexCancelBtn;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpRateDetails = new FWK.UI.GroupBox.NordabexGroupBox(components);
            lcgRateTypeId = new FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            nordabexOKCancelBtnGrp1 = new FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            grpRateDetails.SuspendLayout();
            SuspendLayout();

            grpRateDetails.Controls.Add(lcgRateTypeId);
            grpRateDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            grpRateDetails.Location = new System.Drawing.Point(10, 10);
            grpRateDetails.Name = "grpRateDetails";
            grpRateDetails.Size = new System.Drawing.Size(298, 67);
            grpRateDetails.TabIndex = 1;
            grpRateDetails.TabStop = false;
            grpRateDetails.Text = "Rate details";
            lcgRateTypeId.ComboBoxCausesValidation = true;
            lcgRateTypeId.ComboBoxDataSource = null;
            lcgRateTypeId.ComboBoxDisplayMember = "";
            lcgRateTypeId.ComboBoxEnabled = true;
            lcgRateTypeId.ComboBoxItemHeight = 13;
            lcgRateTypeId.ComboBoxItems.AddRange(new object[] { "Commodity Adjustment Rate", "Consumption Rate", "Contract Rate", "Fixed Rate", "Minimum and Consumption Rate", "Multiple Fixed Item and Consumption Rate", "Multiple Fixed Item Rate", "Service Dependent Rate", "Surcharge Rate" });
            lcgRateTypeId.ComboBoxMaxDropDownItems = 8;
            lcgRateTypeId.ComboBoxMaxLength = 0;
            lcgRateTypeId.ComboBoxSelectedIndex = -1;
            lcgRateTypeId.ComboBoxSelectedItem = null;
            lcgRateTypeId.ComboBoxSelectedText = "";
            lcgRateTypeId.ComboBoxSelectedValue = null;
            lcgRateTypeId.ComboBoxSorted = false;
            lcgRateTypeId.ComboBoxTabIndex = 1;
            lcgRateTypeId.ComboBoxText = "";
            lcgRateTypeId.ComboBoxValueMember = "";
            lcgRateTypeId.ComboBoxWidth = 278;
            lcgRateTypeId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            lcgRateTypeId.IsMandatory = false;
            lcgRateTypeId.IsRequired = false;
            lcgRateTypeId.LabelTabIndex = 0;
            lcgRateTypeId.LabelText = "Rate type:";
            lcgRateTypeId.LabelWidth = 54;
            lcgRateTypeId.Location = new System.Drawing.Point(10, 20);
            lcgRateTypeId.Name = "lcgRateTypeId";
            lcgRateTypeId.Size = new System.Drawing.Size(278, 37);
            lcgRateTypeId.TabIndex = 10;
            lcgRateTypeId.Tag = "lcgRateTypeId";
            nordabexOKCancelBtnGrp1.CancelBtnCausesValidation = true;
            nordabexOKCancelBtnGrp1.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            nordabexOKCancelBtnGrp1.CancelBtnEnabled = true;
            nordabexOKCancelBtnGrp1.CancelBtnText = "Cancel";
            nordabexOKCancelBtnGrp1.Location = new System.Drawing.Point(153, 92);
            nordabexOKCancelBtnGrp1.Name = "nordabexOKCancelBtnGrp1";
            nordabexOKCancelBtnGrp1.OKBtnCausesValidation = true;
            nordabexOKCancelBtnGrp1.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            nordabexOKCancelBtnGrp1.OKBtnEnabled = false;
            nordabexOKCancelBtnGrp1.OKBtnText = "&OK";
            nordabexOKCancelBtnGrp1.OKBtnTag = "NordabexOKBtn";
            nordabexOKCancelBtnGrp1.Size = new System.Drawing.Size(155, 23);
            nordabexOKCancelBtnGrp1.TabIndex = 20;
            nordabexOKCancelBtnGrp1.OKClicked += new FWK.UI.NordabexBtnGrp.OKClickedHandler(nordabexOKCancelBtnGrp1_OKClicked);
            nordabexOKCancelBtnGrp1.CancelClicked += new FWK.UI.NordabexBtnGrp.CancelClickedHandler(nordabexOKCancelBtnGrp1_CancelClicked);
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(318, 122);
            Controls.Add(nordabexOKCancelBtnGrp1);
            Controls.Add(grpRateDetails);
            Name = "SelectRateType";
            Text = "Select Rate Type";
            Load += new System.EventHandler(SelectRateType_Load);
            grpRateDetails.ResumeLayout(false);
            ResumeLayout(false);

        }



        private System.ComponentModel.IContainer components;
        private FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp nordabexOKCancelBtnGrp1;
        private FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRateTypeId;
        private FWK.UI.GroupBox.NordabexGroupBox grpRateDetails;


        /// <summary>
        /// Load fires after the caller has had the chance to assign RateType, which is why binding
        /// happens here rather than in the constructor.
        /// </summary>
        private void SelectRateType_Load(object sender, EventArgs e)
        {
            PopulateTypeCombo();
        }

        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            Close();
        }

        private void nordabexOKCancelBtnGrp1_OKClicked()
        {
            NordabexForm frm = null;
            try
            {
                // With no selection the value is null, so OK does nothing and leaves the dialog
                // open.
                if (lcgRateTypeId.ComboBoxSelectedValue == null) return;
                // The value comes from the RateTypeID column of the selected bound row.
                int rateTypeId = Convert.ToInt32(lcgRateTypeId.ComboBoxSelectedValue);
                NordabexRate eldatoRate = new NordabexRate();
                eldatoRate.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                FormNavigatorClass nav = new FormNavigatorClass();
                // Enum.ToObject accepts any int, so an id with no case here falls to default with
                // frm still null. The Occupancy, SquareFootage, OccupancyAndSquareFootage and
                // ServiceDependantRate ids take this path and are handled after the switch.
                switch ((Enumerations.RateType)Enum.ToObject(typeof(Enumerations.RateType), rateTypeId))
                {
                    case Enumerations.RateType.CommodityAdjustmentRate:
                        frm = new EditCommodityAdjustmentRateDetails();
                        break;
                    case Enumerations.RateType.Consumption:
                        frm = new EditConsumptionRateDetails();
                        break;
                    case Enumerations.RateType.ContractRate:
                        frm = new EditContractRate();
                        break;
                    case Enumerations.RateType.Fixed:
                        frm = new EditFixedRate();
                        break;
                    case Enumerations.RateType.MinimumAndConsumption:
                        frm = new EditMinimumandConsumptionRateDetails();
                        break;
                    case Enumerations.RateType.MultipleFixedItemAndConsumption:
                        frm = new EditMultipleFixedItemandConsumptionRateDetails();
                        break;
                    case Enumerations.RateType.MultipleFixedItemRate:
                        frm = new EditMultipleItemFixedRateDetails();
                        break;
                    case Enumerations.RateType.SurchargeRate:
                        frm = new EditSurchargeRateDetails();
                        break;
                    case Enumerations.RateType.ConservationTierByAllocation:
                        // Both conservation-tier editors need a Water Conservation license that is
                        // licensed and not expired. Otherwise the message is shown, frm stays
                        // null, and the null check below returns with this dialog still open so
                        // another type can be chosen.
                        if (NORDABEXInit.WaterConservationLicense.IsLicensed && !NORDABEXInit.WaterConservationLicense.IsExpired)
                        {
                            frm = new EditConservationTierByAllocationRate();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("This rate type requires an active Water Conservation license.", "License Error", System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        
                        break;
                    case Enumerations.RateType.ConservationTierByMonth:
                        if (NORDABEXInit.WaterConservationLicense.IsLicensed && !NORDABEXInit.WaterConservationLicense.IsExpired)
                        {
                            frm = new EditConservationTierByMonthRate();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("This rate type requires an active Water Conservation license.", "License Error", System.Windows.Forms.MessageBoxButtons.OK);
                        }

                        break;
                    case Enumerations.RateType.Conservation:
                        // The controller shows its own add dialog with this form passed in. After
                        // Close, frm is still null, so execution continues to the null check below
                        // and returns.
                        NORDABEX.UMS.Client.Controllers.Rates.ConservationRateController.ShowAddDialog(this);
                        Close();
                        break;
                    default:
                        break;
                }

                // These four types are shown modally here rather than through the navigator, then
                // this dialog closes; they never reach the ELDATOProperty assignment below.
                if (rateTypeId == (Int32)Enumerations.RateType.Occupancy)
                {
                    using (EditOccupancyRate frmOccRate = new EditOccupancyRate())
                    {
                        frmOccRate.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                        frmOccRate.FormID = FormID;
                        frmOccRate.ShowDialog(this);
                    }

                    Close();
                    return;
                }
                else if (rateTypeId == (Int32)Enumerations.RateType.SquareFootage)
                {
                    using (EditSquareFootageRate frmSquareFootageRate = new EditSquareFootageRate())
                    {
                        frmSquareFootageRate.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                        frmSquareFootageRate.FormID = FormID;
                        frmSquareFootageRate.ShowDialog(this);
                    }

                    Close();
                    return;
                }
                else if (rateTypeId == (Int32)Enumerations.RateType.OccupancyAndSquareFootage)
                {
                    using (EditOccupancySquareFootageRate frmOccSquareFootageRate = new EditOccupancySquareFootageRate())
                    {
                        frmOccSquareFootageRate.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                        frmOccSquareFootageRate.FormID = FormID;
                        frmOccSquareFootageRate.ShowDialog(this);
                    }

                    Close();
                    return;
                }
                else if (rateTypeId == (Int32)Enumerations.RateType.ServiceDependantRate)
                {
                    using (EditServiceDependentRateDetails frmSvcDependentRate = new EditServiceDependentRateDetails())
                    {
                        frmSvcDependentRate.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                        frmSvcDependentRate.FormID = FormID;
                        frmSvcDependentRate.ShowDialog(this);
                    }

                    Close();
                    return;
                }
                else if (frm == null)
                {
                    // Every path that produced no editor ends here: an unknown id, an unlicensed
                    // conservation tier, or the Conservation type.
                    return;
                }

                // A new NordabexRate in Add mode becomes the editor's data object; none of its
                // fields are filled before the editor is shown.
                frm.ELDATOProperty = eldatoRate;
                blnTextChanged = false;
                // The navigator shows the editor with this form as its parent; this dialog then
                // closes.
                nav.ShowChildForm(frm, this);
                Close();
            }
            catch (FacadeException facadeEx)
            {
                // Errors are reported with this form as owner, and the dialog stays open so the
                // user can pick again.
                MessageBox.Show(this, facadeEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (frm != null)
                {
                    frm.Dispose();
                }
            }
        }

        // Property to receive the datatable
        public DataTable RateType
        {
            // Must be set before the form loads, because PopulateTypeCombo runs only from the Load
            // handler; a value set later is never bound.
            set { dtbRateType = value; }
        }

        private void PopulateTypeCombo()
        {

            try
            {
                // An empty table leaves the combo without a data source, so the designer's fixed
                // list of item strings stays in place.
                if (dtbRateType.Rows.Count > 0)
                {
                    lcgRateTypeId.ComboBoxDataSource = dtbRateType.DefaultView;
                    lcgRateTypeId.ComboBoxDisplayMember = "RateType";
                    lcgRateTypeId.ComboBoxValueMember = "RateTypeID";
                    // Binding a data source auto-selects the first row; setting index -1 clears
                    // that selection so the user has to choose a type explicitly.
                    lcgRateTypeId.ComboBoxSelectedIndex = -1;
                }

            }

            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The combo keeps the table's DefaultView as its data source, so this field is no
                // longer needed once binding is done.
                dtbRateType = null;
            }
        }

        private void voidsetSize()
        {
            System.Drawing.Size myDimensions = new Size(this.ClientSize.Width - 2 * SystemInformation.Border3DSize.Width, this.ClientSize.Height - 2 * SystemInformation.Border3DSize.Height);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = false;//set this to true if you wish to cancel closing

        }
    }
}
