/*
 * Exposes the base URL and API token of a CityworksConfiguration for editing, with validation
 * attributes for a well-formed URI and a required token. Each setter trims its input, writes
 * straight into the wrapped model, and raises PropertyChanged only when the stored value actually
 * changes.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Cityworks.Shared.Models;

namespace NORDABEX.UMS.Cityworks.Client.ViewModels
{
    public class CityworksConfigurationViewModel : ViewModelBase<CityworksConfiguration>
    {
        public CityworksConfigurationViewModel(CityworksConfiguration model)
            : base(model)
        { }

        [NordabexIsWellFormedUri("Base Url")]
        public string BaseUrl
        {
            get => Model?.BaseUrl;
            set
            {
                // Trimming happens before the comparison, so typing " abc " over a stored "abc"
                // changes nothing and raises no notification.
                var newValue = value?.Trim();
                if (Model == null || Model.BaseUrl == newValue)
                {
                    return;
                }

                Model.BaseUrl = newValue;
                OnPropertyChanged(nameof(BaseUrl));
            }
        }

        [NordabexRequired("API Token")]
        public string ApiToken
        {
            get => Model?.ApiToken;
            set
            {
                // Whitespace-only input becomes an empty string rather than null, which the
                // required-field check is expected to reject.
                var newValue = value?.Trim();
                if (Model == null || Model.ApiToken == newValue)
                {
                    return;
                }

                Model.ApiToken = newValue;
                OnPropertyChanged(nameof(ApiToken));
            }
        }
    }
}
