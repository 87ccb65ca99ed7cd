/*
 * Adds an in-memory selection flag to CompanyViewModel and exposes it through
 * ISelectableModelIdentifier<int>.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
	public class SelectableCompanyViewModel : CompanyViewModel, ISelectableModelIdentifier<int>
	{
		/// <summary>
		/// Held only in this view model, not in the Company model, and false on construction.
		/// </summary>
		private bool _IsSelected;
		public bool IsSelected
		{
			get { return _IsSelected; }
			set
			{
				if (_IsSelected == value)
					return;

				_IsSelected = value;

				OnPropertyChanged( () => IsSelected );
			}
		}

		public SelectableCompanyViewModel( NORDABEX.UMS.Shared.Models.Company Company ) : base( Company ) { }
	}
}
