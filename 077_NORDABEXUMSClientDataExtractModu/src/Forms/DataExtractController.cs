/*
 * Opens the data extract wizard inside the MDI parent and builds it on demand. Show passes a new
 * controller to ShowFormEx, and CreateInstance builds the form. That build gives a view model the
 * current company and user, adds four page models and attaches the view model to a new
 * DataExtractForm. Form_Closed then unhooks itself and, for user closes, disposes both form and
 * view model.
 */
using System;
using NORDABEX.UMS.Client.DataExtractModule.ViewModels;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.ExceptionManager;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.DataExtractModule.Forms
{
    public class DataExtractController : IFormInstanceController<DataExtractForm>
    {
        public static void Show(UMSActivity FormActivityID)
        {
            ICUSIMDI objMDIParent = AccessManager.CUSIMDI;

            // Without an MDI parent there is nowhere to host the form, so the call returns without
            // doing anything.
            if (objMDIParent == null)
                return;

            objMDIParent.ShowFormEx<DataExtractForm>(new DataExtractController(), FormActivityID);
        }

        private static DataExtractForm Create()
        {
            try
            {
                var formViewModel = new DataExtractFormViewModel
                {
                  CompanyID = AccessManager.CompanyID,
                  UserID = AccessManager.UserIDNo
                };

                // Each page model type added here needs a matching entry in
                // DataExtractForm.RegisterPageControlTypesCore to get a page control.
                formViewModel.PageModels.Add(new DataExtractLimitOptionsPageViewModel());
                formViewModel.PageModels.Add(new DataExtractOptionsPageViewModel());
                formViewModel.PageModels.Add(new DataExtractFieldSelectionPageViewModel());
                formViewModel.PageModels.Add(new DataExtractProcessPageViewModel());

                var formControl = new DataExtractForm();
                formControl.FormClosed += Form_Closed;
                formControl.ViewModel = formViewModel;
                return formControl;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(fex), "Data Extract Controller", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), "Data Extract Controller", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached only after an error message has been shown, so CreateInstance then returns
            // null to its caller.
            return null;
        }

        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            var formControl = sender as DataExtractForm;

            if (formControl == null)
                throw new ArgumentException("Type mismatch", "sender");

            try
            {
                // Unsubscribing first releases the static handler's reference to the form before
                // it is disposed.
                formControl.FormClosed -= Form_Closed;

                // Only user-initiated closes dispose anything. For any other close reason, the
                // form and its view model are left alive.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // The view model is read before the form is disposed and is disposed after it.
                    var viewModel = formControl.ViewModel;

                    formControl.Dispose();

                    if (viewModel != null)
                        viewModel.Dispose();
                }
            }
            catch
            { }
        }

        #region IFormInstanceController<DataExtractForm> Members

        public string CustomName { get { return null; } }

        /// <summary>
        /// With a private constructor, instances come only from Show.
        /// </summary>
        private DataExtractController()
        {
        }

        public DataExtractForm CreateInstance()
        {
            return Create();
        }

        #endregion
    }
}
