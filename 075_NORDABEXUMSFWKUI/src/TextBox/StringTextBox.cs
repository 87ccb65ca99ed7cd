using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.TextBox
{
    /// <summary>
    /// Text box for free text checked against a pattern: Type picks one of the framework's
    /// validation patterns (read from the validation resources), Custom takes the regular
    /// expression in Expression, None checks nothing. Length, when above zero, is the fewest
    /// characters a filled box must hold. ValidateData sets IsValid and MessageKey the way the
    /// number boxes do.
    /// </summary>
    public class StringTextBox : NordabexTextBoxBase, IValidator
    {
        #region private Attributes
        private StringValidationExpression enmType = StringValidationExpression.None;
        private string strExpression = string.Empty;
        private int intLength;
        private bool blnBlockSpecialCharacters = true;
        CompareValidation objCompareValidation = new CompareValidation();
        private string ctrlPlaceHolder1 = "~1";
        #endregion

        #region Constructors
        public StringTextBox(System.ComponentModel.IContainer container) : base(container)
        {
        }

        public StringTextBox()
        {
        }
        #endregion

        #region public members
        [DefaultValue(StringValidationExpression.None)]
        public StringValidationExpression Type
        {
            get { return enmType; }
            set { enmType = value; }
        }

        /// <summary>
        /// The regular expression used when Type is Custom.
        /// </summary>
        [DefaultValue("")]
        public string Expression
        {
            get { return strExpression; }
            set { strExpression = value ?? string.Empty; }
        }

        /// <summary>
        /// While set, typing drops the characters NordabexTextBox blocks for strings: ASCII 27-31,
        /// 91-94, 96 and 123-126.
        /// </summary>
        [DefaultValue(true)]
        public bool BlockSpecialCharacters
        {
            get { return blnBlockSpecialCharacters; }
            set { blnBlockSpecialCharacters = value; }
        }

        [DefaultValue(0)]
        public int Length
        {
            get { return intLength; }
            set { intLength = value; }
        }

        /// <summary>
        /// Replaces any existing Text binding with this one.
        /// </summary>
        public void SetBinding(Binding bndText)
        {
            if (bndText != null && bndText.PropertyName.Equals("Text"))
            {
                if (DataBindings["Text"] != null)
                    DataBindings.Remove(DataBindings["Text"]);
                DataBindings.Add(bndText);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (blnBlockSpecialCharacters)
            {
                char c = e.KeyChar;
                if ((c >= 27 && c <= 31) || (c >= 91 && c <= 94) || c == 96 || (c >= 123 && c <= 126))
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Order of checks: disabled, then empty or mandatory, then the least length, then the
        /// pattern.
        /// </summary>
        public void ValidateData()
        {
            string strMess;
            IsValidated = true;

            if (!Enabled)
            {
                IsValid = true;
                MessageKey = "";
                return;
            }

            string ctrlName = Parent != null ? objCompareValidation.GetControlCaption(Parent) : Text;
            string text = Text.Trim();

            if (text.Length == 0)
            {
                if (IsMandatory)
                {
                    strMess = ResourceHolder.GetMessage("100");
                    IsValid = false;
                    MessageKey = objCompareValidation.GetValidMessage(strMess ?? "~1 is mandatory.", ctrlPlaceHolder1, ctrlName);
                }
                else
                {
                    IsValid = true;
                    MessageKey = "";
                }
                return;
            }

            if (intLength > 0 && text.Length < intLength)
            {
                IsValid = false;
                MessageKey = objCompareValidation.GetValidMessage("~1 must have at least " + intLength + " characters.", ctrlPlaceHolder1, ctrlName);
                return;
            }

            string pattern = enmType == StringValidationExpression.Custom ? strExpression
                : (enmType == StringValidationExpression.None ? null : ResourceHolder.GetValidationPatterns(enmType));
            if (!string.IsNullOrEmpty(pattern) && !Regex.IsMatch(text, pattern))
            {
                IsValid = false;
                MessageKey = objCompareValidation.GetValidMessage("~1 is not valid.", ctrlPlaceHolder1, ctrlName);
                return;
            }

            IsValid = true;
            MessageKey = "";
        }
        #endregion
    }
}
