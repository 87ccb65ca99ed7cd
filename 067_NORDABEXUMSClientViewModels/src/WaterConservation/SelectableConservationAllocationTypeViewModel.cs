/*
 * Adds a selection flag to the allocation type view model so it can be ticked in lists through
 * ISelectable. The flag lives only in this object and is never written to the wrapped model.
 */
namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    using NORDABEX.UMS.Client.ViewModels.Interfaces;
    using NORDABEX.UMS.Shared.Models.WaterConservation;

    public class SelectableConservationAllocationTypeViewModel : ConservationAllocationTypeViewModel, ISelectable, IDisplayName
    {
        private bool _IsSelected;

        public SelectableConservationAllocationTypeViewModel(ConservationAllocationType conservationAllocationType) : base(conservationAllocationType)
        {
        }

        #region ISelectable Members

        public bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                // Setting the same value again raises no notification.
                if (this._IsSelected == value)
                    return;

                this._IsSelected = value;
                this.OnPropertyChanged(() => this.IsSelected);
            }
        }

        #endregion
    }
}
