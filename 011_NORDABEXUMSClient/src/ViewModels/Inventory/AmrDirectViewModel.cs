/*
 * Holds the state for a direct AMR query. The provider and filter XML are given at construction
 * and stay fixed. The results collection starts empty and can be replaced.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    using NORDABEX.UMS.Shared.Models.Inventory;

    public class AmrDirectViewModel : ViewModelBase
    {
        private ObservableCollection<AmrDirectResponse> results;

        public AmrDirectProvider Provider { get; private set; }

        public string FilterXml { get; private set; }

        public ObservableCollection<AmrDirectResponse> Results
        {
            get => this.results;
            set
            {
                // Notifies only when a different collection instance is assigned. Items added to
                // the current collection are reported by the collection itself.
                if (!object.ReferenceEquals(this.results, value))
                {
                    this.OnPropertyChanging(() => this.Results);
                    this.results = value;
                    this.OnPropertyChanged(() => this.Results);
                }
            }
        }

        public AmrDirectViewModel(AmrDirectProvider provider, string filterXml)
        {
            this.Provider = provider;
            this.FilterXml = filterXml;
            this.Results = new ObservableCollection<AmrDirectResponse>();
        }
    }
}
