/*
 * Opens the mass-add form as an MDI child: Show hands a new controller and the activity to
 * CUSIMDI.ShowFormEx, and CreateInstance builds the form only when GetPermittedTypes returns at
 * least one type. On missing permission or any exception, CreateInstance shows an error box owned
 * by CUSIMDI and returns null instead of a form.
 */
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Forms;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.AccessManager;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controllers;

public partial class MassAddDocumentsNotesContactsController : IFormInstanceController<MassAddDocumentsNotesContactsForm>
{
    public string? CustomName => MassAddDocumentsNotesContactsResources.Title;

    public static void Show(UMSActivity activityId)
    {
        CUSIMDI.ShowFormEx<MassAddDocumentsNotesContactsForm>(new MassAddDocumentsNotesContactsController(),
            activityId);
    }

    public MassAddDocumentsNotesContactsForm? CreateInstance()
    {
        try
        {
            // The permitted types are fetched once and feed both the empty check and the view
            // model.
            var allowedTypes = GetPermittedTypes();
            if (!allowedTypes.Any())
            {
                MessageBox.Show(CUSIMDI, MassAddDocumentsNotesContactsResources.UserDoesNotHavePermissions,
                    MassAddDocumentsNotesContactsResources.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning null means no form is created.
                return null;
            }
            var form = new MassAddDocumentsNotesContactsForm();
            // The view model gets the form and the same permitted list, so it sees only types the
            // user may add.
            form.ViewModel = new MassAddFormViewModel(form, allowedTypes);
            return form;
        }
        catch (Exception ex)
        {
            // The exception is published before the user sees only the generic message.
            Publisher.Publish(ex);
            MessageBox.Show(CUSIMDI, MassAddDocumentsNotesContactsResources.GeneralError,
                MassAddDocumentsNotesContactsResources.Title,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;
        }
    }
}
