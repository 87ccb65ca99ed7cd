/*
 * Dialog that shows which variances are associated with one community and saves that selection.
 * Show builds the window and controller and calls Initialize. Initialize loads the community's
 * variances for the current company, then binds the view and sets the title. If loading fails, the
 * dialog is never shown. On save, a Community carrying only the associated variances and the
 * loaded RowVersion is sent through PersistCommunityVariance.
 */
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Communities;
using NORDABEX.UMS.Client.Common.Windows.Communities;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Communities;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Common.Controllers.Communities
{
    public class CommunityVarianceController : UmsPersistController<CommunityViewModel>
    {
        /// <summary>
        /// Used both to load the variances and, as PropertyID, to save them.
        /// </summary>
        private int CommunityID { get; set; }

        public CommunityVarianceController(IUmsView uView, 
                                           IUmsMessageService uMsgSvc, 
                                           IUmsErrorService uErrSvc,
                                           int communityID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            CommunityID = communityID;
        }

        public override bool Initialize()
        {
            // DataContext and title are set only after a successful load.
            if (Refresh())
            {
                View.DataContext = this;
                View.Presenter.Text = ResourceHolder.GetString("TitleCommunityVariances");
                return true;
            }

            return false;
        }

        protected override bool PersistCore()
        {
            return this.TryExecute(() =>
            {
                // Only variances marked IsAssociated are sent, so unticked ones are absent from
                // the saved model.
                var model = new Community
                {
                    PropertyID = CommunityID,

                    Variances = ViewModel.Variances
                        .Where(x => x.IsAssociated)
                        .Select(x => x.Model)
                        .ToModelCollection(),

                    RowVersion = ViewModel.Model.RowVersion
                };

                WcfFactoryController.Invoke<IProperty>(p => p.PersistCommunityVariance(model, AccessManager.User));

                return true;
            });
        }

        protected override bool RefreshCore()
        {
            return this.TryExecute(() =>
            {
                // Loads for the logged-in company and this community, then replaces ViewModel
                // entirely.
                var model = WcfFactoryController.Invoke<IProperty, Community>(p => p.ListCommunityVariances(AccessManager.CompanyID, CommunityID));

                ViewModel = new CommunityViewModel(model);

                return true;
            });
        }

        public static bool Show(int communityID, IWin32Window owner)
        {
            var tmpView = new CommunityVarianceWindow();

            tmpView.OwnerForm = owner;

            var controller = new CommunityVarianceController(tmpView.View, new UmsMessageService(tmpView.OwnerForm), new UmsErrorService(), communityID);

            if (!controller.Initialize())
            {
                return false;
            }

            // A null dialog result counts as false.
            return tmpView.ShowDialog().GetValueOrDefault();
        }
    }
}
