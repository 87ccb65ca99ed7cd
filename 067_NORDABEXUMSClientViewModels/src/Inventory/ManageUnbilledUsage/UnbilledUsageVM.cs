/*
 * Holds one unbilled usage record with its list of service locations and treats them as one unit
 * for editing: change tracking, resetting and the validation switch all reach every location in
 * the list. The record keeps its own fields, each with the same before-and-after notification as
 * the location view model. The locations live in a collection that the constructor creates empty.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage
{
    public class UnbilledUsageVM : StatefulViewModelBase<UnbilledUsage, UnbilledUsageVM>
    {
        private long unbilledUsageId;
        private int registerInstallationId;
        private decimal rawUsage;
        private long? startReadId;
        private long? endReadId;
        private DeepObservableCollection<UnbilledUsageServiceLocationVM> unbilledUsageServiceLocations;

        public UnbilledUsageVM()
        {
            // Starting with an empty collection lets HasChanges and the loops below run on a new
            // instance before any locations are added.
            this.unbilledUsageServiceLocations = new DeepObservableCollection<UnbilledUsageServiceLocationVM>();
        }
        public long UnbilledUsageId
        {
            get => this.unbilledUsageId;
            set
            {
                if (UnbilledUsageId != value)
                {
                    this.OnPropertyChanging(() => this.UnbilledUsageId);
                    this.unbilledUsageId = value;
                    this.OnPropertyChanged(() => this.UnbilledUsageId);
                }
            }
        }
        public int RegisterInstallationId
        {
            get => this.registerInstallationId;
            set
            {
                if (RegisterInstallationId != value)
                {
                    this.OnPropertyChanging(() => this.RegisterInstallationId);
                    this.registerInstallationId = value;
                    this.OnPropertyChanged(() => this.RegisterInstallationId);
                }
            }
        }
        public decimal RawUsage
        {
            get => this.rawUsage;
            set
            {
                if (RawUsage != value)
                {
                    this.OnPropertyChanging(() => this.RawUsage);
                    this.rawUsage = value;
                    this.OnPropertyChanged(() => this.RawUsage);
                }
            }
        }
        public long? StartReadId
        {
            get => this.startReadId;
            set
            {
                if (StartReadId != value)
                {
                    this.OnPropertyChanging(() => this.StartReadId);
                    this.startReadId = value;
                    this.OnPropertyChanged(() => this.StartReadId);
                }
            }
        }
        public long? EndReadID
        {
            get => this.endReadId;
            set
            {
                if (EndReadID != value)
                {
                    this.OnPropertyChanging(() => this.EndReadID);
                    this.endReadId = value;
                    this.OnPropertyChanged(() => this.EndReadID);
                }
            }
        }
        public DeepObservableCollection<UnbilledUsageServiceLocationVM> UnbilledUsageServiceLocations
        {
            get => this.unbilledUsageServiceLocations;
            set
            {
                // The collection is compared by reference, so assigning the same instance again
                // raises nothing; the locations in a newly assigned collection are not reset or
                // switched here.
                if (this.unbilledUsageServiceLocations != value)
                {
                    this.OnPropertyChanging(() => this.UnbilledUsageServiceLocations);
                    this.unbilledUsageServiceLocations = value;
                    this.OnPropertyChanged(() => this.UnbilledUsageServiceLocations);
                }
            }
        }
        public override bool HasChanges
        {
            get
            {
                // Short-circuits on the record's own result, so the locations are checked only
                // when the record itself is unchanged, and an empty list gives false. For example,
                // an unchanged record with one edited location reports true.
                if (!base.HasChanges)
                {
                    return this.UnbilledUsageServiceLocations.Any(uusl => uusl.HasChanges);
                }
                return true;
            }
        }
        public override void ResetHasChanges()
        {
            // Resets the record and then every location now in the list, matching the two sources
            // that HasChanges reads.
            base.ResetHasChanges();
            foreach (var unbilledUsageServiceLocation in this.UnbilledUsageServiceLocations)
            {
                unbilledUsageServiceLocation.ResetHasChanges();
            }
        }
        public override bool IsDataAnnotationValidationEnabled
        {
            get => base.IsDataAnnotationValidationEnabled;
            set
            {
                // Only locations in the list at this moment are switched, and any added later keep
                // their own setting. Each location is switched before NotifyAllPropertiesChanged
                // is called on it, so anything re-read during that call sees the new setting.
                base.IsDataAnnotationValidationEnabled = value;
                foreach (var unbilledUsageServiceLocation in this.UnbilledUsageServiceLocations)
                {
                    unbilledUsageServiceLocation.IsDataAnnotationValidationEnabled = value;
                    unbilledUsageServiceLocation.NotifyAllPropertiesChanged();
                }
            }
        }
    }
}
