/*
 * Edits one product code mapping for an external tax provider, which pairs a revenue class with a
 * service. The chosen revenue class and service are kept as view models, and their models are
 * written into the wrapped model. Each change announces the dependent ID, duplicate-check and
 * pair-list properties again, so the validation attributes run again. The caller supplies
 * UsedRevenueClassIDsAndServiceIDs, the revenue class ID and service ID pairs already taken, and
 * IsDuplicateRevenueClassAndService reports when this item's pair is among them.
 */
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace Nordabex.Ums.Adp.Client.ViewModels
{
    public class ExternalTaxProductCodeViewModel : ViewModelBase<ExternalTaxProductCode>, IDisplayName
    {
        public int ExternalTaxProviderID
        {
            get { return Model.ExternalTaxProviderID; }
        }

        private ServiceViewModel _Service;
        /// <summary>
        /// ServiceID must be 1 or more, so a service that has not been chosen (ID 0) fails. The
        /// pair must also not be a duplicate.
        /// </summary>
        [NordabexRequired( "service" )]
        [NordabexRangeProperty( "ServiceID", 1, int.MaxValue, ClientExceptionName.RangeValueMinMax, "service" )]
        [NordabexIsFalseProperty( "IsDuplicateRevenueClassAndService", ClientExceptionName.CommonProductCodeAssignedInComposite )]
        public ServiceViewModel Service
        {
            get { return _Service; }
            set 
            {
                if ( _Service == value ) return;
                _Service = value;

                // Clearing the selection sets the view model to null but gives the model an empty
                // Service, so the model's reference never becomes null.
                if ( value != null ) Model.Service = value.Model;
                else Model.Service = new Service();

                OnPropertyChanged( () => Service );
                OnPropertyChanged( () => ServiceID );
                // The pair list and the duplicate flag are announced again so the errors tied to
                // them refresh for the new selection.
                OnPropertyChanged( () => UsedRevenueClassIDsAndServiceIDs );
                OnPropertyChanged( () => IsDuplicateRevenueClassAndService );
            }
        }

        public int ServiceID
        {
            get { return Service == null ? 0 : Service.ServiceID; }
        }

        private RevenueClassViewModel _RevenueClass;
        [NordabexRequired( "revenue class" )]
        [NordabexRangeProperty( "RevenueClassID", 1, int.MaxValue, ClientExceptionName.RangeValueMinMax, "revenue class" )]
        [NordabexIsFalseProperty( "IsDuplicateRevenueClassAndService", ClientExceptionName.CommonProductCodeAssignedInComposite )]
        public RevenueClassViewModel RevenueClass
        {
            get { return _RevenueClass; }
            set 
            {
                if ( _RevenueClass == value ) return;
                _RevenueClass = value;

                // This mirrors the Service setter: a null selection becomes an empty RevenueClass
                // on the model.
                if ( value != null ) Model.RevenueClass = value.Model;
                else Model.RevenueClass = new RevenueClass();

                OnPropertyChanged( () => RevenueClass );
                OnPropertyChanged( () => RevenueClassID );
                OnPropertyChanged( () => UsedRevenueClassIDsAndServiceIDs );
                OnPropertyChanged( () => IsDuplicateRevenueClassAndService );
            }
        }

        public int RevenueClassID
        {
            get { return RevenueClass == null ? 0 : RevenueClass.RevenueClassID; }
        }

        /// <summary>
        /// Gets or sets the productcode.
        /// </summary>
        /// <value>The productcode.</value>
        [NordabexRequired( "product code" )]
        public string ProductCode
        {
            get { return Model.ProductCode; }
            set 
            {
                if ( Model.ProductCode == value ) return;

                Model.ProductCode = value;

                OnPropertyChanged( () => ProductCode );
                // DisplayName is taken from ProductCode, so it is announced again here.
                OnPropertyChanged( () => DisplayName );
            }
        }

        #region IDisplayName members

        public string DisplayName
        {
            get { return ProductCode; }
        }

        #endregion IDisplayName members

        public IEnumerable<KeyValuePair<int, int>> UsedRevenueClassIDsAndServiceIDs
        {
            get { return _UsedRevenueClassIDsAndServiceIDs; }
            set 
            {
                if ( _UsedRevenueClassIDsAndServiceIDs == value ) return;

                _UsedRevenueClassIDsAndServiceIDs = value;

                OnPropertyChanged( () => UsedRevenueClassIDsAndServiceIDs );
                OnPropertyChanged( () => IsDuplicateRevenueClassAndService );
                // RevenueClass and Service carry the duplicate attribute, so announcing them again
                // re-runs their validation against the new list.
                OnPropertyChanged( () => RevenueClass );
                OnPropertyChanged( () => Service );

            }
        }
        private IEnumerable<KeyValuePair<int, int>> _UsedRevenueClassIDsAndServiceIDs;

        public bool IsDuplicateRevenueClassAndService
        {
            get 
            {
                if ( UsedRevenueClassIDsAndServiceIDs == null || !UsedRevenueClassIDsAndServiceIDs.Any() ) return false;
                int RevenueClassID = this.RevenueClassID;
                int ServiceID = this.ServiceID;
                // A revenue class or service that has not been chosen is never counted as a
                // duplicate.
                if ( RevenueClassID <= 0 || ServiceID <= 0 ) return false;

                // Keys are revenue class IDs and values are service IDs. For example, with pairs
                // (3, 7) and (4, 7), revenue class 3 with service 7 gives true, while revenue
                // class 5 with service 7 gives false. The list is matched as given, so a pair
                // equal to this item's own counts as a duplicate.
                return
                    UsedRevenueClassIDsAndServiceIDs
                    .Where( o => o.Key == RevenueClassID && o.Value == ServiceID )
                    .Any();
            }
        }


        public ExternalTaxProductCodeViewModel( ExternalTaxProductCode ExternalTaxProductCode )
            : base( ExternalTaxProductCode )
        {
            // Missing related objects are replaced with empty ones, so the wrapping view models
            // and later setters always have a model to point at.
            if ( Model.RevenueClass == null ) Model.RevenueClass = new RevenueClass();
            if ( Model.Service == null ) Model.Service = new Service();

            // The fields are set directly, so construction raises no property-changed
            // notifications.
            _RevenueClass = new RevenueClassViewModel( Model.RevenueClass );
            _Service = new ServiceViewModel( Model.Service );
        }
    }
}
