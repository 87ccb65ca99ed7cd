/*
 * Holds part of the customer utility edit form: the constructor builds the designer controls and,
 * only with a licensed and unexpired water conservation license, adds the conservation tab bound
 * to its own view model. InitializeRegisterUtilizations connects a ManageUtilizationsController to
 * the embedded utilizations view and subscribes to its property changes. The two PropertyChanged
 * handlers drive the form's Save and OK buttons: they hand off to NotifyStateChange when the child
 * data can be saved and disable both buttons when it cannot. Dispose detaches handlers from the
 * rate currency manager, the tab control and the prime service combo before releasing components
 * and the conservation view model.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.WaterConservation;
using NORDABEX.UMS.Client.Common.Controllers.Utilities;
using NORDABEX.UMS.Client.Common.ViewModels.WaterConservation;
using NORDABEX.UMS.Client.Common.Windows;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Reports;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Views.Inventory.ManageInstallations;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Reports;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using CheckBox = System.Windows.Controls.CheckBox;
using ComboBox = System.Windows.Controls.ComboBox;
using TabControl = NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class UtilityMaintenance : NordabexBaseEditForm, ISearch
    {
        private bool IsRateChanged { get; set; }
        /// <summary>
        /// Readonly and assigned only in the constructor's license branch, so it stays null when
        /// water conservation is unlicensed or expired; Dispose checks for that null.
        /// </summary>
        private readonly EditUtilityCalculatedConservationsViewModel EditUtilityCalculatedConservationsViewModel;

        private bool blnExistingCust;
        private bool blnFormLoading;
        private bool blnIsAddLoad;
        private NordabexButtonBase btnEndPlan;
        private NordabexButtonBase btnSave;
        private NordabexCheckBox chkActiveBillplan;
        private NordabexCheckBox chkIsActive;
        private NordabexCheckBox chkIsAllocate;
        private NordabexCheckBox chkIsBudgetBill;
        private NordabexCheckBox chkIsExemptDiscount;
        private NordabexCheckBox chkIsExemptInterest;
        private NordabexCheckBox chkIsExemptLien;
        private NordabexCheckBox chkIsExemptNSF;
        private NordabexCheckBox chkIsExemptPenalty;
        private NordabexCheckBox chkIsExemptShutoff;
        private NordabexCheckBox chkManualInput;
        private System.ComponentModel.IContainer components;
        private FormElementHost ctrConservation;
        private ManageUtilizationsView editRegisterUtilizations;
        private FormElementHost editRegisterUtilizationsHost;
        private NordabexDataGridTbg grdContracts;
        private NordabexDataGridTbg grdInstalledMFI;
        private NordabexGroupBox grpBillPlanDetails;
        private NordabexGroupBox grpContracts;
        private NordabexGroupBox grpCustomerLocation;
        private NordabexGroupBox grpFeeExemptions;
        private NordabexButtonBase btnBrowseAccountNo;
        private NordabexButtonBase btnBrowseLocationNo;
        private NordabexGroupBox grpFixedRate;
        private NordabexGroupBox grpInstalledMFI;
        private NordabexGroupBox grpMultipliers;
        private NordabexGroupBox grpOverride;
        private NordabexGroupBox grpServiceInformation;
        private NordabexGroupBox grpTaxExemptions;
        private NordabexLblComboGrp lcgBillDateID;
        private NordabexLblComboGrp lcgBillPlanID;
        private NordabexLblComboGrp lcgPrimeServiceID;
        private NordabexLblComboGrp lcgRateID;
        private NordabexLblComboGrp lcgServiceID;
        private NordabexLblComboGrp lcgUtilityStatusID;
        private NordabexLblDatePickerControl ldpBillPlanEndDate;
        private NordabexLblDatePickerControl ldpBillPlanStartDate;
        private NordabexLblDatePickerControl ldpDateServiceOn;
        private NordabexLblStrTxtGrp ltgAccountNo;
        private NordabexLblDecTxtGrp ltgAllowances;
        private NordabexLblDecTxtGrp ltgAmtOverride;
        private NordabexLblDecTxtGrp ltgApartments;
        private NordabexLblDecTxtGrp ltgBaseMultiplier;
        private NordabexLblStrTxtGrp ltgBillPlanType;
        private NordabexLblCurTxtGrp ltgFinalBill;
        private NordabexLblCurTxtGrp ltgFirstBill;
        private NordabexLblStrTxtGrp ltgLocationNo;
        private NordabexLblCurTxtGrp ltgManualUsage;
        private NordabexLblDecTxtGrp ltgManualUsageInput;
        private NordabexLblDecTxtGrp ltgMaxCost;
        private NordabexLblDecTxtGrp ltgMaxUsage;
        private NordabexLblDecTxtGrp ltgMinUsagePenalty;
        private NordabexLblCurTxtGrp ltgRegularBill;
        private NordabexLblStrTxtGrp ltgTerminationReason;
        private NordabexLblDecTxtGrp ltgUsageOverride;
        private TabControl tabUtilityMaint;
        private NordabexTabPage tpgBillPlan;
        private NordabexTabPage tpgConservation;
        private NordabexTabPage tpgExemptions;
        private NordabexTabPage tpgGeneral;
        private NordabexTabPage tpgMultipleFixedItems;
        private NordabexCheckBox chkOverrideBillDates;
        private FormElementHost elmTaxExemptionsHost;
        private Client.Common.Views.Utilities.TaxExemptionsView taxExemptionsView;
        private NordabexTabPage tpgOverrides;

        private bool blnFormLoad;
        private bool blnIsActive;
        private bool blnIsChanged;

        private CurrencyManager cmgrRate;

        /// <summary>
        /// Both conservation tables start as empty instances instead of null, so code can read
        /// their rows and columns before anything has been loaded into them.
        /// </summary>
        private System.Data.DataTable dtbCalculatedConservation = new System.Data.DataTable();
        private System.Data.DataTable dtbCalculatedConservationCopy = new System.Data.DataTable();

        private System.Data.DataTable dtbConservationVariances = new System.Data.DataTable();
        private System.Data.DataTable dtbRateDetails;
        private System.Data.DataTable dtbRateDetailsCopy;
        private System.Data.DataTable dtbServices;
        private System.Data.DataSet dsUtils = new System.Data.DataSet();
        private UtilityController Controller { get; set; }

        private int intCustomerID;

        private int intLocationID;
        private int intPosition;
        private int intRateMeasureUnit;
        private int intRateTypeID;
        private int intServiceLocationID;
        private int intUtilityID;
        private int intUtilityStatusID;
        private ManageUtilizationsController manageUtilizationsController;
        private string ctrlPlaceHolder1 = "~1";

        private string ctrlPlaceHolder2 = "~2";

        private string strRateType = "";
        public UtilityMaintenance()
        {
            // Must run first, because the lines below dereference ctrConservation, tabUtilityMaint
            // and grdContracts, which this call is expected to create.
            InitializeComponent();

            // Both conditions are required: a license that exists but has expired leaves
            // tpgConservation out of the tab control and the view model unassigned.
            if (NORDABEXInit.WaterConservationLicense.IsLicensed && !NORDABEXInit.WaterConservationLicense.IsExpired)
            {
                EditUtilityCalculatedConservationsViewModel = new EditUtilityCalculatedConservationsViewModel()
                {
                    OwnerForm = this
                };

                // The hosted WPF control and the field share one view model instance, so the form
                // and the embedded control work on the same conservation state.
                this.ctrConservation.Child = new EmbeddedEditUtilityCalculatedConservationsControl()
                {
                    ViewModel = EditUtilityCalculatedConservationsViewModel
                };
                // This constructor adds the page only here, so without the license the
                // conservation tab is not shown by this code.
                this.tabUtilityMaint.Controls.Add(tpgConservation);
            }

            // The position and measure unit start at -1 and the rate type at 0.
            intPosition = -1;
            intRateTypeID = 0;
            intRateMeasureUnit = -1;
            grdContracts.FormId = 144;
        }

        /// <summary>
        /// Initialize register utilization view
        /// </summary>
        private void InitializeRegisterUtilizations()
        {
            // hook messageservice to parent form
            var messageService = new UmsMessageService(this);

            // The controller reports its messages through a message service attached to this form,
            // so its prompts appear over this window.
            manageUtilizationsController = new ManageUtilizationsController(messageService);
            // The context must be set before LoadAsync so the load is scoped to this form's
            // location and service location IDs; if it is called earlier, those IDs hold whatever
            // values the fields have at that moment.
            manageUtilizationsController.SetContext(this.intLocationID, this.intServiceLocationID);
            // The returned task is not awaited, so the method goes on to set the owner, subscribe
            // and bind while loading may still be in progress.
            manageUtilizationsController.LoadAsync();
            manageUtilizationsController.OwnerForm = this;

            manageUtilizationsController.PropertyChanged += RegisterUtilizationsViewModel_PropertyChanged;
            // Setting the DataContext binds the utilizations view to the controller itself, so the
            // controller acts as the view model.
            editRegisterUtilizations.DataContext = manageUtilizationsController;
        }
        /// <summary>
        ///   Fires when property on viewmodel changes.
        ///   Notifies a state change when the utilizations are valid and have changes,
        ///   otherwise disables saving.
        /// </summary>
        private void RegisterUtilizationsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The as-cast gives null for any sender that is not a ManageUtilizationsController,
            // and the next line reads its properties directly.
            ManageUtilizationsController viewModel = (sender as ManageUtilizationsController);

            // Save is enabled by any property notification while the data is valid and changed.
            // Otherwise Save is disabled.
            if (viewModel.IsValid && viewModel.HasChanges)
            {
                // Valid data with no changes, or changed data that is invalid, both take the else
                // branch. For example, editing a value so IsValid becomes false disables saving
                // even though HasChanges is true.
                NotifyStateChange();
            }
            else
            {
                // Save and OK are disabled together, so the form cannot be committed through
                // either button while the utilizations are unsaveable.
                SaveButton.Enabled = false;
                this.ocgOKCancel.OKBtnEnabled = false;
            }
        }
        /// <summary>
        /// Follows the same pattern as the utilizations handler, but the decision comes from the
        /// installations controller's SaveCommand.CanExecute instead of IsValid and HasChanges.
        /// </summary>
        private void InventoryLocationsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var viewModel = (sender as ManageInstallationsMasterController);

            if (viewModel.SaveCommand.CanExecute())
            {
                NotifyStateChange();
            }
            else
            {
                SaveButton.Enabled = false;

                this.ocgOKCancel.OKBtnEnabled = false;
            }
        }
        /// <summary>
        /// Handlers are removed with new delegate instances; this still works because delegate
        /// equality compares the target object and method, not the instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The event detachment sits inside the components null check, so the handlers are
                // removed only when the designer container exists.
                if (components != null)
                {
                    // cmgrRate can be null if no rate binding was ever set up, so its handler is
                    // removed only when it exists.
                    if (cmgrRate != null)
                    {
                        cmgrRate.PositionChanged -= new EventHandler(cmgrRate_PositionChanged);
                    }

                    // Remove Events
                    this.tabUtilityMaint.SelectedIndexChanged -= new EventHandler(this.IsBillPlan_change);

                    this.lcgPrimeServiceID.ComboBoxSelectedIndexChanged -= new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgPrimeServiceID_ComboBoxSelectedIndexChanged);

                    components.Dispose();
                }

                // The conservation view model exists only in the licensed case, so it is disposed
                // only when the constructor created it.
                if (EditUtilityCalculatedConservationsViewModel != null)
                    EditUtilityCalculatedConservationsViewModel.Dispose();
            }
            // The base form's cleanup runs on both the disposing and finalizer paths.
            base.Dispose(disposing);
        }
    }
}
