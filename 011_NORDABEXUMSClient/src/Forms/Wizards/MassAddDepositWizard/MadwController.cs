/*
 * Opens the mass add deposit wizard through the MDI shell. Show passes a new controller under the
 * fixed CL_MASS_ADD_DEPOSITS activity, and the shell's CreateInstance call builds the form and its
 * four-page view model.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Wizards.MassAddDepositWizard;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Wizards.MassAddDepositWizard
{
    public class MadwController : IFormInstanceController<MadwForm>
    {
        public static void Show()
        {
            ICUSIMDI Mdi = AccessManager.CUSIMDI;
            if (Mdi == null) return;
            Mdi.ShowFormEx(new MadwController(), UMSActivity.CL_MASS_ADD_DEPOSITS);
        }

        public static MadwForm Create()
        {
            try
            {
                var Form = new MadwForm();
                var ViewModel = new MadwViewModel();
                Form.ViewModel = ViewModel;
                // The form and view model refer to each other: the form gets the view model, and
                // the view model gets the form as its Owner, before any page models are added.
                ViewModel.Owner = Form;


                // Four page models are added in a fixed order (deposit info, limit options,
                // preview, review), and each has a matching entry in
                // MadwForm.RegisterPageControlTypesCore.
                ViewModel.PageModels.Add(new MadwDepositInfoPageViewModel());
                ViewModel.PageModels.Add(new MadwLimitOptionsPageViewModel());
                ViewModel.PageModels.Add(new MadwPreviewPageViewModel());
                ViewModel.PageModels.Add(new MadwReviewPageViewModel());

                return Form;
            }
            catch (FacadeException ex)
            {
                // Errors are shown in a message box titled from the MassAddDepositWizard_Title
                // resource, and Create then returns null.
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex),
                    ResourceHolder.GetString("MassAddDepositWizard_Title"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.Form),
                    ResourceHolder.GetString("MassAddDepositWizard_Title"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return null;
        }

        /// <summary>
        /// These are explicit interface members, so CustomName and CreateInstance can be reached
        /// only through IFormInstanceController&lt;MadwForm&gt;. The name is a fixed English string
        /// rather than a resource.
        /// </summary>
        string IFormInstanceController<MadwForm>.CustomName
        {
            get { return "Mass Add Deposit Wizard"; }
        }

        MadwForm IFormInstanceController<MadwForm>.CreateInstance()
        {
            return Create();
        }
    }
}
