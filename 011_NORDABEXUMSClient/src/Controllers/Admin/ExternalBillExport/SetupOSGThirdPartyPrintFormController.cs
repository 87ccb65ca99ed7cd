/*
 * Builds the OSG third-party print setup window for the MDI parent: a WPF view hosted in an
 * element-host form, with a SetupOSGThirdPartyPrintController as its data context. Show hands this
 * factory to the MDI parent's ShowFormEx; CreateInstance wires view, host and controller, sets the
 * form's appearance, then initializes the controller. If initialization fails, an error box is
 * shown and null is returned instead of a form.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin.ExternalBillExport;
using NORDABEX.UMS.Client.Views;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport;
using NORDABEX.UMS.Shared.Models.Billing.ExternalBillExport.OSG;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Controllers.Admin.ExternalBillExport
{
    public class SetupOSGThirdPartyPrintFormController : IFormInstanceController<NordabexBaseElementHostForm>
    {
        #region IFormInstanceController<NordabexBaseElementHostForm> Members

        public string CustomName
        {
            get { return ResourceHolder.GetString("mnuSetupOSGThirdPartyPrint"); }
        }


        public static void Show()
        {
            AccessManager.CUSIMDI.ShowFormEx(new SetupOSGThirdPartyPrintFormController(), ShowWindowStyle.SINGLETON_ACTIVATE);
        }


        public NordabexBaseElementHostForm CreateInstance()
        {
            var SetupOSGThirdPartyPrintView = new SetupOSGThirdPartyPrintView();

            var ElementHostForm = new NordabexBaseElementHostForm(SetupOSGThirdPartyPrintView);

            var SetupOSGThirdPartyPrintFormController = new SetupOSGThirdPartyPrintController(ElementHostForm);

            // The view's data context and presenter are set before Initialize, since initializing
            // loads the configuration and resizes this host form.
            SetupOSGThirdPartyPrintView.DataContext = SetupOSGThirdPartyPrintFormController;
            SetupOSGThirdPartyPrintView.Presenter = ElementHostForm;
            
            // Layout is suspended so the form property changes are applied together on
            // ResumeLayout.
            ElementHostForm.SuspendLayout();
            
            ElementHostForm.BackgroundImageLayout = ImageLayout.None;
            ElementHostForm.FormBorderStyle = FormBorderStyle.Sizable;
            ElementHostForm.Name = "SetupOSGThirdPartyPrintViewHost";
            ElementHostForm.ShowIcon = false;
            ElementHostForm.Text = ResourceHolder.GetString("SetupOSGThirdPartyPrint.Form.Title");
            
            ElementHostForm.ResumeLayout(false);

            // Initialize returns the refresh result, and RefreshCore returns false when loading
            // the configuration throws, so a failed load ends here with an error message owned by
            // the MDI parent.
            if (!SetupOSGThirdPartyPrintFormController.Initialize())
            {
                MessageBox.Show(AccessManager.CUSIMDI,
                    ResourceHolder.GetMessage("SetupOSGThirdPartyPrint.FailedToLaunchConfig"),
                    ResourceHolder.GetString("SetupOSGThirdPartyPrint.Form.Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return null;
            }

            return ElementHostForm;
        }

        #endregion
    }

}
