/*
 * Binds a ConservationAllocationType model: an ID, an editable description that also serves as the
 * display name, and the owning company as a child view model. The constructor replaces a null
 * Company on the model with an empty one and wraps it. The Company setter keeps the model in step,
 * writing an empty Company when it is given null.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.WaterConservation;
namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    public class ConservationAllocationTypeViewModel :
       ViewModelBase<ConservationAllocationType>, IDisplayName
    {
        #region Member Data
            private CompanyViewModel _Company;
        #endregion Member Data

        #region Properties


        #region Company
        public CompanyViewModel Company
        {
            get { return _Company; }
            set
            {
                // Assigning the company already held returns early with no notification.
                if (_Company == value)
                {
                    return;
                }
                
                _Company = value;
                // Null clears the cached view model but never leaves the model's Company null.
                if (value != null)
                { this.Model.Company = value.Model; }
                else { this.Model.Company = new NORDABEX.UMS.Shared.Models.Company(); }
                OnPropertyChanged(() => this.Company);
            }
        }
        #endregion

        public int AllocationTypeID
        {
            get { return this.Model.AllocationTypeID; }
        }

        public String Description
        {
            get { return this.Model.Description; }
            set
            {
                if (Model.Description == value) 
                { return; }
                Model.Description = value; 
                OnPropertyChanged(() => Description);
                // DisplayName returns Description, so it is notified on the same change.
                OnPropertyChanged(() => DisplayName);
            }
        }

        #endregion Properties

        #region Constructor

        public ConservationAllocationTypeViewModel(ConservationAllocationType  conservationAllocationType) :
            base(conservationAllocationType)
        {
            if (this.Model.Company == null)
                this.Model.Company = new NORDABEX.UMS.Shared.Models.Company();
            _Company = new CompanyViewModel(this.Model.Company);
        }

        #endregion Constructor

        #region IFormImplementable Methods
        public string DisplayName
        {
            get { return Description; ; }
        }
        #endregion IFormImplementable Methods
    }
}
