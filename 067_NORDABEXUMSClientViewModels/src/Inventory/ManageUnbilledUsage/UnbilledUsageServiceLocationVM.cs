/*
 * Tracks one service location of an unbilled usage record as three editable values, and each
 * setter announces the change both before and after it is made.
 */
using NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage;

namespace NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage
{
    public class UnbilledUsageServiceLocationVM : StatefulViewModelBase<UnbilledUsageServiceLocation, UnbilledUsageServiceLocationVM>
    {
        /// <summary>
        /// The values are held in these fields rather than read from the model, so each property
        /// returns whatever was last assigned to it.
        /// </summary>
        private int serviceLocationId;
        private string serviceName;
        private string serviceAbbreviation;

        public int ServiceLocationId
        {
            get => this.serviceLocationId;
            set
            {
                // Both notifications fire only when the value differs; OnPropertyChanging runs
                // while the field still holds the old value, so listeners can read it, and
                // OnPropertyChanged runs after the new value is stored.
                if (this.serviceLocationId != value)
                {
                    this.OnPropertyChanging(() => this.ServiceLocationId);
                    this.serviceLocationId = value;
                    this.OnPropertyChanged(() => this.ServiceLocationId);
                }
            }
        }

        public string ServiceName
        {
            get => this.serviceName;
            set
            {
                if (this.serviceName != value)
                {
                    this.OnPropertyChanging(() => this.ServiceName);
                    this.serviceName = value;
                    this.OnPropertyChanged(() => this.ServiceName);
                }
            }
        }

        public string ServiceAbbreviation
        {
            get => this.serviceAbbreviation;
            set
            {
                if (this.serviceAbbreviation != value)
                {
                    this.OnPropertyChanging(() => this.ServiceAbbreviation);
                    this.serviceAbbreviation = value;
                    this.OnPropertyChanged(() => this.ServiceAbbreviation);
                }
            }
        }
    }
}
