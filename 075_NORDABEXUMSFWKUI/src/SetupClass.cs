/*
 * Holds static helpers for forms: one switches on a form's OK/Cancel group once an edit is
 * reported, the other copies a control's ErrorProvider text to the MDI status bar.
 * FormControlsStateChange marks the owning NordabexForm as changed and enables OK in the matching
 * button groups it finds among the form's controls and their children. SetMessage first climbs out
 * of nested UserControls so the error is looked up on the outermost one, then writes the found
 * text, or an empty string, to the status bar.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.FWK.UI
{
    public class SetupClass
    {
        #region "Class Variables"

        /// <summary>
        /// Resource key passed to ResourceHolder.GetString for the Cancel button's text.
        /// </summary>
        public const string CANCEL_BTN_TAG = "NordabexCancelBtn";

        #endregion

        #region "METHODS"

        public static void FormControlsStateChange(object sender, EventArgs e, Control ctl)
        {
            // Controls on a form that is not a NordabexForm, or not yet on any form, leave
            // everything unchanged.
            NordabexForm selectedForm = ctl.FindForm() as NordabexForm;
            if (selectedForm != null)
            {
                selectedForm.blnTextChanged = true;
                foreach (Control c in selectedForm.Controls)
                {

                    // Only an exact NordabexOKCancelBtnGrp type matches here, not a subclass, and
                    // the search goes just one level of nested controls deep.
                    if (c.GetType() == typeof(NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp))
                    {
                        {
                            var withBlock = (NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp)c;
                            // Work happens only while OK is disabled, so later edits on the same
                            // form change nothing further.
                            if (!withBlock.OKBtnEnabled)
                            {
                                withBlock.EnableOKButton();
                                withBlock.CancelBtnText = ResourceHolder.GetString(CANCEL_BTN_TAG);
                                withBlock.CancelBtnEnabled = false;
                                // Cancel ends enabled, and its button is then marked for repaint
                                // with the new text.
                                withBlock.CancelBtnEnabled = true;
                                withBlock.NordabexCancelBtn.Invalidate(withBlock.NordabexCancelBtn.Bounds);
                            }
                        }
                    }
                    else if (c.Controls.Count > 0)
                    {
                        foreach (Control c1 in c.Controls)
                        {
                            if (c1.GetType() == typeof(NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp))
                            {
                                {
                                    var withBlock = (NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp)c1;
                                    if (!withBlock.OKBtnEnabled)
                                    {
                                        withBlock.EnableOKButton();
                                        withBlock.CancelBtnText = ResourceHolder.GetString(CANCEL_BTN_TAG);
                                        withBlock.CancelBtnEnabled = false;
                                        withBlock.CancelBtnEnabled = true;
                                        withBlock.NordabexCancelBtn.Invalidate(withBlock.NordabexCancelBtn.Bounds);
                                    }
                                }
                            }                          
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loops through our controls and sets the message off the ErrorProvider.
        /// </summary>
        /// <remarks>Can be used by all user controls as well as embedded user controls.</remarks>
        public static void SetMessage(object sender, bool displayMessage)
        {
            Control inControl = GetParentControl((Control)sender);
            System.Windows.Forms.Form theForm = inControl.FindForm();
            string useText = "";

            if (theForm != null)
            {
                // Only MDI children and modal forms update the status bar; other forms are
                // ignored.
                if ((theForm.IsMdiChild) || (theForm.Modal))
                {
                    // Try and see if we are displaying the error or if we need to cleanit up
                    if (displayMessage)
                    {
                        // GetFields() returns public fields only, and the first one whose type
                        // derives directly from ErrorProvider is used; a field declared exactly as
                        // ErrorProvider does not match.
                        foreach (System.Reflection.FieldInfo field in theForm.GetType().GetFields())
                        {
                            if (typeof(System.Windows.Forms.ErrorProvider).Equals(field.FieldType.BaseType))
                            {
                                useText = ((System.Windows.Forms.ErrorProvider)field.GetValue(theForm)).GetError(inControl);
                                break;
                            }
                        }
                    }

                    // With no MDI parent there is no status bar to write to.
                    ICUSIMDI ParentMdiForm = AccessManager.CUSIMDI;
                    if (ParentMdiForm == null)
                    {
                        return;
                    }
                    // useText stays empty unless displayMessage was set and an error was found, so
                    // this call also clears the message.
                    ParentMdiForm.StatusBarMessage = useText;
                }
            }

        }

        /// <summary>
        /// Recurses while the parent's direct base type is UserControl. Example: a TextBox inside a
        /// UserControl subclass placed on a form returns that UserControl; a control placed
        /// directly on a form returns itself.
        /// </summary>
        private static Control GetParentControl(Control inControl)
        {
            if ((!(inControl == null)) && !(inControl.Parent == null))
            {
                if ((inControl.Parent.GetType().BaseType.Equals(typeof(UserControl))))
                {
                    inControl = GetParentControl(inControl.Parent);
                }
            }
            return inControl;
        }

        #endregion
    }
}
