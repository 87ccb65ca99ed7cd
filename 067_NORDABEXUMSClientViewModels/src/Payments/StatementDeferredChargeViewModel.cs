/*
 * Shows one deferred charge on a statement and lets the user decline it, with validation errors
 * hidden until validation is switched on. The statement charge's nested deferred charge is wrapped
 * once at construction and decides whether declining is offered.
 */
using System;
using ComponentModel = System.ComponentModel;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
	public class StatementDeferredChargeViewModel : ViewModelBase<StatementDeferredCharge>
	{
		#region Variables
		private DeferredChargeViewModel _DeferredCharge;
		private Boolean _IsValidating = false;
		#endregion

		public StatementDeferredChargeViewModel(StatementDeferredCharge statementDeferredCharge)
			: base(statementDeferredCharge)
		{
			// DeferredCharge stays null when there is no charge, and Declinable then reads
			// false.
			if (statementDeferredCharge != null && statementDeferredCharge.DeferredCharge != null)
				_DeferredCharge = new DeferredChargeViewModel(statementDeferredCharge.DeferredCharge);

			else _DeferredCharge = null;
		}

		#region Properties

		public Boolean IsDeclined
		{
			get { return this.Model.Status == StatementDeferredChargeStatus.Declined; }
			set
			{
				// Any true value marks the charge Declined and any false value marks it Posted,
				// whatever the prior status; Status and IsDeclined are both announced on every
				// set, even when nothing changed.
				if (value)
					this.Model.Status = StatementDeferredChargeStatus.Declined;

				else
					this.Model.Status = StatementDeferredChargeStatus.Posted;

				OnPropertyChanged(() => this.Status);
				OnPropertyChanged(() => this.IsDeclined);
			}
		}

		public DeferredChargeViewModel DeferredCharge
		{
			get { return _DeferredCharge; }
		}


		public Decimal Amount
		{
			get { return Model.Amount; }
		}

		public Int64 StatementID
		{
			get { return Model.StatementID; }
		}

		public StatementDeferredChargeStatus Status
		{
			get { return Model.Status; }
			set
			{
				// Status and IsDeclined read the same model field, so each of their setters
				// announces both.
				Model.Status = value;
				OnPropertyChanged(() => this.Status);
				OnPropertyChanged(() => this.IsDeclined);
			}
		}

		public bool Declinable
		{
			// Declining is offered only when a deferred charge exists and its trigger type allows
			// it.
			get { return this._DeferredCharge != null && this._DeferredCharge.DeferredChargeTriggerType.Declinable; }
		}

		public Boolean IsValidating
		{
			get { return _IsValidating; }
			set
			{
				if (_IsValidating == value) return;
				_IsValidating = value;
				// Every property is announced again, so bindings query the indexer anew and errors
				// appear or disappear at once.
				NotifyAllPropertiesChanged();
			}
		}
		#endregion

		#region ComponentModel.IDataErrorInfo

		public override string this[string columnName]
		{
			get
			{
				// While not validating, every column reports no error, which keeps a fresh form
				// free of error markers.
				if (!IsValidating)
					return String.Empty;

				return base[columnName];
			}
		}

		public override bool IsValid
		{
			get
			{
				return base.IsValid;
			}
		}
		#endregion
	}
}
