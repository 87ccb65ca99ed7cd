/*
 * Shows a modal dialog that collects Cartegraph credentials and hands the resulting view model
 * back to the caller. GetCredentials builds the window, wires a new controller to the window's
 * view, and calls Initialize, which creates a fresh view model and binds the view to the
 * controller. Only if that succeeds is the dialog shown, and its result is stored in Continue.
 * Persisting and refreshing have no work to do and report success.
 */
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Cartegraph.Client.ViewModels;
using NORDABEX.UMS.FWK.UI.Views;
using Nordabex.Ums.Cartegraph.Client.Views;
using System.Windows.Forms;

namespace NORDABEX.UMS.Cartegraph.Client.Controllers
{
    public class CartegraphAuthenticateController : UmsPersistController<CartegraphAuthenticateViewModel>
    {
        public CartegraphAuthenticateController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {

        }
        public override bool Initialize()
        {
            return TryExecute(() =>
            {

                ViewModel = new CartegraphAuthenticateViewModel();

                //Declares our data is to come from this controller
                View.DataContext = this;
                View.Presenter.Text = "Input Cartegraph Credentials";
                return true;

            });
        }

        //So someone can call the controller.
        public static CartegraphAuthenticateViewModel GetCredentials(IWin32Window owner)
        {
            CartegraphAuthenticateWindow authenticateWindow = new CartegraphAuthenticateWindow();
            authenticateWindow.OwnerForm = owner;

            using (CartegraphAuthenticateWindow window = authenticateWindow)
            {

                CartegraphAuthenticateController controller =
                    new CartegraphAuthenticateController(window.View, new UmsMessageService(window), new UmsErrorService(null));
                if (controller.Initialize())
                {
                    // ShowDialog returns a nullable bool, and GetValueOrDefault turns a null
                    // result into false, so a dialog closed without an accept result leaves
                    // Continue false.
                    controller.ViewModel.Continue = window.ShowDialog().GetValueOrDefault();
                }
                // The view model is returned even when Initialize fails; in that case this method
                // never sets Continue.
                return controller.ViewModel;
            }
        }
        protected override bool PersistCore()
        {
            return true;
        }

        protected override bool RefreshCore()
        {
            return true;
        }
    }
}
