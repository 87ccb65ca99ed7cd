using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models.Inventory;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
	/// <inheritdoc />
	public class Neptune360ConfigViewModel : ViewModelBase<Neptune360Config>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Neptune360ConfigViewModel"/> class.
		/// </summary>
		/// <param name="config">The configuration.</param>
		/// <exception cref="ArgumentNullException">config</exception>
		public Neptune360ConfigViewModel(Neptune360Config config) : base(config)
		{
		}

		/// <summary>
		/// Gets or sets the Api Base URL.
		/// </summary>
		[NordabexIsWellFormedUri("Api Base URL")]
		public string Url
		{
			// Empty when no model is present, so bindings never receive null.
			get => Model?.Url ?? string.Empty;
			set
			{
				// The comparison uses the raw input but the stored value is trimmed, so
				// re-entering " x/" after "x" is saved again as "x".
				if (Model == null || Model.Url == value)
					return;

				Model.Url = value?.Trim()?.RemoveLeadingAndTrailingSlash();

				OnPropertyChanged(nameof(Url));
			}
		}

		/// <summary>
		/// Gets or sets the Site ID.
		/// </summary>
		[NordabexRequired("Site ID")]
		public string SiteId
		{
			get => Model?.SiteId ?? string.Empty;
			set
			{
				if (Model == null || Model.SiteId == value)
					return;

				Model.SiteId = value;
				OnPropertyChanged(nameof(SiteId));
			}
		}

		/// <summary>
		/// Gets or sets the Client ID.
		/// </summary>
		[NordabexRequired("Client ID")]
		public string ClientId
		{
			get => Model?.ClientId ?? string.Empty;
			set
			{
				if (Model == null || Model.ClientId == value)
					return;

				Model.ClientId = value;
				OnPropertyChanged(nameof(ClientId));
			}
		}

		/// <summary>
		/// Gets or sets the Client Secret.
		/// </summary>
		[NordabexRequired("Client Secret")]
		public string ClientSecret
		{
			get => Model?.ClientSecret ?? string.Empty;
			set
			{
				if (Model == null || Model.ClientSecret == value)
					return;

				Model.ClientSecret = value;
				OnPropertyChanged(nameof(ClientSecret));
			}
		}

		/// <summary>
		/// Gets or sets the API key.
		/// </summary>
		[NordabexRequired("Key")]
		public string Key
		{
			get => Model?.Key ?? string.Empty;
			set
			{
				if (Model == null || Model.Key == value)
					return;

				Model.Key = value;
				OnPropertyChanged(nameof(Key));
			}
		}
	}
}
