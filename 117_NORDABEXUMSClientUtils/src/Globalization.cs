/*
 * Supplies the client's localized text from four resource tables in one shared resource assembly:
 * labels, client messages, server messages and validation patterns, loaded once when the class is
 * first used. Labels are looked up by key or by enum name, and messages by the enum's integer
 * value as text. GetCaptions walks a form's control tree, setting each control's text from the
 * label table keyed by its Tag or Name, with special handling for the cancel and edit buttons. It
 * then sets the form caption, choosing between two '^'-separated variants by the form's mode.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI;


namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// This Class is used in all the places where messages are displayed.
    /// It provides a central place to change the language code.
    /// This class is also capable of replacing the formatting characters in the messages.
    /// </summary>
    public class Globalization
    {
        /// <summary>
        /// All four managers are static and shared by every caller; they are assigned only in the
        /// static constructor.
        /// </summary>
        private static ResourceManager labelResource;
        private static ResourceManager messageResource;
        private static ResourceManager serverMessageResource;
        private static ResourceManager validationResource;

        public Globalization()
        {
        }

        /// <summary>
        /// Runs once before first use; if the resource assembly cannot be loaded, the type
        /// initializer fails and every later use of the class throws TypeInitializationException.
        /// </summary>
        static Globalization()
        {
            labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
            messageResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientMessages", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
            serverMessageResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ServerMessages", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
            validationResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ValidationPatterns", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }

        /// <summary>
        /// ResourceManager.GetString returns null for a key with no entry, so callers must handle
        /// null.
        /// </summary>
        public static string GetString(string key)
        {
            return labelResource.GetString(key);
        }

        /// <summary>
        /// Label keys are enum member names, e.g. a member named X reads entry "X".
        /// </summary>
        public static string GetString(Enumerations.ClientLabelName labelName)
        {
            return labelResource.GetString(labelName.ToString());
        }
        public static string GetMessage(string key)
        {
            return messageResource.GetString(key);
        }

        /// <summary>
        /// Message keys are the enum's numeric value, e.g. a member with value 12 reads entry "12",
        /// so renaming a member keeps its message but renumbering it changes the message.
        /// </summary>
        public static string GetMessage(Enumerations.ValidMethods enmValidMethods)
        {
            return GetMessage(((int)enmValidMethods).ToString());
        }

        public static string GetMessage(Enumerations.ClientExceptionName enmClientExceptionName)
        {
            return GetMessage(((int)enmClientExceptionName).ToString());
        }
        public static string GetMessage(Enumerations.ClientMessageName enmClientMessageName)
        {
            return GetMessage(((int)enmClientMessageName).ToString());
        }

        public static string GetServerMessage(string key)
        {
            return serverMessageResource.GetString(key);
        }

        public static string GetServerMessage(Enumerations.ServerExceptionName enmServerExceptionName)
        {
            return GetServerMessage(((int)enmServerExceptionName).ToString());
        }

        public static string GetValidationPatterns(string key)
        {
            return validationResource.GetString(key);
        }

        /// <summary>
        /// Reads all controls in the form and loads the captions     
        /// </summary>
        /// <param name="form">The interface.</param>
        public static void GetCaptions(Form form)
        {
            // Only direct children are passed here; GetControlCaptions recurses into nested
            // controls.
            foreach (Control control in form.Controls)
            {
                GetControlCaptions(control);
            }

            // The form caption is stored under the form's Name in the label table; no entry leaves
            // form.Text unchanged.
            string formText = GetString(form.Name);

            // get the caption text from the resources, assume that it is the same as the form name
            if (formText != null)
            {
                // A caption "A^B" holds two variants. A is used when FormMode reads "1", when no
                // FormMode is found, or when ELDATOProperty is null; B is used for any other
                // FormMode value. Text after a second '^' is ignored.
                string[] formTextValue = formText.Split(new char[] { '^' });

                if (formTextValue.Length < 2)
                {
                    form.Text = formText;
                }
                else
                {
                    System.Type t = form.GetType();
                    // Any form with a two-part caption must expose a ELDATOProperty; otherwise pinfo
                    // is null and GetValue throws.
                    System.Reflection.PropertyInfo pinfo = t.GetProperty("ELDATOProperty");
                    object[] parameters = new object[] { };

                    object DWCV = pinfo.GetValue(form, parameters);
                    if (DWCV != null)
                    {
                        System.Type ELDATOVtype = DWCV.GetType();
                        // FormMode is read from the ELDATOProperty object first, and from the form
                        // itself only when that object has no such property.
                        pinfo = ELDATOVtype.GetProperty("FormMode");

                        object FMV = null;
                        if (pinfo == null)
                        {
                            pinfo = t.GetProperty("FormMode");
                            if (pinfo != null)
                            {
                                FMV = pinfo.GetValue(form, parameters);
                            }
                        }
                        else
                        {
                            FMV = pinfo.GetValue(DWCV, parameters);
                        }

                        if (FMV != null)
                        {
                            // FormMode is compared by its trimmed string form, so only a value
                            // whose ToString is "1" selects the first variant; an enum value
                            // prints its name, not its number.
                            if (FMV.ToString().Trim().Equals("1"))
                            {
                                form.Text = formTextValue[0];
                            }
                            else
                            {
                                form.Text = formTextValue[1];
                            }
                        }
                        else
                        {
                            form.Text = formTextValue[0];
                        }
                    }
                    else
                    {
                        form.Text = formTextValue[0];
                    }
                }
            }
        }

        public static string GetFailedToLoadMessage(string failure, bool errorIsLogged = false)
        {
            // failure fills placeholder {0} of the MSG_FAILED_TO_LOAD template.
            var message = string.Format(GetMessage(Enumerations.ClientExceptionName.MSG_FAILED_TO_LOAD), failure);

            // When the error is logged, the see-logs message is appended after a single space.
            if (errorIsLogged)
            {
                message += " " + GetMessage(Enumerations.ClientExceptionName.MSG_SEE_ERROR_LOGS_FOR_DETAILS);
            }

            return message;
        }

        /// <summary>
        /// Depth-first: children get their captions and are repainted before their parent is
        /// handled.
        /// </summary>
        private static void GetControlCaptions(Control control)
        {
            foreach (Control ctrl in control.Controls)
            {
                GetControlCaptions(ctrl);
                ctrl.Refresh();
            }

            // A Tag, when set, replaces Name as the resource key, so several controls can share
            // one label entry.
            string ControlName = (control.Tag == null) ? control.Name : control.Tag.ToString();
            string ControlValue = "";

            // Cancel button: switched to the close caption when its form has an owner and a
            // PermissionID property, and the permission is View, or Modify with FormMode "2".
            if (control.Name.Equals("NordabexCancelBtn"))
            {
                NordabexForm cForm = ((NordabexForm)control.FindForm());

                if (cForm != null && cForm.Owner != null)
                {
                    Form owner = cForm.Owner;
                    System.Type t = cForm.GetType();
                    System.Reflection.PropertyInfo pinfo = t.GetProperty("PermissionID");
                    System.Reflection.PropertyInfo dPinfo = t.GetProperty("ELDATOProperty");

                    if (pinfo != null)
                    {
                        object tempValue = new object();
                        object FM = new object();
                        object[] parameters = new object[] { };

                        // PermissionID must be empty or hold integer text; anything else makes
                        // int.Parse below throw.
                        tempValue = pinfo.GetValue(cForm, parameters);
                        // Assumes every form with PermissionID also has ELDATOProperty, or dPinfo is
                        // null here.
                        object DO = dPinfo.GetValue(cForm, parameters);

                        // FormMode is read from the ELDATOProperty object, falling back to the
                        // form's own property; if ELDATOProperty is null, FM stays a plain object
                        // that never equals "2".
                        if (DO != null)
                        {
                            System.Reflection.PropertyInfo dpinfo = DO.GetType().GetProperty("FormMode");
                            if (dpinfo == null)
                            {
                                dpinfo = t.GetProperty("FormMode");
                                if (dpinfo != null)
                                {
                                    FM = dpinfo.GetValue(cForm, parameters);
                                }
                                else { FM = 0; }
                            }
                            else if (dpinfo != null)
                            {
                                FM = dpinfo.GetValue(DO, parameters);
                            }
                            else { FM = 0; }

                        }

                        if (tempValue != null && !tempValue.ToString().Equals(""))
                        {
                            // Example: PermissionID Modify with FM "2" uses the close caption;
                            // Modify with any other FM keeps the cancel caption.
                            if (int.Parse(tempValue.ToString()).Equals((int)FWK.UI.AccessPermission.View) || (int.Parse(tempValue.ToString()).Equals((int)FWK.UI.AccessPermission.Modify) && FM != null && FM.ToString().Equals("2")))
                            {
                                ControlValue = GetString("btnClose");
                                // Changing ControlName is what makes this stick: the else branch
                                // of the edit-button check below also runs for this control and
                                // reloads ControlValue from ControlName.
                                ControlName = "btnClose";
                            }
                            else
                            {
                                ControlValue = GetString(ControlName);
                            }
                        }
                        else
                        {
                            ControlValue = GetString(ControlName);
                        }
                    }
                }
            }

            // Edit button: FormMode is read from the form itself, not from ELDATOProperty, and the
            // view-button caption is shown when it equals Enumerations.FormMode.View.
            if (control.Name.Equals("NordabexEditBtn"))
            {
                NordabexForm cForm = ((NordabexForm)control.FindForm());

                if (cForm != null)
                {
                    System.Type t = cForm.GetType();
                    System.Reflection.PropertyInfo pinfo = t.GetProperty("FormMode");

                    if (pinfo != null)
                    {
                        object FormMode = new object();
                        object[] parameters = new object[] { };

                        FormMode = pinfo.GetValue(cForm, parameters);

                        if (FormMode != null && !FormMode.ToString().Equals(""))
                        {
                            if (int.Parse(FormMode.ToString()).Equals((int)Enumerations.FormMode.View))
                            {
                                ControlValue = GetString("NordabexViewBtn"); ;
                                ControlName = "NordabexViewBtn"; ;
                            }
                            else
                            {
                                ControlValue = GetString(ControlName);
                            }
                        }
                        else
                        {
                            ControlValue = GetString(ControlName);
                        }
                    }
                }
            }
            else
            {
                // Every control other than the edit button, the cancel button included, takes its
                // text from ControlName here.
                ControlValue = GetString(ControlName);
            }

            // A missing resource entry gives null and leaves the control's current text untouched.
            if (ControlValue != null)
            {
                // Label-group controls are matched by exact full type name and get LabelText;
                // their subclasses and all other controls fall to default and get Text.
                switch (control.GetType().FullName)
                {
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp":
                        ((NordabexLblCmbGrp)control).LabelText = ControlValue;
                        break;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp":
                        ((NordabexLblTxtGrp)control).LabelText = ControlValue;
                        break;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker":
                        ((NordabexLblDatePicker)control).LabelText = ControlValue;
                        break;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp":
                        ((NordabexLblComboGrp)control).LabelText = ControlValue;
                        break;
                    default:
                        control.Text = ControlValue;
                        break;
                }
            }
        }
    }
}
