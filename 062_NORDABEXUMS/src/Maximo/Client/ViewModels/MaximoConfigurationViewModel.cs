/*
 * Exposes the base URL, API key, site ID and user number of a Maximo provider configuration as
 * bindable properties. Each setter writes straight into the wrapped model's
 * ServiceOrderProviderConfiguration and raises a change notification only when the value differs.
 * IsDefined records whether the configuration was already started when the view model was built.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Maximo.Client.ViewModels
{
	public class MaximoConfigurationViewModel : ViewModelBase<WorkOrderProvider<Maximo.Shared.Configuration>>
	{
		bool _isDefined;
		public MaximoConfigurationViewModel(WorkOrderProvider<Maximo.Shared.Configuration> model) : base(model)
		{
			// IsDefined starts true when either BaseUrl or ApiKey is non-empty; for example, a
			// model with only SiteID set gives false. Later edits to those properties do not
			// recompute it.
			_isDefined = !string.IsNullOrEmpty(this.Model.ServiceOrderProviderConfiguration.BaseUrl) ||
				!string.IsNullOrEmpty(this.Model.ServiceOrderProviderConfiguration.ApiKey);
		}
		#region Properties
		[NordabexRequired("Base Url")]
		public string BaseUrl
		{
			get
			{
				return this.Model.ServiceOrderProviderConfiguration.BaseUrl;
			}
			set
			{
				// Edits go into the model object itself, so the wrapped WorkOrderProvider already
				// holds them when it is saved.
				if (this.Model.ServiceOrderProviderConfiguration.BaseUrl != value)
				{
					this.Model.ServiceOrderProviderConfiguration.BaseUrl = value;
					OnPropertyChanged(() => this.BaseUrl);
				}
			}
		}

		[NordabexRequired("Api Key")]
		public string APIKey
		{
			get
			{
				return this.Model.ServiceOrderProviderConfiguration.ApiKey;
			}
			set
			{
				if (this.Model.ServiceOrderProviderConfiguration.ApiKey != value)
				{
					this.Model.ServiceOrderProviderConfiguration.ApiKey = value;
					OnPropertyChanged(() => this.APIKey);
				}
			}
		}

		[NordabexRequired("Site ID")]
		public string SiteID
		{
			get
			{
				return this.Model.ServiceOrderProviderConfiguration.SiteID;
			}
			set
			{
				if (this.Model.ServiceOrderProviderConfiguration.SiteID != value)
				{
					this.Model.ServiceOrderProviderConfiguration.SiteID = value;
					OnPropertyChanged(() => this.SiteID);
				}
			}
		}


		/// <summary>
		/// Carries no NordabexRequired attribute, unlike the three text settings.
		/// </summary>
		public int UserIDNo
		{
			get
			{
				return this.Model.ServiceOrderProviderConfiguration.UserIDNo;
			}
			set
			{
				if (this.Model.ServiceOrderProviderConfiguration.UserIDNo != value)
				{
					this.Model.ServiceOrderProviderConfiguration.UserIDNo = value;
					OnPropertyChanged(() => this.UserIDNo);
				}
			}
		}

		public bool IsDefined
		{
			get
			{
				return _isDefined;
			}
			set
			{
				// Only the field changes; the model is not touched.
				if (_isDefined != value)
				{
					_isDefined = value;
					OnPropertyChanged(() => this.IsDefined);
				}
			}
		}
		#endregion
	}
}
