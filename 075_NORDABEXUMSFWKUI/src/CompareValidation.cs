/*
 * Helpers for form validation that compare two decimal values, read a control's current value and
 * its caption as strings, and build a validation message by text substitution. The class holds no
 * state, so its methods can be called in any order. GetControl and GetControlCaption pick a branch
 * by the control's exact runtime type name. Each method catches any exception and throws a new
 * plain Exception carrying the original message and the original's inner exception.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DateTimePicker;

namespace NORDABEX.UMS.FWK.UI
{
    public class CompareValidation
    {
        public CompareValidation()
        {
        }

        /// <summary>
        /// Answers whether intValue relates to intControlValue as the operator says. For example, 5
        /// and 3 with GreaterThanEqual gives true.
        /// </summary>
        public bool ReturnStatus(decimal intValue, decimal intControlValue, ValidationCompareOperator Operator)
        {
            try
            {
                switch (Operator)
                {
                    case ValidationCompareOperator.Equal:
                        return (intValue == intControlValue);
                    case ValidationCompareOperator.NotEqual:
                        return (intValue != intControlValue);
                    case ValidationCompareOperator.GreaterThan:
                        return (intValue > intControlValue);
                    case ValidationCompareOperator.GreaterThanEqual:
                        return (intValue >= intControlValue);
                    case ValidationCompareOperator.LessThan:
                        return (intValue < intControlValue);
                    case ValidationCompareOperator.LessThanEqual:
                        return (intValue <= intControlValue);
                    // Any operator value not listed above counts as passing.
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Passes when either value is strictly above the threshold. For example, 5, 2 and 4 gives
        /// true, but 3, 4 and 4 gives false, because 4 is not greater than 4.
        /// </summary>
        public bool ReturnStatus(decimal intValue, decimal intControlValue,int intCompareValue)
        {
            try
            {
                if(intValue>intCompareValue||intControlValue>intCompareValue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Matching is on the exact full type name, so a class derived from one of these controls
        /// falls to the default and returns its Text. Neither NordabexLblStrTxtGrp nor
        /// NordabexLblComboGrp has a case here, so both return Text.
        /// </summary>
        public string GetControl(Control control)
        {
            try
            {
                switch (control.GetType().FullName)
                {
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp":
                        return ((NordabexLblIntTxtGrp)control).TextBoxText;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp":
                        return ((NordabexLblDecTxtGrp)control).TextBoxText;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp":
                        return ((NordabexLblPrcTxtGrp)control).TextBoxText;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp":
                        return ((NordabexLblCurTxtGrp)control).TextBoxText;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl":
                        // Date controls give a short date string, so its format follows the
                        // current culture.
                        return ((NordabexLblDatePickerControl)control).DatePickerValue.ToShortDateString();
                    case "NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker":
                        return ((NordabexDatePicker)control).Value.ToShortDateString();
                    default:
                        return control.Text;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Replaces every occurrence of strFind in strText with strReplace, removes colons from the
        /// replacement, and makes sure the result contains a period. For example, "Enter {0}" with
        /// find "{0}" and replace "Name:" becomes "Enter Name" and then "Enter Name.".
        /// </summary>
        public string GetValidMessage(string strText, string strFind, string strReplace)
        {
            try
            {
                int strStart = strText.IndexOf(strFind);
                string strMessage = "";
                while (strStart != -1)
                {
                    // Adds the text before the match, then the replacement with its colons
                    // removed.
                    strMessage += strText.Substring(0, strStart) + strReplace.Replace(":", "");
                    // Cuts off the processed prefix and the match, so the next search starts after
                    // this match.
                    strText = strText.Substring(strStart + (strFind.Length));
                    strStart = strText.IndexOf(strFind);
                }

                // Adds whatever text follows the last match.
                if (strText.Length > 0)
                {
                    strMessage += strText;
                }
                // A period anywhere in the message counts, not only one at the end, so "e.g. Name"
                // gets no period added.
                int endCharIndex = strMessage.IndexOf(".");
                if (endCharIndex.Equals(-1))
                {
                    strMessage += ".";
                }
                return strMessage;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Returns the label shown beside the control, which is used as its name in messages. This
        /// switch has cases for NordabexLblStrTxtGrp and NordabexLblComboGrp, which GetControl
        /// lacks.
        /// </summary>
        public string GetControlCaption(Control control)
        {
            try
            {
                switch (control.GetType().FullName)
                {
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp":
                        return ((NordabexLblStrTxtGrp)control).LabelText;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp":
                        return ((NordabexLblIntTxtGrp)control).LabelText;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp":
                        return ((NordabexLblDecTxtGrp)control).LabelText;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp":
                        return ((NordabexLblPrcTxtGrp)control).LabelText;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp":
                        return ((NordabexLblCurTxtGrp)control).LabelText;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl":
                        return ((NordabexLblDatePickerControl)control).LabelText;
                    case "NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker":
                        // The bare date picker has no separate label, so its Text is returned
                        // instead.
                        return ((NordabexDatePicker)control).Text;
                    case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp":
                        return ((NordabexLblComboGrp)control).LabelText;
                    default:
                        return control.Text;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }
}
