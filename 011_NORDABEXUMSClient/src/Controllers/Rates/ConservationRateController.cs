/*
 * Drives a modal WinForms dialog that adds, edits or clones one rate, binding a RateVM and many
 * lookup lists to a view. ShowDialog builds the window and controller, and Initialize calls
 * RefreshCore. RefreshCore fetches every lookup list from the services and then either loads the
 * rate and re-points its references at list instances (edit and clone) or builds a new rate with
 * defaults (add). Picking a service reloads the surcharge and commodity rate lists. Commands open
 * detail and code-maintenance dialogs, and after a save PersistCore stores the model and reloads
 * everything under the returned ID.
 */
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Forms.Rates;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Client.Views.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Companies;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using NORDABEX.UMS.Shared.Models.Discounts;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    /// <summary>
    /// Controller whose view model is the rate being edited. It also serves IDataErrorInfo to the
    /// view by passing every validation query on to that view model.
    /// </summary>
    public class ConservationRateController : UmsPersistController<RateVM>, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Null means add mode, so RefreshCore builds a blank rate. A value makes RefreshCore load
        /// that rate. PersistCore replaces it with the ID the save returns, so the next refresh
        /// reloads the saved rate.
        /// </summary>
        private int? rateID;

        /// <summary>
        /// Read once by RefreshCore and then cleared, so only the first load turns the fetched rate
        /// into a copy. It must be set before Initialize runs.
        /// </summary>
        private Boolean isClone;

        /// <summary>
        /// Wires each command to its action and its can-execute check. IsEnabled is computed here
        /// once and is not changed anywhere else in this class.
        /// </summary>
        public ConservationRateController(int? rateID, IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            this.rateID = rateID;

            // The three rate-detail commands act on SelectedRateDetail. Edit and delete can only
            // run while a detail is selected.
            this.AddRateDetailCommand = new DelegateCommand(this.AddRateDetail, this.CanAddRateDetail);
            this.EditRateDetailCommand = new DelegateCommand(this.EditRateDetail, this.CanEditRateDetail);
            this.DeleteRateDetailCommand = new DelegateCommand(this.DeleteRateDetail, this.CanDeleteRateDetail);

            // The SLIP and tax commands take a parameter whose ToString() picks the code kind, for
            // example "Lien" or "State".
            this.AddNewSLIPCode = new DelegateCommand<object>(NewSlip, CanAddSlipCharge);
            this.AddNewDiscount = new DelegateCommand(NewDiscount, CanAddNewDiscount);
            this.AddNewTaxCode = new DelegateCommand<object>(NewTax, this.CanAddTax);
            this.AddNewConGLCode = new DelegateCommand(NewConGL, this.CanAddConGL);
            this.AddMeasurementTypeCommand = new DelegateCommand(AddMeasurementType, this.CanAddMeasurementType);

            IsEnabled = AccessHelper.CanAdd(UMSActivity.Rate);
        }

        /// <summary>
        /// Adding a SLIP code from this window needs two rights: add on SLIP codes and modify on
        /// rates.
        /// </summary>
        private Boolean CanAddSlipCharge(object SLipType) // Slip
        {
            return AccessHelper.CanAdd(UMSActivity.SLIPCode) && AccessHelper.CanModify(UMSActivity.Rate);
        }

        private Boolean CanAddSurcharge()// surcharge
        {
            return true;
        }

        /// <summary>
        /// Like the SLIP check, this needs add rights on discount codes plus modify rights on
        /// rates.
        /// </summary>
        private Boolean CanAddNewDiscount() // discount
        {
            return AccessHelper.CanAdd(UMSActivity.DiscountCode) && AccessHelper.CanModify(UMSActivity.Rate);
        }

        /// <summary>
        /// The tax type argument is ignored. Only the user's rights on tax codes and rates decide
        /// the result.
        /// </summary>
        private Boolean CanAddTax(object Type) //Taxes
        {
            return AccessHelper.CanAdd(UMSActivity.TaxCode) && AccessHelper.CanModify(UMSActivity.Rate);
        }

        /// <summary>
        /// Always true, so the GL code command is never disabled by this check.
        /// </summary>
        private Boolean CanAddConGL() // GL Code 
        {
            return true;
        }

        #region properties 

        private bool _isEnabled;

        /// <summary>
        /// The private setter raises change notification so that bound controls update. In this
        /// class it is assigned only in the constructor, from add rights on rates.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            private set
            {
                _isEnabled = value;
                OnPropertyChanged(() => IsEnabled);
            }
        }
        public ICommand AddMeasurementTypeCommand { get; private set; }
        public ICommand AddRateDetailCommand { get; private set; }
        public ICommand EditRateDetailCommand { get; private set; }
        public ICommand DeleteRateDetailCommand { get; private set; }
        public ICommand AddNewSLIPCode { get; private set; }
        public ICommand AddNewDiscount { get; private set; }
        public ICommand AddNewTaxCode { get; private set; }
        public ICommand AddNewConGLCode { get; private set; }

        private DeepObservableCollection<ServiceVM> services;
        /// <summary>
        /// Each lookup setter below raises PropertyChanged only when a different collection
        /// instance is assigned. Changing items inside the same collection does not go through this
        /// setter.
        /// </summary>
        public DeepObservableCollection<ServiceVM> Services
        {
            get
            {
                return services;
            }
            set
            {
                if (services != value)
                {
                    services = value;
                    OnPropertyChanged(() => this.Services);
                }
            }
        }

        private DeepObservableCollection<BillPeriodVM> billPeriods;
        public DeepObservableCollection<BillPeriodVM> BillPeriods
        {
            get
            {
                return billPeriods;
            }
            set
            {
                if (billPeriods != value)
                {
                    billPeriods = value;
                    OnPropertyChanged(() => this.BillPeriods);
                }
            }
        }

        private DeepObservableCollection<GLCodeVM> glCodes;
        public DeepObservableCollection<GLCodeVM> GLCodes
        {
            get
            {
                return glCodes;
            }
            set
            {
                if (glCodes != value)
                {
                    glCodes = value;
                    OnPropertyChanged(() => this.GLCodes);
                }
            }
        }

        private DeepObservableCollection<BillDateVM> billDates;
        public DeepObservableCollection<BillDateVM> BillDates
        {
            get
            {
                return billDates;
            }
            set
            {
                if (billDates != value)
                {
                    billDates = value;
                    OnPropertyChanged(() => this.BillDates);
                }
            }
        }

        private DeepObservableCollection<UsageCalcMethodVM> usageCalcMethods;
        public DeepObservableCollection<UsageCalcMethodVM> UsageCalcMethods
        {
            get
            {
                return usageCalcMethods;
            }
            set
            {
                if (usageCalcMethods != value)
                {
                    usageCalcMethods = value;
                    OnPropertyChanged(() => this.UsageCalcMethods);
                }
            }
        }

        private DeepObservableCollection<RoundDirectionVM> roundDirections;
        public DeepObservableCollection<RoundDirectionVM> RoundDirections
        {
            get
            {
                return roundDirections;
            }
            set
            {
                if (roundDirections != value)
                {
                    roundDirections = value;
                    OnPropertyChanged(() => this.RoundDirections);
                }
            }
        }

        private DeepObservableCollection<RoundIncrementVM> roundIncrements;
        public DeepObservableCollection<RoundIncrementVM> RoundIncrements
        {
            get
            {
                return roundIncrements;
            }
            set
            {
                if (roundIncrements != value)
                {
                    roundIncrements = value;
                    OnPropertyChanged(() => this.RoundIncrements);
                }
            }
        }

        private DeepObservableCollection<ProrateOptionVM> prorateOptions;
        public DeepObservableCollection<ProrateOptionVM> ProrateOptions
        {
            get
            {
                return prorateOptions;
            }
            set
            {
                if (prorateOptions != value)
                {
                    prorateOptions = value;
                    OnPropertyChanged(() => this.ProrateOptions);
                }
            }
        }

        private DeepObservableCollection<DiscountVM> discounts;
        public DeepObservableCollection<DiscountVM> Discounts
        {
            get
            {
                return discounts;
            }
            set
            {
                if (discounts != value)
                {
                    discounts = value;
                    OnPropertyChanged(() => this.Discounts);
                }
            }
        }

        private DeepObservableCollection<SLIPCodeVM> slipCodes;
        public DeepObservableCollection<SLIPCodeVM> SLIPCodes
        {
            get
            {
                return slipCodes;
            }
            set
            {
                if (slipCodes != value)
                {
                    slipCodes = value;
                    OnPropertyChanged(() => this.SLIPCodes);
                }
            }
        }

        private DeepObservableCollection<EstimateOptionVM> estimateOptions;
        public DeepObservableCollection<EstimateOptionVM> EstimateOptions
        {
            get
            {
                return estimateOptions;
            }
            set
            {
                if (estimateOptions != value)
                {
                    estimateOptions = value;
                    OnPropertyChanged(() => this.EstimateOptions);
                }
            }
        }

        private DeepObservableCollection<NoEstimateOptionVM> noEstimateOptions;
        public DeepObservableCollection<NoEstimateOptionVM> NoEstimateOptions
        {
            get
            {
                return noEstimateOptions;
            }
            set
            {
                if (noEstimateOptions != value)
                {
                    noEstimateOptions = value;
                    OnPropertyChanged(() => this.NoEstimateOptions);
                }
            }
        }

        DeepObservableCollection<TaxCodeVM> _taxCodes;
        public DeepObservableCollection<TaxCodeVM> TaxCodes
        {
            get
            {
                return _taxCodes;
            }
            set
            {
                if (_taxCodes != value)
                {
                    _taxCodes = value;
                    OnPropertyChanged(() => this.TaxCodes);
                }
            }
        }

        DeepObservableCollection<MeasureUnitVM> _measureUnits;
        public DeepObservableCollection<MeasureUnitVM> MeasureUnits
        {
            get
            {
                return _measureUnits;
            }
            set
            {
                if (_measureUnits != value)
                {
                    _measureUnits = value;
                    OnPropertyChanged(() => this.MeasureUnits);
                }
            }
        }

        /// <summary>
        /// Surcharge rates for the current service, with a RateID -1 entry at the top.
        /// LoadDependentRateCore sets this to null when no service is chosen.
        /// </summary>
        DeepObservableCollection<RateVM> _surchargeRates;
        public DeepObservableCollection<RateVM> SurchargeRates
        {
            get
            {
                return _surchargeRates;
            }
            set
            {
                if (_surchargeRates != value)
                {
                    _surchargeRates = value;
                    OnPropertyChanged(() => this.SurchargeRates);
                }
            }
        }

        /// <summary>
        /// Commodity adjustment rates for the current service, built the same way as SurchargeRates
        /// and with the same -1 entry at the top.
        /// </summary>
        DeepObservableCollection<RateVM> _commodityRates;
        public DeepObservableCollection<RateVM> CommodityRates
        {
            get
            {
                return _commodityRates;
            }
            set
            {
                if (_commodityRates != value)
                {
                    _commodityRates = value;
                    OnPropertyChanged(() => this.CommodityRates);
                }
            }
        }

        /// <summary>
        /// The detail row selected in the grid. ReplaceRateDetail moves the selection onto the
        /// edited copy.
        /// </summary>
        private RateDetailVM selectedRateDetail;
        public RateDetailVM SelectedRateDetail
        {
            get
            {
                return this.selectedRateDetail;
            }
            set
            {
                if (this.selectedRateDetail != value)
                {
                    this.selectedRateDetail = value;
                    OnPropertyChanged(() => this.SelectedRateDetail);
                }
            }
        }

        /// <summary>
        /// A proxy onto ViewModel.Service. A real change reloads the surcharge and commodity lists
        /// for the newly chosen service.
        /// </summary>
        public ServiceVM Service
        {
            get
            {
                return ViewModel.Service;
            }
            set
            {
                if (ViewModel.Service != value)
                {
                    ViewModel.Service = value;
                    OnPropertyChanged(() => this.Service);

                    // Runs through a queued work item, so this setter does not wait for the
                    // service calls. Failures are published, not thrown.
                    LoadDependentRateAsync();
                }
            }
        }

        /// <summary>
        /// A proxy onto ViewModel.PrimeService. It also copies the value into RateUsage.AltService,
        /// but only when RateUsage exists.
        /// </summary>
        public ServiceVM PrimeService
        {
            get
            {
                return ViewModel.PrimeService;
            }
            set
            {
                if (ViewModel.PrimeService != value)
                {
                    ViewModel.PrimeService = value;
                    OnPropertyChanged(() => this.PrimeService);

                    if (ViewModel.RateUsage != null)
                        ViewModel.RateUsage.AltService = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// True when the bound rate has ID 0, so the view can unlock service selection for a rate
        /// that has not been stored yet.
        /// </summary>
        public bool ServiceIsEnabled
        {
            get
            {
                return ViewModel.RateID == 0;
            }
        }

        /// <summary>
        /// Passing null as the rate ID opens the dialog in add mode.
        /// </summary>
        public static void ShowAddDialog(IWin32Window owner)
        {
            ShowDialog(null, false, owner);
        }

        public static void ShowEditDialog(int rateID, IWin32Window owner)
        {
            ShowDialog(rateID, false, owner);
        }

        /// <summary>
        /// Loads the given rate and then turns it into a copy. The save goes through PersistCore
        /// like any other save.
        /// </summary>
        public static void ShowCloneDialog(int cloneRateID, SetupRate owner)
        {
            ShowDialog(cloneRateID, true, owner);
        }

        /// <summary>
        /// This runs before the view gets its DataContext in ShowDialog, so all lists and the view
        /// model exist by the time bindings attach.
        /// </summary>
        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                bool result = RefreshCore();

                ValidationEnabled = false; // 就绪前不显示错误图标
                // Clears change tracking after the load, so the values just fetched do not count
                // as edits by the user.
                ResetHasChanges();
                return result;
            });
        }

        /// <summary>
        /// Saves the current view model and then reloads the lookups and the rate from the server.
        /// </summary>
        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                var model = ViewModel.ToModel();

                // The ID the save returns is kept in rateID. A rate that was new or cloned is from
                // then on reloaded as an existing rate.
                rateID = WcfFactoryController.Invoke<IRates2, int>(r =>
                    r.SaveRate(model, AccessManager.UserIDNo));

                // Reloading replaces ViewModel with the stored version, so any values the server
                // computed show up in the dialog.
                RefreshCore();

                return true;
            });
        }

        /// <summary>
        /// Loads all lookup lists first, then the rate. The rate branch needs those lists because
        /// SyncRateChoicesWithOptions and SetAddModeDefaultValues pick their values from them with
        /// First.
        /// </summary>
        protected override bool RefreshCore()
        {
            return TryExecute(() =>
            {
                // Service, GL code, discount, SLIP code, tax code and read measurement type lists
                // are fetched for the current company. The rest are fetched without a company
                // argument.
                ModelCollection<Service> services = WcfFactoryController.Invoke<ICompany, ModelCollection<Service>>(c =>
                    c.ListServiceDetails(AccessManager.CompanyID));

                ModelCollection<BillPeriod> billPeriods = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<BillPeriod>>(c => c.ListBillPeriods());

                ModelCollection<GLCode> glCodes = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<GLCode>>(c =>
                            c.ListCompanyGLCodes(AccessManager.CompanyID));

                ModelCollection<BillDate> billDates = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<BillDate>>(c => c.ListBillDates());

                ModelCollection<RoundDirection> roundDirections = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<RoundDirection>>(c => c.ListRoundDirections());

                ModelCollection<RoundIncrement> roundIncrements = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<RoundIncrement>>(c => c.ListRoundIncrements());

                ModelCollection<EstimateOption> estimateOptions = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<EstimateOption>>(c => c.ListEstimateOptions());

                // Only no-estimate options with ID 1 or 2 are kept, and the filter runs inside the
                // service call's lambda.
                var noEstimateOptions = WcfFactoryController.Invoke<ICodeLibrary, System.Collections.Generic.IEnumerable<NoEstimateOption>>(
                    c => c.ListNoEstimateOptions().Where(x => x.NoEstimateOptionID == 2 || x.NoEstimateOptionID == 1));

                ModelCollection<UsageCalcMethod> usageCalcMethods = WcfFactoryController.Invoke<IRates2, ModelCollection<UsageCalcMethod>>(r => r.ListUsageCalcMethods());

                // Only prorate options 1 and 2 are kept, in ascending ID order. With IDs 2, 1 and
                // 3 returned, the list becomes 1, 2.
                var prorateOptions = WcfFactoryController.Invoke<IRates2, ModelCollection<ProrateOption>>(r => r.ListProrateOptions())
                    .Where(x => x.ProrateID == 2 || x.ProrateID == 1)
                    .OrderBy(x => x.ProrateID);

                ModelCollection<Discount> discounts = WcfFactoryController.Invoke<IRates2, ModelCollection<Discount>>(r => r.ListDiscounts(AccessManager.CompanyID));

                ModelCollection<SLIPCode> slipCodes = WcfFactoryController.Invoke<ICompany, ModelCollection<SLIPCode>>(c => c.ListSLIPCodes(AccessManager.CompanyID));

                ModelCollection<TaxCode> taxCodes = WcfFactoryController.Invoke<ICompany, ModelCollection<TaxCode>>(c => c.ListTaxCodes(AccessManager.CompanyID));

                ModelCollection<MeasureUnit> measureUnits = WcfFactoryController.Invoke<IInventory, ModelCollection<MeasureUnit>>(i => i.ListMeasureUnits());

                var usageMeasurementTypes = WcfFactoryController.Invoke<IInventory, ModelCollection<ReadMeasurementType>>(i => i.ListReadMeasurementTypes(AccessManager.CompanyID));

                // Every list is replaced with a new instance, so each setter raises change
                // notification even when the contents are the same.
                this.Services = StatefulViewModelBase<Service, ServiceVM>.CollectionFromModels(services);
                this.BillPeriods = StatefulViewModelBase<BillPeriod, BillPeriodVM>.CollectionFromModels(billPeriods);
                this.GLCodes = StatefulViewModelBase<GLCode, GLCodeVM>.CollectionFromModels(glCodes);
                this.BillDates = StatefulViewModelBase<BillDate, BillDateVM>.CollectionFromModels(billDates);
                this.RoundDirections = StatefulViewModelBase<RoundDirection, RoundDirectionVM>.CollectionFromModels(roundDirections);
                this.RoundIncrements = StatefulViewModelBase<RoundIncrement, RoundIncrementVM>.CollectionFromModels(roundIncrements);
                this.EstimateOptions = StatefulViewModelBase<EstimateOption, EstimateOptionVM>.CollectionFromModels(estimateOptions);
                this.NoEstimateOptions = StatefulViewModelBase<NoEstimateOption, NoEstimateOptionVM>.CollectionFromModels(noEstimateOptions);
                this.UsageCalcMethods = StatefulViewModelBase<UsageCalcMethod, UsageCalcMethodVM>.CollectionFromModels(usageCalcMethods);
                this.ProrateOptions = StatefulViewModelBase<ProrateOption, ProrateOptionVM>.CollectionFromModels(prorateOptions);
                // A DiscountID -1 entry comes first, so the discount combo has a no-discount
                // choice. Server IDs 4 and 9 give the list -1, 4, 9.
                this.Discounts = StatefulViewModelBase<Discount, DiscountVM>.CollectionFromModels(new[] { new Discount { DiscountID = -1 } }.Concat(discounts));
                this.SLIPCodes = StatefulViewModelBase<SLIPCode, SLIPCodeVM>.CollectionFromModels(slipCodes);
                this.TaxCodes = StatefulViewModelBase<TaxCode, TaxCodeVM>.CollectionFromModels(taxCodes);
                this.MeasureUnits = StatefulViewModelBase<MeasureUnit, MeasureUnitVM>.CollectionFromModels(measureUnits);

                // rateID is set when editing or cloning. It is null when adding, and also after a
                // clone's first load.
                if (rateID != null)
                {
                    Rate rate = WcfFactoryController.Invoke<IRates2, Rate>(r => r.GetRate(AccessManager.CompanyID, rateID.Value, NORDABEXInit.HideOldRateTiers));

                    // The fetched rate's nested references are separate objects from the lookup
                    // lists built above. The next call swaps them for the list instances.
                    this.ViewModel = StatefulViewModelBase<Rate, RateVM>.FromModel(rate, true);
                    SyncRateChoicesWithOptions();
                    // The flag and rateID are cleared so that a later refresh does not clone
                    // again. A refresh before the first save builds a blank rate instead.
                    if (isClone == true)
                    {
                        ViewModel.CloneifyRate(); // 让clone出来的Rate变成新Rate（create mate）
                        rateID = null;
                        isClone = false;
                    }
                }
                else
                {
                    // In add mode the new rate gets its child collections before its defaults.
                    RateVM newModel = new RateVM();

                    // This must run first. SetAddModeDefaultValues writes into RateUsage and
                    // RateEstimates, and those objects are created only here.
                    PopulateChoicesForAddMode(newModel, usageMeasurementTypes);
                    SetAddModeDefaultValues(newModel);

                    this.ViewModel = newModel;
                }

                return true;
            });
        }

        /// <summary>
        /// Fills a new rate with starting values chosen by fixed IDs from the lookup lists. First
        /// throws InvalidOperationException if a list lacks the ID (for example, no bill date with
        /// ID 1) or is empty.
        /// </summary>
        void SetAddModeDefaultValues(RateVM vm)
        {
            vm.IsActive = true;
            vm.MaxAmount = decimal.Zero;
            // BillPeriod and MeasureUnit take the first item of their list. The other fields look
            // up a fixed ID.
            vm.BillDate = BillDates.First(p => p.BillDateID == 1);

            vm.BillPeriod = BillPeriods.First();
            vm.RateUsage.Prorate = ProrateOptions.First(p => p.ProrateID == 1);
            vm.RateUsage.UsageCalcMethod = UsageCalcMethods.First(p => p.UsageCalcMethodID == 1);
            vm.RateUsage.RoundDirection = RoundDirections.First(p => p.RoundDirectionID == 4);
            vm.RateUsage.RoundIncrement = RoundIncrements.First(p => p.RoundIncrementID == 1);

            vm.MeasureUnit = MeasureUnits.First();

            // Every generated estimate row gets the same estimate option and no-estimate option,
            // both with ID 1.
            vm.RateEstimates.Do(p =>
            {
                p.EstimateOption = EstimateOptions.First(q => q.EstimateOptionID == 1);
                p.NoEstimateOption = NoEstimateOptions.First(q => q.NoEstimateOptionID == 1);
            });
        }

        /// <summary>
        /// Builds a new rate's child collections: one SLIP row per SLIP type and one tax row per
        /// tax type found among the company's codes. It also creates an estimate row for each bill
        /// status, and a usage measurement type entry for each read measurement type.
        /// </summary>
        RateVM PopulateChoicesForAddMode(RateVM vm, ModelCollection<ReadMeasurementType> usageMeasurementTypes)
        {
            // 在 WPF Combo 中填入[引用] 时插入的[空选项]
            var blankTax = new TaxCodeVM { TaxCodeID = -1 };
            var blankSLIP = new SLIPCodeVM { SLIPCodeID = -1 };

            // A fresh RateUsageVM has to exist before SetAddModeDefaultValues sets its prorate,
            // calculation and rounding fields.
            vm.RateUsage = new RateUsageVM();

            vm.RateType = new RateTypeVM { RateTypeID = 15 };

            vm.SLIPs = new DeepObservableCollection<RateSLIPVM>();
            // One row per distinct SLIP type ID found in SLIPCodes. If the codes cover types 1 and
            // 3, the rate gets two SLIP rows, and a type with no codes gets no row.
            foreach (int slipType in SLIPCodes.Select(p => p.SLIPType.SLIPTypeID).Distinct())
            {
                var rateSlip = new RateSLIPVM { SLIPType = (SLIPTypeEnum)slipType };

                // The choices are the blank entry plus that type's codes. Every code in the
                // filtered set shares one type, and OrderBy is stable, so the codes stay in the
                // order the service returned them.
                rateSlip.SLIPCodeChoices = new[] { blankSLIP }.Concat(from x in SLIPCodes
                                            where x.SLIPType.SLIPTypeID == (int)rateSlip.SLIPType
                                            orderby x.SLIPType.SLIPTypeName
                                            select x).ToList();
                vm.SLIPs.Add(rateSlip);
            }


            vm.Taxes = new DeepObservableCollection<RateTaxVM>(); // 初始为空
            // One tax row per distinct tax type ID in TaxCodes. Codes of types 2, 2 and 4 give two
            // rows.
            foreach (int taxType in TaxCodes.Select(p => p.Type.TaxTypeID).Distinct())
            {
                var rateTax = new RateTaxVM { Type = (TaxKind)taxType };

                // Each row's choices are the shared blank entry followed by the codes of its own
                // type, sorted by Code.
                rateTax.AvailableTaxes = new[] { blankTax }.Concat(from p in TaxCodes
                                          where p.Type.TaxTypeID == taxType
                                          orderby p.Code
                                          select p).ToList();
                vm.Taxes.Add(rateTax);
            }

            // The bill status enum is turned into key/value pairs. Each pair becomes an estimate
            // row whose BillStatus carries the enum value as its ID and the pair's value as its
            // description.
            var statuses = NORDABEX.UMS.SDK.Common.Utils.Extensions.Enums.ToList<NORDABEX.UMS.Client.Utils.Enumerations.BillStatus>();

            var estimateChoices = statuses
                .Select(status => new RateEstimate
                        {
                            BillStatus = new BillStatus
                                         {
                                             BillStatusID = (int)status.Key,
                                             BillStatusDesc = status.Value
                                         }
                        })
                .ToModelCollection();

            vm.RateEstimates = StatefulViewModelBase<RateEstimate, RateEstimateVM>.CollectionFromModels(estimateChoices);
            // Each read measurement type the company has becomes an entry of the new rate's usage
            // measurement types.
            vm.UsageMeasurementTypes = StatefulViewModelBase<RateUsageMeasurementType, RateUsageMeasurementTypeVM>.CollectionFromModels(
                usageMeasurementTypes.Select(s => new RateUsageMeasurementType { ReadMeasurementType = s }).ToModelCollection()
            );

            return vm;
        }

        /// <summary>
        /// Replaces each reference held by a loaded rate with the lookup list item that has the
        /// same ID, so the bound combos get an instance from their own item lists. It also rebuilds
        /// the per-row SLIP and tax choices. First throws if the rate points at an ID that is
        /// missing from a list.
        /// </summary>
        void SyncRateChoicesWithOptions()
        {
            // 在 WPF Combo 中填入[引用] 时插入的[空选项]
            var blankTax = new TaxCodeVM { TaxCodeID = -1 };
            var blankSLIP = new SLIPCodeVM { SLIPCodeID = -1 };

            // Both DeferUpdate scopes cover all the reassignments below and close in reverse order
            // when the block ends.
            using (ViewModel.DeferUpdate())
            using (ViewModel.RateUsage.DeferUpdate())
            {
                // The service is set on ViewModel directly, not through the controller's Service
                // property. That avoids the queued reload, and the synchronous call below runs
                // instead.
                Int32 serviceID = ViewModel.Service.ServiceID;
                ViewModel.Service = this.Services.First(x => x.ServiceID == serviceID);
                // The surcharge and commodity lists have to be filled now, before the surcharge
                // and commodity references further down are matched against them.
                LoadDependentRateCore();

                Int32 billPeriodID = ViewModel.BillPeriod.BillPeriodID;
                ViewModel.BillPeriod = this.BillPeriods.First(x => x.BillPeriodID == billPeriodID);

                if (ViewModel.RateUsage.UsageGLCode != null)
                {
                    Int32 usageGLCodeID = ViewModel.RateUsage.UsageGLCode.GLCodeID;
                    ViewModel.RateUsage.UsageGLCode = this.GLCodes.First(x => x.GLCodeID == usageGLCodeID);
                }

                Int32 billDateID = ViewModel.BillDate.BillDateID;
                ViewModel.BillDate = this.BillDates.First(x => x.BillDateID == billDateID);

                // PrimeService and RateUsage.AltService are matched separately. Writing ViewModel
                // directly skips the controller setter that would copy one into the other.
                Int32 primeServiceID = ViewModel.PrimeService.ServiceID;
                ViewModel.PrimeService = this.Services.First(x => x.ServiceID == primeServiceID);

                Int32 usageCalcMethodID = ViewModel.RateUsage.UsageCalcMethod.UsageCalcMethodID;
                ViewModel.RateUsage.UsageCalcMethod = this.UsageCalcMethods.First(x => x.UsageCalcMethodID == usageCalcMethodID);

                Int32 roundDirectionID = ViewModel.RateUsage.RoundDirection.RoundDirectionID;
                ViewModel.RateUsage.RoundDirection = this.RoundDirections.First(x => x.RoundDirectionID == roundDirectionID);

                Int32 roundIncrementID = ViewModel.RateUsage.RoundIncrement.RoundIncrementID;
                ViewModel.RateUsage.RoundIncrement = this.RoundIncrements.First(x => x.RoundIncrementID == roundIncrementID);

                Int32 prorateOptionID = ViewModel.RateUsage.Prorate.ProrateID;
                ViewModel.RateUsage.Prorate = this.ProrateOptions.First(x => x.ProrateID == prorateOptionID);

                // AltService is read without a null check, so a loaded rate has to carry one.
                Int32 altServiceID = ViewModel.RateUsage.AltService.ServiceID;
                ViewModel.RateUsage.AltService = this.Services.First(x => x.ServiceID == altServiceID);

                if (ViewModel.MeasureUnit != null)
                {
                    Int32 measureUnitID = this.ViewModel.MeasureUnit.MeasureUnitID;
                    this.ViewModel.MeasureUnit = this.MeasureUnits.First(x => x.MeasureUnitID == measureUnitID);
                }

                if (ViewModel.Discount != null)
                {
                    Int32 discountID = ViewModel.Discount.DiscountID;
                    ViewModel.Discount = Discounts.First(x => x.DiscountID == discountID);
                }

                if (ViewModel.Surcharge != null && SurchargeRates != null)
                {
                    Int32 surchargeID = ViewModel.Surcharge.RateID;
                    // SurchargeRates is only filled when the company option WillCalcSurcharge is
                    // on. If it is off, the list is null and the surcharge keeps its loaded
                    // instance.
                    ViewModel.Surcharge = SurchargeRates.First(x => x.RateID == surchargeID);
                }

                // CommodityRates is not checked for null here, unlike SurchargeRates above.
                if (ViewModel.RateUsage != null && ViewModel.RateUsage.CommodityAdjustmentRate != null)
                {
                    Int32 commodityID = ViewModel.RateUsage.CommodityAdjustmentRate.RateID;
                    ViewModel.RateUsage.CommodityAdjustmentRate = CommodityRates.First(x => x.RateID == commodityID);
                }

                // For each SLIP row the chosen code is re-pointed, then the choices are rebuilt
                // from the current SLIPCodes with the blank entry first.
                foreach (RateSLIPVM rateSLIP in this.ViewModel.SLIPs)
                {
                    using (rateSLIP.DeferUpdate())
                    {
                        if (rateSLIP.SLIPCode != null)
                        {
                            Int32 slipCodeID = rateSLIP.SLIPCode.SLIPCodeID;
                            rateSLIP.SLIPCode = SLIPCodes.First(x => x.SLIPCodeID == slipCodeID);
                        }

                        // The choice list is built only after SLIPCode is re-pointed, so the
                        // selected code is an item of the new list.
                        rateSLIP.SLIPCodeChoices = new[] { blankSLIP }.Concat(from x in SLIPCodes
                                                    where x.SLIPType.SLIPTypeID == (int)rateSLIP.SLIPType
                                                    orderby x.SLIPType.SLIPTypeName
                                                    select x).ToList();
                    }
                }

                // Tax rows go through the same matching as SLIP rows, but without a DeferUpdate
                // scope.
                foreach (RateTaxVM rateTax in this.ViewModel.Taxes)
                {
                    if (rateTax.Tax != null)
                    {
                        // The lambda reads rateTax.Tax before the assignment takes effect, so it
                        // matches on the loaded code's ID.
                        rateTax.Tax = TaxCodes.First(p => p.TaxCodeID == rateTax.Tax.TaxCodeID);
                    }

                    rateTax.AvailableTaxes = new[] { blankTax }.Concat(from p in TaxCodes
                                              where p.Type.TaxTypeID == (int)rateTax.Type
                                              orderby p.Code
                                              select p).ToList();
                }

                // The estimate options and no-estimate options of each estimate row are matched to
                // the filtered lists. A row holding a no-estimate option other than 1 or 2 makes
                // First throw.
                foreach (RateEstimateVM rateEstimate in this.ViewModel.RateEstimates)
                {
                    using (rateEstimate.DeferUpdate())
                    {
                        if (rateEstimate.EstimateOption != null)
                        {
                            Int32 estimateOptionID = rateEstimate.EstimateOption.EstimateOptionID;
                            rateEstimate.EstimateOption = EstimateOptions.First(x => x.EstimateOptionID == estimateOptionID);
                        }

                        if (rateEstimate.NoEstimateOption != null)
                        {
                            Int32 noEstimateOptionID = rateEstimate.NoEstimateOption.NoEstimateOptionID;
                            rateEstimate.NoEstimateOption = NoEstimateOptions.First(x => x.NoEstimateOptionID == noEstimateOptionID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the surcharge and commodity adjustment rates for the current service. Each list
        /// depends on a company option; while the option is off, that list is not touched here.
        /// </summary>
        private void LoadDependentRateCore()
        {
            var service = Service;

            // With no service both lists are cleared, which also stops the surcharge matching in
            // SyncRateChoicesWithOptions.
            if (service == null)
            {
                SurchargeRates = null;
                CommodityRates = null;
                return;
            }

            // The -1 entry at the head of each list lets the user pick no surcharge or no
            // commodity rate.
            var emptyRate = new Rate { RateID = -1 }; // "empty" Rate representing nothing

            // The surcharge list is fetched only when the company calculates surcharges. Otherwise
            // it keeps its old value, which is null until set.
            if (CompanyOptions.Instance.WillCalcSurcharge)
            {
                var r = WcfFactoryController.Invoke<IRates2, ModelCollection<Rate>>(rates =>
                            rates.ListRateForServiceAndType(service.ServiceID, RateTypeEnum.SurchargeRate));
                this.SurchargeRates = StatefulViewModelBase<Rate, RateVM>.CollectionFromModels(new[] { emptyRate }.Concat(r));
            }

            if (CompanyOptions.Instance.WillCalcSupplimental)
            {
                var r = WcfFactoryController.Invoke<IRates2, ModelCollection<Rate>>(rates =>
                            rates.ListRateForServiceAndType(service.ServiceID, RateTypeEnum.CommodityAdjustmentRate));
                this.CommodityRates = StatefulViewModelBase<Rate, RateVM>.CollectionFromModels(new[] { emptyRate }.Concat(r));
            }
        }

        /// <summary>
        /// Used by the Service setter. The work item is handed to ThreadingHelper.QueueWork, and
        /// the load does not run inline.
        /// </summary>
        private void LoadDependentRateAsync()
        {
            ThreadingHelper.QueueWork(() => TryLoadDependentRate());
        }

        /// <summary>
        /// Wraps the queued load so that any exception is handed to the exception publisher instead
        /// of leaving the work item.
        /// </summary>
        private void TryLoadDependentRate()
        {
            try
            {
                LoadDependentRateCore();
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }
        }

        /// <summary>
        /// Builds the window, its services and the controller, and loads the data before binding.
        /// The window is disposed when the modal dialog closes.
        /// </summary>
        private static void ShowDialog(int? rateID, Boolean isClone, IWin32Window owner)
        {
            using (var view = new ConservationRateWindow())
            {
                var msgSvc = new UmsMessageService(view);
                // The error service gets the owner as a Form. An owner that is not a Form turns
                // into null here.
                var errSvc = new UmsErrorService(owner as System.Windows.Forms.Form);
                view.OwnerForm = owner;
                var controller = new ConservationRateController(rateID, view.View, msgSvc, errSvc);
                // isClone must be set between construction and Initialize, because the load inside
                // Initialize reads it.
                controller.isClone = isClone;
                controller.Initialize();

                // DataContext is set only after the load, so the first binding pass sees lists and
                // a view model that are already filled.
                view.View.DataContext = controller;
                view.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the read measurement type editor and, if a type was saved, appends it to the rate
        /// already selected. Errors go to a message box instead of propagating.
        /// </summary>
        void AddMeasurementType()
        {
            if (CanAddMeasurementType())
            {
                try
                {

                    // A null return means nothing was saved, and the rate's list stays as it is.
                    int? newReadMeasurementTypeID = ReadMeasurementTypeController.AddNewReadMeasurementType(Owner);

                    if (newReadMeasurementTypeID.HasValue)
                    {
                        var result = new ReadMeasurementType();

                        result = WcfFactoryController.Invoke<IInventory, ReadMeasurementType>(i =>
                                i.GetReadMeasurementType(newReadMeasurementTypeID.Value));

                        // The new entry starts checked, so the type just created counts as chosen
                        // for this rate.
                        var readMeasTypeVM = new RateUsageMeasurementTypeVM { IsSelected = true, ReadMeasurementType = StatefulViewModelBase<ReadMeasurementType, ReadMeasurementTypeVM>.FromModel(result, true) };

                        this.ViewModel.UsageMeasurementTypes.Add(readMeasTypeVM);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Owner, ex.Message, Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        bool CanAddMeasurementType()
        {
            return AccessHelper.CanAdd(UMSActivity.ReadingMeasurementType);
        }

        /// <summary>
        /// Uses SelectedRateDetail without a null check and relies on CanDeleteRateDetail to
        /// disable the command.
        /// </summary>
        void DeleteRateDetail()
        {
            // ID 0 marks a detail that was never saved, so it is simply dropped from the
            // collection.
            if (SelectedRateDetail.RateDetailID == 0)
            {
                ViewModel.RateDetails.Remove(SelectedRateDetail);
            }
            else
            {
                // A saved detail is only flagged. The collection view is refreshed so that it
                // evaluates the row again after the flag changes.
                SelectedRateDetail.IsPendingDeletion = true;
                ViewModel.RateDetailsCollectionView.Refresh();
            }
        }

        Boolean CanDeleteRateDetail()
        {
            return SelectedRateDetail != null;
        }

        /// <summary>
        /// The editor works on a deep copy, so cancelling leaves the original row as it was. The
        /// copy replaces the row only when the dialog returns true.
        /// </summary>
        void EditRateDetail()
        {
            RateDetailVM rateDetail = this.SelectedRateDetail.DeepClone();
            if (ConservationRateDetailController.ShowDialog(rateDetail, Owner) == true)
                this.ReplaceRateDetail(this.SelectedRateDetail, rateDetail);
        }

        Boolean CanEditRateDetail()
        {
            return SelectedRateDetail != null;
        }

        /// <summary>
        /// The new detail is linked to this rate and added only after the editor returns true. A
        /// null or false result discards it.
        /// </summary>
        void AddRateDetail()
        {
            RateDetailVM rateDetail = new RateDetailVM();
            if (ConservationRateDetailController.ShowDialog(rateDetail, Owner) == true)
            {
                rateDetail.Rate = ViewModel;
                ViewModel.RateDetails.Add(rateDetail);
            }
        }

        bool CanAddRateDetail()
        {
            return AccessHelper.CanAdd(UMSActivity.Rate);
        }

        /// <summary>
        /// Swaps a detail row for its edited copy and keeps the grid selection on the replacement
        /// if the old row was the one selected.
        /// </summary>
        void ReplaceRateDetail(RateDetailVM oldRateDetail, RateDetailVM newRateDetail)
        {
            Boolean wasSelected = false;

            // Whether the row was selected is checked by reference before the swap, because
            // afterwards SelectedRateDetail still points at the removed row.
            if (ReferenceEquals(oldRateDetail, SelectedRateDetail))
            {
                wasSelected = true;
            }
            ViewModel.ReplaceRateDetail(oldRateDetail, newRateDetail);

            if (wasSelected)
            {
                SelectedRateDetail = newRateDetail;
            }
        }

        /// <summary>
        /// Sends the command parameter's text to the matching maintenance dialog: Penalty uses SLIP
        /// type 1, Interest type 2, Lien type 3 and Shutoff type 4. Other text does nothing, and a
        /// null parameter throws on ToString.
        /// </summary>
        public void NewSlip(object SlipType)
        {
            switch (SlipType.ToString())
            {
                case ("Penalty"):
                    PenaltyLookUp();
                    break;

                case ("Lien"):
                    LienLookUp();
                    break;

                case ("Shutoff"):
                    ShutOffLookUp();
                    break;

                case ("Interest"):
                    InterestLookUp();
                    break;
            }
        }

        /// <summary>
        /// The parameter's text, for example "County", picks the tax type shown by the tax code
        /// editor.
        /// </summary>
        public void NewTax(object Type)
        {
            TaxCodeLookUp(Type.ToString());
        }

        /// <summary>
        /// Opens the discount code editor. After OK it reloads the discounts, keeping the -1 entry
        /// first, and selects the discount with the largest ID on the rate.
        /// </summary>
        public void NewDiscount()
        {
            TryExecute(() =>
            {
                using (var discounts = new EditDiscountCode())
                {
                    discounts.StartPosition = FormStartPosition.CenterParent;

                    discounts.FormMode = 1;

                    if (discounts.ShowDialog(View.Presenter as IWin32Window) == DialogResult.OK)
                    {
                        TryExecute(() =>
                        {
                            var result = WcfFactoryController.Invoke<IRates2, ModelCollection<Discount>>
                                    (d => d.ListDiscounts(AccessManager.CompanyID));
                            this.Discounts = StatefulViewModelBase<Discount, DiscountVM>.CollectionFromModels(
                                                        new[] { new Discount { DiscountID = -1 } }.Concat(result));

                            // With reloaded IDs -1, 4 and 12 this selects 12. When the service
                            // returns no discounts, only the -1 entry is left and that is what
                            // gets selected.
                            var dis = this.Discounts.First(discount => discount.DiscountID == this.Discounts.Max(x => x.DiscountID));
                            ViewModel.Discount = dis;
                        });
                    }
                }
            });
        }

        /// <summary>
        /// The whole-object error for IDataErrorInfo is the view model's answer for an empty column
        /// name.
        /// </summary>
        public string Error
        {
            get { return this[String.Empty]; }
        }

        /// <summary>
        /// Each per-property validation message comes from the rate view model.
        /// </summary>
        public string this[string columnName]
        {
            get { return this.ViewModel[columnName]; }
        }

        /// <summary>
        /// Adds a penalty code (SLIP type 1) through the shared penalty/interest/shutoff editor,
        /// then selects it on the rate's type 1 row.
        /// </summary>
        private void PenaltyLookUp()
        {
            int intSlipType = 1;

            using (var code = new EditPenaltyInterestShutoffCode())
            {
                code.StartPosition = FormStartPosition.CenterParent;

                code.SlipType = intSlipType;

                code.FormMode = 1;

                if (code.ShowDialog(View.Presenter as IWin32Window) == DialogResult.OK)
                {
                    TryExecute(() =>
                    {
                        var result = WcfFactoryController.Invoke<ICompany, ModelCollection<SLIPCode>>
                                    (c => c.ListSLIPCodes(AccessManager.CompanyID));
                        this.SLIPCodes = StatefulViewModelBase<SLIPCode, SLIPCodeVM>.CollectionFromModels(result);

                        // First throws if the rate has no SLIP row for this type. That happens
                        // when no code of this type existed when the rows were built.
                        var x = this.ViewModel.SLIPs.First(s => Convert.ToInt32(s.SLIPType) == intSlipType);
                        // The row gets the code whose ID is the largest among all reloaded SLIP
                        // codes.
                        x.SLIPCode = SLIPCodes.First(slipCode => slipCode.SLIPCodeID == this.SLIPCodes.Max(q => q.SLIPCodeID));

                        var blankSlipCode = new SLIPCodeVM() { SLIPCodeID = -1 };// "empty" SLIPCodeVM 
                        // The row's choices are rebuilt from the reloaded list, with the blank
                        // entry first and only this type's codes after it.
                        this.ViewModel.SLIPs.First(s => Convert.ToInt32(s.SLIPType) == intSlipType)
                            .SLIPCodeChoices = new[] { blankSlipCode }.Concat(this.SLIPCodes
                            .Where(slipCode => slipCode.SLIPType.SLIPTypeID == intSlipType).OrderBy(p => p.SLIPType.SLIPTypeName))
                            .ToList();
                    });
                }
            }
        }

        /// <summary>
        /// Same flow as the penalty lookup, for SLIP type 3 through the lien code editor. Here the
        /// dialog itself also runs inside TryExecute.
        /// </summary>
        private void LienLookUp()
        {
            int intSlipType = 3;

            TryExecute(() =>
            {
                using (var code = new EditLienCode())
                {
                    code.StartPosition = FormStartPosition.CenterParent;

                    code.FormMode = 1;

                    if (code.ShowDialog(View.Presenter as IWin32Window) == DialogResult.OK)
                    {
                        var result = WcfFactoryController.Invoke<ICompany, ModelCollection<SLIPCode>>
                                    (c => c.ListSLIPCodes(AccessManager.CompanyID));
                        this.SLIPCodes = StatefulViewModelBase<SLIPCode, SLIPCodeVM>.CollectionFromModels(result);

                        var x = this.ViewModel.SLIPs.First(s => Convert.ToInt32(s.SLIPType) == intSlipType);
                        x.SLIPCode = SLIPCodes.First(slipCode => slipCode.SLIPCodeID == this.SLIPCodes.Max(q => q.SLIPCodeID));

                        var blankSlipCode = new SLIPCodeVM() { SLIPCodeID = -1 };// "empty" SLIPCodeVM 
                        this.ViewModel.SLIPs.First(s => Convert.ToInt32(s.SLIPType) == intSlipType)
                            .SLIPCodeChoices = new[] { blankSlipCode }.Concat(this.SLIPCodes
                            .Where(slipCode => slipCode.SLIPType.SLIPTypeID == intSlipType).OrderBy(p => p.SLIPType.SLIPTypeName))
                            .ToList();
                    }
                }
            });
        }

        /// <summary>
        /// Same flow as the penalty lookup, for SLIP type 4.
        /// </summary>
        private void ShutOffLookUp()
        {
            int intSlipType = 4;

            using (var code = new EditPenaltyInterestShutoffCode())
            {
                code.StartPosition = FormStartPosition.CenterParent;

                code.SlipType = intSlipType;

                code.FormMode = 1;

                if (code.ShowDialog(View.Presenter as IWin32Window) == DialogResult.OK)
                {
                    TryExecute(() =>
                    {
                        var result = WcfFactoryController.Invoke<ICompany, ModelCollection<SLIPCode>>
                                    (c => c.ListSLIPCodes(AccessManager.CompanyID));
                        this.SLIPCodes = StatefulViewModelBase<SLIPCode, SLIPCodeVM>.CollectionFromModels(result);

                        var x = this.ViewModel.SLIPs.First(s => Convert.ToInt32(s.SLIPType) == intSlipType);
                        x.SLIPCode = SLIPCodes.First(slipCode => slipCode.SLIPCodeID == this.SLIPCodes.Max(q => q.SLIPCodeID));

                        var blankSlipCode = new SLIPCodeVM() { SLIPCodeID = -1 };// "empty" SLIPCodeVM 
                        this.ViewModel.SLIPs.First(s => Convert.ToInt32(s.SLIPType) == intSlipType)
                            .SLIPCodeChoices = new[] { blankSlipCode }.Concat(this.SLIPCodes
                            .Where(slipCode => slipCode.SLIPType.SLIPTypeID == intSlipType).OrderBy(p => p.SLIPType.SLIPTypeName))
                            .ToList();
                    });
                }
            }
        }

        /// <summary>
        /// Same flow as the penalty lookup, for SLIP type 2.
        /// </summary>
        private void InterestLookUp()
        {
            int intSlipType = 2;

            using (var code = new EditPenaltyInterestShutoffCode())
            {
                code.StartPosition = FormStartPosition.CenterParent;

                code.SlipType = intSlipType;

                code.FormMode = 1;

                if (code.ShowDialog(View.Presenter as IWin32Window) == DialogResult.OK)
                {
                    TryExecute(() =>
                    {
                        var result = WcfFactoryController.Invoke<ICompany, ModelCollection<SLIPCode>>
                                    (c => c.ListSLIPCodes(AccessManager.CompanyID));
                        this.SLIPCodes = StatefulViewModelBase<SLIPCode, SLIPCodeVM>.CollectionFromModels(result);

                        var x = this.ViewModel.SLIPs.First(s => Convert.ToInt32(s.SLIPType) == intSlipType);
                        x.SLIPCode = SLIPCodes.First(slipCode => slipCode.SLIPCodeID == this.SLIPCodes.Max(q => q.SLIPCodeID));

                        var blankSlipCode = new SLIPCodeVM() { SLIPCodeID = -1 };// "empty" SLIPCodeVM 
                        this.ViewModel.SLIPs.First(s => Convert.ToInt32(s.SLIPType) == intSlipType)
                            .SLIPCodeChoices = new[] { blankSlipCode }.Concat(this.SLIPCodes
                            .Where(slipCode => slipCode.SLIPType.SLIPTypeID == intSlipType).OrderBy(p => p.SLIPType.SLIPTypeName))
                            .ToList();
                    });
                }
            }
        }

        /// <summary>
        /// Maps the tax type text to an ID, opens the tax code editor for that type, and then
        /// refreshes the rate's tax choices.
        /// </summary>
        private void TaxCodeLookUp(string type)
        {
            TryExecute(() =>
            {
                using (var code = new EditTaxCode())
                {
                    // Federal gives 1, State 2, County 3, City 4 and Other 5. Any other text
                    // leaves 0.
                    int TaxKind = 0;

                    switch (type)
                    {
                        case "City":
                            TaxKind = 4;
                            break;

                        case "Federal":
                            TaxKind = 1;
                            break;

                        case "County":
                            TaxKind = 3;
                            break;

                        case "State":
                            TaxKind = 2;
                            break;

                        case "Other":
                            TaxKind = 5;
                            break;
                    }

                    code.StartPosition = FormStartPosition.CenterParent;

                    code.FormMode = 1;

                    code.FormID = 142;

                    code.TaxType = TaxKind;

                    code.ShowDialog(View.Presenter as IWin32Window);

                    // Only the tax codes and the tax choices are reloaded, whatever the dialog
                    // result, so unsaved edits in this window are kept.
                    ReloadTaxChoices();
                }
            });
        }

        /// <summary>
        /// Reloads the company tax codes and rebuilds every tax row's choices. Each row keeps its
        /// current selection matched by ID. Rows are neither added nor removed.
        /// </summary>
        private void ReloadTaxChoices()
        {
            var result = WcfFactoryController.Invoke<ICompany, ModelCollection<TaxCode>>
                        (c => c.ListTaxCodes(AccessManager.CompanyID));
            this.TaxCodes = StatefulViewModelBase<TaxCode, TaxCodeVM>.CollectionFromModels(result);

            var blankTax = new TaxCodeVM { TaxCodeID = -1 };
            foreach (RateTaxVM rateTax in this.ViewModel.Taxes)
            {
                var choices = new[] { blankTax }.Concat(from p in TaxCodes
                              where p.Type.TaxTypeID == (int)rateTax.Type
                              orderby p.Code
                              select p).ToList();
                // If the row holds code 8 and the reloaded list still has 8, the new instance is
                // used. If 8 is gone, the old instance stays selected even though it is not among
                // the choices.
                if (rateTax.Tax != null)
                    rateTax.Tax = choices.FirstOrDefault(p => p.TaxCodeID == rateTax.Tax.TaxCodeID) ?? rateTax.Tax;
                rateTax.AvailableTaxes = choices;
            }
        }

        /// <summary>
        /// Opens the GL code editor with GL type 1. After OK it reloads the company GL codes and
        /// puts the one with the largest ID on the rate's usage GL code.
        /// </summary>
        private void NewConGL()
        {
            using (var code = new EditGLCodeDetails())
            {
                code.FormMode = 1;
                code.GLType = 1;

                if (code.ShowDialog(View.Presenter as IWin32Window) == DialogResult.OK)
                {
                    // The check box is searched for through all nested controls. If it exists and
                    // is unchecked, the method returns without reloading, so the usage GL code
                    // stays unchanged.
                    if (code.Controls.Find("chkIsActive", true).Length > 0 && !((NordabexCheckBox)code.Controls.Find("chkIsActive", true)[0]).Checked)
                    {
                        return;
                    }

                    TryExecute(() =>
                    {
                        var result = WcfFactoryController.Invoke<ICodeLibrary, ModelCollection<GLCode>>
                                    (c => c.ListCompanyGLCodes(AccessManager.CompanyID));

                        this.GLCodes = StatefulViewModelBase<GLCode, GLCodeVM>.CollectionFromModels(result);
                        // Reloaded IDs 3, 15 and 9 set the usage GL code to 15.
                        ViewModel.RateUsage.UsageGLCode = this.GLCodes.First(glCode => glCode.GLCodeID == this.GLCodes.Max(x => x.GLCodeID));
                    });
                }
            }
        }
    }
}
