using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts;
using NORDABEX.UMS.FWK.UI;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controllers;

public partial class MassAddDocumentsNotesContactsController
{
    /// <summary>
    /// The kinds of item the user may add: each needs the right to add on the screen that adds
    /// it one account at a time (customer documents, customer notes, contacts).
    /// </summary>
    private static List<MassAddDocumentsNotesContactsType> GetPermittedTypes()
    {
        var permittedTypes = new List<MassAddDocumentsNotesContactsType>();

        if (AccessManager.GetPermission(UMSActivity.CustomerDocument) >= (int)AccessPermission.Add)
            permittedTypes.Add(MassAddDocumentsNotesContactsType.Documents);
        if (AccessManager.GetPermission(UMSActivity.CustomerNotes) >= (int)AccessPermission.Add)
            permittedTypes.Add(MassAddDocumentsNotesContactsType.Notes);
        if (AccessManager.GetPermission(UMSActivity.Contacts) >= (int)AccessPermission.Add)
            permittedTypes.Add(MassAddDocumentsNotesContactsType.Contacts);

        return permittedTypes;
    }
}
