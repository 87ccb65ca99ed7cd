/*
 * Turns exceptions, error categories and server-side field errors into user-facing text for a
 * Windows Forms client. The exception overloads publish the exception first. They then try known
 * network-failure texts, a server message code, SQL error number 1025 and a validation-note
 * argument error, each mapped to a localized message from Globalization, and otherwise fall back
 * to a generic message for the ErrorType. A separate overload fills numbered ~n placeholders. The
 * FacadeException overload looks up a form control for each failed column, marks it on an
 * ErrorProvider and focuses the one with the lowest tab index, selecting its tab page first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// CustomMessageUtils
    /// </summary>
    public static class CustomMessageUtils
    {
       
      /// <summary>
      /// Get(Exception ex, ErrorType errTyp)
      ///  Message uses by Save and Delete operation to find customized message
      ///  for exception Raised at Server end.Message also used in Place at where 
      ///  writing fix catch is not possible or clumsy or coding overhead.
      ///  Not used in Search and load type of functionality becauses of we have 
      ///  not explictly defined any Resource Object For this condition type.
      ///  
      /// Finds the customized specific message for specified exception at AppMain
      ///  resource file. generation the message according to Uws Specification.
      /// </summary>
      /// <param name="ex">Exception</param>
      /// <param name="errTyp">ErrorType</param>
      /// <returns>String</returns>
        public static string Get(this Exception ex, Enumerations.ErrorType errTyp)
        {
            // Publishing comes before any null check, so every call publishes what it was given,
            // even when a specific message is found below.
            Publisher.Publish(ex);
            // Any of these transport failures becomes the same remote-connection message. The last
            // test uses Contains rather than StartsWith, so that text may appear anywhere in the
            // message.
            if (ex != null && !ex.Message.Equals(""))
            {
                if (ex.Message.StartsWith("A connection attempt failed because the connected party did not properly respond after a period of time, or established connection failed because connected host has failed to respond") ||
                    ex.Message.StartsWith("A socket operation was attempted to an unreachable host") ||
                    ex.Message.StartsWith("An existing connection was forcibly closed by the remote host") ||
                    ex.Message.StartsWith("No connection could be made because the target machine actively refused it") ||
                    ex.Message.StartsWith("Underlying socket was closed") ||
                    ex.Message.StartsWith("General network error.  Check your network documentation.") ||
                    ex.Message.Contains("The specified network name is no longer available"))
                {
                    return Globalization.GetMessage(Enumerations.ClientExceptionName.MSG_REMOTE_CONNTECTION_FAILURE);
                }
            }

            // An exception whose message already equals localized server message 90076 keeps that
            // text instead of getting the generic fallback.
            if (ex != null && ex.Message.Equals(Globalization.GetServerMessage("90076")))
            {
                return Globalization.GetServerMessage("90076");
            }

            if (ex != null)
            {
                // SQL errors are checked on the exception itself and then one level down on
                // InnerException; deeper nesting is not examined. Number 1025 maps to server
                // message "1025", and lost-network-name text maps to "90076".
                if (ex is SqlException)
                {
                    if (((SqlException)ex).Number == 1025)
                    {
                        return Globalization.GetServerMessage("1025");
                    }
                    if (ex.Message.Contains("The specified network name is no longer available"))
                    {
                        return Globalization.GetServerMessage("90076");
                    }
                }

                if (ex.InnerException is SqlException)
                {
                    if (((SqlException)ex.InnerException).Number == 1025)
                    {
                        return Globalization.GetServerMessage("1025");
                    }
                    if (ex.InnerException.Message.Contains("The specified network name is no longer available"))
                    {
                        return Globalization.GetServerMessage("90076");
                    }
                }

                // Only an ArgumentException carrying this note text gets the print-slip message;
                // other argument errors fall through.
                if (ex is ArgumentException && ex.Message.Contains("Validation Note Not Setup."))
                {
                    return Globalization.GetMessage(Enumerations.ClientExceptionName.MSG_PRINTSLIPVALIDATION_NOT_SETUP);
                }
            }
            // The fallback goes through the ErrorType overload, so an unlisted type yields an
            // empty string.
            return Get(errTyp);
        }


      /// <summary>
      /// Get(Exception ex)
      ///  Publishes the exception and returns its message.
      /// </summary>
      /// <param name="ex">Exception</param>
      /// <returns>String</returns>

        public static string Get(this Exception ex)
        {
            // ex must not be null here, because its Message is read directly after publishing.
            Publisher.Publish(ex);
            return ex.Message;
        }
       
        /// <summary>
        /// Get(ErrorType errTyp)
        /// call generalized message for Save, Delete and Validation
        /// </summary>
        /// <param name="errTyp">ErrorType</param>
        /// <returns>String </returns>
        public static string Get(Enumerations.ErrorType errTyp)
        {
            // Validation uses message key "123" rather than a named key. Any ErrorType not listed
            // falls out of the switch and returns string.Empty.
            switch (errTyp)
            {
                case Enumerations.ErrorType.General:
                    return Globalization.GetMessage("ERR_GENERAL");
                    
                case Enumerations.ErrorType.Save:
                    return Globalization.GetMessage("ERR_SAVE_FAIL");
                    
                case Enumerations.ErrorType.Delete:
                    return Globalization.GetMessage("ERR_DELETE_FAIL");
                    
                case Enumerations.ErrorType.Validation:
                    return Globalization.GetMessage("123"); 

            }
            return string.Empty;
        }

        /// <summary>
        /// Get(string message, params string[] replaceParams)
        /// Message Description is having ~1 ~2 values to be replaced by 
        /// params with dynamically written Message Description.
        /// </summary>
        /// <param name="message">string</param>
        /// <param name="replaceParams">params string[]</param>
        /// <returns>string</returns>
        public static string Get(string message, params string[] replaceParams)
        {
            
            string searchText = string.Empty;
            if (replaceParams.Length > 0)
            {
                // Placeholders are 1-based: "Enter ~1 for ~2" with {"Name","Customer"} becomes
                // "Enter Name for Customer". Replace works on plain text in order, so with ten or
                // more params, replacing ~1 first also turns "~10" into "Name0".
                for (int count = 1; count <= replaceParams.Length; count++)
                {
                    searchText = "~" + count.ToString();
                    message = message.Replace(searchText, replaceParams[count - 1]);
                }
                // Both paths return message; with no params the text comes back unchanged.
                return message;
            }
            return message;
        }


        public static string Get(FacadeException fex, ErrorProvider inErrorProvider , Form inForm )
        {
            // Without a column list, the message is returned and the form is left untouched.
            if (fex.ListColumns == null)
            {
                return fex.Message;
            }

            Control ctlToFocus = null;
            Control ctlWithLowestTabIndex = null;
            Control foundControl = null;
            
                IDictionaryEnumerator de = fex.ListColumns.GetEnumerator();

                while (de.MoveNext())
                {
                    foundControl = null;

                    // Each key is trimmed and treated as a field name; its value is the error text
                    // for that field. Keys with no matching control are skipped silently.
                    FindControl(de.Key.ToString().Trim(), inForm, out foundControl);

                    ctlToFocus = foundControl;

                    if (ctlToFocus != null)
                    {
                        inErrorProvider.SetError(ctlToFocus, de.Value.ToString());

                        // The strictly lower TabIndex wins, so on ties the first control found is
                        // kept. TabIndex is relative to each control's own parent, so controls in
                        // different containers are compared by their local indices.
                        if (ctlWithLowestTabIndex != null)
                        {
                            if (ctlWithLowestTabIndex.TabIndex > ctlToFocus.TabIndex)
                            {
                                ctlWithLowestTabIndex = ctlToFocus;
                            }
                        }
                        else //ctlWithLowestTabIndex is null so no need for any check
                        {
                            ctlWithLowestTabIndex = ctlToFocus;
                        }

                    }

                    ctlToFocus = null;
                }

            if (ctlWithLowestTabIndex != null)
            {
                // Walks up from the chosen control until the form. The first TabPage whose parent
                // is a TabControl is selected so the control is visible before Focus. Only that
                // innermost tab is switched.
                Control control = ctlWithLowestTabIndex.Parent;

                while (control != null)
                {
                    if (control is Form)
                    {
                        break; 
                    }

                    if (control is TabPage)
                    {
                        if (control.Parent != null && control.Parent is TabControl)
                        {
                            ((TabControl)control.Parent).SelectedTab = (TabPage)control;
                            break;
                        }
                    }

                    control = control.Parent;

                }
                ctlWithLowestTabIndex.Focus(); 
            }
            // The facade message is returned whether or not any control was marked.
            return fex.Message;

        }


        /// <summary>
        /// Depth-first search of the control tree. A control matches when its Name, or its Tag
        /// text, equals the field name after dropping the first three characters, so "txtAmount"
        /// matches "Amount". ctlFound is reset to null on entry, so a miss in one branch cannot
        /// leak a stale result.
        /// </summary>
        private static void FindControl(string searchFieldName, Control inForm, out Control ctlFound)
        {
            ctlFound = null;

            if (inForm == null)
                return;


            foreach (Control ctl in inForm.Controls)
            {
                // Names of three characters or fewer are never compared, and Tag text is compared
                // only when it is longer than three characters.
                if (ctl != null && ctl.Name.Length > 3)
                {

                    if (ctl.Name.Substring(3).Equals(searchFieldName) || (ctl.Tag!=null && (ctl.Tag.ToString().Length > 3 && ctl.Tag.ToString().Substring(3).Equals(searchFieldName))))
                    {
                        // Only UserControls, or controls that are neither IContainerControl nor
                        // TabPage, are returned. A matching form-like container or tab page is
                        // skipped but is still searched into below.
                        if ((ctl is System.Windows.Forms.UserControl) || (!(ctl is System.Windows.Forms.IContainerControl)))
                        {
                            if (!(ctl is System.Windows.Forms.TabPage))
                            {
                                ctlFound = ctl;
                                return;
                            }

                        }
                    }
                }

                // Children are searched even when this control's name matched but it was rejected.
                // If a branch finds nothing, the loop moves on to the next sibling.
                if (ctl.HasChildren)
                {
                    FindControl(searchFieldName, ctl, out ctlFound);

                    if (ctlFound != null)
                    {
                        return;
                    }
                    else
                    {
                        continue;
                    }

                }


            } //End Of Foreach Control In Cotrols Collection.


        }
    }
}
