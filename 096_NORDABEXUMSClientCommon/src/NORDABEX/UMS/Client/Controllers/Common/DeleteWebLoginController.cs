/*
 * Lists the locations linked to one user's web login so that those links can be removed. Refresh
 * asks the server for the location associations of the stored user id, turns each table row into a
 * row view model and replaces the whole ViewModel with them. Delete removes the association of the
 * selected row on the server and then reloads the list. Add and edit have no action here. Because
 * the constructor is private, Show is how a caller opens the list.
 */
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Controllers.Common
{
    class DeleteWebLoginController : UmsCodeSetupControllerBase<DeleteWebLoginViewModel>
    {
        /// <summary>
        /// The user id passed to Show is kept here and used by every Refresh query.
        /// </summary>
        int _UserIdNo = 0;
        public DataTable _Locations = null;

        #region Controller
        private DeleteWebLoginController(int UserIdNo, IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
            _UserIdNo = UserIdNo;
        }

        #endregion

        #region Properties

        protected override UMSActivity Activity
        {
            get { return UMSActivity.Company; }
        }

        #endregion

        #region MethodsDE

        #region Overrides

        /// <summary>
        /// Delete and edit are both enabled only while a row is selected, on top of the base rules.
        /// </summary>
        protected override bool CanDeleteCore()
        {
            return base.CanDeleteCore() && ViewModel.SelectedItem != null;
        }


        protected override bool CanAddCore()
        {
            return base.CanAddCore();
           
        }

        
        protected override bool CanEditCore()
        {
            return base.CanEditCore() && ViewModel.SelectedItem != null;
        }
        
        /// <summary>
        /// This list only removes links; a link is made where the web login is set up.
        /// </summary>
        protected override void DoAddCore()
        {
        }

        protected override void DoEditCore()
        {
        }

        protected override void DoDeleteCore()
        {
            TryExecute(() => 
            {
                // UserAccountID holds the text taken from the data row, so it is converted back to
                // an int for the server call.
                WcfFactoryController.Invoke<ICommonUtils>(c=>c.DeleteUserAccountLocationAssociation(System.Convert.ToInt32(ViewModel.SelectedItem.UserAccountID)));
            
            });
            
            // The list is reloaded as a separate step after the delete, so the removed link no
            // longer shows.
            TryExecute(() => Refresh());
        }
        public override bool Refresh()
        {           
            var dtbl = TryExecute(() => { return WcfFactoryController.Invoke<ICommonUtils, DataTable>(c => c.ListLocationByCustomerAssociation(_UserIdNo)); });           
            // The ViewModel is replaced by a new instance each time, so any earlier selection is
            // dropped, and Refresh reports true whatever the query returned.
            ViewModel = new DeleteWebLoginViewModel(ConvertToCollection(dtbl));
            return true;
        }

        public override bool Initialize()
        {
            // The view is bound and its title set only when Refresh returns true.
            return TryExecute(() =>
            {
                if (Refresh())
                {
                    View.DataContext = this;
                    View.Presenter.Text = ResourceHolder.GetString("Locations");
                    return true;
                }
                return false;
            });
        }

        #endregion
        /// <summary>
        /// Each row gives one view model built from the StreetNo, StreetName, LocationNo and
        /// UserAccountID columns as text. An empty table gives an empty collection, and a DBNull
        /// value becomes an empty string through ToString.
        /// </summary>
        private DeepObservableCollection<LocationByAssociationViewModel> ConvertToCollection(DataTable DTB)
        {
            DeepObservableCollection<LocationByAssociationViewModel> coleccion = new DeepObservableCollection<LocationByAssociationViewModel>();

            foreach (DataRow Datarow in DTB.Rows)
            {
                LocationByAssociationViewModel l = new LocationByAssociationViewModel(Datarow["StreetNo"].ToString()
                                                                                    , Datarow["StreetName"].ToString()
                                                                                    , Datarow["LocationNo"].ToString()
                                                                                    , Datarow["UserAccountID"].ToString());
                coleccion.Add(l);
            }
            return coleccion;
        }

        /// NON MVVM CALLS, NOT MODEL RELATED.
        public static void Show(int ID, IWin32Window owner)
        {
            // The using block disposes the dialog once ShowDialog returns.
            using (var dialog = new DeleteWebLoginHost())
            {
                var messageSvc = new UmsMessageService(dialog);
                // Messages are shown over the dialog, while the error service gets the owner only
                // when it is a Form and null otherwise.
                var errorSvc = new UmsErrorService(owner as Form);
                var controller = new DeleteWebLoginController(ID, dialog.View, messageSvc, errorSvc);
                controller.Initialize();
                // The Initialize result is not checked, and the DataContext is set here as well,
                // so the dialog is bound even when Initialize returned false.
                dialog.View.DataContext = controller;
                dialog.ShowDialog();
            }
        }
        
        #endregion
    }
}
