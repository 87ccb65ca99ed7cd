/*
 * Presents a service location as flat rate and service fields for data binding. Each field is read
 * through a rate or service view model created once in the constructor. The constructor first
 * replaces any missing service, rate, location, device list or detail list on the model with empty
 * instances. As a result, the two view models always wrap a real object, and code using the model
 * finds empty collections rather than null.
 */
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.Client.ViewModels.ServiceLocation
{
    public class ServiceLocationViewModel : ViewModelBase<Shared.Models.ServiceLocation>
    {
        private RateViewModel _Rate;
        private ServiceViewModel _Service;


        #region .:: Properties ::.
        public int ServiceLocationID
        {
            get { return Model.ServiceLocationID; }
        }

        /// <summary>
        /// Read-only, and there is no setter for Rate or Service. The flat getters below therefore
        /// always read from the view models built at construction.
        /// </summary>
        public RateViewModel Rate
        {
            get { return _Rate; }
        }

        public int RateID
        {
            // This has no null check because the constructor always creates the rate view model.
            get { return Rate.RateID; }
        }

        public string RateCode
        {
            get { return Rate.Code; }
        }

        public string RateDescription
        {
            get { return Rate.Description; }
        }

        public RateTypeEnum RateTypeEnum
        {
            get
            {
                return Rate.RateTypeEnum;
            }
        }

        public ServiceViewModel Service
        {
            get { return _Service; }
        }

        public int ServiceID
        {
            // Like the rate fields, this relies on the service view model built in the
            // constructor.
            get { return Service.ServiceID; }
        }

        public string ServiceAbv
        {
            get { return Service.ServiceAbv; }
        }

        public string ServiceName
        {
            get { return Service.ServiceName; }
        } 
        #endregion


        public ServiceLocationViewModel(Shared.Models.ServiceLocation ServiceLocation)
            : base(ServiceLocation)
        {
            if (Model.Service == null)
                Model.Service = new Service();

            if (Model.Rate == null)
                Model.Rate = new Rate();

            if (Model.Location == null)
                Model.Location = new Location();

            if (Model.Devices == null)
                Model.Devices = new Shared.Models.ModelCollection<Shared.Models.LocationDetail>();

            if (Model.ServiceLocationDetails == null)
                Model.ServiceLocationDetails = new Shared.Models.ModelCollection<Shared.Models.ServiceLocationDetail>();

            // The view models are created only after the empty placeholders are in place, so each
            // one wraps a non-null model.
            _Rate = new RateViewModel(Model.Rate);
            _Service = new ServiceViewModel(Model.Service);
        }
    }
}
