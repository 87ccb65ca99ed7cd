/*
 * Wraps a NeptuneNSightConfig model for editing. Each property passes through to the model and
 * raises notifications only when its value actually changes. The endpoint setter splits a pasted
 * URL into scheme and remainder, and pushes the scheme into SelectedBinding. The model keeps the
 * binding as text, which this class reads back as the Bindings enum with Http as the default.
 * Every setter does nothing while there is no model.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
	/// <inheritdoc />
	public class NeptuneNSightConfigViewModel : ViewModelBase<NeptuneNSightConfig>
	{
		public enum Bindings
		{
			Http = 1,
			Https = 2
		}
		private IList<Bindings> _bindingTypes;

		/// <summary>
		/// Initializes a new instance of the <see cref="NeptuneNSightConfigViewModel"/> class.
		/// </summary>
		/// <param name="config">The configuration.</param>
		/// <exception cref="ArgumentNullException">config</exception>
		public NeptuneNSightConfigViewModel(NeptuneNSightConfig config) : base(config)
		{
		}

		/// <summary>
		/// Gets or sets the web service endpoint.
		/// </summary>
		[NordabexRequired("Web Service Endpoint")]
		public string WebServiceEndpoint
		{
			get => Model?.WebServiceEndpoint ?? string.Empty;
			set
			{
				if (Model == null || Model.WebServiceEndpoint == value)
					return;
                var splitValues = value.Split(new string[] { "://"}, StringSplitOptions.RemoveEmptyEntries);
                if (splitValues.Length == 2)
				{
                    Model.WebServiceEndpoint = splitValues[1];
                    Bindings binding;
                    if(Enum.TryParse(splitValues[0], true, out binding))
					{
						SelectedBinding = binding;
					}
				}
                else
				{
                    Model.WebServiceEndpoint = value;
                }
				
				OnPropertyChanged(() => WebServiceEndpoint);
			}
		}

		/// <summary>
		/// Gets or sets the site ID.
		/// </summary>
		[NordabexRequired("Site ID")]
		public string SiteID
		{
			get => Model?.SiteID ?? string.Empty;
			set
			{
				if (Model == null || Model.SiteID == value)
					return;

				Model.SiteID = value;
				OnPropertyChanged(() => SiteID);
			}
		}

        /// <summary>
		/// Gets or sets the value binding type.
		/// </summary>
		public Bindings SelectedBinding
		{
			get => GetBindingValue(Model?.SelectedBinding);
			set
			{
				if (Model == null || GetBindingValue(Model.SelectedBinding) == value)
					return;

				OnPropertyChanging(() => SelectedBinding);
				// Stored as the enum name, "Http" or "Https", which GetBindingValue parses back
				// without regard to case.
				Model.SelectedBinding = value.ToString();
				OnPropertyChanged(() => SelectedBinding);
			}
		}

		public IList<Bindings> BindingTypes
		{
			get => Enum.GetValues(typeof(Bindings)).Cast<Bindings>().ToList();
			set => _bindingTypes = value;
		}

		public bool IgnoreSSLErrors
		{
			get => Model?.IgnoreSSLErrors ?? false;
			set
			{
				if (Model == null || Model.IgnoreSSLErrors == value)
					return;

				OnPropertyChanging(() => IgnoreSSLErrors);
				Model.IgnoreSSLErrors = value;
				OnPropertyChanged(() => IgnoreSSLErrors);
			}
		}

		private Bindings GetBindingValue(string value)
		{
			// Null, empty or unrecognised text falls back to Http.
			if (!Enum.TryParse(value, true, out Bindings bindingValue))
				return Bindings.Http;

			return bindingValue;
		}
	}
}
