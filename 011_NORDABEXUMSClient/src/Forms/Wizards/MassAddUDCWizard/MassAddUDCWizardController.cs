/*
 * Opens the mass-add UDC wizard through the MDI shell. Show passes a new controller to the MDI
 * window. The interface method CreateInstance builds the wizard view model with the company and
 * user IDs and three page models in a fixed order, sets it on a new form, and hooks FormClosed so
 * that the form is disposed once it closes. An error during building is shown in a message box,
 * and null is returned instead of a form.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Wizards.MassAddUDCWizard;

namespace NORDABEX.UMS.Client.Forms.Wizards.MassAddUDCWizard
{
	public class MassAddUDCWizardController : FWK.UI.Controllers.IFormInstanceController<MassAddUDCWizardForm>
	{

		public static void Show(UMSActivity FormActivityID)
		{
			ICUSIMDI MDI = AccessManager.CUSIMDI;
			// Nothing is shown when no MDI window is available.
			if (MDI == null) return;
			MDI.ShowFormEx(new MassAddUDCWizardController(), FormActivityID);
		}

		/// <summary>
		/// Creator 
		/// </summary>
		public static MassAddUDCWizardForm Create()
		{
			try
			{
				var wizardModel = new MassAddUDCWizardFormViewModel();
				wizardModel.CompanyID = AccessManager.CompanyID;
				wizardModel.UserID = AccessManager.UserIDNo;

				// The order of these adds sets the page order in PageModels: limit options, then
				// review, then results.
				wizardModel.PageModels.Add(new MassAddUDCWizardLimitOptionsPageViewModel());
				wizardModel.PageModels.Add(new MassAddUDCWizardReviewPageViewModel());
				wizardModel.PageModels.Add(new MassAddUDCWizardResultsPageViewModel());

				var Form = new MassAddUDCWizardForm();
				// Hooked before the form is returned, so each form built here disposes itself once
				// closed.
				Form.FormClosed += Form_Closed;
				Form.ViewModel = wizardModel;
				return Form;
			}
			catch (FacadeException ex)
			{
				// Facade errors get their own message text; the general catch below passes
				// ErrorType.Other instead.
				MessageBox.Show(AccessManager.CUSIMDI, UMS.Client.Common.CustomMessage.Get(ex), ResourceHolder.GetString("MassAddUDCWizard_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(AccessManager.CUSIMDI, UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Other), ResourceHolder.GetString("MassAddUDCWizard_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Reached only after an error message was shown.
			return null;
		}

		private static void Form_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			MassAddUDCWizardForm source = sender as MassAddUDCWizardForm;
			// Ignores senders that are not this wizard form.
			if (source == null) return;

			try
			{
				// Detaches the handler and then disposes the form; any exception from either step
				// is swallowed.
				source.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(Form_Closed);
				source.Dispose();
			}
			catch { }
		}

		public string CustomName { get { return null; }}

        #region "Constructor"
        /// <summary>
        /// Private, so controllers come only from Show.
        /// </summary>
        private MassAddUDCWizardController()
        {
        }
        #endregion

        #region "Interface Implementation"

        public MassAddUDCWizardForm CreateInstance()
        {
            return (Create());
        }
        #endregion
    }
}
