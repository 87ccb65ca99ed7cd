/*
 * Builds the inventory model setup view. Each incoming model is turned into a view model once and
 * kept in Models. The same instances are loaded into a filterable collection view with six filter
 * fields. The view therefore filters and selects the very objects held in Models, and
 * SelectedModel notifies only when a different instance is chosen.
 */
namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.Shared.Models.Inventory;

    public class SetupInventoryModelViewModel : ViewModelBase
    {
        private IList<InventoryModelViewModel> models;
        private ObservableCollectionFilterConditionsViewModel<InventoryModelViewModel> modelsCollectionView;
        private InventoryModelViewModel selectedModel;

        public SetupInventoryModelViewModel(IEnumerable<InventoryModel> models)
        {
            // A null sequence makes Select throw ArgumentNullException, while an empty one yields
            // an empty list and an empty view.
            this.Models = models.Select(x => InventoryModelViewModel.FromModel(x)).ToList();
            this.ModelsCollectionView = new ObservableCollectionFilterConditionsViewModel<InventoryModelViewModel>();
            // Adds the same view model objects, not copies, so an item picked in the filtered view
            // can be found in Models by reference.
            this.ModelsCollectionView.AllItems.AddRange(this.Models);

            // Each filter field pairs a display label with a property name. Using nameof keeps the
            // names in step if a property is renamed.
            this.ModelsCollectionView.AddFilterField("Item Type", nameof(InventoryModelViewModel.InventoryItemTypeCode));
            this.ModelsCollectionView.AddFilterField("Service Category", nameof(InventoryModelViewModel.ServiceTypeAbv));
            this.ModelsCollectionView.AddFilterField("Model Number", nameof(InventoryModelViewModel.ModelNo));
            this.ModelsCollectionView.AddFilterField("Model Description", nameof(InventoryModelViewModel.ModelDesc));
            this.ModelsCollectionView.AddFilterField("Manufacturer", nameof(InventoryModelViewModel.ManufacturerDesc));
            this.ModelsCollectionView.AddFilterField("Manufacturer Model Number", nameof(InventoryModelViewModel.ManufacturerModelNo));
        }

        public IList<InventoryModelViewModel> Models
        {
            get => this.models;
            private set
            {
                // Both setters are private and are set once from the constructor. Notification is
                // raised only for a new instance.
                if (!object.ReferenceEquals(this.models, value))
                {
                    this.OnPropertyChanging(() => this.Models);
                    this.models = value;
                    this.OnPropertyChanged(() => this.Models);
                }
            }
        }

        public ObservableCollectionFilterConditionsViewModel<InventoryModelViewModel> ModelsCollectionView
        {
            get => modelsCollectionView;
            private set
            {
                if (!object.ReferenceEquals(this.modelsCollectionView, value))
                {
                    this.OnPropertyChanging(() => this.ModelsCollectionView);
                    this.modelsCollectionView = value;
                    this.OnPropertyChanged(() => this.ModelsCollectionView);
                }
            }
        }

        public InventoryModelViewModel SelectedModel
        {
            get => selectedModel;
            set
            {
                if (!object.ReferenceEquals(selectedModel, value))
                {
                    this.OnPropertyChanging(() => this.SelectedModel);
                    selectedModel = value;
                    this.OnPropertyChanged(() => this.SelectedModel);
                }
            }
        }
    }
}
