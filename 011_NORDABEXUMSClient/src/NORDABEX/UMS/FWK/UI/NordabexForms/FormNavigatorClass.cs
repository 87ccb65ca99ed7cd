#region USINGS
using System.Windows.Forms;
using System.Timers;
using System.Drawing.Printing;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Presentation.Common;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#endregion

namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    /// <summary>
    /// Opens child dialogs modally. Both overloads block the caller until the child closes and
    /// return the child's dialog result.
    /// </summary>
    public class FormNavigatorClass
    {

        /// <summary>
        /// This method is used to show the child form as a dialog box
        /// </summary>
        public DialogResult ShowChildForm(NordabexForm frmchild)
        {
            // Centring on the parent only takes effect because ShowDialog is called after this is
            // set; setting it once the dialog is open has no effect.
            frmchild.StartPosition = FormStartPosition.CenterParent;
            return frmchild.ShowDialog();
        }

        /// <summary>
        /// Open new form
        /// </summary>
        /// <param name="frmchild">frmchild should not be null and InsufficientData should be true</param>
        /// <param name="frmParent">frmParent should not be null</param>
        public DialogResult ShowChildForm(NordabexForm frmchild, NordabexForm frmParent)
        {
            // All three conditions must hold. A null form or a child whose InsufficientData is
            // false is never shown, and the caller gets Cancel as if the user had dismissed it.
            if (frmchild != null && frmParent != null && frmchild.InsufficientData)
            {
                frmchild.StartPosition = FormStartPosition.CenterParent;
                // The child takes over the parent's FormID, so anything keyed on FormID inside the
                // child acts under the parent's id, not its own.
                frmchild.FormID = frmParent.FormID;
                // Passing the parent as owner keeps the dialog above it and gives CenterParent a
                // form to centre on.
                return frmchild.ShowDialog(frmParent);
            }

            // Callers cannot tell a skipped dialog from a user cancel. Both return Cancel.
            return DialogResult.Cancel;
        }
    }
}
