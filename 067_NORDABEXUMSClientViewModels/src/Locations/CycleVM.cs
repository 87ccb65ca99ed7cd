/*
 * Wraps a billing cycle as an editable view model whose identity is its CycleID. Each setter acts
 * only on a real change and raises changing then changed notifications around the store. Equality
 * and hashing are keyed on CycleID, and 0 counts as not yet having a key.
 */
namespace NORDABEX.UMS.Client.ViewModels.Locations
{
	using System;
	using Common;
	using Shared.Models;
	using NORDABEX.UMS.FWK.UI;
	using Attributes.DataAnnotations;

	public class CycleVM : StatefulViewModelBase<Cycle, CycleVM>
	{
		private Int32 cycleID;
		private string cycleCode;
		private string cycleDesc;
		private bool isActive;
		private BillPeriodVM billPeriod;

		public virtual Int32 CycleID
		{
			get { return this.cycleID; }
			set
			{
				if (this.cycleID != value)
				{
					this.OnPropertyChanging(() => this.CycleID);
					this.cycleID = value;
					this.OnPropertyChanged(() => this.CycleID);
				}
			}
		}

		public virtual string CycleCode
		{
			get { return this.cycleCode; }
			set
			{
				if (this.cycleCode != value)
				{
					this.OnPropertyChanging(() => this.CycleCode);
					this.cycleCode = value;
					this.OnPropertyChanged(() => this.CycleCode);
				}
			}
		}

		public virtual string CycleDesc
		{
			get { return this.cycleDesc; }
			set
			{
				if (this.cycleDesc != value)
				{
					this.OnPropertyChanging(() => this.CycleDesc);
					this.cycleDesc = value;
					this.OnPropertyChanged(() => this.CycleDesc);
				}
			}
		}

		public virtual bool IsActive
		{
			get { return this.isActive; }
			set
			{
				if (this.isActive != value)
				{
					this.OnPropertyChanging(() => this.IsActive);
					this.isActive = value;
					this.OnPropertyChanged(() => this.IsActive);
				}
			}
		}

		public virtual BillPeriodVM BillPeriod
		{
			get { return this.billPeriod; }
			set
			{
				if (this.billPeriod != value)
				{
					this.OnPropertyChanging(() => this.BillPeriod);
					this.billPeriod = value;
					this.OnPropertyChanged(() => this.BillPeriod);
				}
			}
		}

		public override string ToString()
		{
			// Builds display text, e.g. code "01" and description "North" give "01 - North"; a
			// null part becomes empty in the concatenation.
			return this.CycleCode + " - " + this.CycleDesc;
		}

		/// <summary>
		/// Two instances with the same non-zero CycleID compare equal even if other fields differ;
		/// an instance with ID 0 equals only itself, because the reference check runs first.
		/// </summary>
		public override bool Equals(object other)
		{
			if (ReferenceEquals(this, other)) return true;
			if (other == null) return false;
			if (!(other is CycleVM)) return false;
			if ((other as CycleVM).CycleID == 0 || this.CycleID == 0) return false; //Not equal if one or the other have an empty key
			return this.CycleID == (other as CycleVM).CycleID;
		}

		public override int GetHashCode()
		{
			// The hash follows the ID when it is set and falls back to the base hash for ID 0,
			// which matches Equals; changing CycleID while the object sits in a hashed collection
			// would leave it in the wrong bucket.
			if (this.CycleID != 0) return this.CycleID.GetHashCode();
			else return base.GetHashCode();
		}
	}
}
