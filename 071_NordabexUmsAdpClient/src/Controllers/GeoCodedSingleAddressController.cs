/*
 * Lets the user choose one corrected candidate for a single address. Initialize places the wrapper
 * given to the constructor into a one-item view model, so Initialize must run before PersistCore.
 * Persisting checks CanSave and then exposes the chosen candidate's Address as SelectedAddress.
 */
using System.Linq;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using Nordabex.Ums.Adp.Client.ViewModels;

namespace Nordabex.Ums.Adp.Client.Controllers
{
    public class GeoCodedSingleAddressController : UmsPersistController<GeoCodedAddressCollectionWrapperViewModel>
    {
        private GeoCodedAddressWrapper _wrapper;

        public GeoCodedSingleAddressController(GeoCodedAddressWrapper wrapper,IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
            _wrapper = wrapper;
        }
        protected override bool PersistCore()
        {
            // CanSave is not overridden here, so a failed base check stops the save without asking
            // the user.
            if (!CanSave)
                return false;
            // Takes the Model of the first selected candidate of the first wrapped address. When
            // nothing is selected this yields null, yet the method still returns true.
            SelectedAddress = ViewModel.WrappedAddresses.Select(p => p.CorrectedAddresses.Where(q => q.IsSelected).Select(q => q.Model).FirstOrDefault()).FirstOrDefault();
            return true;
        }
        /// <summary>
        /// Nothing to reload: the view model already holds what was saved.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }
        public override bool Initialize()
        {
            // The single wrapper becomes a one-item collection, so the same view model type as the
            // list case can be used.
            ViewModel = new GeoCodedAddressCollectionWrapperViewModel(new GeoCodedAddressCollectionWrapper { WrappedAddresses = new ModelCollection<GeoCodedAddressWrapper>{_wrapper} });
            View.DataContext = this;

            if (View.Presenter != null)
            {
                View.Presenter.Text = "Determine Geo code";
            }
            return true;
        }
        /// <summary>
        /// Null until PersistCore succeeds, and also null when no candidate was selected.
        /// </summary>
        internal Address SelectedAddress { get; private set; }
    }
}
