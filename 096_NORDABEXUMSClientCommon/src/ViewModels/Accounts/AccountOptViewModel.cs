/*
 * Loads an account's deferred charge options through a remote call, wraps each one in an item view
 * model, and saves back only the items that report changes. The permission level is read once when
 * the object is built, and it decides whether Load fills the collection at all. Whatever
 * collection is assigned has its collection-or-item changes re-raised as NotifyStateChange.
 * GetIsValid first switches every item into validating mode and then checks the items.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Accounts
{
	public class AccountOptViewModel : FormViewModelBase
	{
		private DeepObservableCollection<DeferredChargeOptViewModel> _DeferredChargeOpts;
		public DeepObservableCollection<DeferredChargeOptViewModel> DeferredChargeOpts
		{
			get { return _DeferredChargeOpts; }
			// The old collection is unhooked before it is replaced, so a discarded collection no
			// longer raises NotifyStateChange; assigning null leaves nothing hooked.
			set
			{
				if (_DeferredChargeOpts != null)
				{
					_DeferredChargeOpts.CollectionOrItemChanged -= _DeferredChargeOpts_CollectionOrItemChanged;
				}
				_DeferredChargeOpts = value;
				if (_DeferredChargeOpts != null)
				{
					_DeferredChargeOpts.CollectionOrItemChanged += _DeferredChargeOpts_CollectionOrItemChanged;
				}
				OnPropertyChanged(() => DeferredChargeOpts);
			}
		}

		private AccessPermission _PermissionLevel;

		/// <summary>
		/// The enum values are compared by order, so any level at or above F_OPTIONAL_BILLING
		/// grants this.
		/// </summary>
		public bool CanOpt { get { return _PermissionLevel >= AccessPermission.F_OPTIONAL_BILLING; } }

		public event EventHandler NotifyStateChange;

		public AccountOptViewModel()
		{
			// The level is cached here, so this instance does not see a later permission change.
			_PermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.SUSPEND_APPLY_METER_AUDIT);
		}

		public void Load(int customerLocationID)
		{
			if (_PermissionLevel < AccessPermission.A_VIEW)
			{
				// With a null collection, Save and Clear do nothing and GetIsValid returns true.
				DeferredChargeOpts = null;
				return;
			}
			// The whole account is fetched, and only its deferred charge options are kept.
			ModelCollection<DeferredChargeOpt> DefChargeOpts = RemoteObjects.Invoke<ICodeLibrary, Account>(r => r.FetchAccount(customerLocationID)).DeferredChargeOpts;
			DeferredChargeOpts = new DeepObservableCollection<DeferredChargeOptViewModel>(
				from o in DefChargeOpts select new DeferredChargeOptViewModel(o));
		}

		public void Save()
		{
			if (DeferredChargeOpts != null)
			{
				foreach (var opt in DeferredChargeOpts.Where(o => o.HasChanges))
				{
					// Each changed option gets its own remote call with the current user's ID; if
					// one call throws, the loop stops after the earlier calls.
					RemoteObjects.Invoke<ICodeLibrary>(r => r.SaveDeferredChargeOpt(opt.Model, AccessManager.UserIDNo));
				}
			}
		}

		private void RaiseNotifyStateChange() { this.RaiseEvent(NotifyStateChange); }

		public bool GetIsValid()
		{
			StartValidating();

			if (DeferredChargeOpts != null)
			{
				// Exists runs on a list copy; an empty collection counts as valid.
				return !DeferredChargeOpts.ToList().Exists(o => !o.IsValid);
			}

			return true;
		}

		public void StartValidating()
		{
			if (DeferredChargeOpts != null)
			{
				foreach (var item in DeferredChargeOpts)
				{
					using (item.DeferUpdate())
					{
						// This is set on every item, changed or not.
						item.IsValidating = true;
					}
				}
			}
		}

		public void Clear()
		{
			if (DeferredChargeOpts != null)
			{
				// The collection is emptied in place instead of being set to null, so the change
				// handler stays attached.
				DeferredChargeOpts.Clear();
				OnPropertyChanged(() => DeferredChargeOpts);
			}
		}

		private void _DeferredChargeOpts_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e) { RaiseNotifyStateChange(); }
	}
}
