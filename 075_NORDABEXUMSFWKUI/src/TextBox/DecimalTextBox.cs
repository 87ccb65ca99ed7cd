/*
 * Decimal-only text box that filters keystrokes, checks the typed value against a precision/scale
 * pattern and a min/max range, and turns the outcome into IsValid and a MessageKey built from
 * resource messages. Keys are screened first in ProcessCmdKey. KeyPress then tests, through
 * IsDecimal, the text each character would produce; ValidateData runs the same check on the whole
 * text. ValidateData picks an error message by which limits are set. When the value passes and
 * compare validation is on, it hands off to CompareControls, which tests the value against another
 * control or a fixed value. Data binding goes through SetBinding, which attaches Format and Parse
 * handlers that convert between the bound decimal and the displayed string, and
 * _allowCurrencySymbol switches parsing and display between the current culture's currency and
 * plain number styles.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.FWK.UI.TextBox
{
    /// <summary>
    /// Summary description for NordabexTextBox.
    /// </summary>
    public class DecimalTextBox : NordabexTextBoxBase, IValidator
    {
        #region Private Variables

        private System.ComponentModel.Container components;
        /// <summary>
        /// Minimum and maximum start at the decimal extremes, which ValidateData reads as "no bound
        /// set" when it chooses between the range message and the other messages.
        /// </summary>
        private decimal _minValue = decimal.MinValue;
        private decimal _maxValue = decimal.MaxValue;
        /// <summary>
        /// Precision is the total digit count and scale is the digit count after the separator;
        /// with both left at 0, IsDecimal skips the width checks and applies only the range.
        /// </summary>
        private byte _precision;
        private byte _scale;
        private bool _allowNegative = true;
        /// <summary>
        /// CompareControls compares against _controlToCompare when it is set, otherwise against
        /// _valueToCompare; for the EitherOne operator, _valueToCompare is instead read as an
        /// integer argument.
        /// </summary>
        private ValidationCompareOperator _operator;
        private UserControl _controlToCompare;
        private string _valueToCompare;
        private bool _compareValidation;
        private CompareValidation objCompareValidation = new CompareValidation();
        /// <summary>
        /// Caption used in validation messages; ValidateData fills it before CompareControls reads
        /// it.
        /// </summary>
        private string ctrlName;
        /// <summary>
        /// Tokens replaced in resource messages: ~1 takes this field's caption, ~2 the compared
        /// caption, value or bounds, and ~3 the EitherOne value.
        /// </summary>
        private string ctrlPlaceHolder1 = "~1";
        private string ctrlPlaceHolder2 = "~2";
        private string ctrlPlaceHolder3 = "~3";
        /// <summary>
        /// Holds the last value IsDecimal parsed successfully, because a failed parse returns or
        /// throws before the assignment; ValidateData compares it with the minimum after a failed
        /// check.
        /// </summary>
        private decimal TextBoxCurrencyValue = 0.0m;
        /// <summary>
        /// When true, input may carry the culture's currency symbol: parsing uses
        /// NumberStyles.Currency, display uses the "c" format, and Shift+4 is let through.
        /// </summary>
        protected bool _allowCurrencySymbol;

        #endregion

        /// <summary>
        /// Control Constructors
        /// </summary>
        /// <param name="container"></param>
        public DecimalTextBox(System.ComponentModel.IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Control Constructors
        /// </summary>
        public DecimalTextBox()
        {
            /// This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // DefaultTextAlign is set before TextAlign so that SerializeTextAlign reports no
            // change for right alignment.
            DefaultTextAlign = HorizontalAlignment.Right;
            TextAlign = DefaultTextAlign;
            // These defaults feed SerializeMinimumValue and SerializeMaximumValue; the
            // AllowNegative setter later moves the minimum default to 0.
            DefaultMinimumValue = decimal.MinValue;
            DefaultMaximumValue = decimal.MaxValue;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.KeyPress += new KeyPressEventHandler(DecimalTextBox_KeyPress);
        }

        /// <summary>
        /// Use this method instead of using .DataBindings.Add(). This method will add two method delegates that translates string to decimal and decimal to string.
        /// </summary>
        /// <param name="bndText"></param>
        public void SetBinding(Binding bndText)
        {
            // Only Text bindings are handled; any other binding is ignored and never added.
            if (bndText != null && bndText.PropertyName == "Text")
            {
                // An existing Text binding is removed first, since DataBindings rejects a second
                // binding for the same property.
                if (DataBindings["Text"] != null)
                {
                    DataBindings.Remove(DataBindings["Text"]);
                }

                // Format and Parse are attached before Add so that the first value pushed into
                // Text already goes through bndText_Format.
                bndText.Format += bndText_Format;
                bndText.Parse += bndText_Parse;

                DataBindings.Add(bndText);

                // For a DataTable source, the first row's field is reformatted straight away; the
                // exact GetType() comparison means a class derived from DataTable does not match.
                if (bndText.DataSource.GetType() == typeof(DataTable))
                {
                    DataTable dt = (DataTable)bndText.DataSource;

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // While IsBinding is true, a NotifyStateChange call clears the flag
                        // instead of reporting to StateController.
                        IsBinding = true;

                        if (dt.Rows[0][bndText.BindingMemberInfo.BindingField].ToString() != null)
                        {
                            if (dt.Rows[0][bndText.BindingMemberInfo.BindingField].ToString() != "")
                            {
                                // The converted value is discarded; the call only makes a
                                // non-numeric field throw out of SetBinding before Format runs.
                                Convert.ToDecimal(dt.Rows[0][bndText.BindingMemberInfo.BindingField].ToString());
                                // Format re-renders the current Text with _scale decimals; for
                                // example, 1234.5 with scale 2 becomes "1,234.50" in an en-US
                                // culture.
                                Format();

                            }
                            else
                            {
                                // An empty field is copied as is, leaving the box blank.
                                Text = dt.Rows[0][bndText.BindingMemberInfo.BindingField].ToString();
                            }
                        }
                        else
                        {
                            Text = dt.Rows[0][bndText.BindingMemberInfo.BindingField].ToString();
                        }

                        IsBinding = false;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the entered value and sets the validation message.
        /// </summary>
        public void ValidateData()
        {
            string strMess = string.Empty;

            // A box that is disabled (judged by the Enabled flag of NordabexTextBoxBase) always
            // passes and carries no message.
            if (!Enabled)
            {
                IsValid = true;
                MessageKey = "";
                return;
            }

            // Inside a decimal or currency label group, the group's caption names the field in
            // messages; otherwise the box's own text is used as the name.
            if (Parent != null && Parent.GetType() == typeof(NordabexLblDecTxtGrp))
            {
                ctrlName = objCompareValidation.GetControlCaption((NordabexLblDecTxtGrp)Parent);
            }
            else if (Parent != null && Parent.GetType() == typeof(NordabexLblCurTxtGrp))
            {
                ctrlName = objCompareValidation.GetControlCaption((NordabexLblCurTxtGrp)Parent);
            }
            else
            {
                ctrlName = Text;
            }

            // Blank input passes unless IsMandatory is set; a mandatory blank gets message 100
            // with the caption in ~1.
            if (!IsMandatory && Text.Trim().Length == 0)
            {
                IsValid = true;
                MessageKey = "";
            }
            else if (IsMandatory && Text.Trim().Length == 0)
            {
                strMess = ResourceHolder.GetMessage("100");
                strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder1, ctrlName);
                IsValid = false;
                MessageKey = strMess;
            }
            else
            {
                IsValid = true;
                MessageKey = "";

                // Value checks run only when CausesValidation is true; otherwise any non-blank
                // text is accepted.
                if (CausesValidation)
                {
                    // IsDecimal also refreshes TextBoxCurrencyValue and may raise MinimumValue to
                    // 0, and the message selection below reads both.
                    IsValid = IsDecimal();

                    if (!IsValid)
                    {
                        // The message is chosen by which limits are set, and the first match wins:
                        // a currency value below the minimum while negatives are disallowed, then
                        // both bounds set, then a precision/scale pattern, then a generic
                        // invalid-number message.
                        if (_allowCurrencySymbol && !AllowNegative && _minValue > TextBoxCurrencyValue)
                        {
                            strMess = ResourceHolder.GetMessage("432");
                            strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder1, ctrlName);
                            strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder2,
                                _minValue.ToString());
                            MessageKey = strMess;
                        }
                        else if (_minValue != decimal.MinValue && _maxValue != decimal.MaxValue)
                        {
                            strMess = ResourceHolder.GetMessage("213");
                            strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder1, ctrlName);
                            // Both bounds are joined into one ~2 value; for example, min 0 and max
                            // 100 give "0,100".
                            strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder2,
                                _minValue + "," + _maxValue);
                            MessageKey = strMess;
                        }
                        else if (_precision != 0 || _scale != 0)
                        {
                            // The message shows the largest allowed value as a pattern; for
                            // example, precision 5 and scale 2 give "999.99".
                            string msg = Format(_precision, _scale);
                            strMess = ResourceHolder.GetMessage("232");
                            strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder1, msg);
                            MessageKey = strMess;
                        }
                        else
                        {
                            strMess = ResourceHolder.GetMessage("212");
                            strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder1, ctrlName);
                            MessageKey = strMess;
                        }
                    }
                    else
                    {
                        // Compare validation runs only after the value itself has passed, and it
                        // may set IsValid back to false with its own message.
                        if (_compareValidation)
                        {
                            CompareControls();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the format for display
        /// </summary>
        /// <param name="inPrec">Gives the precision i.e. the length</param>
        /// <param name="inScale">Gives the scale i.e. the decimal point</param>
        /// <returns></returns>
        private string Format(int inPrec, int inScale)
        {
            // Integer digits are precision minus scale. If scale exceeds precision, the first loop
            // runs zero times and only the separator and the scale nines remain. Traced: (4,1)
            // gives three nines, ".", one nine, "999.9".
            inPrec -= inScale;

            System.Text.StringBuilder query = new System.Text.StringBuilder();

            for (int i = 0; i < inPrec; i++)
            {
                query.Append("9");
            }

            // A literal "." is used here whatever the culture.
            query.Append(".");

            for (int i = 0; i < inScale; i++)
            {
                query.Append("9");
            }

            return query.ToString();
        }

        /// <summary>
        /// Reparses Text in the current culture and writes it back with exactly _scale decimals,
        /// using the currency format in currency mode and the grouped number format otherwise. Text
        /// that cannot be parsed is left unchanged, because every exception is swallowed.
        /// </summary>
        public void Format()
        {
            try
            {
                // Cloning gives a writable NumberFormat, so the digit change affects only this
                // call.
                System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)System.Globalization
                    .CultureInfo.CurrentCulture.Clone();

                if (_allowCurrencySymbol)
                {
                    culture.NumberFormat.CurrencyDecimalDigits = _scale;
                }
                else
                {
                    culture.NumberFormat.NumberDecimalDigits = _scale;
                }

                if (!string.IsNullOrEmpty(Text))
                {
                    Text = decimal
                        .Parse(Text,
                            _allowCurrencySymbol ? NumberStyles.Currency : NumberStyles.Number | NumberStyles.AllowDecimalPoint,
                            culture).ToString(
                            _allowCurrencySymbol
                                ? "c"
                                : "n",
                            culture.NumberFormat);
                }
            }
            catch { }
        }

        #region Properties

        /// <summary>
        /// Returns the UserControl which should be used for compare comparision. 
        /// </summary>
        [DefaultValue(null)]
        [Category("Validation")]
        public UserControl ControlToCompare
        {
            get => _controlToCompare;
            set => _controlToCompare = value;
        }

        /// <summary>
        /// Returns value which should be used for compare comparision. 
        /// </summary>
        [DefaultValue(null)]
        [Category("Validation")]
        public string ValueToCompare
        {
            get => _valueToCompare;
            set => _valueToCompare = value;
        }

        /// <summary>
        /// Reutrns the Compare Operator through which compare comparison should be done
        /// </summary>
        [DefaultValue(ValidationCompareOperator.None)]
        public ValidationCompareOperator Operator
        {
            get => _operator;
            set => _operator = value;
        }

        /// <summary>
        /// Returns true if compare operation is to be done else false
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        [Category("Validation")]
        public bool compareValidation
        {
            get => _compareValidation;
            set
            {
                _compareValidation = value;

                // Turning compare validation on with no operator picks Equal. Turning it off
                // resets the operator to None and clears both compare targets, leaving
                // _valueToCompare as "", which is the empty form CompareControls tests for.
                if (_compareValidation && _operator == ValidationCompareOperator.None)
                {
                    _operator = ValidationCompareOperator.Equal;
                }
                else if (!_compareValidation)
                {
                    _operator = ValidationCompareOperator.None;
                    _controlToCompare = null;
                    _valueToCompare = "";
                }
            }
        }

        /// <summary>
        /// Returns the Minimum value of the decimal that can be entered.
        /// </summary>
        [Category("Validation")]
        public decimal MinimumValue
        {
            get => _minValue;
            set => _minValue = value;
        }

        /// <summary>
        /// Returns the Maximum value of the decimal that can be entered.
        /// </summary>
        [Category("Validation")]
        public decimal MaximumValue
        {
            get => _maxValue;
            set => _maxValue = value;
        }

        /// <summary>
        /// Returns the value in decimal
        /// </summary>
        [Browsable(false)]
        public virtual decimal Value
        {
            get
            {
                // Reads Text as a currency-style number in the current culture; text that does not
                // parse yields 0, since TryParse leaves the out value at 0.
                decimal.TryParse(Text, NumberStyles.Currency,
                    System.Globalization.CultureInfo.CurrentCulture.NumberFormat, out decimal output);
                return output;
            }
            // Writes the value in currency format with the culture's currency digit count (for
            // example "c2" in en-US), regardless of _scale or _allowCurrencySymbol.
            set => Text = value.ToString("c" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns the Precision i.e. length of the decimal that can be entered.
        /// </summary>
        [DefaultValue(typeof(byte), "0")]
        [Category("Validation")]
        public byte Precision
        {
            get => _precision;
            set => _precision = value;
        }

        /// <summary>
        /// Returns the Scale i.e. the position of the decimal.
        /// </summary>
        [DefaultValue(typeof(byte), "0")]
        [Category("Validation")]
        public byte Scale
        {
            get => _scale;
            set => _scale = value;
        }

        /// <summary>
        /// Returns true if negative number can be entered else false.
        /// </summary>
        [DefaultValue(true)]
        [Category("Validation")]
        public bool AllowNegative
        {
            get => _allowNegative;
            set
            {
                _allowNegative = value;

                // Disallowing negatives lifts a negative minimum to 0 and makes 0 the default
                // minimum, so a minimum of 0 then counts as unchanged; allowing negatives again
                // does not restore the old minimum.
                if (!value && MinimumValue < 0.0M)
                {
                    MinimumValue = 0.0M;
                }
                DefaultMinimumValue = value ? decimal.MinValue : 0.0M;
            }
        }

        [DefaultValue(HorizontalAlignment.Right)]
        public override HorizontalAlignment TextAlign
        {
            get => base.TextAlign;
            set => base.TextAlign = value;
        }
        #endregion

        #region Control Events

        #region Validating Control

        private void TextBox_Validating(object sender, CancelEventArgs e)
        {
            ValidateData();
        }

        private bool IsDecimal()
        {
            return IsDecimal(Text.Trim());
        }

        private bool IsDecimal(string strText)
        {
            try
            {
                // Repeats the AllowNegative clamp on every check, since MinimumValue can be set
                // negative after AllowNegative was turned off.
                if (!_allowNegative && MinimumValue < 0.0M)
                {
                    MinimumValue = 0.0M;
                }

                int totalwidth = 0;
                int decplaces = 0;

                string strTemp;

                // Scale is applied to a clone of the culture's number format. The separator read
                // from it must match the one decimal.ToString() uses below, which also comes from
                // the current culture.
                System.Globalization.NumberFormatInfo nfi = ((System.Globalization.CultureInfo)
                    System.Globalization.CultureInfo.CurrentCulture.Clone()).NumberFormat;

                if (_allowCurrencySymbol)
                {
                    nfi.CurrencyDecimalDigits = _scale;
                }
                else
                {
                    nfi.NumberDecimalDigits = _scale;
                }

                string validDecimal = nfi.NumberDecimalSeparator;

                decimal strVal;
                strVal = 0M;

                // In currency mode a parse failure throws and is caught at the end, returning
                // false; plain mode uses TryParse with the grouped number style.
                if (_allowCurrencySymbol)
                {
                    strVal = decimal.Parse(strText, NumberStyles.Currency, nfi);
                    TextBoxCurrencyValue = strVal;
                }
                else
                {
                    // Outside currency mode, text that cannot be parsed is rejected.
                    if (!decimal.TryParse(strText, NumberStyles.Number, nfi, out strVal))
                    {
                        return false;
                    }
                    TextBoxCurrencyValue = strVal;
                }

                // The parsed decimal is rendered back without grouping and keeps its typed scale
                // (1.50 stays "1.50"), so the digit counts below measure the numeric value rather
                // than the raw text; a leading minus sign counts toward the integer width.
                strTemp = strVal.ToString();
                int position = strTemp.IndexOf(validDecimal);

                //Check 4,2 type pattern
                if (position.Equals(-1))
                {
                    // With no separator, the width is the whole string. If the width is one more
                    // than the allowed integer digits, or the value exceeds a set maximum, and the
                    // caret is at the end, a separator is appended to Text. Traced with precision
                    // 4, scale 2 and Text "12": typing 3 tests "123", width 3 equals 2+1, so Text
                    // becomes "12." and the typed 3 lands after it, giving "12.3". ValidateData on
                    // such text can append the separator in the same way.
                    totalwidth = strTemp.Trim().Length; //13,2 = 14
                    if ((totalwidth == (Precision - Scale) + 1) ||
                        (_maxValue < decimal.MaxValue && strVal > _maxValue))
                    {
                        if (this.SelectionStart == this.TextLength)
                        {
                            if (_scale > 0)
                            {
                                totalwidth--;
                                Text = Text + validDecimal; //Added to make perfect decimal point when the precision values are correctly met
                                SelectionStart = TextLength;
                                decplaces = 1;
                            }
                        }
                    }
                    else
                    {
                        decplaces = 0;
                    }
                }
                else
                {
                    // With a separator, the width is the digits before it and decplaces is the
                    // digits after it; for example, "-12.345" gives width 3 and 3 places.
                    totalwidth = strTemp.Substring(0, position).Trim().Length;
                    decplaces = 0;
                    try
                    {
                        decplaces = strTemp.Substring(position + 1).Length;
                    }
                    catch { }
                }

                //Check Precision and Scale
                if (_scale == 0 && Precision == 0 && strVal <= _maxValue && strVal >= _minValue)
                {
                    return true;
                }
                // Otherwise the integer width must fit precision minus scale, the decimals must
                // fit scale, and the value must lie in range. Traced with precision 5 and scale 2:
                // 123.45 passes, 123.456 fails on 3 places, and 1234.5 fails on width 4.
                if (decplaces >= 0 && totalwidth <= (Precision - _scale) && decplaces <= _scale &&
                    strVal <= _maxValue && strVal >= _minValue)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        //Valid Decimal Key for Decimal
        private bool IsValidDecKey(string strText)
        {
            try
            {
                System.Globalization.NumberFormatInfo nfi = ((System.Globalization.CultureInfo)
                    System.Globalization.CultureInfo.CurrentCulture.Clone()).NumberFormat;

                string validDecimal = nfi.NumberDecimalSeparator;

                if (_allowCurrencySymbol)
                {
                    decimal.Parse(strText, NumberStyles.Currency, nfi);
                }
                else
                {
                    decimal.Parse(strText, CultureInfo.InvariantCulture);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region CompareValidation

        /// <summary>
        /// Compares the entered number with the text of ControlToCompare or with the fixed
        /// ValueToCompare through CompareValidation.ReturnStatus and Operator, and writes an
        /// operator-keyed message when the comparison fails. No comparison is made while either
        /// side is blank.
        /// </summary>
        private void CompareControls()
        {
            decimal dblCtrlValue18;
            dblCtrlValue18 = 0.0M;
            decimal dblInputValue;
            dblInputValue = 0.0M;
            string strMess = string.Empty;
            string strCtlName = string.Empty;
            string strCtlCPName = string.Empty;

            try
            {
                // Having neither compare target set is treated as an argument error.
                if (_compareValidation && _controlToCompare == null && _valueToCompare == "")
                {
                    throw new System.ArgumentNullException("ControlToCompare or ValueToCompare");
                }

                if (Parent.GetType() == typeof(NordabexLblDecTxtGrp))
                {
                    objCompareValidation.GetControlCaption((NordabexLblDecTxtGrp)Parent);
                }
                else if (Parent.GetType() == typeof(NordabexLblCurTxtGrp))
                {
                    objCompareValidation.GetControlCaption((NordabexLblCurTxtGrp)Parent);
                }

                System.Globalization.NumberFormatInfo nfi =
                    System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

                if (_controlToCompare != null)
                {
                    string strCtlVal = objCompareValidation.GetControl(_controlToCompare);
                    strCtlCPName = objCompareValidation.GetControlCaption(_controlToCompare);

                    if (strCtlVal.Length > 0 && Text.Trim().Length > 0)
                    {
                        if (_allowCurrencySymbol)
                        {
                            // If the other control's text does not parse, IsValid becomes false,
                            // the comparison is skipped, and the failure message below is still
                            // produced.
                            IsValid = decimal.TryParse(strCtlVal, NumberStyles.Currency, nfi, out dblCtrlValue18);
                            dblInputValue = decimal.Parse(Text.Trim(), NumberStyles.Currency, nfi);
                        }
                        else
                        {
                            // Outside currency mode, both values are parsed as numbers in the
                            // current culture.
                            IsValid = decimal.TryParse(strCtlVal, NumberStyles.Number, nfi, out dblCtrlValue18);
                            dblInputValue = decimal.Parse(Text.Trim(), NumberStyles.Number, nfi);
                        }

                        // For EitherOne, ValueToCompare is passed to ReturnStatus as an integer
                        // argument rather than used as a compare target; a non-integer string
                        // throws a FormatException into the catch below.
                        if (IsValid && _operator == ValidationCompareOperator.EitherOne)
                        {
                            IsValid = objCompareValidation.ReturnStatus(dblInputValue, dblCtrlValue18,
                                Convert.ToInt32(_valueToCompare));
                        }
                        else if (IsValid)
                        {
                            IsValid = objCompareValidation.ReturnStatus(dblInputValue, dblCtrlValue18, _operator);
                        }

                        if (!IsValid)
                        {
                            // The operator's integer value doubles as the resource message key: ~1
                            // gets this field's caption, ~2 the other control's caption, and for
                            // EitherOne ~3 gets the ValueToCompare text.
                            strMess = ResourceHolder.GetMessage(((int)_operator).ToString());
                            strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder1, ctrlName);
                            strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder2, strCtlCPName);

                            if (_operator == ValidationCompareOperator.EitherOne)
                            {
                                strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder3,
                                    _valueToCompare);
                            }

                            MessageKey = strMess;
                        }
                    }
                }
                else if (_valueToCompare.Length > 0 && Text.Trim().Length > 0)
                {
                    if (_allowCurrencySymbol)
                    {
                        dblCtrlValue18 = decimal.Parse(_valueToCompare, NumberStyles.Currency, nfi);
                        dblInputValue = decimal.Parse(Text.Trim(), NumberStyles.Currency, nfi);
                    }
                    else
                    {
                        // In plain mode the fixed compare value is parsed with the invariant
                        // culture, so it is written with "." as its separator, while the typed
                        // text is parsed in the current culture.
                        dblCtrlValue18 = decimal.Parse(_valueToCompare, CultureInfo.InvariantCulture);
                        dblInputValue = decimal.Parse(Text.Trim(), NumberStyles.Number, nfi);
                    }

                    IsValid = objCompareValidation.ReturnStatus(dblInputValue, dblCtrlValue18, _operator);

                    if (!IsValid)
                    {
                        strMess = ResourceHolder.GetMessage(((int)_operator).ToString());
                        strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder1, ctrlName);
                        strMess = objCompareValidation.GetValidMessage(strMess, ctrlPlaceHolder2, _valueToCompare);
                        MessageKey = strMess;
                    }
                }
            }
            catch (Exception exp)
            {
                // Every failure is rethrown as a plain Exception carrying the original message and
                // the original's inner exception; the caught exception's own type and stack are
                // not carried along.
                throw new Exception(exp.Message, exp.InnerException);
            }
        }
        #endregion

        /// <summary>
        /// Lets through only digits, numpad digits, minus when negatives are allowed, the decimal
        /// keys, editing and navigation keys, clipboard shortcuts, Tab, Enter and Alt combinations.
        /// These go to the base handler, which turns Enter into Tab. Any other key returns true,
        /// which marks it handled so it never reaches the box.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Inside a DataGrid, Left and Right move to the previous or next cell as Shift+Tab and
            // Tab instead of moving the caret.
            if (Parent is System.Windows.Forms.DataGrid)
            {
                switch (keyData)
                {
                    case Keys.Left:
                        keyData = Keys.Shift | Keys.Tab;
                        return ProcessDialogKey(keyData);
                    case Keys.Right:
                        keyData = Keys.Tab;
                        return ProcessDialogKey(keyData);
                }
            }

            //For numeric keys on Number pad
            if (keyData >= Keys.NumPad0 && keyData <= Keys.NumPad9)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            //For alpha Numeric keys
            if (keyData >= Keys.D0 && keyData <= Keys.D9)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            if(AllowNegative)
            {
                if (keyData == Keys.Subtract || keyData == Keys.OemMinus)
                    return base.ProcessCmdKey(ref msg, keyData);
            }

            if (keyData == Keys.Decimal)
                return base.ProcessCmdKey(ref msg, keyData);

            if (keyData == Keys.Home || keyData == Keys.End)
                return base.ProcessCmdKey(ref msg, keyData);

            // In currency mode Shift+4 is let through, which types "$" on a US keyboard layout.
            if(_allowCurrencySymbol)
                if (keyData == (Keys.Shift | Keys.D4) || keyData == Keys.D4)
                    return base.ProcessCmdKey(ref msg, keyData);

            switch (keyData)
            {
                case Keys.Back:
                case Keys.Delete:
                case Keys.Control | Keys.V:
                case Keys.Control | Keys.C:
                case Keys.Control | Keys.Z:
                case Keys.Control | Keys.X:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.OemPeriod:
                case Keys.Escape:
                case Keys.Shift | Keys.Home:
                case Keys.Home:
                case Keys.End:
                case Keys.Shift | Keys.End:
                    return base.ProcessCmdKey(ref msg, keyData);
            }

            if (keyData == (Keys.Shift | Keys.Tab) || keyData == Keys.Tab)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            if (keyData == Keys.Enter)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            if ((keyData & Keys.Alt) == Keys.Alt)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            return true;
        }

        protected override bool ProcessKeyMessage(ref Message m)
        {
            if (Parent is System.Windows.Forms.DataGrid)
            {
                // Inside a DataGrid, a key message with WParam 9, the Tab key code, is swallowed
                // here.
                if ((int)m.WParam == 9)
                {
                    return true;
                }
            }
            return base.ProcessKeyMessage(ref m);
        }


        #endregion

        #region Key Event's


        private void DecimalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;

            // Backspace and the other control characters (Ctrl+C, Ctrl+V, Ctrl+X, Ctrl+Z) are
            // always let through unchecked.
            if (char.IsControl(e.KeyChar))
            {
                // Control characters are let through unchecked.
                return;
            }

            // The check is skipped when the box is empty or its whole text is selected, so a first
            // character or a full replacement is left to ValidateData.
            if (Text.Length > 0 && SelectionLength != TextLength)
            {
                // Builds the text the keystroke would produce, with the current selection replaced
                // by the typed character; if IsDecimal rejects it, the key is dropped with a beep.
                string strTextTemp = Text.Substring(0, SelectionStart) + c + Text.Substring(SelectionStart + SelectionLength);
                if (!IsDecimal(strTextTemp))
                {
                    e.Handled = true;
                    Interaction.Beep();
                }
            }
        }

        #endregion

        protected virtual decimal DefaultMinimumValue { get; set; }

        protected virtual decimal DefaultMaximumValue { get; set; }

        /// <summary>
        /// True when a bound differs from its default; the ShouldSerialize methods below expose
        /// these flags under the names the Windows Forms designer looks up.
        /// </summary>
        protected internal bool SerializeMinimumValue => MinimumValue != DefaultMinimumValue;

        protected internal bool SerializeMaximumValue => MaximumValue != DefaultMaximumValue;

        #region ComponentDesign

        #region Get/Set Data Annotation

        protected virtual bool ShouldSerializeMinimumValue()
        {
            return SerializeMinimumValue;
        }
        protected virtual bool ShouldSerializeMaximumValue()
        {
            return SerializeMaximumValue;
        }

        #endregion

        #endregion

        #region Formatting events

        private void bndText_Format(object sender, ConvertEventArgs e)
        {
            // Converts the bound value to display text: null and DBNull show as blank, and
            // anything else becomes a grouped number with _scale decimals through the "n" format,
            // even in currency mode; for example, 1234.5 with scale 2 shows "1,234.50" in en-US.
            if (e.DesiredType == typeof(string))
            {
                if (e.Value == null || e.Value == DBNull.Value)
                {
                    e.Value = "";
                }
                else
                {
                    System.Globalization.NumberFormatInfo nfi = ((System.Globalization.CultureInfo)
                        System.Globalization.CultureInfo.CurrentCulture.Clone()).NumberFormat;

                    nfi.NumberDecimalDigits = _scale;

                    decimal newValue = Convert.ToDecimal(e.Value, nfi);
                    e.Value = newValue.ToString("n", nfi);
                }
            }
        }

        /// <summary>
        /// Empty text is stored as DBNull. Otherwise the text is parsed in the current culture,
        /// with a currency symbol allowed, and stored without rounding.
        /// </summary>
        private void bndText_Parse(object sender, ConvertEventArgs e)
        {
            // Only conversions to decimal are handled; for other target types, e.Value passes
            // through unchanged.
            if (e.DesiredType == typeof(decimal))
            {
                if (e.Value == null || e.Value.ToString().Trim() == "")
                {
                    e.Value = DBNull.Value;
                }
                else
                {
                    decimal newValue = decimal.Parse(Convert.ToString(e.Value), NumberStyles.Currency, CultureInfo.CurrentCulture);
                    e.Value = newValue;
                }
            }
        }

        #endregion
    }
}
