/*
 * Wraps a RecurringItem model for editing and validation, forwarding most properties straight to
 * the model and raising change notifications only when a value actually changes. The lookup
 * references (GL account, CCM, condition service, condition attribute, logical operator) are held
 * as child view models, while the model always keeps a non-null object for each.
 * ServiceAssociations mirrors Model.ServiceAssociations through a CollectionChanged handler and
 * listens to each association's flags. Several setters also re-raise dependent and validated
 * properties. DataAnnotationSupport_PropertyError then cancels validation errors that do not apply
 * in the current mode, so those re-raises keep the displayed errors current.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Discounts;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
	public class RecurringItemViewModel : ViewModelBase<RecurringItem>
	{
		public int RecurringItemID { get { return Model.RecurringItemID;} }

		/// <summary>
		/// Scalar setters in this class return early on an equal value, so assigning the current
		/// value raises no notification.
		/// </summary>
		public bool IsActive
		{
			get { return Model.IsActive; }
			set
			{
				if (Model.IsActive == value)
					return;

				Model.IsActive = value;

				OnPropertyChanged( () => IsActive );
			}
		}

		public int CompanyID { get { return Model.CompanyID; } }

		[NordabexRequired( ClientExceptionName.FieldRequired, "Code" )]
		[NordabexStringLength( 6, ClientExceptionName.FieldStringMaxLength, "Code", "6" )]
		public string Code
		{
			get { return Model.Code; }
			set
			{
				if (Model.Code == value)
					return;

				Model.Code = value;

				OnPropertyChanged( () => Code );
			}
		}

		[NordabexRequired( ClientExceptionName.FieldRequired, "Description" )]
		[NordabexStringLength( 50, ClientExceptionName.FieldStringMaxLength, "Description", "50" )]
		public string Description
		{
			get { return Model.Description; }
			set
			{
				if (Model.Description == value)
					return;

				Model.Description = value;

				OnPropertyChanged( () => Description );
			}
		}

		GLAccountViewModel _GLAccount;
		public GLAccountViewModel GLAccount
		{
			get { return _GLAccount; }
			set
			{
				if (_GLAccount == value)
					return;

				_GLAccount = value;

				// A null assignment leaves the field null but gives the model a fresh empty
				// GLAccount, so the model never holds null while GLAccountID then reports 0.
				if (_GLAccount != null)
					Model.GLAccount = _GLAccount.Model;
				else
					Model.GLAccount = new GLAccount();

				OnPropertyChanged( () => GLAccount );
				OnPropertyChanged( () => GLAccountID );
			}
		}

		public int GLAccountID
		{
			get { return GLAccount != null ? GLAccount.GLAccountID : 0; }
		}

		public int DistributionTypeID
		{
			get { return Model.DistributionTypeID; }
			set
			{
				if (Model.DistributionTypeID == value)
					return;

				Model.DistributionTypeID = value;

				OnPropertyChanged( () => DistributionTypeID );
				// The derived views and the service-association sets are re-raised because
				// IsApplyPayoffOrder decides whether the AppliedServiceAssociations error is
				// cancelled.
				OnPropertyChanged( () => DistributionTypeType );

				OnPropertyChanged( () => IsApplyPayoffOrder );
				RaiseServiceAssociationEvents();
			}
		}

		public DistributionTypeType DistributionTypeType
		{
			get { return DistributionTypeID.ToEnum<DistributionTypeType>(); }
			// Routing through DistributionTypeID makes enum assignments raise the same
			// notifications as setting the ID.
			set { DistributionTypeID = (int)value; }
		}

		public bool IsApplyPayoffOrder
		{
			get { return DistributionTypeType == DistributionTypeType.ApplyPayOffOrder; }
			// Any false assignment selects ApplyAdhoc, whatever the previous type was; for
			// example, clearing the flag while in payoff-order mode switches to ad hoc.
			set
			{
				if (value)
					DistributionTypeType = DistributionTypeType.ApplyPayOffOrder;
				else
					DistributionTypeType = DistributionTypeType.ApplyAdhoc;
			}
		}

		public bool CalculateOnAll
		{
			get { return Model.CalculateOnAll; }
			set
			{
				if (Model.CalculateOnAll == value)
					return;

				Model.CalculateOnAll = value;

				OnPropertyChanged( () => CalculateOnAll );
				// Re-raised because CalculateOnAll is one of the conditions that cancel the
				// CalculationServiceAssociations error.
				RaiseCalculationServiceAssociationEvents();
			}
		}

		public bool CalculatePreTax
		{
			get { return Model.CalculatePreTax; }
			set
			{
				if (Model.CalculatePreTax == value)
					return;

				Model.CalculatePreTax = value;

				OnPropertyChanged( () => CalculatePreTax );
			}
		}

		ObservableCollection<RecurringItemServiceAssociationViewModel> _ServiceAssociations;
		public ObservableCollection<RecurringItemServiceAssociationViewModel> ServiceAssociations
		{
			get { return _ServiceAssociations; }
		}

		/// <summary>
		/// The attribute validates through HasAppliedServiceAssociations under the "at least one
		/// service" error; DataAnnotationSupport_PropertyError cancels it in payoff-order mode.
		/// </summary>
		[NordabexIsTrueProperty( "HasAppliedServiceAssociations", ClientExceptionName.FieldAtLeastOneServiceMustExist )]
		public IEnumerable<RecurringItemServiceAssociationViewModel> AppliedServiceAssociations
		{
			// Filtered lazily, so each read re-evaluates the current IsAppliedTo flags rather than
			// a stored snapshot.
			get { return ServiceAssociations.Where( o => o.IsAppliedTo ); }
		}

		/// <summary>
		/// Its error is cancelled when CalculateOnAll is set or no percentage is set.
		/// </summary>
		[NordabexIsTrueProperty( "HasCalculationServiceAssociations", ClientExceptionName.FieldAtLeastOneServiceMustExist )]
		public IEnumerable<RecurringItemServiceAssociationViewModel> CalculationServiceAssociations
		{
			get { return ServiceAssociations.Where( o => o.IsCalculatedFrom ); }
		}

		public bool HasAppliedServiceAssociations
		{
			get { return AppliedServiceAssociations.Any(); }
		}

		public bool HasCalculationServiceAssociations
		{
			get { return CalculationServiceAssociations.Any(); }
		}

		/// <summary>
		/// Both amounts share the HasSetAmount rule, so each setter also notifies the other to
		/// refresh its error.
		/// </summary>
		[NordabexRange( 0d, double.MaxValue, ClientExceptionName.FieldInADecimalRangeRequired, "Fixed amount", "0" )]
		[NordabexIsTrueProperty( "HasSetAmount", ClientExceptionName.FieldMustBeFilled )]
		public decimal FixedAmount
		{
			get { return Model.FixedAmount; }
			set
			{
				if (Model.FixedAmount == value)
					return;

				Model.FixedAmount = value;

				OnPropertyChanged( () => FixedAmount );
				OnPropertyChanged( () => PercentageAmount );
				OnPropertyChanged( () => HasSetAmount );
			}
		}

		[NordabexRange( 0d, double.MaxValue, ClientExceptionName.FieldInADecimalRangeRequired, "Percentage", "0" )]
		[NordabexIsTrueProperty( "HasSetAmount", ClientExceptionName.FieldMustBeFilled )]
		public decimal PercentageAmount
		{
			get { return Model.PercentageAmount; }
			set
			{
				if (Model.PercentageAmount == value)
					return;

				Model.PercentageAmount = value;

				OnPropertyChanged( () => PercentageAmount );
				OnPropertyChanged( () => HasSetPercentageAmount );

				OnPropertyChanged( () => FixedAmount );
				OnPropertyChanged( () => HasSetAmount );

				// A percentage moving between zero and non-zero changes HasSetPercentageAmount,
				// which decides whether the calculation-set error is cancelled.
				RaiseCalculationServiceAssociationEvents();
			}
		}

		public bool HasSetAmount
		{
			// Either amount above zero is enough: Fixed 0 and Percentage 5 gives true, while both
			// at 0 gives false and both fields report the "must be filled" error.
			get { return FixedAmount > decimal.Zero || PercentageAmount > decimal.Zero; }
		}

		public bool HasSetPercentageAmount
		{
			get { return PercentageAmount > decimal.Zero; }
		}

		CCMViewModel _CCM;

		/// <summary>
		/// A null CCM makes CCMID 0, which falls outside the required range 1 to Int32.MaxValue.
		/// </summary>
		[NordabexRangeProperty( "CCMID", 1, Int32.MaxValue, ClientExceptionName.FieldRequired, "comparison method" )]
		public CCMViewModel CCM
		{
			get { return _CCM; }
			set
			{
				if (_CCM == value)
					return;

				_CCM = value;

				if (_CCM != null)
					Model.CCM = _CCM.Model;
				else
					Model.CCM = new NORDABEX.UMS.Shared.Models.CCM();

				OnPropertyChanged( () => CCM );
				OnPropertyChanged( () => CCMID );
			}
		}

		public int CCMID
		{
			get { return CCM != null ? CCM.CCMID : 0; }
		}

		public int TimesToApplyDefault
		{
			get { return Model.TimesToApplyDefault; }
			set
			{
				if (Model.TimesToApplyDefault == value)
					return;

				Model.TimesToApplyDefault = value;

				OnPropertyChanged( () => TimesToApplyDefault );
			}
		}

		public bool IsConditionEnabled
		{
			get { return Model.IsConditionEnabled; }
			set
			{
				if (Model.IsConditionEnabled == value)
					return;

				Model.IsConditionEnabled = value;

				OnPropertyChanged( () => IsConditionEnabled );
			}
		}

		ServiceViewModel _ConditionService;
		/// <summary>
		/// This check and the ones on ConditionAttribute and LogicalOperator are cancelled while
		/// IsConditionEnabled is false.
		/// </summary>
		[NordabexRangeProperty( "ConditionServiceID", 1, Int32.MaxValue, ClientExceptionName.FieldRequired, "service" )]
		public ServiceViewModel ConditionService
		{
			get { return _ConditionService; }
			set
			{
				if (_ConditionService == value)
					return;

				_ConditionService = value;

				if (_ConditionService != null)
					Model.ConditionService = _ConditionService.Model;
				else
					Model.ConditionService = new Service();

				OnPropertyChanged( () => ConditionService );
				OnPropertyChanged( () => ConditionServiceID );
			}
		}

		public int ConditionServiceID
		{
			get { return ConditionService != null ? ConditionService.ServiceID : 0; }
		}

		ConditionAttributeViewModel _ConditionAttribute;
		[NordabexRangeProperty( "ConditionAttributeID", 1, Int32.MaxValue, ClientExceptionName.FieldRequired, "attribute" )]
		public ConditionAttributeViewModel ConditionAttribute
		{
			get { return _ConditionAttribute; }
			set
			{
				if (_ConditionAttribute == value)
					return;

				_ConditionAttribute = value;

				if (_ConditionAttribute != null)
					Model.ConditionAttribute = _ConditionAttribute.Model;
				else
					Model.ConditionAttribute = new ConditionAttribute();

				OnPropertyChanged( () => ConditionAttribute );
				OnPropertyChanged( () => ConditionAttributeID );
				OnPropertyChanged( () => ConditionAttributeEnum );
			}
		}

		public int ConditionAttributeID
		{
			get { return ConditionAttribute != null ? ConditionAttribute.ConditionAttributeID : 0; }
		}

		public ConditionAttributeEnum ConditionAttributeEnum
		{
			// Falls back to Unknown when no attribute view model is held.
			get { return ConditionAttribute != null ? ConditionAttribute.ConditionAttributeEnum : ConditionAttributeEnum.Unknown; }
		}

		LogicalOperatorViewModel _LogicalOperator;
		[NordabexRangeProperty( "LogicalOperatorID", 1, Int32.MaxValue, ClientExceptionName.FieldRequired, "operator" )]
		public LogicalOperatorViewModel LogicalOperator
		{
			get { return _LogicalOperator; }
			set
			{
				if (_LogicalOperator == value)
					return;

				_LogicalOperator = value;

				if (_LogicalOperator != null)
					Model.LogicalOperator = _LogicalOperator.Model;
				else
					Model.LogicalOperator = new LogicalOperator();

				OnPropertyChanged( () => LogicalOperator );
				OnPropertyChanged( () => LogicalOperatorID );
				OnPropertyChanged( () => LogicalOperatorEnum );
			}
		}

		public int LogicalOperatorID
		{
			get { return LogicalOperator != null ? LogicalOperator.LogicalOperatorID : 0; }
		}

		public LogicalOperatorEnum LogicalOperatorEnum
		{
			get { return LogicalOperator != null ? LogicalOperator.LogicalOperatorEnum : LogicalOperatorEnum.Unknown; }
		}

		public decimal ConditionValue
		{
			get { return Model.ConditionValue; }
			set
			{
				if (Model.ConditionValue == value)
					return;

				Model.ConditionValue = value;

				OnPropertyChanged( () => ConditionValue );
			}
		}

		/// <summary>
		/// Unlike the other setters, the three prorate setters have no equality guard and raise
		/// both Changing and Changed on every assignment.
		/// </summary>
		public int ProrateFirstID
		{
			get { return Model.ProrateFirstID; }
			set
			{
				OnPropertyChanging(() => ProrateFirstID);
				Model.ProrateFirstID = value;
				OnPropertyChanged(() => ProrateFirstID);
			}
		}

		public int ProrateNormalID
		{
			get { return Model.ProrateNormalID; }
			set
			{
				OnPropertyChanging(() => ProrateNormalID);
				Model.ProrateNormalID = value;
				OnPropertyChanged(() => ProrateNormalID);
			}
		}

		public int ProrateFinalID
		{
			get { return Model.ProrateFinalID; }
			set
			{
				OnPropertyChanging(() => ProrateFinalID);
				Model.ProrateFinalID = value;
				OnPropertyChanged(() => ProrateFinalID);
			}
		}

		public RecurringItemViewModel( RecurringItem Model )
			: base( Model )
		{
			// Subscribed first, so conditional cancellation is in place before any validation this
			// instance triggers.
			DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;

			// Missing sub-objects are replaced with empty instances so each child view model below
			// wraps a non-null model.
			if (this.Model.GLAccount == null)
				this.Model.GLAccount = new GLAccount();

			if (this.Model.CCM == null)
				this.Model.CCM = new CCM();

			if (this.Model.ConditionService == null)
				this.Model.ConditionService = new Service();

			if (this.Model.ConditionAttribute == null)
				this.Model.ConditionAttribute = new ConditionAttribute();

			if (this.Model.LogicalOperator == null)
				this.Model.LogicalOperator = new LogicalOperator();

			if (this.Model.ServiceAssociations == null)
				this.Model.ServiceAssociations = new ModelCollection<RecurringItemServiceAssociation>();

			// A zero prorate ID is replaced with 1 for each of the three stages.
			if(this.Model.ProrateFirstID == 0)
			this.Model.ProrateFirstID = 1;

			if(this.Model.ProrateNormalID == 0)
				this.Model.ProrateNormalID = 1;

			if(this.Model.ProrateFinalID == 0)
				this.Model.ProrateFinalID = 1;


			// Fields are assigned directly rather than through the setters, so construction raises
			// no notifications.
			_GLAccount = new GLAccountViewModel( this.Model.GLAccount );
			_CCM = new CCMViewModel( this.Model.CCM );
			_ConditionService = new ServiceViewModel( this.Model.ConditionService );
			_ConditionAttribute = new ConditionAttributeViewModel( this.Model.ConditionAttribute );
			_LogicalOperator = new LogicalOperatorViewModel( this.Model.LogicalOperator );

			_ServiceAssociations = new ObservableCollection<RecurringItemServiceAssociationViewModel>();
			// Each existing association is wrapped and attached here without passing through the
			// collection-change path.
			foreach (var item in this.Model.ServiceAssociations)
			{
				var vm = new RecurringItemServiceAssociationViewModel( item );
				AttachServiceAssociation( vm );
				_ServiceAssociations.Add( vm );
			}
			// Subscribed only after the initial fill; subscribing earlier would make the Add
			// handler append every existing model to Model.ServiceAssociations a second time.
			_ServiceAssociations.CollectionChanged += ServiceAssociations_CollectionChanged;
		}

		/// <summary>
		/// Setting e.Cancel suppresses an error that does not apply in the current mode. For
		/// example, an empty applied set raises no error while IsApplyPayoffOrder is true.
		/// </summary>
		void DataAnnotationSupport_PropertyError( object sender, PropertyErrorEventArgs e )
		{
			switch (e.PropertyName)
			{
				case "AppliedServiceAssociations":
					if (IsApplyPayoffOrder)
						e.Cancel = true;
					break;
				case "CalculationServiceAssociations":
					if (CalculateOnAll || !HasSetPercentageAmount)
						e.Cancel = true;
					break;

				case "ConditionService":
				case "ConditionAttribute":
				case "LogicalOperator":
					if (!IsConditionEnabled)
						e.Cancel = true;
					break;
			}
		}

		void ServiceAssociations_CollectionChanged( object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
		{
			switch (e.Action)
			{
				case System.Collections.Specialized.NotifyCollectionChangedAction.Add:

					// New view models get the flag listener and their models are appended, keeping
					// both collections in the same order of additions.
					foreach (RecurringItemServiceAssociationViewModel vm in e.NewItems)
					{
						AttachServiceAssociation( vm );
						Model.ServiceAssociations.Add( vm.Model );
					}

					RaiseServiceAssociationEvents();
					break;
				case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

					foreach (RecurringItemServiceAssociationViewModel vm in e.OldItems)
					{
						DetachServiceAssociation( vm );
						Model.ServiceAssociations.Remove( vm.Model );
					}

					RaiseServiceAssociationEvents();
					break;
				case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:

					// ToList copies the list first because removing items from a collection while
					// enumerating it directly is not allowed.
					foreach (var model in Model.ServiceAssociations.ToList())
						Model.ServiceAssociations.Remove( model );

					// After a reset the model list is rebuilt from whatever the view-model
					// collection now holds.
					foreach (RecurringItemServiceAssociationViewModel vm in _ServiceAssociations)
						Model.ServiceAssociations.Add( vm.Model );

					RaiseServiceAssociationEvents();
					break;
			}
		}

		/// <summary>
		/// Only the set whose flag changed is re-raised: IsAppliedTo refreshes the applied pair and
		/// IsCalculatedFrom the calculation pair.
		/// </summary>
		void RecurringItemServiceAssociationViewModel_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
		{
			switch (e.PropertyName)
			{
				case "IsAppliedTo":
					RaiseAppliedServiceAssociationEvents();
					break;
				case "IsCalculatedFrom":
					RaiseCalculationServiceAssociationEvents();
					break;
			}
		}

		/// <summary>
		/// Attach and Detach must be paired per item so a removed association no longer raises
		/// events into this instance.
		/// </summary>
		void AttachServiceAssociation( RecurringItemServiceAssociationViewModel item )
		{
			if (item == null)
				throw new ArgumentNullException( "item" );

			item.PropertyChanged += RecurringItemServiceAssociationViewModel_PropertyChanged;
		}

		void DetachServiceAssociation( RecurringItemServiceAssociationViewModel item )
		{
			if (item == null)
				throw new ArgumentNullException( "item" );

			item.PropertyChanged -= RecurringItemServiceAssociationViewModel_PropertyChanged;
		}

		/// <summary>
		/// Raises the collection itself and both filtered sets with their Has flags, for changes
		/// that can affect either set.
		/// </summary>
		void RaiseServiceAssociationEvents()
		{
			OnPropertyChanged( () => ServiceAssociations );
			RaiseAppliedServiceAssociationEvents();
			RaiseCalculationServiceAssociationEvents();
		}

		void RaiseAppliedServiceAssociationEvents()
		{
			OnPropertyChanged( () => AppliedServiceAssociations );
			OnPropertyChanged( () => HasAppliedServiceAssociations );
		}

		void RaiseCalculationServiceAssociationEvents()
		{
			OnPropertyChanged( () => CalculationServiceAssociations );
			OnPropertyChanged( () => HasCalculationServiceAssociations );
		}
	}
}
