/*
 * Wraps a DepositCode entity for editing. Scalar fields are exposed as properties that raise
 * change notifications, and related lookups and lists are exposed as child view models and view
 * model collections. Most scalar setters write straight through to the entity and notify only when
 * the value differs. The child setters also copy the child's wrapped model back into the entity
 * and raise notifications for flags that depend on it, such as which refund or interest fields are
 * available. HasChanges, HasErrors, ResetHasChanges, NotifyAllPropertiesChanged and the validation
 * flag fan out from here to the children, and ValidateData backs the column indexer. Tiers and
 * exceptions are kept in step by editing both the entity list and the wrapper collection, but the
 * chosen interest services and apply-to lists reach the entity only when UpdateModelCollections
 * runs.
 */
namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;
    using System.Windows;
    using Common;
    using Company;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using Shared.Models;
    using Shared.Models.Deposits;

    /// <summary>
    ///   Represents the MVVM model for <see cref="DepositCode"/> model class.
    /// </summary>
    [Serializable]
    public class DepositCodeViewModel : CodeLibraryBaseViewModel<DepositCode>
    {
        #region Private Fields

        // Declarations for business objects.
        private DepositCategoryViewModel _category;
        private DepositInterestApplicationViewModel _interestApp;
        private GLCodeViewModel _glCode;
        /// <summary>
        /// Unlike the other single child wrappers, the refund category is not built in the
        /// constructor, so it stays null until DepositRefundType is first read.
        /// </summary>
        private DepositRefundCategoryViewModel _refundCategory;

        /// <summary>
        /// The four collections below wrap the entity's lists when constructed, and their getters
        /// rebuild them from the entity if the field is ever set to null.
        /// </summary>
        private DepositInterestTierViewModelCollection _interestTiers;
        private DepositInterestServiceViewModelCollection _interestServices;
        private DepositProcessExceptionViewModelCollection _interestExceptions;
        private DepositProcessExceptionViewModelCollection _refundExceptions;
        /// <summary>
        /// The selected items hold the row currently chosen in the grids; the Delete methods act on
        /// these, and null means nothing is selected.
        /// </summary>
        private DepositInterestTierViewModel _selectedTier;
        private DepositProcessExceptionViewModel _selectedInterestException;
        private DepositProcessExceptionViewModel _selectedRefundException;
        /// <summary>
        /// These flags are kept only in this view model, not read from the entity, so they start
        /// false and reach the entity only through UpdateModelCollections.
        /// </summary>
        private bool _applyToSpecificServices;
        private bool _applyToSpecificTranTypes;
        /// <summary>
        /// The selectable apply-to lists start empty and are filled from outside this class, either
        /// by replacing them through their setters or by adding items.
        /// </summary>
        private ModelCollection<SelectableViewModel<Service>> _applyServices;
        private ModelCollection<SelectableViewModel<TranType>> _applyTranTypes;

        #endregion

        #region Ctors

        /// <summary>
        ///   Initializes a new instance of the <see cref="DepositCodeViewModel" /> class.
        /// </summary>
        /// <param name="model">The underlying <see cref="DepositCode"/> model object.</param>
        public DepositCodeViewModel(DepositCode model)
            : base(model)
        {
            // The category, interest application and GL code wrappers are created eagerly from the
            // entity's current values. The refund type is left for its lazy getter.
            this._category = new DepositCategoryViewModel(model.DepositType);
            this._interestApp = new DepositInterestApplicationViewModel(model.InterestApplication);
            this._glCode = new GLCodeViewModel(model.GLCode);

            // Each collection wraps the matching list on the incoming entity, so the view model
            // starts with one wrapper per existing tier, service or exception.
            this._interestTiers = new DepositInterestTierViewModelCollection(model.InterestTiers);
            this._interestServices = new DepositInterestServiceViewModelCollection(model.InterestServices);
            this._interestExceptions = new DepositProcessExceptionViewModelCollection(model.InterestExceptions);
            this._refundExceptions = new DepositProcessExceptionViewModelCollection(model.RefundExceptions);

            // The apply-to collections are new and empty rather than derived from the entity, so
            // nothing is selected until something populates them.
            this._applyServices = new ModelCollection<SelectableViewModel<Service>>();
            this._applyTranTypes = new ModelCollection<SelectableViewModel<TranType>>();
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Gets or sets the deposit ID.
        /// </summary>
        public int DepositID
        {
            get
            {
                return Model.DepositID;
            }

            set
            {
                // The equality guard keeps redundant writes silent; for example, setting 5 when
                // DepositID is already 5 raises no notification. The other scalar setters use the
                // same pattern.
                if (Model.DepositID != value)
                {
                    Model.DepositID = value;
                    this.OnPropertyChanged(() => this.DepositID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the deposit's company ID.
        /// </summary>
        public int CompanyID
        {
            get
            {
                // Both the getter and the setter go through Model.Company, so the entity's company
                // must be non-null before this property is read or written.
                return Model.Company.CompanyID;
            }

            set
            {
                if (Model.Company.CompanyID != value)
                {
                    Model.Company.CompanyID = value;
                    this.OnPropertyChanged(() => this.CompanyID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the deposit type.
        /// </summary>
        public DepositCategoryViewModel DepositType
        {
            get
            {
                // Lazily rebuilds the wrapper from the entity if the field was cleared, so readers
                // never get null from this getter.
                if (this._category == null)
                {
                    this._category = new DepositCategoryViewModel(Model.DepositType);
                }

                return this._category;
            }

            set
            {
                // This guard checks that a cached wrapper exists instead of comparing it with the
                // new value. Reassigning the same instance therefore still writes and notifies. If
                // null is assigned, the read on the next line rebuilds a wrapper from the entity's
                // current type, so the entity keeps its old type.
                if (this._category != null)
                {
                    this._category = value;
                    // Reads back through the getter, not from value, so the entity always receives
                    // whatever wrapper the getter ends up returning.
                    this.Model.DepositType = this.DepositType.Model;
                    this.OnPropertyChanged(() => this.DepositType);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the deposit cost.
        /// </summary>
        public decimal DepositCost
        {
            get
            {
                return Model.DepositCost;
            }

            set
            {
                if (Model.DepositCost != value)
                {
                    Model.DepositCost = value;
                    this.OnPropertyChanged(() => this.DepositCost);
                }
            }
        }

        /// <summary>
        /// Gets or sets the interest application.
        /// </summary>
        public DepositInterestApplicationViewModel InterestApplication
        {
            get
            {
                if (this._interestApp == null)
                {
                    this._interestApp = new DepositInterestApplicationViewModel(Model.InterestApplication);
                }

                return this._interestApp;
            }

            set
            {
                // Follows the same existence-guarded pattern as DepositType. It also raises
                // InterestApplicationID and IsInterestServicesAvailable, because both are computed
                // from this child and bound controls would otherwise show stale values.
                if (this._interestApp != null)
                {
                    this._interestApp = value;
                    this.Model.InterestApplication = this.InterestApplication.Model;
                    this.OnPropertyChanged(() => this.InterestApplication);
                    this.OnPropertyChanged(() => this.InterestApplicationID);
                    this.OnPropertyChanged(() => this.IsInterestServicesAvailable);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the interest application ID.
        /// </summary>
        public int InterestApplicationID
        {
            get
            {
                // Reads the ID from the child wrapper, so the value comes from the lazily built
                // interest application and is never read from the entity directly.
                return this.InterestApplication.InterestApplicationID;
            }

            set
            {
                // The new ID is written onto the child view model, and the entity sees it only
                // through that child's own setter. The three notifications let dependent bindings,
                // including interest service availability, re-read.
                if (this.InterestApplication.InterestApplicationID != value)
                {
                    this.InterestApplication.InterestApplicationID = value;
                    this.OnPropertyChanged(() => this.InterestApplicationID);
                    this.OnPropertyChanged(() => this.InterestApplication);
                    this.OnPropertyChanged(() => this.IsInterestServicesAvailable);
                }
            }
        }

        /// <summary>
        /// Gets or sets the GL code.
        /// </summary>
        public GLCodeViewModel GLCode
        {
            get
            {
                if (this._glCode == null)
                {
                    this._glCode = new GLCodeViewModel(Model.GLCode);
                }

                return this._glCode;
            }

            set
            {
                // This setter compares references, unlike DepositType. Assigning null makes the
                // next read rebuild from Model.GLCode, so the entity keeps its existing GL code in
                // that case.
                if (this._glCode != value)
                {
                    this._glCode = value;
                    this.Model.GLCode = this.GLCode.Model;
                    this.OnPropertyChanged(() => this.GLCode);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the GL Code ID.
        /// </summary>
        public int GLCodeID
        {
            get
            {
                return this.GLCode.GLCodeID;
            }

            set
            {
                if (this.GLCode.GLCodeID != value)
                {
                    // Writes through the child wrapper and raises only GLCodeID, so controls bound
                    // to the GLCode object itself are not told about this change here.
                    this.GLCode.GLCodeID = value;
                    this.OnPropertyChanged(() => this.GLCodeID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the deposit refund type.
        /// </summary>
        public DepositRefundCategoryViewModel DepositRefundType
        {
            get
            {
                if (this._refundCategory == null)
                {
                    // This is where the refund category wrapper is first created, from the
                    // entity's DepositRefundType, on the first read.
                    this._refundCategory = new DepositRefundCategoryViewModel(Model.DepositRefundType);
                }

                return this._refundCategory;
            }

            set
            {
                // Reference comparison, as for GLCode. After storing the wrapper, its model is
                // pushed into the entity. Both availability flags are then raised, because
                // switching the refund type decides whether the amount or the percent field
                // applies.
                if (this._refundCategory != value)
                {
                    this._refundCategory = value;
                    this.Model.DepositRefundType = this.DepositRefundType.Model;
                    this.OnPropertyChanged(() => this.DepositRefundType);
                    this.OnPropertyChanged(() => this.DepositRefundTypeID);
                    this.OnPropertyChanged(() => this.IsRefundAmountAvailable);
                    this.OnPropertyChanged(() => this.IsRefundPercentAvailable);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the deposit refund type ID.
        /// </summary>
        public int DepositRefundTypeID
        {
            get
            {
                return this.DepositRefundType.DepositRefundTypeID;
            }

            set
            {
                // Changing the ID on the existing wrapper can change what IsRefundAmountAvailable
                // and IsRefundPercentAvailable return, so those are raised along with the object
                // and the ID.
                if (this.DepositRefundType.DepositRefundTypeID != value)
                {
                    this.DepositRefundType.DepositRefundTypeID = value;
                    this.OnPropertyChanged(() => this.DepositRefundTypeID);
                    this.OnPropertyChanged(() => this.DepositRefundType);
                    this.OnPropertyChanged(() => this.IsRefundAmountAvailable);
                    this.OnPropertyChanged(() => this.IsRefundPercentAvailable);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the refund days.
        /// </summary>
        public short RefundDays
        {
            get
            {
                return Model.RefundDays;
            }

            set
            {
                if (Model.RefundDays != value)
                {
                    Model.RefundDays = value;
                    this.OnPropertyChanged(() => this.RefundDays);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the fixed refund amount.
        /// </summary>
        public decimal RefundFixedAmount
        {
            get
            {
                return Model.RefundFixedAmount;
            }

            set
            {
                if (Model.RefundFixedAmount != value)
                {
                    Model.RefundFixedAmount = value;
                    this.OnPropertyChanged(() => this.RefundFixedAmount);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the refund percentage.
        /// </summary>
        public decimal RefundPercent
        {
            get
            {
                return Model.RefundPercent;
            }

            set
            {
                if (Model.RefundPercent != value)
                {
                    Model.RefundPercent = value;
                    this.OnPropertyChanged(() => this.RefundPercent);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the interest days.
        /// </summary>
        public short InterestDays
        {
            get
            {
                return Model.InterestDays;
            }

            set
            {
                if (Model.InterestDays != value)
                {
                    Model.InterestDays = value;
                    this.OnPropertyChanged(() => this.InterestDays);
                }
            }
        }

        /// <summary>
        ///   Gets or sets whether the interest should be compounded.
        /// </summary>
        public bool IsCompoundInterest
        {
            get
            {
                return Model.IsCompoundInterest;
            }

            set
            {
                if (Model.IsCompoundInterest != value)
                {
                    Model.IsCompoundInterest = value;
                    this.OnPropertyChanged(() => this.IsCompoundInterest);
                }
            }
        }

        /// <summary>
        ///   Gets or sets whether the system should create excess as open credit.
        /// </summary>
        public bool WillCreateExcessAsOpenCredit
        {
            get
            {
                return Model.WillCreateExcessAsOpenCredit;
            }

            set
            {
                if (Model.WillCreateExcessAsOpenCredit != value)
                {
                    Model.WillCreateExcessAsOpenCredit = value;
                    this.OnPropertyChanged(() => this.WillCreateExcessAsOpenCredit);
                }
            }
        }

        /// <summary>
        ///   Gets or sets whether the point of sale should prorate the interest on the partial month.
        /// </summary>
        public bool IsProrateInterest
        {
            get
            {
                return Model.IsProrateInterest;
            }

            set
            {
                if (Model.IsProrateInterest != value)
                {
                    Model.IsProrateInterest = value;
                    this.OnPropertyChanged(() => this.IsProrateInterest);
                }
            }
        }

        /// <summary>
        ///   Gets or sets whether the System should apply interest only upon user action.
        /// </summary>
        public bool IsManualApplication
        {
            get
            {
                return Model.IsManualApplication;
            }

            set
            {
                if (Model.IsManualApplication != value)
                {
                    Model.IsManualApplication = value;
                    this.OnPropertyChanged(() => this.IsManualApplication);
                }
            }
        }

        /// <summary>
        /// Gets or sets the interest tiers.
        /// </summary>
        public DepositInterestTierViewModelCollection InterestTiers
        {
            get
            {
                if (this._interestTiers == null)
                {
                    // The same lazy rebuild as the single children, based on the entity's current
                    // InterestTiers list.
                    this._interestTiers = new DepositInterestTierViewModelCollection(this.Model.InterestTiers);
                }

                return this._interestTiers;
            }

            set
            {
                if (this._interestTiers != value)
                {
                    this._interestTiers = value;
                    // Replaces the entity's list with a new collection of the wrappers' models, in
                    // wrapper order; for example, assigning a collection of two tier wrappers
                    // leaves the entity with a new list holding exactly those two tiers.
                    this.Model.InterestTiers = this.InterestTiers.Select(p => p.Model).ToModelCollection();
                    this.OnPropertyChanged(() => this.InterestTiers);
                }
            }
        }

        /// <summary>
        /// Gets or sets the interest services.
        /// </summary>
        public DepositInterestServiceViewModelCollection InterestServices
        {
            get
            {
                if (this._interestServices == null)
                {
                    this._interestServices = new DepositInterestServiceViewModelCollection(this.Model.InterestServices);
                }

                return this._interestServices;
            }

            set
            {
                if (this._interestServices != value)
                {
                    this._interestServices = value;
                    // As with the tiers, the entity receives every wrapped service. Filtering to
                    // the selected ones happens only later, in UpdateModelCollections.
                    this.Model.InterestServices = this.InterestServices.Select(p => p.Model).ToModelCollection();
                    this.OnPropertyChanged(() => this.InterestServices);
                }
            }
        }

        /// <summary>
        /// Gets or sets the interest exceptions.
        /// </summary>
        public DepositProcessExceptionViewModelCollection InterestExceptions
        {
            get
            {
                if (this._interestExceptions == null)
                {
                    this._interestExceptions = new DepositProcessExceptionViewModelCollection(this.Model.InterestExceptions);
                }

                return this._interestExceptions;
            }

            set
            {
                if (this._interestExceptions != value)
                {
                    this._interestExceptions = value;
                    // Interest and refund exceptions share one wrapper type, so each setter writes
                    // to its own entity list and raises its own property name.
                    this.Model.InterestExceptions = this.InterestExceptions.Select(p => p.Model).ToModelCollection();
                    this.OnPropertyChanged(() => this.InterestExceptions);
                }
            }
        }

        /// <summary>
        /// Gets or sets the refund exceptions.
        /// </summary>
        public DepositProcessExceptionViewModelCollection RefundExceptions
        {
            get
            {
                if (this._refundExceptions == null)
                {
                    this._refundExceptions = new DepositProcessExceptionViewModelCollection(this.Model.RefundExceptions);
                }

                return this._refundExceptions;
            }

            set
            {
                if (this._refundExceptions != value)
                {
                    this._refundExceptions = value;
                    this.Model.RefundExceptions = this.RefundExceptions.Select(p => p.Model).ToModelCollection();
                    this.OnPropertyChanged(() => this.RefundExceptions);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the refund amount field should be available.
        /// </summary>
        public bool IsRefundAmountAvailable
        {
            get
            {
                // True only when the wrapped refund type equals the FixedRefundAmount value.
                // ValidateData checks RefundFixedAmount only while this holds.
                return this.DepositRefundType.Model == global::NORDABEX.UMS.Shared.Models.Deposits.DepositRefundType.FixedRefundAmount;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the refund percent field should be available.
        /// </summary>
        public bool IsRefundPercentAvailable
        {
            get
            {
                // True only for the PercentofOriginalAmount refund type, which turns on the 0 to
                // 100 range check on RefundPercent in ValidateData.
                return this.DepositRefundType.Model == global::NORDABEX.UMS.Shared.Models.Deposits.DepositRefundType.PercentofOriginalAmount;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the interest services field should be available.
        /// </summary>
        public bool IsInterestServicesAvailable
        {
            get
            {
                // Interest services are relevant only for the
                // PerTransactionOrSpecificServicesInCycle application. When this is true,
                // ValidateData requires at least one selected service.
                return this.InterestApplication.Model == global::NORDABEX.UMS.Shared.Models.Deposits.InterestApplication.PerTransactionOrSpecificServicesInCycle;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the GL is required to be entered.
        /// </summary>
        public bool IsGlRequired
        {
            get
            {
                // Read from the company options singleton on every access, with no caching, so GL
                // validation and HasErrors follow the current option value.
                return CompanyOptions.Instance.WillRequireGLToPost;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the text should be uppercase.
        /// </summary>
        public bool IsTextUppercase
        {
            get
            {
                return CompanyOptions.Instance.IsTextUpperCase;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the deposit code is in edit mode.
        /// </summary>
        public bool IsInEditMode
        {
            get
            {
                // A positive DepositID counts as edit mode; zero or a negative value does not.
                return this.DepositID > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the deposit code can be edited.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                // Codes not in edit mode are always editable. Codes in edit mode need a permission
                // of at least 7 for the DepositCodeLibrary activity; for example, DepositID 12
                // with permission 5 gives false, while DepositID 0 gives true whatever the
                // permission.
                return !this.IsInEditMode || (AccessManager.GetPermission(UMSActivity.DepositCodeLibrary) >= 7);
            }
        }

        /// <summary>
        ///   Gets the validation error message for the specified column.
        /// </summary>
        /// <param name="columnName">Name of property to get error for.</param>
        /// <returns>
        ///   The error message if available. Otherwise empty string.
        /// </returns>
        public override string this[string columnName]
        {
            get
            {
                // A null or empty column name makes ValidateData run every check and join all
                // messages, while a property name runs only the checks for that name.
                return this.ValidateData(columnName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the model object has changes
        /// which should be persisted.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                // When CanEdit is false this returns false regardless of any edits, so a code the
                // user may not edit never reports pending changes.
                if (this.CanEdit)
                {
                    // Evaluation stops at the first true operand, so the collection scans run only
                    // when this object and the single child wrappers report no changes. Unlike
                    // HasErrors, this also covers interest services and both apply-to lists.
                    if (base.HasChanges ||
                        this.DepositType.HasChanges ||
                        this.DepositRefundType.HasChanges ||
                        this.InterestApplication.HasChanges ||
                        this.GLCode.HasChanges ||
                        this.InterestTiers.Any(p => p.HasChanges) ||
                        this.InterestExceptions.Any(p => p.HasChanges) ||
                        this.RefundExceptions.Any(p => p.HasChanges) ||
                        this.InterestServices.Any(p => p.HasChanges) ||
                        this.ApplyServices.Any(p => p.HasChanges) ||
                        this.ApplyTranTypes.Any(p => p.HasChanges))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the model object has errors.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                if (this.CanEdit)
                {
                    // GL code errors count only when company options require a GL code. Turning on
                    // an apply-to flag with nothing selected is also an error; for example,
                    // ApplyToSpecificTranTypes true with zero selected tran types makes this true.
                    if (base.HasErrors ||
                        this.DepositType.HasErrors ||
                        this.DepositRefundType.HasErrors ||
                        this.InterestApplication.HasErrors ||
                        (this.GLCode.HasErrors && this.IsGlRequired) ||
                        this.InterestTiers.Any(p => p.HasErrors) ||
                        this.InterestExceptions.Any(p => p.HasErrors) ||
                        this.RefundExceptions.Any(p => p.HasErrors) ||
                        (this.ApplyToSpecificServices && !this.ApplyServices.Any(p => p.IsSelected)) ||
                        (this.ApplyToSpecificTranTypes && !this.ApplyTranTypes.Any(p => p.IsSelected)))
                    {
                        return true;
                    }
                }

                // A code that CanEdit rejects never reports errors, in the same way that
                // HasChanges never reports changes for it.
                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether data annotation validation is enabled.
        /// </summary>
        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }

            set
            {
                // The base flag is set first and then pushed to the four single child wrappers and
                // to every item currently in the tier and exception collections. The Add methods
                // copy the flag onto items created later.
                base.IsDataAnnotationValidationEnabled = value;
                this.DepositType.IsDataAnnotationValidationEnabled = value;
                this.DepositRefundType.IsDataAnnotationValidationEnabled = value;
                this.InterestApplication.IsDataAnnotationValidationEnabled = value;
                this.GLCode.IsDataAnnotationValidationEnabled = value;

                this.InterestTiers.ForEach(p => p.IsDataAnnotationValidationEnabled = value);
                this.InterestExceptions.ForEach(p => p.IsDataAnnotationValidationEnabled = value);
                this.RefundExceptions.ForEach(p => p.IsDataAnnotationValidationEnabled = value);
            }
        }

        /// <summary>
        /// Resets the changed flag for the properties which have been
        /// marked as changed.
        /// </summary>
        public override void ResetHasChanges()
        {
            // Clears the changed state across this object, its single child wrappers, every tier,
            // exception and interest service, and both apply-to lists.
            base.ResetHasChanges();
            this.DepositType.ResetHasChanges();
            this.DepositRefundType.ResetHasChanges();
            this.InterestApplication.ResetHasChanges();
            this.GLCode.ResetHasChanges();

            this.InterestTiers.ForEach(p => p.ResetHasChanges());
            this.InterestExceptions.ForEach(p => p.ResetHasChanges());
            this.RefundExceptions.ForEach(p => p.ResetHasChanges());
            this.InterestServices.ForEach(p => p.ResetHasChanges());

            this.ApplyServices.ForEach(x => x.ResetHasChanges());
            this.ApplyTranTypes.ForEach(x => x.ResetHasChanges());
        }

        /// <summary>
        /// Notifies all properties changed.
        /// </summary>
        public override void NotifyAllPropertiesChanged()
        {
            // After the base and the child wrappers refresh, the apply-to properties are raised by
            // name so their bindings re-read as well.
            base.NotifyAllPropertiesChanged();
            this.DepositType.NotifyAllPropertiesChanged();
            this.DepositRefundType.NotifyAllPropertiesChanged();
            this.InterestApplication.NotifyAllPropertiesChanged();
            this.GLCode.NotifyAllPropertiesChanged();

            this.InterestTiers.ForEach(p => p.NotifyAllPropertiesChanged());
            this.InterestExceptions.ForEach(p => p.NotifyAllPropertiesChanged());
            this.RefundExceptions.ForEach(p => p.NotifyAllPropertiesChanged());

            this.OnPropertyChanged("ApplyToSpecificServices");
            this.OnPropertyChanged("ApplyServices");
            this.OnPropertyChanged("ApplyToSpecificTranTypes");
            this.OnPropertyChanged("ApplyTranTypes");
        }

        /// <summary>
        ///   Gets or sets the selected tier.
        /// </summary>
        public DepositInterestTierViewModel SelectedTier
        {
            get
            {
                return this._selectedTier;
            }

            set
            {
                // Setting the same instance again raises nothing; assigning null clears the
                // selection, which makes the Delete methods do nothing.
                if (this._selectedTier != value)
                {
                    this._selectedTier = value;
                    this.OnPropertyChanged(() => this.SelectedTier);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the selected interest exception.
        /// </summary>
        public DepositProcessExceptionViewModel SelectedInterestException
        {
            get
            {
                return this._selectedInterestException;
            }

            set
            {
                if (this._selectedInterestException != value)
                {
                    this._selectedInterestException = value;
                    this.OnPropertyChanged(() => this.SelectedInterestException);
                }
            }
        }

        /// <summary>
        ///   Gets or sets the selected refund exception.
        /// </summary>
        public DepositProcessExceptionViewModel SelectedRefundException
        {
            get
            {
                return this._selectedRefundException;
            }

            set
            {
                if (this._selectedRefundException != value)
                {
                    this._selectedRefundException = value;
                    this.OnPropertyChanged(() => this.SelectedRefundException);
                }
            }
        }

        /// <summary>
        ///   Gets or sets whether the deposit should be applied to specific services.
        /// </summary>
        public bool ApplyToSpecificServices
        {
            get
            {
                return this._applyToSpecificServices;
            }

            set
            {
                // An unchanged value returns early, so no notifications are raised.
                if (this._applyToSpecificServices == value)
                {
                    return;
                }

                this._applyToSpecificServices = value;
                this.OnPropertyChanged("ApplyToSpecificServices");
                // ApplyServices is raised with the flag so anything bound to the list re-reads it
                // when the flag flips. ApplyToSpecificTranTypes does the same for ApplyTranTypes.
                this.OnPropertyChanged("ApplyServices");
            }
        }

        /// <summary>
        ///   Gets or sets whether the deposit should be applied to specific transaction types.
        /// </summary>
        public bool ApplyToSpecificTranTypes
        {
            get
            {
                return this._applyToSpecificTranTypes;
            }

            set
            {
                if (this._applyToSpecificTranTypes == value)
                {
                    return;
                }

                this._applyToSpecificTranTypes = value;
                this.OnPropertyChanged("ApplyToSpecificTranTypes");
                this.OnPropertyChanged("ApplyTranTypes");
            }
        }

        /// <summary>
        ///   Gets or sets the collection of <see cref="SelectableViewModel{T}"/> items encapsulating <see cref="Service"/> objects.
        /// </summary>
        public ModelCollection<SelectableViewModel<Service>> ApplyServices
        {
            get
            {
                return this._applyServices;
            }

            set
            {
                // The new collection is stored as given, and no items are copied into the entity
                // until UpdateModelCollections runs.
                if (this._applyServices == value)
                {
                    return;
                }

                this._applyServices = value;
                this.OnPropertyChanged("ApplyServices");
            }
        }

        /// <summary>
        ///   Gets or sets the collection of <see cref="SelectableViewModel{T}"/> items encapsulating <see cref="TranType"/> objects.
        /// </summary>
        public ModelCollection<SelectableViewModel<TranType>> ApplyTranTypes
        {
            get
            {
                return this._applyTranTypes;
            }

            set
            {
                if (this._applyTranTypes == value)
                {
                    return;
                }

                this._applyTranTypes = value;
                this.OnPropertyChanged("ApplyTranTypes");
            }
        }

        #endregion

        #region Methods

        // Validation methods.
        private string ValidateData(string columnName)
        {
            // If data annotation validation is not enabled, do not trigger client-side validation.
            if (!this.IsDataAnnotationValidationEnabled)
            {
                // Returns null rather than an empty string when validation is switched off, so no
                // client-side errors appear at all.
                return null;
            }

            // Read value for 'All' validation.
            bool isAllValidation = string.IsNullOrEmpty(columnName);

            // Read whatever errors we have from the base, i.e., the data annotation errors.
            string baseValidationResult = base[columnName];

            // Initialize the result string builder.
            StringBuilder builder = new StringBuilder();
            // Data annotation messages from the base come first, and the checks below add their
            // messages after them through AppendInNewLine.
            if (!string.IsNullOrEmpty(baseValidationResult))
            {
                builder.AppendInNewLine(baseValidationResult);
            }

            // Validate code.
            if (isAllValidation || columnName.Equals("Code"))
            {
                if (string.IsNullOrEmpty(this.Code))
                {
                    builder.AppendInNewLine("Please specify the deposit code.");
                }
            }

            // Validate description.
            if (isAllValidation || columnName.Equals("Description"))
            {
                if (string.IsNullOrEmpty(this.Description))
                {
                    builder.AppendInNewLine("Please specify the deposit description.");
                }
            }

            // Validate deposit cost.
            if (isAllValidation || columnName.Equals("DepositCost"))
            {
                // Zero or negative costs are rejected; for example, 0.00 adds the message and 0.01
                // does not.
                if (this.DepositCost <= 0.0m)
                {
                    builder.AppendInNewLine("Please specify the deposit cost.");
                }
            }

            if (isAllValidation || columnName.Equals("DepositType"))
            {
                // Fails when no type is set or its DepositTypeID is zero or negative.
                if (this.DepositType == null || this.DepositType.DepositTypeID <= 0)
                {
                    builder.AppendInNewLine("Please specify the deposit type.");
                }
            }

            // The GL code is checked only when company options require it, and a missing wrapper
            // or an ID of zero or below fails.
            if (this.IsGlRequired && (isAllValidation || columnName.Equals("GLCodeID")))
            {
                // Validate GL code ID.
                if (this.GLCode == null || this.GLCode.GLCodeID <= 0)
                {
                    builder.AppendInNewLine("Please specify the GL code.");
                }
            }

            // The fixed amount is validated only for the fixed amount refund type, so a zero
            // amount is accepted under any other refund type.
            if (this.IsRefundAmountAvailable)
            {
                if (isAllValidation || columnName.Equals("RefundFixedAmount"))
                {
                    // Validate refund amount.
                    if (this.RefundFixedAmount <= 0.0m)
                    {
                        builder.AppendInNewLine("Please specify valid value for refund amount.");
                    }
                }
            }

            // Accepts values above 0 up to and including 100; for example, 0 and 100.5 add the
            // message while 100 does not.
            if (this.IsRefundPercentAvailable)
            {
                if (isAllValidation || columnName.Equals("RefundPercent"))
                {
                    // Validate refund percent.
                    if (this.RefundPercent <= 0.0m || this.RefundPercent > 100.0m)
                    {
                        builder.AppendInNewLine("Refund percent should be between 0 and 100.");
                    }
                }
            }

            // Validate tiers.
            if (isAllValidation || columnName.Equals("InterestTiers"))
            {
                // Grouping by date finds duplicates; for example, three tiers dated D1, D1 and D2
                // form two groups, 2 is less than 3, and the message is added. An empty list gives
                // 0 against 0 and passes.
                if (this.InterestTiers.GroupBy(p => p.EffectiveDate).Count() < this.InterestTiers.Count)
                {
                    builder.AppendInNewLine("Please specify unique values for effective date.");
                }

                // Adds one summary message if any tier wrapper reports errors, however many do.
                if (this.InterestTiers.Where(p => p.HasErrors).FirstOrDefault() != null)
                {
                    builder.AppendInNewLine("Please specify valid values for the tier(s).");
                }
            }

            // Validate interest exceptions.
            if (isAllValidation || columnName.Equals("InterestExceptions"))
            {
                // Uses the same grouping test as the tiers, on ExceptionConditionID, so two
                // interest exceptions with the same condition add the message.
                if (this.InterestExceptions.GroupBy(p => p.ExceptionConditionID).Count() < this.InterestExceptions.Count)
                {
                    builder.AppendInNewLine("Please specify unique values for exception condition.");
                }

                if (this.InterestExceptions.Where(p => p.HasErrors).FirstOrDefault() != null)
                {
                    builder.AppendInNewLine("Please specify valid values for interest exception(s).");
                }
            }

            // Validate refund exceptions.
            if (isAllValidation || columnName.Equals("RefundExceptions"))
            {
                // Refund exceptions are checked against each other only, never against the
                // interest exceptions.
                if (this.RefundExceptions.GroupBy(p => p.ExceptionConditionID).Count() < this.RefundExceptions.Count)
                {
                    builder.AppendInNewLine("Please specify unique values for exception condition.");
                }

                if (this.RefundExceptions.Where(p => p.HasErrors).FirstOrDefault() != null)
                {
                    builder.AppendInNewLine("Please specify valid values for refund exception(s).");
                }
            }

            // When services apply, All returns true on an empty list, so having no interest
            // services at all fails the same way as having none selected.
            if (this.IsInterestServicesAvailable)
            {
                if (isAllValidation || columnName.Equals("InterestServices"))
                {
                    // Validate interest services.
                    if (this.InterestServices.All(p => !p.IsSelected))
                    {
                        builder.AppendInNewLine("Please select one or more interest services.");
                    }
                }
            }

            // Reads the backing fields directly. The message comes from the resource holder rather
            // than a literal string.
            if (isAllValidation || columnName == "ApplyServices")
            {
                if (this._applyToSpecificServices)
                {
                    if (!this._applyServices.Any(selectable => selectable.IsSelected))
                    {
                        builder.AppendInNewLine(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DepositSpecificServiceIsRequired));
                    }
                }
            }

            // Returns an empty string when no check added a message.
            return builder.ToString();
        }

        /// <summary>
        /// Adds an empty interest tier.
        /// </summary>
        public void AddInterestTier()
        {
            // New tiers default to today's date, so adding a second tier on the same day trips the
            // unique effective date check until one date is changed.
            DepositInterestTier dit = new DepositInterestTier
            {
                EffectiveDate = DateTime.Today
            };

            // The entity is added to the entity's list and its wrapper to the wrapper collection
            // in separate steps, which keeps the two in step.
            this.Model.InterestTiers.Add(dit);

            // Copies the current validation flag so the new row validates the same way as existing
            // rows.
            DepositInterestTierViewModel model = new DepositInterestTierViewModel(dit)
            {
                IsDataAnnotationValidationEnabled = this.IsDataAnnotationValidationEnabled
            };

            this.InterestTiers.Add(model);
            // Raising InterestTiers lets bindings, including its validation entry, re-read after
            // the row is added.
            this.OnPropertyChanged(() => this.InterestTiers);
        }

        /// <summary>
        /// Deletes the selected interest tier.
        /// </summary>
        public void DeleteSelectedTier()
        {
            DepositInterestTierViewModel model = this.SelectedTier;

            // Does nothing when no tier is selected. Otherwise it removes the entity and its
            // wrapper from their two lists.
            if (model != null)
            {
                this.Model.InterestTiers.Remove(model.Model);
                this.InterestTiers.Remove(model);
                this.OnPropertyChanged(() => this.InterestTiers);
            }
        }

        /// <summary>
        /// Adds an empty interest exception.
        /// </summary>
        public void AddInterestException()
        {
            // New interest exceptions get ExceptionTypeID 1, while AddRefundException uses 2 for
            // the same entity type.
            DepositProcessException dit = new DepositProcessException
            {
                ExceptionTypeID = 1
            };

            this.Model.InterestExceptions.Add(dit);

            DepositProcessExceptionViewModel model = new DepositProcessExceptionViewModel(dit)
            {
                IsDataAnnotationValidationEnabled = this.IsDataAnnotationValidationEnabled
            };

            this.InterestExceptions.Add(model);
            this.OnPropertyChanged(() => this.InterestExceptions);
        }

        /// <summary>
        /// Deletes the selected interest exception.
        /// </summary>
        public void DeleteInterestException()
        {
            DepositProcessExceptionViewModel model = this.SelectedInterestException;

            if (model != null)
            {
                // The entity is removed from the entity's interest list first and then the wrapper
                // from the wrapper collection, mirroring AddInterestException.
                this.Model.InterestExceptions.Remove(model.Model);
                this.InterestExceptions.Remove(model);
                this.OnPropertyChanged(() => this.InterestExceptions);
            }
        }

        /// <summary>
        /// Adds an empty refund exception.
        /// </summary>
        public void AddRefundException()
        {
            // Refund exceptions are built like interest exceptions except for ExceptionTypeID 2.
            DepositProcessException dit = new DepositProcessException
            {
                ExceptionTypeID = 2
            };

            this.Model.RefundExceptions.Add(dit);

            DepositProcessExceptionViewModel model = new DepositProcessExceptionViewModel(dit)
            {
                IsDataAnnotationValidationEnabled = this.IsDataAnnotationValidationEnabled
            };

            this.RefundExceptions.Add(model);
            this.OnPropertyChanged(() => this.RefundExceptions);
        }

        /// <summary>
        /// Deletes the selected refund exception.
        /// </summary>
        public void DeleteRefundException()
        {
            DepositProcessExceptionViewModel model = this.SelectedRefundException;

            if (model != null)
            {
                // Does nothing when no refund exception is selected; otherwise both lists lose the
                // selected row.
                this.Model.RefundExceptions.Remove(model.Model);
                this.RefundExceptions.Remove(model);
                
                this.OnPropertyChanged(() => this.RefundExceptions);
            }
        }

        /// <summary>
        /// The method to update collections. Used when deposit code is saving.
        /// </summary>
        public void UpdateModelCollections()
        {
            // Update interest services.
            this.Model.InterestServices
                = this._interestServices
                    .Where(p => p.IsSelected)
                    .Select(x => x.Model)
                    .ToModelCollection();

            // Update ApplyServices.
            this.UpdateApplyToModelCollection<Service>(this.Model.ApplyServices, this.ApplyServices, this.ApplyToSpecificServices);

            // Update ApplyTranTypes.
            this.UpdateApplyToModelCollection<TranType>(this.Model.ApplyTranTypes, this.ApplyTranTypes, this.ApplyToSpecificTranTypes);
        }

        /// <summary>
        /// Notifies that the property being changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            // Lets code outside the class raise a change notification by property name through the
            // protected OnPropertyChanged.
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Copies the chosen items from a selectable list into an entity list.
        /// UpdateModelCollections calls it once for services and once for tran types, after
        /// replacing the entity's interest services with only the selected service models.
        /// </summary>
        private void UpdateApplyToModelCollection<T>(ModelCollection<T> collectionToUpdate, ModelCollection<SelectableViewModel<T>> selectablesCollection, bool canApply) where T : class
        {
            // Clearing first means each call rebuilds the list from scratch. For example, three
            // selectables with two selected give two items when canApply is true and zero when it
            // is false.
            collectionToUpdate.Clear();
            if (canApply)
            {
                collectionToUpdate.AddRange(
                    selectablesCollection.Where(selectable => selectable.IsSelected)
                        .Select(selectable => selectable.Item));
            }
        }

        #endregion
    }
}
