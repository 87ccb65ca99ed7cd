/*
 * Lets a user try out a rate on made-up input: meter usage rows and, for multi-fixed-item rates,
 * item quantity rows over a chosen date range. Initialize loads the meter sizes and items that can
 * be picked and seeds one row of each. CalculateRate validates the rows, has MapRateToTables build
 * a ConsumptionRateCalculation from the rate model, the base data and the rows, and sends it to
 * IBilling.CalculateConsumptionRate. MapResultsToViewModel then folds the returned lines into
 * totals that a result window shows. GetRateDetail turns the rate's details into dated rows
 * clipped to the period, following the split or non-split rate-change method from the base data.
 * The synthetic ID counters are instance fields, so they keep climbing across repeated
 * calculations in one window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Client.Views.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using System.Data;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    /// <summary>
    /// Controller for the testing window. The window's DataContext is this controller rather than
    /// the view model, which is how the row commands and the CanDelete properties reach the
    /// bindings. It only calculates and never saves.
    /// </summary>
    public class RateCodeTestingToolController : UmsFormControllerBase<RateCodeTestingToolViewModel>
    {
        // The RateChangeMethodID the rate forms save when their prorate-change box is checked.
        private const int RateChangeMethodSplit = 1;
        IUmsMessageService uMsgSvc;
        /// <summary>
        /// Seed values for the IDs stamped on the synthetic records sent to the billing
        /// calculation. _utilityID stays fixed. The installation, register, usage and detail
        /// counters go up by one per record and are not reset between calculations: a second run
        /// with one usage row starts at 20001.
        /// </summary>
        private int _utilityID = 10000;
        private int _originalInstallationID = 20000;
        private int _inventoryItemMeterRegisterID = 30000;
        private int _registerInstallationID = 40000;
        private int _unbilledUsageID = 50000;
        private int _rateDetailID = 60000;
        /// <summary>
        /// Supplies the rate-change method, the prorate settings, BaseUsageCCMID and the tier
        /// multiplier that MapRateToTables and GetRateDetail copy into the calculation.
        /// </summary>
        private RateCodeTestingToolBaseData _baseData;
        private ModelCollection<RateCodeProrateOptions> _prorateOptions;
        /// <summary>
        /// Defaults given to each newly added row. Each is the first entry by description of its
        /// list, or null when that list is empty.
        /// </summary>
        private MeterSize _initialMeterSize;
        private MFItem _initialMfItem;
        /// <summary>
        /// The rate under test. GetRateDetail rewrites fields on its RateDetails in place, such as
        /// the date truncation and the top-tier allocation.
        /// </summary>
        private Rate _rateModel;

        public ICommand AddMeterUsageRowCommand { get; private set; }
        public ICommand DeleteMeterUsageRowCommand { get; private set; }
        public ICommand AddMultiFixedItemRowCommand { get; private set; }
        public ICommand DeleteMultiFixedItemRowCommand { get; private set; }
        public ICommand CalculateCommand { get; set; }

        /// <summary>
        /// The row commands take their work from the methods below. The delete commands receive the
        /// row to remove as their command parameter. CalculateCommand is enabled only while
        /// CanCalculate reports no view-model errors.
        /// </summary>
        public RateCodeTestingToolController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, RateCodeTestingToolBaseData data, RateCodeTestingToolViewModel viewModel)
            : base(uView, uMsgSvc, uErrSvc)
        {   
            ViewModel = viewModel;
            this.uMsgSvc = uMsgSvc;
            _baseData = data;
            _prorateOptions = data.ProrateOptions;
            _rateModel = data.Model;                     

            AddMeterUsageRowCommand = new DelegateCommand(AddMeterUsageRow);
            DeleteMeterUsageRowCommand = new DelegateCommand<object>(DeleteMeterUsageRow);
            AddMultiFixedItemRowCommand = new DelegateCommand(AddMultiFixedItemRow);
            DeleteMultiFixedItemRowCommand = new DelegateCommand<object>(DeleteMultiFixedItemRow);
            CalculateCommand = new DelegateCommand(CalculateRate, CanCalculate);            
        }

        /// <summary>
        /// Seeds the period, the selectable lists and the first rows. If any remote lookup throws,
        /// it shows the error and returns false.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                View.DataContext = this;
                ViewModel.EndDate = DateTime.Today;
                ViewModel.StartDate = ViewModel.EndDate.AddDays(-30); // default to 1 month prior
                // get the meter sizes
                ViewModel.RateMeterSizes = RemoteObjects.Invoke((IInventory objInventory) =>
                    objInventory.ListMeterSizes(NORDABEXInit.CompanyID));
                // if our bill period is "advance", we can only use meter sizes (and rates) assigned to our rate
                if (_rateModel.RateType.RateTypeID == RateType.RateTypeIDs.Advance)
                {
                    // An advance rate keeps only the meter sizes that at least one rate detail
                    // references. For example, if the sizes are A, B and C and details exist only
                    // for B, the list becomes just B.
                    ViewModel.RateMeterSizes = ViewModel.RateMeterSizes.Where(g => _rateModel.RateDetails.Any(r => r.MeterSizeID == g.MeterSizeID)).ToModelCollection();
                }
                // setup our default meter size from the rate
                ViewModel.MeterUsageItems = new System.Collections.ObjectModel.ObservableCollection<MeterUsageItem>();
                // Can be null when no sizes remain. Every row added later starts with this size.
                _initialMeterSize = ViewModel.RateMeterSizes.OrderBy(m => m.Description).FirstOrDefault();
                // add an initial blank calc item
                AddMeterUsageRow();
                // if our rate is a fixed type, prefill the dropdown on the item
                if (_rateModel.RateType.RateTypeID == (int)Enumerations.RateType.MultipleFixedItemAndConsumption)
                {
                    // Fixed-item rows exist only for multi-fixed-item rates. Elsewhere
                    // MultiFixedItems stays unset, which MapRateToTables checks for.
                    ViewModel.MultiFixedItems = new System.Collections.ObjectModel.ObservableCollection<MultiFixedItem>();
                    // Lists the items for the rate's service and keeps only those that some rate
                    // detail names by MFItemID.
                    ViewModel.RateMultiFixedItems = RemoteObjects.Invoke((ICodeLibrary objLib) =>
                        objLib.ListMFItemsForService(_rateModel.Service.ServiceID).Where(m => _rateModel.RateDetails.Any(r => r.MFItemID == m.MFItemID))).ToModelCollection();
                    _initialMfItem = ViewModel.RateMultiFixedItems.OrderBy(m => m.Description).FirstOrDefault();
                    // Seeds one item row, so the guard in DeleteMultiFixedItemRow always leaves at
                    // least one.
                    AddMultiFixedItemRow();
                }
                return true;
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        /// <summary>
        /// Entry point. It wires the view model, the window and the controller, initializes, and
        /// shows the window modally. The formMode argument is not used here, and the window is
        /// shown even when Initialize returns false.
        /// </summary>
        public static void ShowRateCodeTestingTool(IWin32Window owner, Enumerations.FormMode formMode, RateCodeTestingToolBaseData data)
        {
            var viewModel = new RateCodeTestingToolViewModel(data.Model);
            var view = new RateCodeTestingToolWindow();
            var controller = new RateCodeTestingToolController(view.View, new UmsMessageService(view), new UmsErrorService(), data, viewModel);                        
            view.OwnerForm = owner;
            controller.Initialize();
            view.ShowDialog();
        }

        /// <summary>
        /// The result window binds to this same controller, so it reads the freshly set
        /// ViewModel.Results.
        /// </summary>
        void ShowResults()
        {
            new RateCodeTestingToolResultWindow { OwnerForm = Owner, DataContext = this }.ShowDialog();
        }

        /// <summary>
        /// The tool only computes and has nothing to persist.
        /// </summary>
        public override bool Save()
        {
            throw new NotSupportedException();
        }

        private void AddMeterUsageRow()
        {
            ViewModel.MeterUsageItems.Add(new MeterUsageItem() { UsageMeterSize = _initialMeterSize, Usage = 0 });
        }

        private void DeleteMeterUsageRow(object deleteRow)
        {
            // Deleting is ignored when only one row is left. A parameter that is not a
            // MeterUsageItem becomes null through the as cast, and nothing is removed.
            if (CanDeleteMeterUsageRow)
            {
                ViewModel.MeterUsageItems.Remove(deleteRow as MeterUsageItem);
            }
        }

        /// <summary>
        /// True only with two or more rows. This keeps at least one usage row for the calculation.
        /// </summary>
        public bool CanDeleteMeterUsageRow
        {
            get
            {
                return ViewModel.MeterUsageItems.Count > 1;
            }
        }

        private void AddMultiFixedItemRow()
        {
            ViewModel.MultiFixedItems.Add(new MultiFixedItem() { Item = _initialMfItem, Quantity = 0 });
        }

        private void DeleteMultiFixedItemRow(object deleteRow)
        {
            // Same one-row minimum as the usage rows.
            if (CanDeleteMultiFixedItemRow)
            {
                ViewModel.MultiFixedItems.Remove(deleteRow as MultiFixedItem);
            }
        }

        public bool CanDeleteMultiFixedItemRow
        {
            get
            {
                return ViewModel.MultiFixedItems.Count > 1;
            }
        }

        private void ValidateMeterSelections()
        {
            // only validate meters when we have a "min" calc
            if (ViewModel.IsMinConsRate)
            {
                // Each chosen meter size is marked invalid when the rate's earliest detail for
                // that size starts after the period end. A size with no detail at all is also
                // marked invalid.
                foreach (var m in ViewModel.MeterUsageItems.GroupBy(i => i.UsageMeterSize))
                {
                    // Grouping is by the size object itself. The ID comes from the group's first
                    // row, and the flag is then written to every row with that ID.
                    int meterID = m.FirstOrDefault().UsageMeterSize.MeterSizeID;
                    // The nullable cast makes Min return null for a size with no details instead
                    // of throwing. A null compared with EndDate is false, so the rows are flagged
                    // invalid.
                    DateTime? minEffectiveDate = _rateModel.RateDetails.Where(d => d.MeterSizeID == meterID).Min(d => (DateTime?)d.EffectiveDate);
                    ViewModel.MeterUsageItems.Where(s => s.UsageMeterSize.MeterSizeID == meterID).ForEach(s => s.MeterIsValidForDateRange = minEffectiveDate <= ViewModel.EndDate);
                }
            }
        }

        /// <summary>
        /// Runs only for MFI rates. Each selected item's rows are marked valid when the item's
        /// earliest rate detail takes effect on or before EndDate. For example, if the earliest
        /// detail starts five days after EndDate, every row with that item is flagged invalid.
        /// </summary>
        private void ValidateMfiSelections()
        {
            // only validate meters when we have an MFI calc
            if (ViewModel.IsMfiRate)
            {
                foreach (var m in ViewModel.MultiFixedItems.GroupBy(i => i.Item))
                {
                    int mfItemID = m.FirstOrDefault().Item.MFItemID;
                    DateTime minEffectiveDate = _rateModel.RateDetails.Where(d => d.MFItemID == mfItemID).Min(d => d.EffectiveDate);
                    ViewModel.MultiFixedItems.Where(i => i.Item.MFItemID == mfItemID).ForEach(i => i.MfiIsValidForDateRange = minEffectiveDate <= ViewModel.EndDate);
                }
            }
        }

        /// <summary>
        /// Drives the enabled state of CalculateCommand.
        /// </summary>
        private bool CanCalculate()
        {
            return !ViewModel.HasErrors;
        }

        /// <summary>
        /// Turns on data-annotation checks so that field errors show, then runs both row checks
        /// before IsValid is read so that the row flags are current. Errors from the remote call or
        /// from mapping are shown in a message, not thrown.
        /// </summary>
        private void CalculateRate()
        {
            ViewModel.IsDataAnnotationValidationEnabled = true;
            ValidateMeterSelections();
            ValidateMfiSelections();
            if (ViewModel.IsValid)
            {
                try
                {
                    ViewModel.IsProcessing = true;
                    // Replaces any earlier result object before the remote call, so a failed run
                    // leaves no stale figures behind.
                    ViewModel.Results = new CalculationResults();
                    // consumption rate calc model
                    var rateCalcModel = MapRateToTables();
                    // get the results
                    var results = RemoteObjects.Invoke((IBilling b) => b.CalculateConsumptionRate(rateCalcModel));
                    ViewModel.Results = MapResultsToViewModel(rateCalcModel, results);
                    ViewModel.IsProcessing = false;                    
                    // MapResultsToViewModel returns null after showing its own error, and in that
                    // case no result window opens.
                    if (ViewModel.Results != null)
                    {
                        ShowResults();
                    }
                }
                catch (FacadeException ex)
                {
                    MessageService.ShowError(ErrorService.GetErrorMessage(ex));
                }
                catch (Exception ex)
                {
                    MessageService.ShowError(ErrorService.GetErrorMessage(ex));
                }
            }
        }

        /// <summary>
        /// Builds the display model from the calculation output. It looks up each line's detail in
        /// the submitted model so that synthetic and spoofed detail IDs still resolve. Cost and
        /// usage totals start at zero. An empty result set yields the zero totals.
        /// </summary>
        private CalculationResults MapResultsToViewModel(ConsumptionRateCalculation rateCalcModel, ModelCollection<ConsumptionRateCalculationResult> results)
        {
            CalculationResults vm = new CalculationResults() { TotalCost = 0, TotalUsage = 0 };
            try
            {
                if (results.Count > 0)
                {
                    // process all "min consumption" type results
                    var minResults = results.Where(r => r.RDTypeID == (int)Enumerations.RDType.Min);
                    if (minResults.Any())
                    {
                        // One entry per register installation per detail. Each usage row carries
                        // its own register ID, so two rows of the same size under one minimum
                        // detail give two lines, and that allowance counts twice in TotalUsage.
                        foreach(var minGroup in minResults.GroupBy(m => new { m.RegisterInstallationID, m.RateDetailID })) 
                        {
                            var minResult = minGroup.FirstOrDefault();
                            var detail = rateCalcModel.RateDetailZendeRiaing.FirstOrDefault(d => d.RateDetailID == minResult.RateDetailID);
                            int? meterID = detail.MeterSizeID;
                            var meter = ViewModel.RateMeterSizes.FirstOrDefault(m => m.MeterSizeID == meterID);
                            var min = new MinimumCalculationResult();
                            min.BilledCost = minResult.CostPerUnit;
                            min.Allowance = minResult.VolumeAllocation;
                            min.MinMeter = meter;
                            min.EffectiveDate = detail.EffectiveDate;
                            // BilledDays is the EffectiveDays that GetRateDetail computed after
                            // clipping to the period.
                            min.BilledDays = detail.EffectiveDays.Value;
                            vm.Minimums.Add(min);
                            vm.TotalCost += min.BilledCost;
                            vm.TotalUsage += min.Allowance;
                        }
                        // Sorted by effective date, then by meter description, for display.
                        vm.Minimums = vm.Minimums.OrderBy(m => m.EffectiveDate).ThenBy(m => m.MinMeter.Description).ToModelCollection();
                    }

                    // process all "consumption type" results
                    var consResults = results.Where(r => r.RDTypeID == (int)Enumerations.RDType.Consumption);
                    if (consResults.Any())
                    {
                        // One line per detail and effective date. Spoofed tiers have their own
                        // IDs, so they appear as separate lines.
                        foreach (var consGroup in consResults.GroupBy(c => new { c.RateDetailID, c.EffectiveDate }))
                        {
                            var cons = consGroup.FirstOrDefault();
                            var detail = rateCalcModel.RateDetailZendeRiaing.FirstOrDefault(d => d.RateDetailID == cons.RateDetailID);
                            var tier = new UsageCalculationResult();
                            tier.TierNo = cons.TierNo.Value;
                            // A tier's cost counts only when the engine billed something for it.
                            // For example, BilledCost 0 with CostPerItem 4.50 gives a cost of 0.
                            tier.BilledCost = cons.BilledCost != 0 ? cons.CostPerItem : 0;
                            tier.BilledUsage = cons.TierConsumption;
                            tier.EffectiveDate = detail.EffectiveDate;
                            tier.BilledDays = detail.EffectiveDays.Value;
                            vm.Usages.Add(tier);
                            vm.TotalCost += tier.BilledCost;
                            vm.TotalUsage += tier.BilledUsage;
                        }
                        vm.Usages = vm.Usages.OrderBy(m => m.EffectiveDate).ThenBy(m => m.TierNo).ToModelCollection();
                    }

                    // process all "mfi type" results
                    var mfiResults = results.Where(r => r.RDTypeID == (int)Enumerations.RDType.MFI);
                    if (mfiResults.Any())
                    {
                        // MFI lines are grouped by detail. The detail lookup requires an MFItemID,
                        // and the description comes from the item list loaded in Initialize.
                        foreach (var mfiGroup in mfiResults.GroupBy(m => m.RateDetailID))
                        {
                            var mfi = mfiGroup.FirstOrDefault();
                            var detail = rateCalcModel.RateDetailZendeRiaing.FirstOrDefault(d => d.MFItemID.HasValue && d.RateDetailID == mfi.RateDetailID);
                            var item = new MfiCalculationResult();
                            string itemDesc = ViewModel.RateMultiFixedItems.FirstOrDefault(r => r.MFItemID == detail.MFItemID).Description;
                            item.BilledCost = mfi.CostPerUnit;
                            item.Count = mfi.Quantity;
                            item.Description = itemDesc;
                            item.EffectiveDate = detail.EffectiveDate;
                            item.BilledDays = detail.EffectiveDays.Value;
                            vm.MFIs.Add(item);
                            // Adds the line's CostPerUnit to the total as returned. The quantity
                            // goes to Count only, and TotalUsage is not changed by items.
                            vm.TotalCost += item.BilledCost;
                        }
                        vm.MFIs = vm.MFIs.OrderBy(m => m.EffectiveDate).ThenBy(m => m.Description).ToModelCollection();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while mapping shows the error, and null tells CalculateRate to skip
                // the result window.
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
                return null;
            }

            return vm;
        }

        /// <summary>
        /// Builds the calculation input: rate settings, a synthetic utility for the chosen period,
        /// the dated rate details, one unbilled usage per meter row, and summed item quantities. On
        /// failure it shows the error and returns null.
        /// </summary>
        private ConsumptionRateCalculation MapRateToTables()
        {
            // A fixed early date used both as the service-on date and as each meter's install
            // date, so both come before any tested period.
            DateTime _dateService = new DateTime(1990, 1, 1);
            var ret = new ConsumptionRateCalculation();
            try
            {
                ret.RateInfoZendeRiaing = new RateInfoZendeRiaing();
                ret.UtilityInfoZendeRiaing = new UtilityInfoZendeRiaing();
                ret.RateDetailZendeRiaing = new ModelCollection<RateDetailZendeRiaing>();
                ret.UnbilledUsageZendeRiaing = new ModelCollection<UnbilledUsageZendeRiaing>();
                ret.ItemsZendeRiaing = new ModelCollection<ItemsZendeRiaing>();
                ret.UtilityID = _utilityID;
                ret.RateID = _rateModel.RateID;
                ret.TranMasterID = null;
                ret.ActualOnly = false;
                // Rate table info
                ret.RateInfoZendeRiaing.RateID = ret.RateID;
                ret.RateInfoZendeRiaing.RateTypeID = _rateModel.RateType.RateTypeID;
                ret.RateInfoZendeRiaing.BillPeriodID = _rateModel.BillPeriod.BillPeriodID;
                // A zero on the rate means the bill period's limit applies. For example,
                // RateMinDays 0 with a bill period MinDays of 28 gives 28, while RateMinDays 25
                // gives 25.
                ret.RateInfoZendeRiaing.MinDays = _rateModel.RateMinDays == 0 ? _rateModel.BillPeriod.MinDays : _rateModel.RateMinDays;
                ret.RateInfoZendeRiaing.MaxDays = _rateModel.RateMaxDays == 0 ? _rateModel.BillPeriod.MaxDays : _rateModel.RateMaxDays;
                // The cast drops any fractional part of the median.
                ret.RateInfoZendeRiaing.MedianDays = (int)_rateModel.BillPeriod.MedianDays;
                ret.RateInfoZendeRiaing.RateChangeMethodID = _baseData.RateChangeMethodID;
                ret.RateInfoZendeRiaing.MinAmount = _rateModel.MinAmount.GetValueOrDefault();
                ret.RateInfoZendeRiaing.MaxAmount = _rateModel.MaxAmount.GetValueOrDefault();
                ret.RateInfoZendeRiaing.IsAmountOverride = _rateModel.IsAmtOverride;
                ret.RateInfoZendeRiaing.IsUsageOverride = _rateModel.IsUsageOverride;
                ret.RateInfoZendeRiaing.InAdvance = false; // this is from the Service table on the client, but not used
                // Uses the prorate selection configured for the bill type currently chosen in the
                // view model.
                ret.RateInfoZendeRiaing.MinimumProrateID = (int)_prorateOptions.Where(o => o.BillType == ViewModel.BillType).FirstOrDefault().ProrateSelection;
                // Falls back to 1 when the base data has no usage prorate setting.
                ret.RateInfoZendeRiaing.UsageProrateID = _baseData.UsageProrateID.GetValueOrDefault(1);
                ret.RateInfoZendeRiaing.IsProrateAllowance = _baseData.IsProrateAllowance;
                ret.RateInfoZendeRiaing.IsDailyRate = _rateModel.RateUsage.IsDailyRate;
                ret.RateInfoZendeRiaing.IsStairStep = _rateModel.RateUsage.IsStairStep;
                ret.RateInfoZendeRiaing.RoundToNearestUnit = _rateModel.RateUsage.RoundToNearUnit;
                // Supplemental calculation is on exactly when a commodity adjustment rate exists,
                // and its RateID is copied just below.
                ret.RateInfoZendeRiaing.WillCalcSupplemental = _rateModel.RateUsage.CommodityAdjustmentRate != null;
                // get the service that's selected to get the CanSplitUsageOnRateChange property
                var rateServiceDetail = RemoteObjects.Invoke((ICompany c) => c.ListServiceDetails(NORDABEXInit.CompanyID)).FirstOrDefault(s => s.ServiceID == _rateModel.Service.ServiceID);
                var canSplitUsageChange = RemoteObjects.Invoke((ICompany c) => c.ListServiceTypes(NORDABEXInit.CompanyID)).FirstOrDefault(s => s.ServiceTypeID == rateServiceDetail.ServiceType.ServiceTypeID).AllowMultReadings;
                ret.RateInfoZendeRiaing.CanSplitUsageOnRateChange = canSplitUsageChange;
                ret.RateInfoZendeRiaing.BillZeroServiceDays = _rateModel.BillZeroServiceDays;
                ret.RateInfoZendeRiaing.BillZeroMaxUsage = _rateModel.BillZeroMaxUsage;
                if (_rateModel.RateUsage.CommodityAdjustmentRate != null)
                {
                    ret.RateInfoZendeRiaing.SupplementalRateID = _rateModel.RateUsage.CommodityAdjustmentRate.RateID;
                }
                // Each optional usage setting is copied only when the rate has it. Otherwise the
                // field keeps its default.
                if (_rateModel.RateUsage.UsageCalcMethod != null)
                {
                    ret.RateInfoZendeRiaing.UsageCalcMethodID = _rateModel.RateUsage.UsageCalcMethod.UsageCalcMethodID;
                }
                if (_rateModel.RateUsage.RoundDirection != null)
                {
                    ret.RateInfoZendeRiaing.UsageRoundDirectionID = _rateModel.RateUsage.RoundDirection.RoundDirectionID;
                }
                if (_rateModel.RateUsage.RoundIncrement != null)
                {
                    ret.RateInfoZendeRiaing.UsageRoundIncrementID = _rateModel.RateUsage.RoundIncrement.RoundIncrementID;
                }
                ret.RateInfoZendeRiaing.BaseUsageCCMID = _baseData.BaseUsageCCMID;
                ret.RateInfoZendeRiaing.TierMultiplierTypeID = _baseData.TierMultiplier.TierMultiplierTypeID;
                ret.RateInfoZendeRiaing.TierMultiplierPercentage = _baseData.TierMultiplier.Percentage;
                // Utility table info
                ret.UtilityInfoZendeRiaing.UtilityID = _utilityID;
                // The utility is synthetic: single allowance, apartment and multiplier, no
                // overrides or budget billing, and advance dates equal to the period bounds.
                ret.UtilityInfoZendeRiaing.DateServiceOn = _dateService;
                ret.UtilityInfoZendeRiaing.Allowances = 1;
                ret.UtilityInfoZendeRiaing.Apartments = 1;
                ret.UtilityInfoZendeRiaing.BaseMultiplier = 1;
                ret.UtilityInfoZendeRiaing.PeriodStartDate = ViewModel.StartDate;
                ret.UtilityInfoZendeRiaing.PrevAdvanceDate = ViewModel.StartDate;
                ret.UtilityInfoZendeRiaing.PeriodEndDate = ViewModel.EndDate;
                ret.UtilityInfoZendeRiaing.CurrAdvanceDate = ViewModel.EndDate;
                ret.UtilityInfoZendeRiaing.IsBaseBilled = true;
                // A rate without a bill date gets bill date 1.
                ret.UtilityInfoZendeRiaing.BillDateID = _rateModel.BillDate != null ? _rateModel.BillDate.BillDateID : 1;
                ret.UtilityInfoZendeRiaing.MaxUsage = 0;
                ret.UtilityInfoZendeRiaing.UsageOverride = 0;
                ret.UtilityInfoZendeRiaing.AmountOverride = 0;
                ret.UtilityInfoZendeRiaing.IsBudgetBill = false;

                // Each detail type goes to GetRateDetail separately because that method picks its
                // branch from the first element's RDTypeID. The Any checks matter because it reads
                // that first element.
                var consumptionDetail = _rateModel.RateDetails.Where(d => d.RDTypeID == (int)Enumerations.RDType.Consumption);
                if (consumptionDetail.Any())
                {
                    GetRateDetail(consumptionDetail).ForEach(c => ret.RateDetailZendeRiaing.Add(c));
                }
                var minDetail = _rateModel.RateDetails.Where(d => d.RDTypeID == (int)Enumerations.RDType.Min);
                if (minDetail.Any())
                {
                    GetRateDetail(minDetail).ForEach(c => ret.RateDetailZendeRiaing.Add(c));
                }
                var mfiDetail = _rateModel.RateDetails.Where(d => d.RDTypeID == (int)Enumerations.RDType.MFI);
                if (mfiDetail.Any())
                {
                    GetRateDetail(mfiDetail).ForEach(c => ret.RateDetailZendeRiaing.Add(c));
                }

                decimal multiMeterSum = 0.0M;
                int usageCounter = 1;
                // Each meter row becomes its own unbilled usage record, with fresh installation,
                // register and usage IDs from the counters and a read dated at the period end.
                foreach (var meter in ViewModel.MeterUsageItems)
                {

                    UnbilledUsageZendeRiaing usage = new UnbilledUsageZendeRiaing();
                    usage.UtilityID = _utilityID;
                    usage.RateID = ret.RateID;
                    usage.OriginalInstallationID = _originalInstallationID++;
                    usage.InventoryItemMeterRegisterID = _inventoryItemMeterRegisterID++;
                    usage.RegisterInstallationID = _registerInstallationID++;
                    usage.ReadMeasurementTypeID = 1; // MeterOp = READ
                    usage.UseMin = true;
                    usage.UseAllowance = true;
                    usage.MeterSizeID = meter.UsageMeterSize.MeterSizeID;
                    usage.DateInstalled = _dateService;
                    usage.UnbilledUsageID = _unbilledUsageID++;
                    usage.MeterOpID = 1; // MeterOp = READ
                    usage.RawUsage = meter.Usage;
                    usage.Usage = meter.Usage;
                    // This numbering is local and starts again at 1 on every calculation, unlike
                    // the ID fields.
                    usage.UsageDetailNo = usageCounter++;
                    usage.IsActive = true;
                    usage.IsPrimary = true;
                    usage.IsChangeout = false;
                    usage.IsInWindowPeriod = true;
                    usage.UnbilledUsageDate = ViewModel.EndDate;
                    ret.UnbilledUsageZendeRiaing.Add(usage);
                    multiMeterSum += meter.Usage;
                }
                // Every record gets the combined usage of all rows as ActualUsage. For example,
                // rows of 100 and 50 give ActualUsage 150 on both, while Usage stays 100 and 50.
                foreach (var usage in ret.UnbilledUsageZendeRiaing)
                {
                    usage.ActualUsage = multiMeterSum;
                }
                // Null unless Initialize set it up for a multi-fixed-item rate.
                if (ViewModel.MultiFixedItems != null)
                {
                    // Rows naming the same item are merged. For example, two rows of one item with
                    // quantities 2 and 3 send a single item with quantity 5.
                    foreach (var item in ViewModel.MultiFixedItems.GroupBy(m => m.Item.MFItemID))
                    {
                        var _item = item.FirstOrDefault();
                        var itemZendeRiaing = new ItemsZendeRiaing();
                        itemZendeRiaing.UtilityID = _utilityID;
                        itemZendeRiaing.ItemID = _item.Item.MFItemID;
                        itemZendeRiaing.Quantity = item.Sum(m => m.Quantity);
                        ret.ItemsZendeRiaing.Add(itemZendeRiaing);
                    }
                }                
                return ret;
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return null;
        }

        /// <summary>
        /// Picks the details in force for the period for one detail type, fills gaps between tiers,
        /// chains each row's end date to the next later row, then clips every row to the period and
        /// drops rows that end on or before its start. It returns null for null input and expects a
        /// non-empty, single-type sequence.
        /// </summary>
        private ModelCollection<RateDetailZendeRiaing> GetRateDetail(IEnumerable<RateDetail> rateDetail)
        {
            if (rateDetail == null)
            {
                return null;
            }

            // Strips the time from the rate model's own detail objects, so every later date
            // comparison and grouping works on whole days.
            rateDetail.ForEach(d => d.EffectiveDate = d.EffectiveDate.Date);
            DateTime previousEffectiveDate;
            var ret = new ModelCollection<RateDetailZendeRiaing>();
            // based on our rate change method, only show effective dates within our period for a "split" rate
            if (rateDetail.FirstOrDefault().RDTypeID == (int)Enumerations.RDType.Consumption)
            {
                // consumption tiers only lets you go as high as the max, so no adding artificially to the total count of them
                byte? maxTierNo = rateDetail.Max(d => d.TierNo);
                var effectiveConsumptionTiers = new ModelCollection<RateDetail>();
                // The cast to int? lets the tier groups fit GetEffectiveDateBeforeDate's
                // IGrouping<int?, RateDetail> parameter.
                foreach (var group in rateDetail.GroupBy(d => (int?)d.TierNo))
                {
                    DateTime? effectiveDate = null;
                    var _consumptionDetail = new ModelCollection<RateDetail>();
                    if (_baseData.RateChangeMethodID == RateChangeMethodSplit)
                    {
                        // Split mode keeps the detail in force at the period start plus every
                        // later one up to the end. If no detail starts on or before the period
                        // start, effectiveDate is null, the lifted >= comparison is false, and
                        // that tier adds nothing.
                        effectiveDate = GetEffectiveDateBeforeDate(group, Enumerations.DateSelection.StartDate);
                        _consumptionDetail =
                            group.Where(d => d.EffectiveDate >= effectiveDate && d.EffectiveDate <= ViewModel.EndDate).ToModelCollection();
                    }
                    else
                    {
                        // Non-split mode keeps only the detail or details at the latest date on or
                        // before the period end.
                        effectiveDate = GetEffectiveDateBeforeDate(group, Enumerations.DateSelection.EndDate);
                        _consumptionDetail =
                            group.Where(d => d.EffectiveDate == effectiveDate).ToModelCollection();
                    }
                    _consumptionDetail.ForEach(d => effectiveConsumptionTiers.Add(d));
                }                
                // Gives every tier a row on every effective date seen in any tier. For example, if
                // tier 1 has rows on day 0 and day 20 but tier 2 only on day 0, tier 2's day-0 row
                // is cloned as a day-20 row. A missing date with no earlier row in that tier stays
                // missing.
                var spoofedConsumptionTiers = new ModelCollection<RateDetail>();
                var consumptionDates = effectiveConsumptionTiers.Select(t => t.EffectiveDate).Distinct();
                // Spoofed IDs start from the largest kept detail ID times 1000. For example, a
                // largest ID of 57 gives 57000, then 57001 and so on.
                var id = effectiveConsumptionTiers.Max(t => t.RateDetailID) * 1000;
                for (int tierNo = 1; tierNo <= maxTierNo; tierNo++)
                {
                    var consumption = effectiveConsumptionTiers.Where(t => t.TierNo == tierNo);
                    if (consumption.Count() != consumptionDates.Count())
                    {
                        foreach (var effectiveDate in consumptionDates.OrderByDescending(d => d.Date))
                        {
                            if (consumption.FirstOrDefault(t => t.EffectiveDate == effectiveDate) == null)
                            {
                                var consumptionNotInTier = consumption.OrderByDescending(t => t.EffectiveDate).FirstOrDefault(t => t.EffectiveDate < effectiveDate);
                                if (consumptionNotInTier != null)
                                {
                                    var spoofed = new RateDetail();
                                    spoofed = consumptionNotInTier.CloneEx();
                                    spoofed.EffectiveDate = effectiveDate;
                                    spoofed.RateDetailID = id++;
                                    spoofedConsumptionTiers.Add(spoofed);
                                }
                            }
                        }
                        
                    }
                }
                spoofedConsumptionTiers.ForEach(t => effectiveConsumptionTiers.Add(t));

                // billing starts at lowest tier with highest volume allocation (bigger than 0) and highest costs
                decimal startingVolumeAllocation = 999999999999999.99999M;
                foreach (var consumptionDate in effectiveConsumptionTiers.GroupBy(d => d.EffectiveDate))
                {
                    // On each effective date, the highest-numbered tier gets this very large
                    // VolumeAllocation, which acts as an effectively unbounded cap for that top
                    // tier.
                    consumptionDate.OrderByDescending(g => g.TierNo).FirstOrDefault().VolumeAllocation = startingVolumeAllocation;
                }
                
                // enrich consumption so the end dates are correctly assigned based on effective dates of tiers
                foreach (var tierGroup in effectiveConsumptionTiers.GroupBy(d => d.TierNo))
                {
                    previousEffectiveDate = DateTime.MinValue;
                    foreach (var tier in tierGroup.OrderByDescending(d => d.EffectiveDate))
                    {
                        // set the effective start date for rate calc"ing"
                        ret.Add(ToRateDetailZendeRiaing(tier, tier.RateDetailID != 0 ? tier.RateDetailID : _rateDetailID++, previousEffectiveDate));
                        previousEffectiveDate = tier.EffectiveDate;
                    }
                }
            }
            else if (rateDetail.FirstOrDefault().RDTypeID == (int)Enumerations.RDType.Min)
            {
                var effectiveMinimums = new ModelCollection<RateDetail>();
                // Minimums are selected per meter size, using the same split and non-split rules
                // as the consumption tiers, but without any gap filling or allocation change.
                foreach (var group in rateDetail.GroupBy(d => d.MeterSizeID))
                {
                    DateTime? effectiveDate = null;
                    var _minimumDetail = new ModelCollection<RateDetail>();
                    if (_baseData.RateChangeMethodID == RateChangeMethodSplit)
                    {
                        effectiveDate = GetEffectiveDateBeforeDate(group, Enumerations.DateSelection.StartDate);
                        _minimumDetail =
                            group.Where(d => d.EffectiveDate >= effectiveDate && d.EffectiveDate <= ViewModel.EndDate).ToModelCollection();
                    }
                    else
                    {
                        effectiveDate = GetEffectiveDateBeforeDate(group, Enumerations.DateSelection.EndDate);
                        _minimumDetail =
                            group.Where(d => d.EffectiveDate == effectiveDate).ToModelCollection();
                    }
                    _minimumDetail.ForEach(d => effectiveMinimums.Add(d));
                }
                // enrich minimums so the end dates are correctly assigned based on effective dates of tiers
                foreach (var minGroup in effectiveMinimums.GroupBy(m => m.MeterSizeID))
                {
                    previousEffectiveDate = DateTime.MinValue;
                    foreach (var min in minGroup.OrderByDescending(d => d.EffectiveDate))
                    {
                        var rateDetailZendeRiaing = ToRateDetailZendeRiaing(min, min.RateDetailID != 0 ? min.RateDetailID : _rateDetailID++, previousEffectiveDate);
                        ret.Add(rateDetailZendeRiaing);
                        previousEffectiveDate = rateDetailZendeRiaing.EffectiveDate;
                    }
                }
            }
            else if (rateDetail.FirstOrDefault().RDTypeID == (int)Enumerations.RDType.MFI)
            {
                var effectiveMfis = new ModelCollection<RateDetail>();
                // Fixed items are selected per MFItemID, using the same rules as the minimums.
                foreach (var group in rateDetail.GroupBy(d => d.MFItemID))
                {
                    DateTime? effectiveDate = null;
                    var _mfiDetail = new ModelCollection<RateDetail>();
                    if (_baseData.RateChangeMethodID == RateChangeMethodSplit)
                    {
                        effectiveDate = GetEffectiveDateBeforeDate(group, Enumerations.DateSelection.StartDate);
                        _mfiDetail =
                            group.Where(d => d.EffectiveDate >= effectiveDate && d.EffectiveDate <= ViewModel.EndDate).ToModelCollection();
                    }
                    else
                    {
                        effectiveDate = GetEffectiveDateBeforeDate(group, Enumerations.DateSelection.EndDate);
                        _mfiDetail =
                            group.Where(d => d.EffectiveDate == effectiveDate).ToModelCollection();
                    }
                    _mfiDetail.ForEach(d => effectiveMfis.Add(d));
                }
                // enrich mfis so the end dates are correctly assigned based on effective dates of tiers
                foreach (var mfiGroup in effectiveMfis.GroupBy(m => m.MFItemID))
                {
                    previousEffectiveDate = DateTime.MinValue;
                    foreach (var mfi in mfiGroup.OrderByDescending(d => d.EffectiveDate))
                    {
                        var rateDetailZendeRiaing = ToRateDetailZendeRiaing(mfi, mfi.RateDetailID != 0 ? mfi.RateDetailID : _rateDetailID++, previousEffectiveDate);
                        ret.Add(rateDetailZendeRiaing);
                        previousEffectiveDate = rateDetailZendeRiaing.EffectiveDate;
                    }
                }
            }

            // Exclude the dates causing the calculation to fail due to effictive days is zero, end Date is fully included in the previous rate
            if (ret.Count > 0)
            {
                // Clamps each row to the period and counts its whole days. For example, in a
                // period from day 0 to day 30, a row from day -10 to day 12 becomes day 0 to day
                // 12, which is 12 EffectiveDays.
                foreach (var test in ret)
                {
                    if (test.StartDate < ViewModel.StartDate)
                    {
                        test.StartDate = ViewModel.StartDate;
                    }
                    if (test.EndDate > ViewModel.EndDate)
                    {
                        test.EndDate = ViewModel.EndDate;
                    }
                    test.EffectiveDays = (test.EndDate.Value - test.StartDate.Value).Days;
                }
                // Rows ending on or before the period start, such as one clamped to day 0 through
                // day 0, are removed from the returned list.
                var testingList = ret.Where(rd => rd.EndDate <= ViewModel.StartDate).ToList();
                ret.RemoveRange(testingList);
            }

            return ret;
        }

        /// <summary>
        /// Returns the latest effective date in the group that falls on or before the period start
        /// or end, depending on dateType, or null when none does. For example, with details on days
        /// -40, -5 and 10 and a period from day 0 to day 30, StartDate gives day -5 and EndDate
        /// gives day 10.
        /// </summary>
        private DateTime? GetEffectiveDateBeforeDate(IGrouping<int?, RateDetail> detailGroup, Enumerations.DateSelection dateType)
        {
            IEnumerable<RateDetail> query;

            // Get the detail on or before the start date
            if (dateType == Enumerations.DateSelection.StartDate)
            {
                query = detailGroup.Where(d => d.EffectiveDate <= ViewModel.StartDate);
                if (query.Any())
                {
                    return query.OrderByDescending(d => d.EffectiveDate).FirstOrDefault().EffectiveDate;
                }
                return null;
            }

            // Get the detail on or before the end date
            query = detailGroup.Where(d => d.EffectiveDate <= ViewModel.EndDate);
            if (query.Any())
            {
                return query.OrderByDescending(d => d.EffectiveDate).FirstOrDefault().EffectiveDate;
            }

            return null;
        }

        /// <summary>
        /// Copies one detail into the calculation's detail shape under the given ID. It derives the
        /// start date from the rate-change method and the end date from the next later effective
        /// date in the same group.
        /// </summary>
        private RateDetailZendeRiaing ToRateDetailZendeRiaing(RateDetail rateDetail, int rateDetailID, DateTime previousEffectiveDate)
        {
            var retVal = new RateDetailZendeRiaing();
            retVal.RateID = _rateModel.RateID;
            retVal.RateDetailID = rateDetailID;
            retVal.RDTypeID = rateDetail.RDTypeID;
            retVal.EffectiveDate = rateDetail.EffectiveDate;
            // In split mode a row starts at its own effective date. Otherwise it starts at the
            // period start, and the later clamp still applies.
            retVal.StartDate = _baseData.RateChangeMethodID == RateChangeMethodSplit ? rateDetail.EffectiveDate : ViewModel.StartDate;
            retVal.CostPerUnit = rateDetail.CostPerUnit;
            retVal.MFItemID = rateDetail.MFItemID;
            retVal.MeterSizeID = rateDetail.MeterSizeID;
            retVal.VolumeAllocation = rateDetail.VolumeAllocation;
            retVal.TierNo = rateDetail.TierNo;
            retVal.UnitVolume = rateDetail.UnitVolume;
            retVal.TierMultiplierExcluded = rateDetail.TierMultiplierExcluded;
            // DateTime.MinValue marks the latest row of a group, which has no successor and so
            // runs to the period end.
            if (previousEffectiveDate == DateTime.MinValue)
            {
                retVal.EndDate = ViewModel.EndDate;
            }
            else
            {
                retVal.EndDate = previousEffectiveDate;
            }

            return retVal;
        }
    } //EoC    
}
