/*
 * Lets the user pick, for each address in a list, one corrected candidate whose geocode is then
 * applied to that address. The constructor wraps the supplied list in the view model, and
 * Initialize binds the view to the controller. On persist, each address with a selected candidate
 * receives that candidate's geocode and is gathered into SelectedAddress. CanSave lets the user
 * confirm a save when the base check fails.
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
    public class GeoCodedMultiAddressController : UmsPersistController<GeoCodedAddressCollectionWrapperViewModel>
    {
        public GeoCodedMultiAddressController(ModelCollection<GeoCodedAddressWrapper> list, IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
            // The view model is built in the constructor, so it already exists before Initialize
            // or PersistCore run.
            ViewModel = new GeoCodedAddressCollectionWrapperViewModel(new GeoCodedAddressCollectionWrapper {WrappedAddresses = list});
        }
        protected override bool PersistCore()
        {
            // Addresses with no selected candidate are left out. Each remaining address gets the
            // geocode of its first selected candidate written onto its Model, and its Wrapper is
            // collected. For example, with three addresses where only the second has nothing
            // selected, SelectedAddress holds the first and third. The write sits inside Select,
            // so it runs only as the sequence is enumerated.
            SelectedAddress = new ModelCollection<GeoCodedAddressWrapper>(ViewModel.WrappedAddresses.Where(p => p.CorrectedAddresses.Where(q => q.IsSelected).FirstOrDefault() != null).Select(p =>
                                                                                                                                                                         {
                                                                                                                                                                         p.Model.GeoCode = p.CorrectedAddresses.Where(q => q.IsSelected).First().Model.GeoCode;
                                                                                                                                                                         return p.Wrapper;
                                                                                                                                                                         }));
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
            // The view binds to the controller itself, not directly to the view model.
            View.DataContext = this;

            if (View.Presenter != null)
            {
                View.Presenter.Text = "Determine Geo code";
            }
            return true;
        }
        /// <summary>
        /// When the base check fails, the user may still choose to continue. Answering yes lets
        /// saving proceed, and PersistCore then drops any address that has no selection. Without a
        /// message service, the base result stands.
        /// </summary>
        public override bool CanSave
       {
            get
            {
                var canSave = base.CanSave;

                if (!canSave && MessageService != null)
                {
                    canSave = MessageService.AskYesNoQuestion("There are addresses that does not have geocode selected. Proceeding without selction will result in those addresses not being saved. Do you want to continue?");
                }
                return canSave;
            }
        }
        /// <summary>
        /// Set only by PersistCore, so it stays null until a save has run.
        /// </summary>
        internal ModelCollection<GeoCodedAddressWrapper> SelectedAddress { get; private set; }
    }
}
