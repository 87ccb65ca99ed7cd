/*
 * Wraps test-result and calibration models in view models that expose flattened display values and
 * hold validation messages back until asked. Each constructor first fills missing child objects in
 * the model with new empty instances, then builds child view models over them, so the nested
 * getters and the change stamping do not meet those missing parts. Setters for child view models
 * write the child's model back into the parent model. The OnPropertyChanged(string) overrides
 * record the current user and time on the model before passing each notification on. Setting
 * IsValidating turns error reporting on and passes the flag down to the nested result view model.
 */
namespace NORDABEX.UMS.Client.ViewModels.Utility
{
    using NORDABEX.UMS.Client.ViewModels.Admin;
    using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
    using NORDABEX.UMS.Client.ViewModels.Collections;
    using NORDABEX.UMS.Client.ViewModels.Inventory;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Inventory;

    using System;
    using System.Linq;

    /// <summary>
    /// Most display properties read through the TestingResultViewModel in _Result rather than from
    /// the model directly.
    /// </summary>
    public class GenericTestResultViewModel : ViewModelBase<GenericTestResult>
    {
        /// <summary>
        /// False by default, so the indexer reports no errors until a caller switches validation
        /// on.
        /// </summary>
        private bool _IsValidating;
        private TestingResultViewModel _Result;
        private InventoryItemViewModel _ItemTested;
        /// <summary>
        /// Built on the first read of EditCustomFieldsViewModel and then reused.
        /// </summary>
        private EditCustomFieldsViewModel _EditCustomFieldsViewModel;

        public string TesterName
        {
            // Each ?. stops at the first missing link and ?? turns that into an empty string, so a
            // result with no certification or no tester shows blank.
            get { return this.Result?.Certification?.Tester?.Name ?? string.Empty; }
        }

        public string TestResult
        {
            get { return this.Result?.Result?.Description ?? string.Empty; }
        }

        public string TestingCompanyName
        {
            get { return this.Result?.TestingCompany?.TestingCompanyName ?? string.Empty; }
        }

        public string CertificateNo
        {
            get { return this.Result?.Certification?.CertificateNo ?? string.Empty; }
        }

        public string TestKitDescription
        {
            get { return this.Result?.Calibration?.TestKit?.Description ?? string.Empty; }
        }

        public string TestKitDescriptionReduced
        {
            get { return this.Result?.Calibration?.TestKit?.DescriptionReduced ?? string.Empty; }
        }

        public DateTime TestDate
        {
            // With no result this gives DateTime.MinValue, which DisplayName then formats like any
            // other date.
            get { return this.Result?.TestDate ?? DateTime.MinValue; }
        }

        public string DeviceSerialNo
        {
            get { return this.ItemTested?.SerialNo ?? string.Empty; }
        }

        public string DisplayName
        {
            // Example: certificate "C1" and result "Pass" give the short date in the current
            // culture, then " C1 Pass"; any missing part leaves an empty string but keeps its
            // separating space.
            get { return this.TestDate.ToShortDateString() + " " + this.CertificateNo + " " + this.TestResult; }
        }

        public EditCustomFieldsViewModel EditCustomFieldsViewModel
        {
            get
            {
                // Once built, the editor is returned as is, so replacing CustomFields afterwards
                // does not rebuild its Links.
                if (this._EditCustomFieldsViewModel != null)
                    return this._EditCustomFieldsViewModel;

                this._EditCustomFieldsViewModel = new EditCustomFieldsViewModel(CustomFieldTableType.InventoryItemTestingResult, null, false);
                // One link view model per CustomFieldLink in the model; if CustomFields is null,
                // LINQ's Select throws ArgumentNullException here.
                var links = this.CustomFields.Select(x => new CustomFieldLinkViewModel(x));
                this._EditCustomFieldsViewModel.Links = new DeepObservableCollection<CustomFieldLinkViewModel>(links);
                return this._EditCustomFieldsViewModel;
            }
        }

        public ModelCollection<CustomFieldLink> CustomFields
        {
            get
            {
                return this.Model.CustomFields;
            }
            set
            {
                // Assigning the collection that is already set does nothing and raises no
                // notification.
                if (this.Model.CustomFields == value)
                    return;

                this.Model.CustomFields = value;
                // Only CustomFields is announced; an editor that was already built keeps its
                // earlier links.
                this.OnPropertyChanged(() => this.CustomFields);
            }
        }

        public int InventoryItemTestingResultID
        {
            get
            {
                return this.Model.InventoryItemTestingResultID;
            }
        }

        public string InventoryItemType
        {
            get
            {
                // Like the other accessors, a missing item or item type yields an empty string.
                return this.ItemTested?.InventoryItemType?.Description ?? string.Empty;
            }
        }

        public TestingResultViewModel Result
        {
            get
            {
                return this._Result;
            }
        }

        public InventoryItemViewModel ItemTested
        {
            get
            {
                return this._ItemTested;
            }
            set
            {
                // Setting the current value again raises no notification and does not touch the
                // model.
                if (this._ItemTested == value)
                    return;

                this._ItemTested = value;

                // Keeps Model.ItemTested non-null: clearing the view model stores a new empty
                // InventoryItem, while _ItemTested becomes null and DeviceSerialNo and
                // InventoryItemType fall back to empty strings.
                if (value != null)
                {
                    this.Model.ItemTested = value.ToModel();
                }
                else
                {
                    this.Model.ItemTested = new InventoryItem();
                }

                // Only ItemTested is announced here, not the serial number or item type derived
                // from it.
                this.OnPropertyChanged(() => this.ItemTested);
            }
        }

        public bool IsValidating
        {
            get
            {
                return this._IsValidating;
            }
            set
            {
                if (this._IsValidating == value)
                    return;

                this._IsValidating = value;

                // Passes the flag down so the nested result shows or hides its own errors in step
                // with this one.
                if (this.Result != null)
                {
                    this.Result.IsValidating = value;
                }

                // Refreshes every binding so that error displays appear or clear at the same
                // moment.
                this.NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Returns no error text while validation is off, so a new, unfilled form shows no
                // errors; otherwise the base indexer's result is returned.
                if (!this.IsValidating)
                    return string.Empty;

                return base[columnName];
            }
        }
        public override bool IsValid
        {
            get
            {
                // Valid only when this model, the nested result and the custom-field editor all
                // pass. Reading this builds the editor if it does not exist yet, so CustomFields
                // must not be null at that point. IsValidating is not consulted here.
                return base.IsValid && (this.Result == null || this.Result.IsValid) && this.EditCustomFieldsViewModel.IsValid;
            }
        }

        public GenericTestResultViewModel(GenericTestResult TestResult) : base(TestResult)
        {
            // Filling the missing parts before the child view models are built means Result and
            // ItemTested wrap real objects. It also means OnPropertyChanged can write
            // UserAltered.UserIDNo without a null check.
            if (this.Model.Result == null)
                this.Model.Result = new TestingResult();

            if (this.Model.ItemTested == null)
                this.Model.ItemTested = new InventoryItem();

            if (this.Model.UserAltered == null)
                this.Model.UserAltered = new User();

            this._Result = new TestingResultViewModel(this.Model.Result);
            // Assigns the field directly instead of going through the ItemTested setter, so
            // building the view model raises no notification and leaves UserAltered and
            // DateAltered unchanged.
            this._ItemTested = InventoryItemViewModel.FromModel(this.Model.ItemTested);
        }

        protected override void OnPropertyChanged(string PropertyName)
        {
            // Each notification that comes through here marks the record as altered by the current
            // AccessManager user at local time, even when it is only for a derived property.
            this.Model.UserAltered.UserIDNo = AccessManager.UserIDNo;
            this.Model.DateAltered = DateTime.Now;
            // The base is called after the stamp, so listeners already see the updated user and
            // date.
            base.OnPropertyChanged(PropertyName);
        }

    }

    /// <summary>
    /// Follows the same pattern for a BackflowTestResult. It reaches the shared Result, UserAltered
    /// and DateAltered fields through casts to GenericTestResult, and it has no custom-field
    /// editor.
    /// </summary>
    public class BackflowTestResultViewModel : ViewModelBase<BackflowTestResult>
    {
        private bool _IsValidating;
        private TestingResultViewModel _Result;
        private InventoryItemBackflowViewModel _BackflowTested;

        public string TesterName
        {
            get
            {
                // A missing link gives an empty string, but a tester whose Name is null returns
                // null as is.
                if (this.Result == null || this.Result.Certification == null || this.Result.Certification.Tester == null)
                    return string.Empty;

                return this.Result.Certification.Tester.Name;
            }
        }

        public string TestResult
        {
            get
            {
                if (this.Result == null || this.Result.Result == null)
                    return string.Empty;

                return this.Result.Result.Description;
            }
        }

        public string TestingCompanyName
        {
            get
            {
                if (this.Result == null || this.Result.TestingCompany == null)
                    return string.Empty;

                return this.Result.TestingCompany.TestingCompanyName;
            }
        }

        public string CertificateNo
        {
            get
            {
                if (this.Result == null || this.Result.Certification == null)
                    return string.Empty;

                return this.Result.Certification.CertificateNo;
            }
        }

        public string TestKitDescription
        {
            get
            {
                if (this.Result == null || this.Result.Calibration == null || this.Result.Calibration.TestKit == null)
                    return string.Empty;

                return this.Result.Calibration.TestKit.Description;
            }
        }

        public string TestKitDescriptionReduced
        {
            get
            {
                if (this.Result == null || this.Result.Calibration == null || this.Result.Calibration.TestKit == null)
                    return string.Empty;

                return this.Result.Calibration.TestKit.DescriptionReduced;
            }
        }

        public DateTime TestDate
        {
            get
            {
                if (this.Result == null)
                    return DateTime.MinValue;

                return this.Result.TestDate;
            }
        }

        public string DeviceSerialNo
        {
            get
            {
                // Returns empty when there is no result or no backflow item; otherwise it reads
                // the serial number from the inventory item held by the backflow view model.
                if (this.Result == null || this.BackflowTested == null)
                    return string.Empty;

                return this.BackflowTested.InventoryItem.SerialNo;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.TestDate.ToShortDateString() + " " + this.CertificateNo + " " + this.TestResult;
            }
        }

        #region ITestResult Block
        // Backflow Specific
        [NordabexRange(0, Double.MaxValue, ControlEnumerations.ClientExceptionName.DecimalOnlyZero, "open PSI", "0")]
        public decimal OpenPSI
        {
            get
            {
                return this.Model.OpenPSI;
            }
            set
            {
                // The range attribute above sets zero as the lowest allowed value; the setter
                // itself accepts any value and only skips unchanged ones.
                if (this.Model.OpenPSI == value)
                    return;

                this.Model.OpenPSI = value;
                this.OnPropertyChanged(() => this.OpenPSI);
            }
        }

        [NordabexRange(0, Double.MaxValue, ControlEnumerations.ClientExceptionName.DecimalOnlyZero, "close PSI", "0")]
        public decimal ClosePSI
        {
            get
            {
                return this.Model.ClosePSI;
            }
            set
            {
                if (this.Model.ClosePSI == value)
                    return;

                this.Model.ClosePSI = value;
                this.OnPropertyChanged(() => this.ClosePSI);
            }
        }

        public TestingResultViewModel Result
        {
            get
            {
                return this._Result;
            }
        }
        #endregion

        public InventoryItemBackflowViewModel BackflowTested
        {
            get
            {
                return this._BackflowTested;
            }
            set
            {
                if (this._BackflowTested == value)
                    return;

                this._BackflowTested = value;

                // Keeps Model.BackflowTested non-null in the same way that ItemTested is kept
                // non-null in the generic class.
                if (value != null)
                {
                    this.Model.BackflowTested = value.ToModel();
                }
                else
                {
                    this.Model.BackflowTested = new InventoryItemBackflow();
                }

                this.OnPropertyChanged(() => this.BackflowTested);
            }
        }

        public bool IsValidating
        {
            get
            {
                return this._IsValidating;
            }
            set
            {
                if (this._IsValidating == value)
                    return;

                this._IsValidating = value;

                if (this.Result != null)
                {
                    this.Result.IsValidating = value;
                }

                // Refreshes all bindings so error messages show or clear together.
                this.NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                if (!this.IsValidating)
                    return string.Empty;

                return base[columnName];
            }
        }

        public override bool IsValid
        {
            get
            {
                // Checks only the base rules and the nested result, because this class has no
                // custom-field editor.
                return base.IsValid && (this.Result == null || this.Result.IsValid);
            }
        }

        public BackflowTestResultViewModel(BackflowTestResult BackflowTestResult) : base(BackflowTestResult)
        {
            // The casts reach the result, user and date fields through the GenericTestResult type,
            // and each missing part is filled before it is wrapped or stamped.
            if (((GenericTestResult)this.Model).Result == null)
                ((GenericTestResult)this.Model).Result = new TestingResult();

            if (this.Model.BackflowTested == null)
                this.Model.BackflowTested = new InventoryItemBackflow();

            if (((GenericTestResult)this.Model).UserAltered == null)
                ((GenericTestResult)this.Model).UserAltered = new User();

            this._Result = new TestingResultViewModel(((GenericTestResult)this.Model).Result);
            // Assigns the field directly, so construction raises no notification and leaves the
            // altered stamp unchanged.
            this._BackflowTested = InventoryItemBackflowViewModel.FromModel(this.Model.BackflowTested);
        }

        /// <summary>
        /// Stamps the current user and local time on the model before every notification passed on
        /// to the base.
        /// </summary>
        protected override void OnPropertyChanged(string PropertyName)
        {
            ((GenericTestResult)this.Model).UserAltered.UserIDNo = AccessManager.UserIDNo;
            ((GenericTestResult)this.Model).DateAltered = DateTime.Now;
            base.OnPropertyChanged(PropertyName);
        }
    }

    /// <summary>
    /// Keeps its state in its own fields instead of wrapping a model. It converts to and from
    /// BackflowTestResult through AutoMapper's static Mapper, which needs a map between the two
    /// types to be configured.
    /// </summary>
    public class BackflowTestResultVM : ViewModelBase
    {
        private int backflowTestingResultID;
        private InventoryItemBackflowViewModel backflowTested;
        private decimal openPSI;
        private decimal closePSI;

        public int BackflowTestingResultID
        {
            get { return this.backflowTestingResultID; }
            set
            {
                if (this.backflowTestingResultID == value) return;

                // The changing and changed notifications surround the assignment; the inner braces
                // only make a block.
                this.OnPropertyChanging(() => this.BackflowTestingResultID);
                {
                    this.backflowTestingResultID = value;
                }
                this.OnPropertyChanged(() => this.BackflowTestingResultID);
            }
        }

        public InventoryItemBackflowViewModel BackflowTested
        {
            get { return this.backflowTested; }
            set
            {
                if (this.backflowTested == value) return;

                this.OnPropertyChanging(() => this.BackflowTested);
                {
                    this.backflowTested = value;
                }

                this.OnPropertyChanged(() => this.BackflowTested);
            }
        }

        public decimal OpenPSI
        {
            get { return this.openPSI; }

            set
            {
                // Inverts the early-return style but behaves the same way: an unchanged value
                // raises no notifications.
                if (this.openPSI != value)
                {
                    this.OnPropertyChanging(() => this.OpenPSI);
                    {
                        this.openPSI = value;
                    }
                    this.OnPropertyChanged(() => this.OpenPSI);
                }
            }
        }

        public decimal ClosePSI
        {
            get { return this.closePSI; }

            set
            {
                if (this.closePSI != value)
                {
                    this.OnPropertyChanging(() => this.ClosePSI);
                    {
                        this.closePSI = value;
                    }
                    this.OnPropertyChanged(() => this.ClosePSI);
                }
            }
        }

        public BackflowTestResult ToModel()
        {
            // Maps this view model's properties onto a new BackflowTestResult.
            return AutoMapper.Mapper.Map<BackflowTestResultVM, BackflowTestResult>(this);
        }

        public static BackflowTestResultVM FromModel(BackflowTestResult model)
        {
            var viewModel = AutoMapper.Mapper.Map<BackflowTestResult, BackflowTestResultVM>(model);
            // Mapping assigns properties through their setters, so ResetHasChanges is called
            // afterwards and the new view model starts out unchanged.
            viewModel.ResetHasChanges();
            return viewModel;
        }
    }

    /// <summary>
    /// Wraps a Calibration, with an optional TestKitViewModel over the model's test kit.
    /// </summary>
    public class CalibrationViewModel : ViewModelBase<Calibration>
    {
        private TestKitViewModel _TestKit;
        private bool _IsValidating;

        public int CalibrationID
        {
            get
            {
                return this.Model.CalibrationID;
            }
        }

        public DateTime CalibrationDate
        {
            get
            {
                return this.Model.CalibrationDate;
            }
            set
            {
                if (this.Model.CalibrationDate == value)
                    return;

                this.Model.CalibrationDate = value;
                this.OnPropertyChanged(() => this.CalibrationDate);
            }
        }

        public TestKitViewModel TestKit
        {
            get
            {
                return this._TestKit;
            }
            set
            {
                if (this._TestKit == value)
                    return;

                this._TestKit = value;

                if (value != null)
                {
                    // Stores the kit view model's own Model instance, so the calibration and the
                    // kit view model share one TestKit object.
                    this.Model.TestKit = value.Model;
                }
                else
                {
                    this.Model.TestKit = new TestKit();
                }

                this.OnPropertyChanged(() => this.TestKit);
                // TestKitID is derived from the kit, so it is announced with it.
                this.OnPropertyChanged(() => this.TestKitID);
            }
        }

        public int TestKitID
        {
            get
            {
                // Example: with a kit view model whose model has TestKitID 7 this returns 7; with
                // no kit view model it returns the model's kit ID, which is the value of a new
                // empty TestKit when one was filled in; it returns 0 only if both are missing.
                if (this.TestKit != null && this.TestKit.Model != null) return this.TestKit.Model.TestKitID;
                if (this.Model.TestKit != null) return this.Model.TestKit.TestKitID;
                return 0;
            }
        }

        public bool IsValidating
        {
            get
            {
                return this._IsValidating;
            }
            set
            {
                if (this._IsValidating == value)
                    return;

                this._IsValidating = value;
                // Refreshes all bindings so error text appears or clears together.
                this.NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                if (!this.IsValidating)
                    return string.Empty;

                return base[columnName];
            }
        }

        public CalibrationViewModel(Calibration Calibration) : this(Calibration, false) { }
        /// <summary>
        /// When IgnoreTestKit is true, _TestKit stays null, so TestKit returns null while
        /// Model.TestKit still holds a kit, and TestKitID uses its second branch.
        /// </summary>
        internal CalibrationViewModel(Calibration Calibration, bool IgnoreTestKit) : base(Calibration)
        {
            if (this.Model.TestKit == null)
                this.Model.TestKit = new TestKit();

            if (!IgnoreTestKit)
            {
                this._TestKit = new TestKitViewModel(this.Model.TestKit, true);
            }
        }
    }

}
