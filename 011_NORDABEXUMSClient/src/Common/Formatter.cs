/*
 * Copies values between Windows Forms controls, a property-holder object, an entity object,
 * DataTables, DataGrids and XML, using reflection on public get_ and set_ accessors. A control is
 * paired with a property by dropping the first three characters of the control's Name. DataTable
 * and grid columns pair by their column or mapping name unchanged. Form, grid and dataset data
 * reach the entity in two steps: first into the property holder, mostly as text, then
 * CloneFormPropertyToEntity parses each value into the type the entity's getter returns. The form
 * walks recurse through container controls, and most public methods turn any failure into a plain
 * Exception carrying the original message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Globalization;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using System.IO;

namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Holds no fields, so each call works only on its arguments and never depends on anything left
    /// over from earlier calls.
    /// </summary>
    public class Formatter
    {
        // V7.5.4.9 Clear down form
        public void RefreshForm(Control inForm)
        {
            // Walks the control tree depth first and blanks leaf editors: text becomes empty,
            // check boxes are unchecked and combo selections are set to none. A control with
            // children is only recursed into. So the two group branches below act only on a group
            // that has no child controls of its own; a group with children is cleared through
            // whichever of its inner controls match these checks. Type tests compare exact runtime
            // types, so a subclass of TextBox, CheckBox or ComboBox that is not named here keeps
            // its value.
            try
            {
                if (inForm.Controls.Count > 0)
                {
                    foreach (Control childControl in inForm.Controls)
                    {
                        if (childControl.Controls.Count > 0)
                        {
                            RefreshForm(childControl);
                        }
                        else
                        {
                            if (childControl.GetType() == typeof(TextBox) || childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox))
                            {
                                childControl.Text = "";
                            }

                            else if (childControl.GetType() == typeof(CheckBox) || childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox))
                            {
                                ((CheckBox)childControl).Checked = false;
                            }

                            else if (childControl.GetType() == typeof(ComboBox) || childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox))
                            {
                                ((ComboBox)childControl).SelectedIndex = -1;
                            }

                            else if (childControl.GetType() == typeof(NordabexLblTxtGrp))
                            {
                                ((NordabexLblTxtGrp)childControl).TextBoxText = "";
                            }

                            else if (childControl.GetType() == typeof(NordabexLblCmbGrp))
                            {
                                ((NordabexLblCmbGrp)childControl).ComboBoxSelectedIndex = -1;
                            }
                        }

                    }

                }

            }

            catch (Exception ex)
            {
                // A new Exception is built from the message and the caught exception's own
                // InnerException, so the caught exception itself, its type and its stack trace are
                // not passed on; callers can rely only on the message text. Most methods below end
                // with the same pattern.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }


        // V7.5.4.9 FormProperty to Form
        public void PopulateForm(object inFormProperty, Control inForm)
        {
            // Fills controls from the public properties of inFormProperty, the reverse of
            // CloneFormToFormProperty. A control reads the property named by its Name minus the
            // first three characters, so a control named "txtAmount" reads property Amount through
            // get_Amount; a control with no matching getter is skipped. Label-and-editor group
            // controls are treated as one field and formatted by kind, other containers are
            // searched recursively, and named leaf controls are filled directly.
            MethodInfo cInfo;
            // Lookups use the runtime type of the passed object, so public properties declared on
            // a derived class are found even when the caller holds a base-class reference.
            Type thisType = inFormProperty.GetType();
            string strName = "";


            try
            {
                // A control with no children, including a leaf passed in directly, produces no
                // work at all.
                if (inForm.Controls.Count > 0)
                {
                    foreach (Control childControl in inForm.Controls)
                    {
                        // Controls with children split two ways: the group types listed next are
                        // bound as a single field by their own name, and any other container is
                        // recursed into with the same property object.
                        if (childControl.Controls.Count > 0)
                        {
                            if (childControl is NordabexLblTxtGrp || childControl is NordabexLblCmbGrp || childControl is NordabexLblComboGrp || childControl is NordabexLblDatePicker
                                || childControl is NordabexLblIntTxtGrp || childControl is NordabexLblDecTxtGrp || childControl is NordabexLblCurTxtGrp || childControl is NordabexLblStrTxtGrp)
                            {
                                // A fresh empty argument array and a placeholder value are made
                                // for each control; the placeholder is replaced by the property
                                // read before it is used.
                                object[] paramsExtra = new object[0];
                                object inValue = new object();


                                strName = childControl.Name;
                                // Substring(3) runs before the empty-name test on the next line,
                                // so each group control in the tree needs a name of at least three
                                // characters, or the call throws and the catch at the end turns it
                                // into a plain Exception.
                                cInfo = thisType.GetMethod("get_" + strName.Substring(3));
                                if (!strName.Equals("") && cInfo != null)
                                {
                                    // GetValue with an empty index array reads the property as a
                                    // plain, non-indexed one.
                                    inValue = thisType.GetProperty(strName.Substring(3)).GetValue(inFormProperty, paramsExtra);


                                    // V7.5.4.9 FormProperty to Form
                                    if (childControl.GetType() == typeof(NordabexLblTxtGrp))
                                    {
                                        NordabexLblTxtGrp cLblTxt = (NordabexLblTxtGrp)childControl;
                                        // A null property value blanks the text box rather than
                                        // keeping the text already shown.
                                        if (inValue != null)
                                        {
                                            // The group's ValueType decides the display format.
                                            // Each formatted case parses the value's text first
                                            // and, when parsing fails, shows the raw ToString
                                            // output instead, so a value that is not numeric still
                                            // appears rather than raising an error.
                                            switch (cLblTxt.ValueType)
                                            {
                                                // V7.5.4.9 Setup textboxes for currency
                                                case DataType.Currency:
                                                    try
                                                    {
                                                        // When the group's digit count equals the culture's
                                                        // own, plain "c" is enough; any other count needs a
                                                        // modified NumberFormatInfo. For example, with a
                                                        // two-digit culture and a group set to four digits,
                                                        // the value 12.5 is shown as the currency symbol
                                                        // with 12.5000.
                                                        if (cLblTxt.CurrencyDecimalDigits == CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits)
                                                        {
                                                            cLblTxt.TextBoxText = decimal.Parse(inValue.ToString()).ToString("c");
                                                        }
                                                        else
                                                        {
                                                            // A CultureInfo created by name is writable, so its
                                                            // NumberFormat can take the group's digit count
                                                            // without changing the thread's culture. Passing
                                                            // false for useUserOverride means the user's
                                                            // customised regional settings are ignored in this
                                                            // branch, while the "c" branch above uses
                                                            // CurrentCulture with them.
                                                            NumberFormatInfo numInfo = new CultureInfo(CultureInfo.CurrentCulture.ToString(), false).NumberFormat;
                                                            numInfo.CurrencyDecimalDigits = cLblTxt.CurrencyDecimalDigits;

                                                            cLblTxt.TextBoxText = decimal.Parse(inValue.ToString()).ToString("c", numInfo);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        cLblTxt.TextBoxText = inValue.ToString();
                                                    }
                                                    break;
                                                case DataType.Decimal:
                                                    try
                                                    {
                                                        // The "n" format adds group separators and uses the
                                                        // culture's number decimal digits, so 1234.5 shows
                                                        // as 1,234.50 in a culture with comma grouping and
                                                        // two digits.
                                                        cLblTxt.TextBoxText = decimal.Parse(inValue.ToString()).ToString("n");
                                                    }
                                                    catch
                                                    {
                                                        cLblTxt.TextBoxText = inValue.ToString();
                                                    }
                                                    break;
                                                case DataType.Integer:
                                                    try
                                                    {
                                                        // Whole numbers pass through long unchanged and "g"
                                                        // prints plain digits without separators, so "1234"
                                                        // stays 1234; a value such as "12.5" fails
                                                        // long.Parse and the catch shows it as raw text.
                                                        cLblTxt.TextBoxText = long.Parse(inValue.ToString()).ToString("g");
                                                    }
                                                    catch
                                                    {
                                                        cLblTxt.TextBoxText = inValue.ToString();
                                                    }
                                                    break;
                                                // Percentage values get the same "n" format as
                                                // decimals: no percent sign is added and the number
                                                // is not multiplied by 100, so 0.25 appears as 0.25.
                                                case DataType.Percentage:
                                                    try
                                                    {
                                                        cLblTxt.TextBoxText = decimal.Parse(inValue.ToString()).ToString("n");
                                                    }
                                                    catch
                                                    {
                                                        cLblTxt.TextBoxText = inValue.ToString();
                                                    }
                                                    break;
                                                // Any other ValueType, including plain text, shows
                                                // the value's ToString output unchanged.
                                                default:
                                                    cLblTxt.TextBoxText = inValue.ToString();
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            cLblTxt.TextBoxText = "";
                                        }
                                    }

                                    else if (childControl is NordabexLblIntTxtGrp)
                                    {
                                        // Unlike the generic group above, the typed groups use
                                        // TryParse, so bad text raises no exception. An
                                        // unparseable value shows as its raw text and a null value
                                        // shows as empty.
                                        long intVal = 0;
                                        if (inValue != null && long.TryParse(inValue.ToString(), out intVal))
                                        {
                                            var ctrl = childControl as NordabexLblIntTxtGrp;
                                            // "g" gives plain digits with no group separators; for
                                            // example 1234567 shows as 1234567.
                                            ctrl.TextBoxText = intVal.ToString("g");
                                        }
                                        else
                                        {
                                            var ctrl = childControl as NordabexLblIntTxtGrp;
                                            ctrl.TextBoxText = (inValue == null ? string.Empty : inValue.ToString());
                                        }
                                    }

                                    else if (childControl is NordabexLblDecTxtGrp)
                                    {
                                        decimal decVal = 0;
                                        if (inValue != null && decimal.TryParse(inValue.ToString(), out decVal))
                                        {
                                            var ctrl = childControl as NordabexLblDecTxtGrp;
                                            // "n" applies the culture's grouping and number
                                            // decimal digits, so 1234.5 becomes 1,234.50 under
                                            // comma grouping with two digits; further digits are
                                            // rounded away for display only.
                                            ctrl.TextBoxText = decVal.ToString("n");
                                        }
                                        else
                                        {
                                            var ctrl = childControl as NordabexLblDecTxtGrp;
                                            ctrl.TextBoxText = (inValue == null ? string.Empty : inValue.ToString());
                                        }
                                    }

                                    else if (childControl is NordabexLblCurTxtGrp)
                                    {
                                        // For currency groups, the formatted text goes straight
                                        // into the inner CurrencyTextBox's Text, with the box's
                                        // Scale used as the number of currency decimals. Only the
                                        // fallback for unparseable or null values writes through
                                        // the group's TextBoxText.
                                        decimal cycleVal = 0;
                                        if (inValue != null && decimal.TryParse(inValue.ToString(), out cycleVal))
                                        {
                                            CurrencyTextBox ctrl = (childControl as NordabexLblCurTxtGrp).NordabexTextBox;
                                            // When Scale equals the culture's currency digits, the
                                            // standard "c" format is enough; otherwise a cloned
                                            // culture carries the Scale. With Scale 3 in a
                                            // two-digit culture, 7.5 is shown as the currency
                                            // symbol with 7.500.
                                            if (ctrl.Scale == CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits)
                                            {
                                                ctrl.Text = cycleVal.ToString("c");
                                            }
                                            else
                                            {
                                                // Clone returns a writable copy, so changing its
                                                // digit count leaves CurrentCulture as it was.
                                                // Unlike the currency branch for NordabexLblTxtGrp,
                                                // the clone keeps the user's regional overrides.
                                                CultureInfo cInfoA = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                                                cInfoA.NumberFormat.CurrencyDecimalDigits = (int)ctrl.Scale;
                                                ctrl.Text = cycleVal.ToString("c", cInfoA.NumberFormat);
                                            }
                                        }
                                        else
                                        {
                                            var ctrl = childControl as NordabexLblCurTxtGrp;
                                            ctrl.TextBoxText = (inValue == null ? string.Empty : inValue.ToString());
                                        }
                                    }

                                    else if (childControl is NordabexLblStrTxtGrp)
                                    {
                                        // String groups show the value's ToString output without
                                        // any formatting, and null as empty.
                                        var ctrl = childControl as NordabexLblStrTxtGrp;
                                        ctrl.TextBoxText = (inValue == null ? string.Empty : inValue.ToString());
                                    }

                                    else if (childControl.GetType() == typeof(NordabexLblCmbGrp))
                                    {
                                        NordabexLblCmbGrp cLblCmb = (NordabexLblCmbGrp)childControl;
                                        // A null or whitespace-only value clears the selection.
                                        // Otherwise the value is converted to an int: "7" selects
                                        // the item whose value is 7, while "abc" fails conversion
                                        // and the -1 left in newValue is still assigned as the
                                        // selected value.
                                        if (inValue != null && inValue.ToString().Trim().Length > 0)
                                        {
                                            int newValue = -1;
                                            try
                                            {
                                                newValue = Convert.ToInt32(inValue);
                                            }
                                            catch { }

                                            cLblCmb.ComboBoxSelectedValue = newValue;
                                        }
                                        else
                                        {
                                            cLblCmb.ComboBoxSelectedIndex = -1;
                                        }
                                    }

                                    else if (childControl.GetType() == typeof(NordabexLblComboGrp))
                                    {
                                        // Same handling as the NordabexLblCmbGrp branch above, for
                                        // the other combo group type: a blank value clears the
                                        // selection, and anything else is converted to an int,
                                        // with -1 when conversion fails.
                                        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp cLblCmb = (NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp)childControl;
                                        if (inValue != null && inValue.ToString().Trim().Length > 0)
                                        {
                                            int newValue = -1;
                                            try
                                            {
                                                newValue = Convert.ToInt32(inValue);
                                            }
                                            catch { }

                                            cLblCmb.ComboBoxSelectedValue = newValue;
                                        }
                                        else
                                        {
                                            cLblCmb.ComboBoxSelectedIndex = -1;
                                        }
                                    }

                                    else if (childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker))
                                    {
                                        NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker cDT = (NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker)childControl;
                                        if (inValue != null)
                                        {
                                            // Get the date
                                            try
                                            {
                                                // The value is parsed once before anything changes.
                                                // Text that is not a date throws into the empty
                                                // catch and leaves the picker's Checked state and
                                                // value untouched; only a parsable date checks the
                                                // picker and sets it.
                                                DateTime.Parse(inValue.ToString());
                                                cDT.Checked = true;
                                                cDT.Value = DateTime.Parse(inValue.ToString());
                                            }
                                            catch { }
                                        }
                                    }

                                    else if (childControl.GetType() == typeof(NordabexLblDatePicker))
                                    {
                                        NordabexLblDatePicker cDT = (NordabexLblDatePicker)childControl;
                                        if (inValue != null)
                                        {
                                            // Get the date
                                            string sDateValue = Convert.ToString(inValue);
                                            // A null or empty value leaves the date picker showing
                                            // whatever it held before. Text that DateTime.Parse
                                            // rejects is ignored the same way, so this group is
                                            // never cleared here.
                                            if (!string.IsNullOrEmpty(sDateValue))
                                            {
                                                try
                                                {
                                                    cDT.DatePickerValue = DateTime.Parse(sDateValue);
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Containers that are not bound groups, such as panels or tab
                                // pages, are searched with the same property object, so a control
                                // nested at any depth is filled the same way.
                                PopulateForm(inFormProperty, childControl);
                            }
                        }

                        // no child controls
                        else
                        {
                            // Leaf controls are filled only when they have a name and a matching
                            // public getter. A non-empty name shorter than three characters makes
                            // Substring throw.
                            object[] paramsExtra = new object[0];
                            object inValue = new object();


                            strName = childControl.Name;
                            if (!strName.Equals(""))
                            {
                                cInfo = thisType.GetMethod("get_" + strName.Substring(3));
                                if (!strName.Equals("") && cInfo != null)
                                {
                                    inValue = thisType.GetProperty(strName.Substring(3)).GetValue(inFormProperty, paramsExtra);

                                    // Leaf text boxes show the value's ToString output with no
                                    // number or date formatting, unlike the group controls above.
                                    if (childControl.GetType() == typeof(TextBox) || childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox))
                                    {
                                        if (inValue != null)
                                        {
                                            childControl.Text = inValue.ToString();
                                        }
                                        else
                                        {
                                            childControl.Text = "";
                                        }
                                    }
                                    else if (childControl.GetType() == typeof(CheckBox) || childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox))
                                    {
                                        CheckBox chk = (CheckBox)childControl;
                                        if (inValue != null)
                                        {
                                            // bool.Parse accepts "True" or "false" in any letter
                                            // case, with surrounding white space. Any other text,
                                            // such as "1" or "Y", throws and ends the whole fill
                                            // through the catch at the end.
                                            chk.Checked = bool.Parse(inValue.ToString());
                                        }
                                        else
                                        {
                                            chk.Checked = false;
                                        }
                                    }
                                    else if (childControl.GetType() == typeof(ComboBox) || childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox))
                                    {
                                        ComboBox cmb = (ComboBox)childControl;
                                        if (inValue != null)
                                        {
                                            // Setting SelectedValue matches against the combo's
                                            // value member, here always with the value's string
                                            // form.
                                            cmb.SelectedValue = inValue.ToString();

                                        }
                                        else
                                        {
                                            // A null value leaves the combo with no selection.
                                            cmb.SelectedIndex = -1;
                                        }

                                    }
                                    else if (childControl.GetType() == typeof(NordabexLblTxtGrp))
                                    {
                                        NordabexLblTxtGrp cLblTxt = (NordabexLblTxtGrp)childControl;
                                        if (inValue != null)
                                        {
                                            cLblTxt.TextBoxText = inValue.ToString();

                                        }
                                        else
                                        {
                                            cLblTxt.TextBoxText = "";
                                        }
                                    }
                                    else if (childControl.GetType() == typeof(NordabexLblCmbGrp))
                                    {
                                        NordabexLblCmbGrp cLblCmb = (NordabexLblCmbGrp)childControl;
                                        if (inValue != null)
                                        {
                                            // This leaf NordabexLblCmbGrp branch passes the value
                                            // as a string, whereas the group branch above converts
                                            // it to an int first.
                                            cLblCmb.ComboBoxSelectedValue = inValue.ToString();

                                        }
                                        else
                                        {
                                            cLblCmb.ComboBoxSelectedIndex = -1;
                                        }
                                    }
                                    else if (childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker))
                                    {
                                        NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker cDT = (NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker)childControl;
                                        if (inValue != null)
                                        {
                                            // Get the date
                                            try
                                            {
                                                DateTime.Parse(inValue.ToString());
                                                // Same check-then-set order as the date picker
                                                // branch above: the first parse only proves the text
                                                // is a date before Checked and Value are changed.
                                                cDT.Checked = true;
                                                cDT.Value = DateTime.Parse(inValue.ToString());
                                            }
                                            catch { }
                                        }
                                    }
                                }

                            }

                        }

                    }

                }

            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Reads named controls back into inFormProperty, the reverse of PopulateForm. The value is
        /// always passed as a string to the set_ accessor named by the control's Name minus its
        /// first three characters. The property's setter must therefore take a string; for any
        /// other parameter type Invoke throws and the catch rethrows only the message. Containers
        /// that are not bound groups are walked recursively, and controls with no matching setter
        /// are skipped.
        /// </summary>
        public void CloneFormToFormProperty(Control inForm, object inFormProperty)
        {
            MethodInfo cInfo;
            string strName;
            Type thisType = inFormProperty.GetType();
            bool handled = false;

            try
            {
                PropertyInfo[] propInfo = thisType.GetProperties();
                MethodInfo[] methodInfo = thisType.GetMethods();
                FieldInfo[] fieldInfo = thisType.GetFields();


                // An empty form, or a control with no children, writes nothing.
                if (inForm.Controls.Count > 0)
                {
                    string strText;
                    foreach (Control childControl in inForm.Controls)
                    {
                        // Both values are reset for each control, so nothing read for one control
                        // can be written to the next control's property.
                        handled = false;
                        strText = "";
                        strName = childControl.Name;
                        if (childControl.Controls.Count > 0)
                        {
                            // V7.5.4.9 Form to FormProperty github:#1840
                            if (childControl.GetType() == typeof(NordabexLblTxtGrp))
                            {
                                handled = true;
                                NordabexLblTxtGrp cLblTxt = (NordabexLblTxtGrp)childControl;
                                // Currency boxes hold display text with a symbol and separators.
                                // The text is therefore parsed with NumberStyles.Currency in the
                                // current culture and stored as the bare decimal string:
                                // "$1,234.50" under a US culture becomes "1234.50". A blank box
                                // stores "0", and text that is not a currency amount throws.
                                if (cLblTxt.ValueType == DataType.Currency)
                                {
                                    if (cLblTxt.TextBoxText.Trim() != "")
                                    {
                                        strText = decimal.Parse(cLblTxt.TextBoxText, NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture).ToString();
                                    }
                                    else
                                    {
                                        strText = decimal.Parse("0", NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture).ToString();
                                    }
                                }
                                else
                                {
                                    // Non-currency groups store the trimmed text as it is, with no
                                    // parsing.
                                    strText = cLblTxt.TextBoxText.Trim();

                                }
                            }
                            else if (childControl.GetType() == typeof(NordabexLblCmbGrp))
                            {
                                handled = true;
                                NordabexLblCmbGrp cLblCmb = (NordabexLblCmbGrp)childControl;
                                // A combo group writes its selected value's text only when it has
                                // items and a selection. Otherwise the property is set to an empty
                                // string, so an earlier value in the property object is
                                // overwritten rather than kept.
                                if (cLblCmb.ComboBoxItems.Count > 0 && cLblCmb.ComboBoxSelectedValue != null)
                                {
                                    strText = cLblCmb.ComboBoxSelectedValue.ToString();
                                }
                                else
                                {
                                    strText = "";
                                }
                            }
                            else if (childControl.GetType() == typeof(NordabexLblComboGrp))
                            {
                                handled = true;
                                NordabexLblComboGrp cLblCmb = (NordabexLblComboGrp)childControl;
                                if (cLblCmb.ComboBoxItems.Count > 0 && cLblCmb.ComboBoxSelectedValue != null)
                                {
                                    strText = cLblCmb.ComboBoxSelectedValue.ToString();
                                }
                                else
                                {
                                    strText = "";
                                }
                            }
                            else if (childControl.GetType() == typeof(NordabexLblDatePicker))
                            {
                                handled = true;
                                NordabexLblDatePicker cLblDP = (NordabexLblDatePicker)childControl;
                                // The date goes to the property as text in a fixed pattern:
                                // four-digit year, month and day, a T, 24-hour time and the local
                                // UTC offset. CloneFormPropertyToEntity later reads it back with
                                // DateTime.Parse.
                                if (!cLblDP.DatePickerValue.Equals(null))
                                {
                                    strText = cLblDP.DatePickerValue.ToString("yyyy-MM-ddTHH:mm:sszzz");
                                }
                                else
                                {
                                    strText = "";
                                }
                            }
                            else if (childControl is NordabexLblIntTxtGrp)
                            {
                                // The int, decimal and string groups pass their raw box text
                                // untrimmed. Turning it into a number is left to
                                // CloneFormPropertyToEntity, so text shown with group separators
                                // by the "n" format must be readable by the parse used there.
                                var ctrl = childControl as NordabexLblIntTxtGrp;
                                strText = ctrl.TextBoxText;
                                handled = true;
                            }
                            else if (childControl is NordabexLblDecTxtGrp)
                            {
                                var ctrl = childControl as NordabexLblDecTxtGrp;
                                strText = ctrl.TextBoxText;
                                handled = true;
                            }
                            else if (childControl is NordabexLblCurTxtGrp)
                            {
                                var ctrl = childControl as NordabexLblCurTxtGrp;
                                // Currency groups read the inner box's numeric Value instead of
                                // its formatted Text, so the currency symbol and separators never
                                // reach the property; the inner box is cast to DecimalTextBox to
                                // get that Value.
                                strText = ((DecimalTextBox)ctrl.NordabexTextBox).Value.ToString();
                                handled = true;
                            }
                            else if (childControl is NordabexLblStrTxtGrp)
                            {
                                var ctrl = childControl as NordabexLblStrTxtGrp;
                                strText = ctrl.TextBoxText;
                                handled = true;
                            }

                            else
                            {
                                // Any other container is walked with the same property object.
                                // handled stays false, so nothing is written for the container
                                // itself.
                                CloneFormToFormProperty(childControl, inFormProperty);
                            }
                            // Only a handled group reaches the setter. The property name is the
                            // control name minus its first three characters, and when no setter
                            // exists the value is dropped without error.
                            if (handled)
                            {
                                cInfo = thisType.GetMethod("set_" + strName.Substring(3));
                                if (cInfo != null)
                                {
                                    object[] paramsExtra = new object[1] { strText };
                                    cInfo.Invoke(inFormProperty, BindingFlags.SetProperty, null, paramsExtra, null);
                                }
                            }
                        }
                        else
                        {
                            // This is the only leaf test that uses "is", so every TextBox subclass
                            // counts. It is also the only one that requires a non-empty name
                            // before the name is cut.
                            if (childControl is TextBox && !string.IsNullOrEmpty(strName))
                            {
                                handled = true;
                                strText = childControl.Text;
                            }
                            else if (childControl.GetType() == typeof(CheckBox) || childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox))
                            {
                                handled = true;
                                // Check boxes store lowercase "true" or "false", which bool.Parse
                                // in the entity step accepts.
                                if (((CheckBox)childControl).Checked)
                                {
                                    strText = "true";
                                }
                                else
                                {
                                    strText = "false";
                                }
                            }
                            else if (childControl.GetType() == typeof(ComboBox) || childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox))
                            {
                                handled = true;
                                ComboBox cmb = (ComboBox)childControl;
                                // A combo with no selected value leaves strText empty, so the
                                // property is still written, with an empty string.
                                if (cmb.SelectedValue != null)
                                {
                                    strText = cmb.SelectedValue.ToString();
                                }
                            }
                            else if (childControl.GetType() == typeof(DateTimePicker) || childControl.GetType() == typeof(NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker))
                            {
                                handled = true;
                                DateTimePicker cDT = (DateTimePicker)childControl;
                                // The picker's Value is written even when a checkable picker is
                                // unchecked, so an unchecked date still reaches the property, in
                                // the same pattern as the date groups.
                                strText = cDT.Value.ToString("yyyy-MM-ddTHH:mm:sszzz");
                            }
                            if (handled)
                            {
                                cInfo = thisType.GetMethod("set_" + strName.Substring(3));
                                if (cInfo != null)
                                {
                                    object[] paramsExtra = new object[1] { strText };
                                    cInfo.Invoke(inFormProperty, BindingFlags.SetProperty, null, paramsExtra, null);
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike most methods here, this rethrow keeps only the message and passes no
                // inner exception.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Runs the two steps in order: the property object is filled from the form first and then
        /// copied to the entity. Properties with no bound control reach the entity with whatever
        /// values the property object already held.
        /// </summary>
        public void CloneFormToEntity(Control inForm, object inFormProperty, object inEntity)
        {
            try
            {
                CloneFormToFormProperty(inForm, inFormProperty);

                CloneFormPropertyToEntity(inFormProperty, inEntity);
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// For each public property of inFormProperty, looks for a public getter and setter of the
        /// same name on inEntity and converts the value by the simple type name the entity's getter
        /// returns. Null or empty text becomes that type's default here: an empty string, zero,
        /// false, or the fixed date built in the DateTime branch. Text that does not parse throws
        /// and stops the copy; setters already called stay applied, so the entity can be left
        /// partly updated.
        /// </summary>
        public void CloneFormPropertyToEntity(object inFormProperty, object inEntity)
        {
            PropertyInfo[] propInfo;
            MethodInfo cInfo, fInfo;
            Type formPropertyType = inFormProperty.GetType();
            Type entityType = inEntity.GetType();

            try
            {
                propInfo = formPropertyType.GetProperties();
                MethodInfo[] methodInfo = formPropertyType.GetMethods();
                FieldInfo[] fieldInfo = formPropertyType.GetFields();

                PropertyInfo[] entityInfo = entityType.GetProperties();
                MethodInfo[] entityMethodInfo = entityType.GetMethods();
                FieldInfo[] entityFieldInfo = entityType.GetFields();

                foreach (PropertyInfo info in propInfo)
                {
                    if (info.MemberType == MemberTypes.Property)
                    {
                        object[] paramsExtra = new object[0];
                        object formPropertyValue = new object();


                        // The value is read without an index, so each property is treated as a
                        // plain, non-indexed one.
                        formPropertyValue = info.GetValue(inFormProperty, paramsExtra);
                        cInfo = entityType.GetMethod("set_" + info.Name);
                        fInfo = entityType.GetMethod("get_" + info.Name);
                        if (cInfo != null && fInfo != null)
                        {
                            // The switch keys on the simple type name. A nullable property
                            // ("Nullable`1"), an enum, a Double or any other unlisted type falls
                            // to default and is not set by the switch; byte[] is handled after it.
                            switch (fInfo.ReturnType.Name)
                            {
                                case "String":
                                    object[] paramsExtraStr = new object[1];
                                    // A null value is stored as empty text, so the entity's string
                                    // properties are not set to null by this copy.
                                    if (formPropertyValue != null)
                                    {
                                        paramsExtraStr[0] = formPropertyValue;
                                        cInfo.Invoke(inEntity, paramsExtraStr);
                                    }
                                    else
                                    {
                                        paramsExtraStr[0] = "";
                                        cInfo.Invoke(inEntity, paramsExtraStr);
                                    }
                                    break;
                                case "Int64":
                                    object[] paramsExtraInt64 = new object[1];
                                    // The check uses Equals(""), so null or empty gives 0, while
                                    // "42" gives 42, and text such as "4.2" or "  " makes
                                    // long.Parse throw.
                                    if (formPropertyValue != null && !formPropertyValue.Equals(""))
                                    {
                                        paramsExtraInt64[0] = long.Parse(formPropertyValue.ToString()); ;
                                        cInfo.Invoke(inEntity, paramsExtraInt64);
                                    }
                                    else
                                    {
                                        paramsExtraInt64[0] = long.Parse("0");
                                        cInfo.Invoke(inEntity, paramsExtraInt64);
                                    }
                                    break;

                                case "Int16":
                                    object[] paramsExtraInt16 = new object[1];
                                    if (formPropertyValue != null && !formPropertyValue.Equals(""))
                                    {
                                        // Int16.Parse throws OverflowException for values outside
                                        // -32768 to 32767, for example "40000", and that stops the
                                        // copy.
                                        paramsExtraInt16[0] = Int16.Parse(formPropertyValue.ToString()); ;
                                        cInfo.Invoke(inEntity, paramsExtraInt16);
                                    }
                                    else
                                    {
                                        paramsExtraInt16[0] = Int16.Parse("0");
                                        cInfo.Invoke(inEntity, paramsExtraInt16);
                                    }
                                    break;

                                case "Int32":
                                    object[] paramsExtraInt32 = new object[1];
                                    if (formPropertyValue != null && !formPropertyValue.Equals(""))
                                    {
                                        paramsExtraInt32[0] = int.Parse(formPropertyValue.ToString()); ;
                                        cInfo.Invoke(inEntity, paramsExtraInt32);
                                    }
                                    else
                                    {
                                        paramsExtraInt32[0] = int.Parse("0");
                                        cInfo.Invoke(inEntity, paramsExtraInt32);
                                    }
                                    break;

                                case "DateTime":
                                    object[] paramsExtraDT = new object[1];
                                    // A non-empty value is read with DateTime.Parse in the current
                                    // culture. Text carrying a UTC offset, as written by the form
                                    // and grid copies, is converted to local time. An empty value
                                    // stores the fixed date below instead of leaving the entity's
                                    // date unchanged.
                                    if (formPropertyValue != null && formPropertyValue.ToString() != "")
                                    {
                                        paramsExtraDT[0] = DateTime.Parse(formPropertyValue.ToString());
                                        cInfo.Invoke(inEntity, paramsExtraDT);
                                    }
                                    else
                                    {
                                        paramsExtraDT[0] = new DateTime(1900, 1, 1);
                                        cInfo.Invoke(inEntity, paramsExtraDT);
                                    }
                                    break;

                                case "Decimal":
                                    object[] paramsExtraD = new object[1];
                                    if (formPropertyValue != null && formPropertyValue.ToString() != "")
                                    {
                                        // decimal.Parse uses the current culture's separators and
                                        // allows group separators, so "1,234.50" parses under a
                                        // culture with comma grouping and a period decimal point.
                                        // A currency symbol would throw, which is why currency
                                        // groups store the bare number.
                                        paramsExtraD[0] = decimal.Parse(formPropertyValue.ToString());
                                        cInfo.Invoke(inEntity, paramsExtraD);
                                    }
                                    else
                                    {
                                        paramsExtraD[0] = decimal.Parse("0");
                                        cInfo.Invoke(inEntity, paramsExtraD);
                                    }
                                    break;

                                case "Boolean":
                                    object[] paramsExtraB = new object[1];
                                    if (formPropertyValue != null && !formPropertyValue.Equals(""))
                                    {
                                        // bool.Parse accepts "true" or "false" in any case,
                                        // matching what the check box copy writes.
                                        paramsExtraB[0] = bool.Parse(formPropertyValue.ToString());
                                        cInfo.Invoke(inEntity, paramsExtraB);
                                    }
                                    else
                                    {
                                        paramsExtraB[0] = false;
                                        cInfo.Invoke(inEntity, paramsExtraB);
                                    }
                                    break;

                                case "Byte":
                                    object[] paramsExtraBy = new object[1];
                                    if (formPropertyValue != null && !formPropertyValue.Equals(""))
                                    {
                                        // byte.Parse accepts 0 to 255; "256" throws and stops the
                                        // copy.
                                        paramsExtraBy[0] = byte.Parse(formPropertyValue.ToString());
                                        cInfo.Invoke(inEntity, paramsExtraBy);
                                    }
                                    else
                                    {
                                        paramsExtraBy[0] = byte.Parse("0");
                                        cInfo.Invoke(inEntity, paramsExtraBy);
                                    }
                                    break;

                                default:
                                    break;
                            }

                            // A byte[] property receives the value decoded from base64, matching
                            // the base64 text the grid and dataset copies put into the property
                            // object; "AQID" becomes the three bytes 1, 2 and 3. Empty or null
                            // text leaves the entity's array as it was.
                            if (fInfo.ReturnType == typeof(byte[]) && formPropertyValue != null && formPropertyValue.ToString() != "")
                            { cInfo.Invoke(inEntity, new object[] { Convert.FromBase64String(formPropertyValue.ToString()) }); }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }


        /// <summary>
        /// Copies the table into a fresh DataSet as table 1 and reads every row. The copy is needed
        /// because DataSet.Tables.Add throws for a table that already belongs to another DataSet,
        /// and it keeps the caller's table unchanged. Passing -1 as the row means each row is read
        /// in turn, each one writing over the last, so the property object ends with the last row's
        /// values.
        /// </summary>
        public void CloneDatasetToFormProperty(DataTable inTable, object inFormProperty)
        {
            DataSet dsNew = new DataSet();
            try
            {
                dsNew.Tables.Add(inTable.Copy());
                CloneDatasetToFormProperty(dsNew, inFormProperty, "", 1, -1);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// The new DataSet holds only the copied table, so any tableNumber other than 1 makes the
        /// called overload read nothing.
        /// </summary>
        public void CloneDatasetToFormProperty(DataTable inTable, object inFormProperty, string tableName, int tableNumber, int rowNumber)
        {
            DataSet dsNew = new DataSet();
            try
            {
                dsNew.Tables.Add(inTable.Copy());
                CloneDatasetToFormProperty(dsNew, inFormProperty, tableName, tableNumber, rowNumber);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Reads one zero-based row of the copied table. When the table has rows, a row index at or
        /// beyond the row count throws.
        /// </summary>
        public void CloneDatasetToFormProperty(DataTable inTable, object inFormProperty, int rowNumber)
        {
            DataSet dsNew = new DataSet();
            try
            {
                dsNew.Tables.Add(inTable.Copy());
                CloneDatasetToFormProperty(dsNew, inFormProperty, "", 1, rowNumber);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Uses the all-rows overload, so for a table with several rows the entity gets the values
        /// of the last row.
        /// </summary>
        public void CloneDatasetToEntity(DataTable inDataTable, object inFormProperty, object inEntity)
        {
            try
            {
                CloneDatasetToFormProperty(inDataTable, inFormProperty);

                CloneFormPropertyToEntity(inFormProperty, inEntity);
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Copies one row, or every row, of a chosen table into the object passed as inEntity. Each
        /// column is paired with a public getter and setter of the same name. Values are converted
        /// from the cell's text according to the getter's simple type name, except byte[] columns,
        /// which are passed as base64 text. An empty DataSet, an empty table, or a tableNumber
        /// below 1 or above the table count leaves the object untouched.
        /// </summary>
        public void CloneDatasetToFormProperty(DataSet inDataset, object inEntity, string tableName, int tableNumber, int rowNumber)
        {
            MethodInfo cInfo, fInfo;
            Type thisType = inEntity.GetType();
            string strText = "";
            string strName = "";

            try
            {
                if (inDataset.Tables.Count > 0)
                {
                    if (tableNumber - 1 > -1)
                    {
                        // tableNumber is 1-based and picks the table that is read. The DataTable
                        // overloads build a set holding a single table, so tableNumber 1
                        // satisfies this check.
                        if (tableNumber - 1 < inDataset.Tables.Count)
                        {
                            // The outer loop repeats the whole row pass once per table in the set,
                            // but every pass reads the table picked by tableNumber. With the
                            // single-table sets built by the DataTable overloads, it runs once.
                            for (int x = 0; x < inDataset.Tables.Count; x++)
                            {
                                for (int i = 0; i < inDataset.Tables[tableNumber - 1].Rows.Count; i++)
                                {
                                    // When a row number is given, the loop jumps to that
                                    // zero-based row and the break below ends it after one row.
                                    // For a table with three rows and rowNumber 1, only the second
                                    // row is copied.
                                    if (rowNumber != -1)
                                    {
                                        i = rowNumber;
                                    }
                                    for (int j = 0; j < inDataset.Tables[tableNumber - 1].Columns.Count; j++)
                                    {
                                        strName = inDataset.Tables[tableNumber - 1].Columns[j].ColumnName;
                                        // A DBNull cell's ToString is empty, so null cells take
                                        // the empty-value branches and become "", 0 or false.
                                        strText = inDataset.Tables[tableNumber - 1].Rows[i][j].ToString();

                                        cInfo = thisType.GetMethod("set_" + strName);
                                        fInfo = thisType.GetMethod("get_" + strName);

                                        if (cInfo != null && fInfo != null)
                                        {
                                            object[] paramsExtra = new object[1];
                                            // Getter types not listed here, such as Int64,
                                            // DateTime, Byte or a nullable, leave the argument
                                            // null. Invoke then passes null for a reference type,
                                            // or a zero-initialised value for a value type, to the
                                            // setter.
                                            switch (fInfo.ReturnType.Name)
                                            {
                                                case "String":
                                                    if (strText != "")
                                                    {
                                                        try
                                                        {
                                                            // For string properties, the cell is rewritten in
                                                            // the same year-to-offset pattern the form copy uses
                                                            // when it comes from a DateTime column, from one of
                                                            // the two date column types, or from a column named
                                                            // DATEALTERED or DATERECIEVED in any case. Text that
                                                            // does not parse is passed unchanged through the
                                                            // catch.
                                                            if (inDataset.Tables[tableNumber - 1].Columns[j].DataType == typeof(DateTime) || inDataset.Tables[tableNumber - 1].Columns[j].DataType == typeof(DataGridDateTimeColumn) || strName.ToUpper() == "DATEALTERED" || strName.ToUpper() == "DATERECIEVED" || inDataset.Tables[tableNumber - 1].Columns[j].DataType == typeof(NORDABEX.UMS.Client.Forms.Inventory.DateColumn))
                                                            {
                                                                DateTime.Parse(strText).ToString();
                                                                strText = DateTime.Parse(strText).ToString("yyyy-MM-ddTHH:mm:sszzz");
                                                                paramsExtra[0] = strText;
                                                            }
                                                            else
                                                            {
                                                                paramsExtra[0] = strText;
                                                            }
                                                        }
                                                        catch
                                                        {
                                                            paramsExtra[0] = strText;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        paramsExtra[0] = "";
                                                    }
                                                    break;

                                                case "Int16":
                                                    if (strText != "")
                                                    {
                                                        // Int16.Parse, and int.Parse below, read the cell
                                                        // text in the current culture. A cell such as "1.5"
                                                        // throws and ends the copy, with earlier columns
                                                        // already set.
                                                        paramsExtra[0] = Int16.Parse(strText);
                                                    }
                                                    else
                                                    {
                                                        paramsExtra[0] = (short)0;
                                                    }
                                                    break;
                                                case "Int32":
                                                    if (strText != "")
                                                    {
                                                        paramsExtra[0] = int.Parse(strText);
                                                    }
                                                    else
                                                    {
                                                        paramsExtra[0] = 0;
                                                    }
                                                    break;

                                                case "Decimal":
                                                    if (strText != "")
                                                    {
                                                        paramsExtra[0] = decimal.Parse(strText);
                                                    }
                                                    else
                                                    {
                                                        paramsExtra[0] = 0m;
                                                    }
                                                    break;

                                                case "Boolean":
                                                    if (strText != "")
                                                    {
                                                        paramsExtra[0] = bool.Parse(strText);
                                                    }
                                                    else
                                                    {
                                                        paramsExtra[0] = false;
                                                    }
                                                    break;
                                            }

                                            // For a byte[] column, the switch result is not used.
                                            // Bytes are passed as base64 text, any other stored
                                            // value as its ToString text, and DBNull as empty, so
                                            // the setter must accept a string.
                                            // CloneFormPropertyToEntity decodes the base64 again
                                            // for byte[] entity properties.
                                            if (inDataset.Tables[tableNumber - 1].Columns[j].DataType == typeof(byte[]))
                                            {
                                                if (inDataset.Tables[tableNumber - 1].Rows[i][j] != DBNull.Value)
                                                {
                                                    if (inDataset.Tables[tableNumber - 1].Rows[i][j].GetType() == typeof(System.Byte[]))
                                                    {
                                                        cInfo.Invoke(inEntity, new object[] { Convert.ToBase64String((byte[])inDataset.Tables[tableNumber - 1].Rows[i][j]) });
                                                    }
                                                    else
                                                    {
                                                        cInfo.Invoke(inEntity, new object[] { inDataset.Tables[tableNumber - 1].Rows[i][j].ToString() });
                                                    }
                                                }
                                                else
                                                {
                                                    cInfo.Invoke(inEntity, new object[] { string.Empty });
                                                }
                                            }
                                            else
                                            {
                                                cInfo.Invoke(inEntity, paramsExtra);
                                            }
                                        }
                                    }
                                    if (rowNumber != -1)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Writes the property object's values into inDataTable by matching column names to public
        /// getters. Form mode 2 updates the table rows at the positions of the grid's selected
        /// rows, but only when the grid has a current row. Form mode 1 appends one new row, and any
        /// other mode changes nothing.
        /// </summary>
        public void AddRowToDataTable(object inFormProperty, DataTable inDataTable, DataGrid inDataGrid, int formMode)
        {
            Type thisType = inFormProperty.GetType();
            try
            {
                if (inDataGrid.CurrentRowIndex != -1 && formMode == 2)
                {
                    // The grid position j is used directly as the index into inDataTable.Rows, so
                    // the rows line up only when the grid shows the table's rows in their stored
                    // order with none filtered out.
                    for (int j = 0; j < inDataGrid.BindingContext[inDataGrid.DataSource, inDataGrid.DataMember].Count; j++)
                    {
                        if (inDataGrid.IsSelected(j))
                        {
                            DataRow dRow = inDataTable.Rows[j];
                            foreach (DataColumn dCol in inDataTable.Columns)
                            {

                                object[] paramsExtra = new object[0];
                                object inValue = new object();
                                if (thisType.GetMethod("get_" + dCol.ColumnName) != null)
                                {
                                    PropertyInfo p = thisType.GetProperty(dCol.ColumnName);
                                    if (p != null)
                                    {
                                        inValue = p.GetValue(inFormProperty, paramsExtra);
                                        // Null or empty values are skipped. In update mode an
                                        // emptied field leaves the old cell value, and in a new
                                        // row the column keeps its default.
                                        if (inValue != null && inValue.ToString() != "")
                                        {
                                            // Version_No travels through the property object as
                                            // base64 text and is decoded back to bytes for the
                                            // cell, the reverse of the encoding done when the grid
                                            // row was copied out.
                                            if (dCol.ColumnName == "Version_No")
                                                dRow[dCol.ColumnName] = Convert.FromBase64String(inValue.ToString());
                                            else
                                                dRow[dCol.ColumnName] = inValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (formMode == 1)
                {
                    // NewRow gives a detached row with the columns' defaults; it joins the table
                    // only at the Rows.Add below, after every value is filled.
                    DataRow dRow = inDataTable.NewRow();
                    foreach (DataColumn dCol in inDataTable.Columns)
                    {

                        object[] paramsExtra = new object[0];
                        object inValue = new object();
                        if (thisType.GetMethod("get_" + dCol.ColumnName) != null)
                        {
                            PropertyInfo p = thisType.GetProperty(dCol.ColumnName);
                            if (p != null)
                            {
                                inValue = p.GetValue(inFormProperty, paramsExtra);
                                if (inValue != null && inValue.ToString() != "")
                                {
                                    if (dCol.ColumnName == "Version_No")
                                        dRow[dCol.ColumnName] = Convert.FromBase64String(inValue.ToString());
                                    else
                                        dRow[dCol.ColumnName] = inValue;
                                }
                            }
                        }
                    }
                    // The "Y" marker lets DeleteRow recognise rows added here and remove them
                    // locally. The table must have a LocalRow column, which
                    // CreateDataTableFromProperty adds, or this assignment throws.
                    dRow["LocalRow"] = "Y";
                    inDataTable.Rows.Add(dRow);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// This will remove the selected rows that was added via 'Add' only
        /// meaning that if we didn't add it via 'Add' then we can't delete it'
        /// but if we did then we can DELETE it without a redo!
        /// </summary>
        public bool DeleteRow(DataTable inDataTable, DataGrid inDataGrid, int formMode)
        {
            // Only form mode 3 acts. The row at the grid's current index is removed from the table
            // when its LocalRow cell equals "Y", and false is returned; in every other case the
            // table is untouched and true is returned. As in AddRowToDataTable, the grid index is
            // used as the table row index.
            bool deleteme = true;
            try
            {
                if (formMode == 3)
                {
                    if (inDataGrid.CurrentRowIndex != -1)
                    {
                        if (inDataTable.Columns.Contains("LocalRow"))
                        {
                            // Equals compares the boxed cell with the string "Y", so DBNull or any
                            // other text counts as not local.
                            if (inDataTable.Rows[inDataGrid.CurrentRowIndex]["LocalRow"].Equals("Y"))
                            {
                                inDataTable.Rows.RemoveAt(inDataGrid.CurrentRowIndex);
                                deleteme = false;
                            }
                        }
                    }
                }

                return deleteme;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// This is used to create a datatable of columns from the class which is based on the database
        /// </summary>
        public void CreateDataTableFromProperty(object inProperty, DataTable inDataTable)
        {
            // Adds one column per public property, with the property's name and type, then the
            // LocalRow marker column. DataColumn rejects Nullable types, so a nullable property
            // makes Columns.Add throw. A property whose name is already a column, or one named
            // LocalRow, throws a duplicate-name error.
            PropertyInfo[] pInfo = inProperty.GetType().GetProperties();
            try
            {
                foreach (PropertyInfo p in pInfo)
                {
                    inDataTable.Columns.Add(p.Name, p.PropertyType);
                }
                inDataTable.Columns.Add("LocalRow", typeof(string));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Same two-step order as CloneFormToEntity: selected grid row values go into the property
        /// object, and that object is then copied to the entity.
        /// </summary>
        public void CloneGridToEntity(DataGrid inGrid, object inFormProperty, object inEntity)
        {
            try
            {
                CloneGridToFormProperty(inGrid, inFormProperty);

                CloneFormPropertyToEntity(inFormProperty, inEntity);
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
        }

        /// <summary>
        /// This function clones the selected row or rows in datagrid to the form property 
        /// to be used for saved into database
        /// </summary>
        public void CloneGridToFormProperty(DataGrid grdUser, object inFormProperty)
        {
            // Copies every selected row of the grid into the property object, writing each
            // displayed column's cell text to the setter named by the column's mapping name. With
            // several rows selected, each row overwrites the one before, so the property object
            // holds the last selected row. The row-version column is read from the bound DataView
            // and passed as base64 text.
            MethodInfo cInfo;
            string strName;
            Type thisType = inFormProperty.GetType();
            bool handled = false;

            try
            {
                PropertyInfo[] propInfo = thisType.GetProperties();
                MethodInfo[] methodInfo = thisType.GetMethods();
                FieldInfo[] fieldInfo = thisType.GetFields();

                string strText;
                // The binding manager for the grid's source and member is cast to CurrencyManager,
                // so the grid must be bound to a list rather than a single object.
                CurrencyManager cm = (CurrencyManager)grdUser.BindingContext[grdUser.DataSource, grdUser.DataMember];
                int rowCount = cm.Count;
                // The column count comes from the first table style, so the grid needs at least
                // one table style, and only that style's columns are read.
                int colCount = grdUser.TableStyles[0].GridColumnStyles.Count;
                // Cast the list to a DataView so we can work with it.
                DataView dv = null;
                // dv stays null when the bound list is not a DataView, and the row-version step
                // below is then skipped.
                if (cm.List is DataView)
                    dv = (DataView)cm.List;
                for (int i = 0; i < rowCount; i++)
                {
                    if (grdUser.IsSelected(i))
                    {
                        for (int j = 0; j < colCount; j++)
                        {
                            handled = false;
                            strText = "";
                            // The indexer reads the cell by row and column position. A null cell
                            // writes nothing and leaves the property's earlier value.
                            object cellValue = grdUser[i, j];
                            // V7.5.4.9 Retrieve cell value
                            if (cellValue != null)
                            {
                                handled = true;
                                strText = cellValue.ToString();
                            }

                            // GetColumnNames yields "" when no style has a column at this
                            // position; "set_" alone matches no setter, so the cell is skipped.
                            strName = GetColumnNames(grdUser, j);

                            if (handled)
                            {
                                cInfo = thisType.GetMethod("set_" + strName);
                                if (cInfo != null)
                                {
                                    // Date columns, recognised by the column style type or by the
                                    // two column names, are rewritten in the year-to-offset
                                    // pattern. Text that is not a date goes through unchanged, and
                                    // the value is always passed as a string.
                                    try
                                    {
                                        // V7.5.4.9 Attempt to parse a string as a date for date columns
                                        if (GetColumnType(grdUser, j) == typeof(DateTime) || GetColumnType(grdUser, j) == typeof(DataGridDateTimeColumn) || strName.ToUpper() == "DATEALTERED" || strName.ToUpper() == "DATERECIEVED" || GetColumnType(grdUser, j) == typeof(NORDABEX.UMS.Client.Forms.Inventory.DateColumn))
                                        {
                                            DateTime.Parse(strText).ToString();
                                            strText = DateTime.Parse(strText).ToString("yyyy-MM-ddTHH:mm:sszzz");
                                        }

                                    }
                                    catch { }

                                    object[] paramsExtra = new object[1] { strText };
                                    cInfo.Invoke(inFormProperty, BindingFlags.SetProperty, null, paramsExtra, null);
                                }
                            }
                        }

                        // V7.5.4.9 We need to try to find 'Version_No' in the DataTable because it's not visible;
                        if (dv != null)
                        {
                            // Version_No is preferred when both columns exist. dv[i] uses the same
                            // row position as the grid, and the two match because this DataView is
                            // the list the grid is bound to.
                            if ((dv.Table != null) && (dv.Table.Columns.Contains("Version_No") || dv.Table.Columns.Contains("MeterVersion_No")))
                            {
                                string rowVersionColumn = "";
                                string rowVersionColumnMethodString = "";

                                if (dv.Table.Columns.Contains("Version_No")) { rowVersionColumn = "Version_No"; }
                                else if (dv.Table.Columns.Contains("MeterVersion_No")) { rowVersionColumn = "MeterVersion_No"; }

                                rowVersionColumnMethodString = "set_" + rowVersionColumn;

                                cInfo = thisType.GetMethod(rowVersionColumnMethodString);
                                // Bytes are passed as base64 text. Any other stored value is
                                // passed as its ToString text, which is empty for DBNull.
                                if (cInfo != null)
                                {
                                    /* V7.5.4.9 We have to return this as a Base64 string! That way once the property is retrieved in the CloneFormToEntity function
                                     * it symmetrically detects the presence of byte[] and covert it back from String to byte[] */

                                    if (dv[i][rowVersionColumn].GetType() == System.Type.GetType("System.Byte[]"))
                                    { cInfo.Invoke(inFormProperty, BindingFlags.SetProperty, null, new object[] { Convert.ToBase64String((byte[])dv[i][rowVersionColumn]) }, null); }
                                    else
                                    { cInfo.Invoke(inFormProperty, BindingFlags.SetProperty, null, new object[] { dv[i][rowVersionColumn].ToString() }, null); }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This rethrow keeps only the message and passes no inner exception.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Counts columns afresh in each table style and returns the mapping name at the given
        /// position in the first style that has that many columns, or "" when none does.
        /// </summary>
        private string GetColumnNames(DataGrid inGrid, int intColumnNumber)
        {
            foreach (DataGridTableStyle tStyle in inGrid.TableStyles)
            {
                int currentColumn = 0;
                foreach (DataGridColumnStyle col in tStyle.GridColumnStyles)
                {
                    if (currentColumn == intColumnNumber)
                    {
                        return col.MappingName;
                    }
                    currentColumn++;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the type of the column style object, not the type of the data in the column.
        /// When no style has a column at the position, it returns string.
        /// </summary>
        private Type GetColumnType(DataGrid inGrid, int intColumnNumber)
        {
            foreach (DataGridTableStyle tStyle in inGrid.TableStyles)
            {
                int currentColumn = 0;
                foreach (DataGridColumnStyle col in tStyle.GridColumnStyles)
                {
                    if (currentColumn == intColumnNumber)
                    {
                        return col.GetType();
                    }
                    currentColumn++;
                }
            }
            return typeof(string);
        }

        public string GetXML(object inClass)
        {



            // XmlSerializer needs a public parameterless constructor on the runtime type. Failures
            // here are not wrapped, unlike in the other public methods.
            XmlSerializer x = new XmlSerializer(inClass.GetType());

            MemoryStream memoryStream = new MemoryStream();

            x.Serialize(memoryStream, inClass);

            // The serialized bytes are decoded as UTF-8 into a string. The stream is closed only
            // after Serialize succeeds.
            var a = new UTF8Encoding().GetString(memoryStream.ToArray());

            memoryStream.Close();



            return a;



        }

        /// <summary>
        /// Fills inClass from XML. For each public property with a getter and setter, it takes the
        /// first element anywhere in the document with the property's name and converts it by the
        /// getter's simple type name. A missing element gives null text, which becomes "" for
        /// strings and zero, false or the minimum date through the Convert calls. An element that
        /// is present but empty makes the numeric, date and boolean conversions throw, ending the
        /// copy with earlier properties already set. The XML is parsed before the try, so malformed
        /// XML throws unwrapped.
        /// </summary>
        public void CloneFormXMLToEntity(string inXml, object inClass)
        {
            StringReader strReader = new StringReader(inXml);
            XPathDocument xDoc = new XPathDocument(strReader);
            XPathNavigator xNav;
            xNav = xDoc.CreateNavigator();
            MethodInfo cInfo, fInfo;
            Type thisType = inClass.GetType();


            try
            {
                PropertyInfo[] propInfo = thisType.GetProperties();
                MethodInfo[] methodInfo = thisType.GetMethods();
                FieldInfo[] fieldInfo = thisType.GetFields();


                foreach (PropertyInfo info in propInfo)
                {
                    if (info.MemberType == MemberTypes.Property)
                    {
                        object[] paramsExtra = new object[0];
                        object XMLValue = new object();


                        cInfo = thisType.GetMethod("set_" + info.Name);
                        fInfo = thisType.GetMethod("get_" + info.Name);

                        // The XPath "//" plus the name matches at any depth. If nested objects
                        // share a property name, the first match in document order supplies the
                        // value.
                        string f = GetXmlValue(xNav, "//" + info.Name);
                        if (cInfo != null && fInfo != null)
                        {
                            switch (fInfo.ReturnType.Name)
                            {
                                case "String":
                                    XMLValue = f;
                                    object[] paramsExtraer = new object[1];
                                    if (XMLValue != null)
                                    {
                                        paramsExtraer[0] = XMLValue;
                                        cInfo.Invoke(inClass, paramsExtraer);
                                    }
                                    else
                                    {
                                        paramsExtraer[0] = "";
                                        cInfo.Invoke(inClass, paramsExtraer);
                                    }
                                    break;

                                case "Int64":
                                    // Convert.ToInt64 with base 10 returns 0 for null text and
                                    // throws for text that is not a base-10 integer; the
                                    // long.Parse that follows reads back the converted number.
                                    XMLValue = Convert.ToInt64(f, 10);
                                    object[] paramsExtraX = new object[1];
                                    if (XMLValue != null && !XMLValue.Equals(""))
                                    {
                                        paramsExtraX[0] = long.Parse(XMLValue.ToString());
                                        cInfo.Invoke(inClass, paramsExtraX);
                                    }
                                    else
                                    {
                                        paramsExtraX[0] = long.Parse("0");
                                        cInfo.Invoke(inClass, paramsExtraX);
                                    }
                                    break;

                                case "Int16":
                                    XMLValue = Convert.ToInt16(f, 10);
                                    object[] paramsExtraXX = new object[1];
                                    if (XMLValue != null && !XMLValue.Equals(""))
                                    {
                                        paramsExtraXX[0] = Int16.Parse(XMLValue.ToString());
                                        cInfo.Invoke(inClass, paramsExtraXX);
                                    }
                                    else
                                    {
                                        paramsExtraXX[0] = Int16.Parse("0");
                                        cInfo.Invoke(inClass, paramsExtraXX);
                                    }
                                    break;

                                case "Int32":
                                    XMLValue = Convert.ToInt32(f, 10);
                                    object[] paramsExtraXXX = new object[1];
                                    if (XMLValue != null && !XMLValue.Equals(""))
                                    {
                                        paramsExtraXXX[0] = int.Parse(XMLValue.ToString());
                                        cInfo.Invoke(inClass, paramsExtraXXX);
                                    }
                                    else
                                    {
                                        paramsExtraXXX[0] = int.Parse("0");
                                        cInfo.Invoke(inClass, paramsExtraXXX);
                                    }
                                    break;

                                case "DateTime":
                                    // Convert.ToDateTime reads the text with the current culture
                                    // and returns the minimum DateTime for null; ISO 8601 text, as
                                    // XmlSerializer writes it, is accepted.
                                    XMLValue = Convert.ToDateTime(f);
                                    object[] paramsExtraDT = new object[1];
                                    if (XMLValue != null && XMLValue.ToString() != "")
                                    {
                                        paramsExtraDT[0] = DateTime.Parse(XMLValue.ToString());
                                        cInfo.Invoke(inClass, paramsExtraDT);
                                    }
                                    else
                                    {
                                        paramsExtraDT[0] = new DateTime(1, 1, 1);
                                        cInfo.Invoke(inClass, paramsExtraDT);
                                    }
                                    break;

                                case "Decimal":
                                    // Convert.ToDecimal reads the text with the current culture's
                                    // separators and returns 0 for null.
                                    XMLValue = Convert.ToDecimal(f);
                                    object[] paramsExtraD = new object[1];
                                    if (XMLValue != null && XMLValue.ToString() != "")
                                    {
                                        paramsExtraD[0] = decimal.Parse(XMLValue.ToString());
                                        cInfo.Invoke(inClass, paramsExtraD);
                                    }
                                    else
                                    {
                                        paramsExtraD[0] = decimal.Parse("0");
                                        cInfo.Invoke(inClass, paramsExtraD);
                                    }
                                    break;

                                case "Boolean":
                                    // Convert.ToBoolean accepts "true" or "false" in any case,
                                    // which matches what XmlSerializer writes; null text gives
                                    // false.
                                    XMLValue = Convert.ToBoolean(f);
                                    object[] paramsExtraDB = new object[1];
                                    if (XMLValue != null && !XMLValue.Equals(""))
                                    {
                                        paramsExtraDB[0] = bool.Parse(XMLValue.ToString());
                                        cInfo.Invoke(inClass, paramsExtraDB);
                                    }
                                    else
                                    {
                                        paramsExtraDB[0] = false;
                                        cInfo.Invoke(inClass, paramsExtraDB);
                                    }
                                    break;

                                case "Byte":
                                    XMLValue = Convert.ToByte(f);
                                    object[] paramsExtraBy = new object[1];
                                    if (XMLValue != null && !XMLValue.Equals(""))
                                    {
                                        paramsExtraBy[0] = byte.Parse(XMLValue.ToString());
                                        cInfo.Invoke(inClass, paramsExtraBy);
                                    }
                                    else
                                    {
                                        paramsExtraBy[0] = byte.Parse("0");
                                        cInfo.Invoke(inClass, paramsExtraBy);
                                    }
                                    break;
                                default:
                                    break;

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }


        /// <summary>
        /// Returns the string value of the first node the XPath selects, or null when nothing
        /// matches. For an element, that value is the joined text of all its descendants, so an
        /// element whose two child elements hold A and B yields "AB".
        /// </summary>
        private string GetXmlValue(XPathNavigator xNav, string strXpath)
        {
            XPathNodeIterator it;
            it = xNav.Select(strXpath);
            // MoveNext places the iterator on the first node, so Current is valid when Count shows
            // a match.
            it.MoveNext();
            if (it.Count > 0)
                return it.Current.Value;
            else
                return null;
        }
    }
}
