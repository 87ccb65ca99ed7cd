/*
 * Base for application setup pages. Each page holds the parent setup view model it was built with
 * and opens in List mode by default. During initialization the page takes its implementation-mode
 * flag from the state object it is given, which must be an ApplicationSetupPrepopulate.
 */
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup
{
	public abstract class ApplicationSetupPageViewModelBase : 
		ControlPanelFramePageViewModelBase
		<SetupPageMode>
	{
		/// <summary>
		/// This is set once in the constructor and is never null.
		/// </summary>
		private readonly ApplicationSetupViewModel _ApplicationSetupViewModel;
		public ApplicationSetupViewModel ApplicationSetupViewModel { get { return _ApplicationSetupViewModel; } }

		private bool _IsImplementationMode;
		public bool IsImplementationMode
		{
			get { return _IsImplementationMode; }
			private set
			{
				// Assigning an equal value returns early, so OnIsImplementationModeChanged runs
				// only on a real change.
				if (_IsImplementationMode == value) { return; }
				_IsImplementationMode = value;
				OnIsImplementationModeChanged();
			}
		}

		#region constructors

		protected ApplicationSetupPageViewModelBase(ApplicationSetupViewModel applicationSetupViewModel)
		{
			if (applicationSetupViewModel == null)
			{
				throw new ArgumentNullException("applicationSetupViewModel");
			}
			_ApplicationSetupViewModel = applicationSetupViewModel;
		}
		#endregion

		protected override void InitializeCore(object state)
		{
			// The base initialization runs before the state is checked.
			base.InitializeCore(state);

			var prepopulate = state as ApplicationSetupPrepopulate;
			// A null state, or a state of any other type, throws ArgumentException.
			if (prepopulate == null)
			{
				throw new ArgumentException("Type mismatch", "state");
			}

			IsImplementationMode = prepopulate.IsImplementationMode;
		}
	
		/// <summary>
		/// An override should call this base method, or the IsImplementationMode change
		/// notification is lost.
		/// </summary>
		protected virtual void OnIsImplementationModeChanged() { 
			OnPropertyChanged(() => IsImplementationMode);
		}

		#region overrides

		protected override SetupPageMode GetDefaultPageTypeCore()
		{
			return SetupPageMode.List;
		}

		protected override string GetFormText() { return ResourceHolder.GetString("ApplicationSetup"); }

		#endregion
	}
}
