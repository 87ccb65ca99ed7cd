/*
 * Presents a LocationTemplate model as a mostly read-only view model whose only editable field is
 * Description. The constructor first gives each missing related model (company, county, state,
 * country, revenue class, cycle, route, bill period and property) an empty instance, then wraps
 * each one in its view model. These wrappers have no setters, so they stay the same for the life
 * of the object. Address parts such as city, ZIP, parcel and street are read straight from the
 * template model, and DisplayName is just the description.
 */
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Property;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using CompanyModel = NORDABEX.UMS.Shared.Models.Company;
using CountryModel = NORDABEX.UMS.Shared.Models.Country;
using CountyModel = NORDABEX.UMS.Shared.Models.County;
using PropertyModel = NORDABEX.UMS.Shared.Models.Property;
using StateModel = NORDABEX.UMS.Shared.Models.State;
using BillPeriod = NORDABEX.UMS.Shared.Models.BillPeriod;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
    public class LocationTemplateViewModel
        : ViewModelBase<LocationTemplate>, IDisplayName
    {
        public int LocationTemplateID
        {
            get
            {
                return Model.LocationTemplateID;
            }
        }

        /// <summary>
        /// The project's annotation attributes require a value and limit it to 25 characters.
        /// </summary>
        [NordabexRequired("description")]
        [NordabexStringLength(25, ClientExceptionName.StringLength, "Description", "25")]
        public string Description
        {
            get
            {
                return Model.Description;
            }
            set
            {
                // Setting the current text again returns early and raises nothing.
                if (Model.Description == value) return;

                Model.Description = value;

                OnPropertyChanged(() => Description);
                // DisplayName returns Description, so its binding has to re-read whenever
                // Description changes.
                OnPropertyChanged(() => DisplayName);
            }
        }

        /// <summary>
        /// Company, County, Country, State, RevenueClass, Cycle, Route and BillPeriod are assigned
        /// only in the constructor, and they have no setter to swap them later.
        /// </summary>
        private CompanyViewModel _Company;
        public CompanyViewModel Company
        {
            get
            {
                return _Company;
            }
        }

        private CountyViewModel _County;
        public CountyViewModel County
        {
            get
            {
                return _County;
            }
        }

        private CountryViewModel _Country;

        public CountryViewModel Country
        {
            get
            {
                return _Country;
            }
        }

        private StateViewModel _State;

        public StateViewModel State
        {
            get
            {
                return _State;
            }
        }

        private RevenueClassViewModel _RevenueClass;
        public RevenueClassViewModel RevenueClass
        {
            get
            {
                return _RevenueClass;
            }
        }

        private CycleViewModel _Cycle;
        public CycleViewModel Cycle
        {
            get
            {
                return _Cycle;
            }
        }

        private RouteViewModel _Route;
        public RouteViewModel Route
        {
            get { return _Route; }
        }

        public string RouteNo
        {
            // _Route is assigned in the constructor, so it is not null here, and the number comes
            // from the wrapped Route model.
            get { return _Route.RouteNo; }
        }

        public string CycleCode
        {
            // Reads through the _Cycle wrapper that the constructor creates around Model.Cycle.
            get { return _Cycle.CycleCode; }
        }

        private BillPeriodViewModel _BillPeriod;
        public BillPeriodViewModel BillPeriod
        {
            get { return _BillPeriod; }
        }

        public string City
        {
            // City, ZIPCode, ParcelNo, StreetName and StreetSuffix read the template's own fields,
            // not the State or Country view models.
            get { return Model.City; }
        }

        public string ZIPCode
        {
            get { return Model.ZIPCode; }
        }

        public string ParcelNo
        {
            get { return Model.ParcelNo; }
        }

        public string StreetName
        {
            get { return Model.StreetName; }
        }

        public string StreetSuffix
        {
            get { return Model.StreetSuffix; }
        }

        /// <summary>
        /// Created in the constructor around Model.Property, and not exposed through any public
        /// property.
        /// </summary>
        private PropertyViewModel _Property;

        public LocationTemplateViewModel(LocationTemplate locationTemplate) : base(locationTemplate)
        {
            // Filling the nulls first means each wrapper built below gets a non-null model, and
            // the template keeps those same instances.
            if (Model.Company == null) Model.Company = new CompanyModel();
            if (Model.County == null) Model.County = new CountyModel();
            if (Model.State == null) Model.State = new StateModel();
            if (Model.Country == null) Model.Country = new CountryModel();
            if (Model.RevenueClass == null) Model.RevenueClass = new RevenueClass();
            if (Model.Cycle == null) Model.Cycle = new Cycle();
            if (Model.Route == null) Model.Route = new Route();
            if (Model.BillPeriod == null) Model.BillPeriod = new BillPeriod();
            if (Model.Property == null) Model.Property = new PropertyModel();

            _Company = new CompanyViewModel(Model.Company);
            _County = new CountyViewModel(Model.County);
            _State = new StateViewModel(Model.State);
            _Country = new CountryViewModel(Model.Country);
            _RevenueClass = new RevenueClassViewModel(Model.RevenueClass);
            _Cycle = new CycleViewModel(Model.Cycle);
            _Route = new RouteViewModel(Model.Route);
            _BillPeriod = new BillPeriodViewModel(Model.BillPeriod);
            _Property = new PropertyViewModel(Model.Property);
        }

        #region IDisplayName Members

        /// <summary>
        /// Same text as Description, so it is null whenever the description is.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return Description;
            }
        }

        #endregion
    }
}
