/*
 * Checks the values typed into WinForms controls against rules named by Enumerations.ValidMethods
 * or ValidationPatterns. Each failure is shown through a NordabexErrorProvider, and the error is
 * cleared when the check passes. Every public check reads the control through GetControl, which
 * also records the control's label in ctrlName for messages and, for some controls, its valueType.
 * A failing check looks up a localised message and fills its ~1, ~2 and ~3 placeholders through
 * GetValidMessage. It then reports through SetError, which remembers the failing control with the
 * lowest TabIndex and drops blnValidationStatus to false on the first failure. A caller runs all
 * its checks first and reads ValidationStatus last, because that read moves focus to the
 * remembered control.
 */
namespace NORDABEX.UMS.Client.ClientValidator
{
    #region USING DIRECTIVES

    using System;
    using System.Windows.Forms;

    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.DateTimePicker;
    using NORDABEX.UMS.FWK.UI.ErrorProvider;

    #endregion

    /// <summary>
    /// Contains the data validation logic.
    /// </summary>
    public class Validator : CommonValidation
    {
        #region Declarations

        /// <summary>
        /// Receives every message the checks produce. SetError writes through it, and SetFocus also
        /// reads its Container to find controls that carry an error text.
        /// </summary>
        private NordabexErrorProvider eprError;
        /// <summary>
        /// Starts true and is set to false by the first failing check. Nothing in this class sets
        /// it back to true, so after any failure ValidationStatus reads false for the rest of this
        /// instance's life.
        /// </summary>
        private bool blnValidationStatus = true;
        /// <summary>
        /// Holds the label text of the control most recently read by GetControl, and messages put
        /// it in place of ~1. A control without a label leaves it unchanged, so a message can name
        /// a control read earlier.
        /// </summary>
        private string ctrlName;
        /// <summary>
        /// These tokens are searched for in the localised message text. ~1 is replaced by the
        /// control's label, or by the precision shape in IsValidDecimalFormat.
        /// </summary>
        private string ctrlPlaceHolder1 = "~1";

        /// <summary>
        /// Filled with param2, which is the length, minimum or lower bound passed to the check.
        /// </summary>
        private string ctrlPlaceHolder2 = "~2";

        /// <summary>
        /// Filled only by the three-argument IsValid, with param3 as the upper bound.
        /// </summary>
        private string ctrlPlaceHolder3 = "~3";

        /// <summary>
        /// Holds the control chosen by SetError to receive focus: among all controls given a
        /// non-empty message, the one with the lowest TabIndex. It stays null until a failure and
        /// is never cleared, so a later passing check on the same control does not remove it.
        /// </summary>
        private Control ctlFocus = null;

        /// <summary>
        /// This is set only when a NordabexLblTxtGrp is read, and otherwise keeps its last value. A
        /// currency conversion can therefore carry over from a previous control.
        /// </summary>
        private DataType valueType;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        ///  Private constructor for validator class
        /// </summary>
        private Validator()
        {
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="eprErrorProvider"></param>
        public Validator(NordabexErrorProvider eprErrorProvider)
        {
            // The provider is stored without a null check, and every later SetError call depends
            // on it.
            eprError = eprErrorProvider;
        }

        #endregion

        #region ValidationStatus

        /// <summary>
        /// Read Only Property.Contains the validation status of Validator class.
        /// </summary>
        public bool ValidationStatus
        {
            // Reading this property has a side effect. SetControlFocus first opens the tab pages
            // around the chosen failing control and focuses it, and only then is the status
            // returned. Read it once, after all checks have run.
            get
            {
                SetControlFocus();
                return blnValidationStatus;
            }
        }

        #endregion

        #region GetControl

        /// <summary>
        /// Returns the text to validate for the control. As a side effect it sets ctrlName to the
        /// label text, and valueType for the text, decimal and currency groups. The switch is on
        /// the exact type name, so subclasses fall through to control.Text.
        /// </summary>
        private string GetControl(Control control)
        {
            string strControl = "";
            // The switch matches on the exact full type name. Any control not listed takes the
            // default branch.
            switch (control.GetType().FullName)
            {
                case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp":
                    strControl = ((NordabexLblCmbGrp)control).ComboBoxText;
                    ctrlName = ((NordabexLblCmbGrp)control).LabelText;
                    break;

                case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp":
                    strControl = ((NordabexLblTxtGrp)control).TextBoxText;
                    ctrlName = ((NordabexLblTxtGrp)control).LabelText;
                    valueType = ((NordabexLblTxtGrp)control).ValueType;
                    break;

                // The decimal and currency groups (the tax detail form's percent and bracket).
                case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp":
                    strControl = ((NordabexLblDecTxtGrp)control).TextBoxText;
                    ctrlName = ((NordabexLblDecTxtGrp)control).LabelText;
                    valueType = DataType.Decimal;
                    break;

                case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp":
                    strControl = ((NordabexLblCurTxtGrp)control).TextBoxText;
                    ctrlName = ((NordabexLblCurTxtGrp)control).LabelText;
                    valueType = DataType.Currency;
                    break;

                case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker":
                    // Both date pickers yield their value as a short date string in the current
                    // culture. Such a string is never blank, so the empty checks in the IsValid
                    // methods never fail for these controls.
                    strControl = ((NordabexLblDatePicker)control).DatePickerValue.ToShortDateString();
                    ctrlName = ((NordabexLblDatePicker)control).LabelText;
                    break;

                // NordabexDateTimePicker has no label, so ctrlName keeps the value from the
                // previous control.
                case "NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker":
                    strControl = ((NordabexDateTimePicker)control).Value.ToShortDateString();
                    break;

                case "NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp":
                    strControl = ((NordabexLblComboGrp)control).ComboBoxText;
                    ctrlName = ((NordabexLblComboGrp)control).LabelText;
                    break;

                // The plain Text of any other control is returned and ctrlName is left as it was.
                // Its messages therefore carry the label of the last labelled control read.
                default:
                    strControl = control.Text;
                    break;
            }

            return strControl;
        }

        #endregion

        #region USED METHODS

        #region IsValid Unparameterized Methods

        /// <summary>
        /// Verifies whether the specified control values validates according to specified validation methods or not
        /// </summary>
        /// <param name="controlName"></param>
        /// <param name="validationName"></param>
        /// <returns></returns>
        public bool IsValid(Control controlName, Enumerations.ValidMethods validationName)
        {
            // The blank test below runs before the switch for every validationName. Even B, C or
            // an unlisted rule fails on an empty or whitespace-only value, and A's own IsEmpty
            // branch is reached only for text with at least one non-space character.
            string strErrMessage;

            string controlValue = GetControl(controlName);

            if (controlValue == null || controlValue.Trim().Length == 0)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.EMPTY_VALIDATOR);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                // The message is the EMPTY_VALIDATOR text with ~1 replaced by the label. SetError
                // shows it and may make this control the focus target.
                SetError(controlName, strErrMessage);
                // The first failure of a pass clears the status; every failure, first or later,
                // returns false.
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            // Each passing branch clears the control's error with an empty message, so a control
            // corrected since the last run loses its error mark.
            switch (validationName)
            {
                #region Validations

                case Enumerations.ValidMethods.A: // Not Empty

                    if (IsEmpty(controlValue))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.EMPTY_VALIDATOR);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                case Enumerations.ValidMethods.N: //Numeric

                    if (!IsNumeric(controlValue))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_NUMERIC);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                case Enumerations.ValidMethods.INT: //Integer

                    if (!IsInt(controlValue))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_INTEGER);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                case Enumerations.ValidMethods.F: //Float

                    if (!IsFloat(controlValue))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_FLOAT);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                case Enumerations.ValidMethods.CURRENCY: //Currency

                    if (!IsCurrency(controlValue))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_AMOUNT);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                case Enumerations.ValidMethods.D:

                    if (!IsDateFormat(controlValue)) //date format
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_DATE_FORMAT);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        eprError.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                case Enumerations.ValidMethods.DECIMAL: // Decimal

                    if (!IsDecimal(controlValue))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_DECIMAL);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                // A CURRENCY field is normalised to a plain decimal string before the comparison.
                // Text that is not currency in the current culture is left as it is, so the
                // comparison below refuses it.
                case Enumerations.ValidMethods.GREATER_THAN_ZERO:
                    // Worked example: in a culture whose currency symbol is "$" and group
                    // separator is ",", the text " $1,250.00 " is trimmed and parsed to 1250.00.
                    // controlValue then becomes "1250.00", which is the text IsGreaterThanZero
                    // sees.
                    if (valueType == DataType.CURRENCY)
                    {
                        System.Globalization.NumberFormatInfo numFormat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                        decimal numWithCurrency;
                        if (decimal.TryParse(controlValue.Trim(), System.Globalization.NumberStyles.Currency, numFormat, out numWithCurrency))
                            controlValue = numWithCurrency.ToString();
                    }

                    if (!IsGreaterThanZero(controlValue))
                    {
                        strErrMessage =
                            Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_AMOUNT_GREATER_THAN_ZERO);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                // The same currency normalisation applies here, and text that cannot be parsed is
                // refused the same way.
                case Enumerations.ValidMethods.IS_POSITIVE:
                    if (valueType == DataType.CURRENCY)
                    {
                        System.Globalization.NumberFormatInfo numFormat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                        decimal numWithCurrency;
                        if (decimal.TryParse(controlValue.Trim(), System.Globalization.NumberStyles.Currency, numFormat, out numWithCurrency))
                            controlValue = numWithCurrency.ToString();
                    }

                    if (!IsPositive(controlValue))
                    {
                        strErrMessage =
                            Globalization.GetMessage(Enumerations.ClientExceptionName.ERR_INVALID_POSITIVE);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                // These rules need a length argument, so this overload returns true for them
                // without any check. Their length checks are in the overload that takes param2.
                case Enumerations.ValidMethods.B:
                case Enumerations.ValidMethods.C:
                    break;

                    #endregion
            }

            // Reached when the chosen check passes, or when this switch does not handle the rule.
            // An unhandled rule passes with no message.
            return true;
        }

        #endregion

        #region IsValid Parameterized Methods

        /// <summary>
        /// Verifies whether the specified control value validates according to specified validation methods or not
        /// </summary>
        /// <param name="controlName"></param>
        /// <param name="param2"></param>
        /// <param name="validationName"></param>
        /// <returns></returns>
        public bool IsValid(Control controlName, string param2, Enumerations.ValidMethods validationName)
        {
            string strErrMessage;
            string controlValue = GetControl(controlName);

            if (controlValue == null || controlValue.Trim().Length == 0)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.EMPTY_VALIDATOR);
                strErrMessage = GetValidMessage(strErrMessage, ctrlPlaceHolder1, ctrlName);
                SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            // A blank param2 returns false without showing a message and without touching
            // blnValidationStatus. ValidationStatus can therefore still read true after this call
            // returned false.
            if (param2 == null || param2.Trim().Length == 0)
            {
                return false;
            }

            switch (validationName)
            {
                #region Validations

                // In the message, ~1 becomes the label and ~2 becomes param2. For example, a text
                // such as "~1 needs at least ~2 characters" with label "Code:" and param2 "8"
                // gives "Code needs at least 8 characters." (the colon is removed and a dot is
                // added).
                case Enumerations.ValidMethods.B: //Minimum length
                    if (!IsMinimumLength(controlValue, param2))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_MIN_LENGTH);
                        strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder1, ctrlName);
                        strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder2, param2);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                // Runs the same IsMinimumLength(controlValue, param2) call as B; only the message
                // key differs.
                case Enumerations.ValidMethods.MIN_LENGTH_WITHOUT_SPACE: //Minimum length without space
                    if (!IsMinimumLength(controlValue, param2))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.ERR_INVALID_MIN_LENGTH_WITHOUT_SPC);
                        strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder1, ctrlName);
                        strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder2, param2);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                // Here param2 is the pattern passed to IsValidExpressionFormat. The label is
                // appended to the message before substitution, so it appears even if the text has
                // no ~1. Because the appended text ends with a dot, GetValidMessage adds no
                // further dot.
                case Enumerations.ValidMethods.E: //ValidExpressionFormat
                    if (!IsValidExpressionFormat(controlValue, param2))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_FORMAT);
                        strErrMessage = strErrMessage + " " + ctrlName + ".";
                        strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder1, ctrlName);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                case Enumerations.ValidMethods.C: //Maximum length
                    if (!IsMaximumLength(controlValue, param2))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_MAX_LENGTH);
                        strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder1, ctrlName);
                        strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder2, param2);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                // The value must pass IsNumeric before IsMinimumValue compares it with param2. The
                // numeric failure uses the INVALID_NUMERIC message with only ~1 filled.
                case Enumerations.ValidMethods.MIN_VALUE: //Minimum value
                    if (!IsNumeric(controlValue))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_NUMERIC);
                        strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder1, ctrlName);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");

                        if (!IsMinimumValue(controlValue, param2))
                        {
                            strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_MIN_VALUE);
                            strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder1, ctrlName);
                            strErrMessage = this.GetValidMessage(strErrMessage, ctrlPlaceHolder2, param2);
                            this.SetError(controlName, strErrMessage);
                            if (blnValidationStatus)
                            {
                                blnValidationStatus = false;
                                return false;
                            }

                            return false;
                        }
                        else
                        {
                            this.SetError(controlName, "");
                        }
                    }

                    break;

                // DROP_DROPLIST, and any rule not listed here, passes without a check.
                case Enumerations.ValidMethods.DROP_DROPLIST:
                    break;

                    #endregion
            }

            return true;
        }

        #endregion

        #region IsValid Parameterized for 2 params Methods

        /// <summary>
        /// Takes two string bounds, and both must be non-blank; otherwise the method returns false
        /// with no message and no status change. The value's own blank test comes first, so a blank
        /// value fails and is marked even when the bounds are blank.
        /// </summary>
        public bool IsValid(Control controlName, string param2, string param3, Enumerations.ValidMethods validationName)
        {
            string strErrMessage;
            string controlValue = GetControl(controlName);

            if (controlValue == null || controlValue.Trim().Length == 0)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.EMPTY_VALIDATOR);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            if (param2 == null || param2.Trim().Length == 0 || param3 == null || param3.Trim().Length == 0)
            {
                return false;
            }

            switch (validationName)
            {
                #region Validations

                // R checks the length of the value between param2 and param3. RANGE_VALUE, and N
                // (numeric) given the two bounds, check its numeric value.
                case Enumerations.ValidMethods.R: // Range
                    // On failure, ~1 is filled with the label, ~2 with param2 and ~3 with param3.
                    if (!IsWithInLength(controlValue, param2, param3))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_LENGTH);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder2, param2);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder3, param3);
                        this.SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");
                    }

                    break;

                // Currency text is first turned into a plain decimal string so the numeric check
                // can pass. Text that is not currency in the current culture is left as it is, so
                // the numeric check refuses it.
                case Enumerations.ValidMethods.N:
                case Enumerations.ValidMethods.RANGE_VALUE: // Range value
                    if (valueType == DataType.CURRENCY)
                    {
                        System.Globalization.NumberFormatInfo numFormat =
                            System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                        decimal numWithCurrency;
                        if (decimal.TryParse(
                                controlValue.Trim(),
                                System.Globalization.NumberStyles.Currency,
                                numFormat,
                                out numWithCurrency))
                            controlValue = numWithCurrency.ToString();
                    }

                    if (!IsNumeric(controlValue))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_NUMERIC);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                        SetError(controlName, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        this.SetError(controlName, "");

                        // IsWithInRange runs only after IsNumeric has passed. It receives the
                        // normalised text when valueType is CURRENCY and the raw text otherwise.
                        if (!IsWithInRange(controlValue, param2, param3))
                        {
                            strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_RANGE);
                            strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                            strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder2, param2);
                            strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder3, param3);
                            this.SetError(controlName, strErrMessage);
                            if (blnValidationStatus)
                            {
                                blnValidationStatus = false;
                                return false;
                            }

                            return false;
                        }
                        else
                        {
                            this.SetError(controlName, "");
                        }
                    }

                    break;

                    #endregion
            }

            return true;
        }

        #endregion

        #region GetValidMessage

        /// <summary>
        /// Replaces every occurrence of strFind in strText with strReplace, with all colons removed
        /// from strReplace. After each match the search restarts on the remaining tail only, so a
        /// replacement that itself contains strFind is not searched again. The unmatched tail is
        /// then appended, and "." is added if the result contains no dot anywhere. Example: "~1 is
        /// required" with "~1" and "Amount:" gives "Amount" + " is required", and then "Amount is
        /// required.". Empty or whitespace-only text returns "" with no dot.
        /// </summary>
        private string GetValidMessage(string strText, string strFind, string strReplace)
        {
            string strReturn = "";

            if (strText.Trim().Length.Equals(0))
            {
                return strReturn;
            }

            int intFindIndex = strText.IndexOf(strFind);
            int intDotIndex = 0;

            while (intFindIndex != -1)
            {
                strReturn = strReturn + strText.Substring(0, intFindIndex) + strReplace.Replace(":", "");
                strText = strText.Substring(intFindIndex + strFind.Length);
                intFindIndex = strText.IndexOf(strFind);
            }

            if (strText.Length > 0)
            {
                strReturn = strReturn + strText;
            }

            intDotIndex = strReturn.IndexOf(".");
            if (intDotIndex.Equals(-1))
            {
                strReturn = strReturn + ".";
            }

            return strReturn;
        }

        #endregion

        #region IsValid Overridden Methods

        /// <summary>
        /// Compares a from-date control with a to-date control. Both controls are read before any
        /// check, because GetControl overwrites ctrlName; each label is saved right after its own
        /// read. A NordabexDateTimePicker has no label, so as the second control it takes the first
        /// control's label.
        /// </summary>
        public bool IsValid(Control controlName1, Control controlName2, Enumerations.ValidMethods validationName)
        {
            string strErrMessage;
            string controlValue1 = GetControl(controlName1);
            string controlValue2;
            string fromDateControlName = ctrlName;
            controlValue2 = GetControl(controlName2);
            string toDateControlName = ctrlName;
            // The from-date is checked and its error cleared before the to-date is examined. A
            // blank from-date therefore returns early and leaves any old error on the to-date in
            // place.
            if (controlValue1 == null || controlValue1.Trim().Length == 0)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.EMPTY_VALIDATOR);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, fromDateControlName);
                SetError(controlName1, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            // Clearing directly has the same effect as SetError with an empty message, which never
            // changes ctlFocus.
            eprError.SetError(controlName1, "");

            if (controlValue2 == null || controlValue2.Trim().Length == 0)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.EMPTY_VALIDATOR);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, toDateControlName);
                SetError(controlName2, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            SetError(controlName2, "");

            switch (validationName)
            {
                // Each date must pass IsDateFormat, the from-date first, before
                // IsToDateGreaterThanFromDate receives the from value and then the to value.
                case Enumerations.ValidMethods.GREATER_THAN_DATE:
                    if (!IsDateFormat(controlValue1))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_DATE_FORMAT);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, fromDateControlName);
                        SetError(controlName1, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }

                    eprError.SetError(controlName1, "");

                    if (!IsDateFormat(controlValue2))
                    {
                        strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_DATE_FORMAT);
                        strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, toDateControlName);
                        this.SetError(controlName2, strErrMessage);
                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }

                    eprError.SetError(controlName2, "");

                    // The order failure is shown on the to-date control, with the
                    // FROM_DATE_IS_GREATER_THAN_TO_DATE text used as it is: no placeholder is
                    // filled and no dot is added.
                    if (!IsToDateGreaterThanFromDate(controlValue1, controlValue2))
                    {
                        if (controlName2.GetType().Equals(typeof(NordabexDateTimePicker)))
                        {
                            strErrMessage =
                                Globalization.GetMessage(
                                    Enumerations.ClientExceptionName.FROM_DATE_IS_GREATER_THAN_TO_DATE);
                            this.eprError.SetError(controlName2, strErrMessage);
                        }
                        else
                        {
                            strErrMessage =
                                Globalization.GetMessage(
                                    Enumerations.ClientExceptionName.FROM_DATE_IS_GREATER_THAN_TO_DATE);
                            this.eprError.SetError(controlName2, strErrMessage);
                        }

                        if (blnValidationStatus)
                        {
                            blnValidationStatus = false;
                            return false;
                        }

                        return false;
                    }
                    else
                    {
                        eprError.SetError(controlName2, "");
                    }

                    break;
            }

            // Any validationName other than GREATER_THAN_DATE returns true after only the two
            // blank tests.
            return true;
        }

        #endregion

        #region IsValidExpression Methods

        /// <summary>
        /// Gets the regular expression for param2 from Globalization, using the enum's integer
        /// value written as a string; a member whose value is 4 looks up "4". The value is then
        /// tested against that pattern. On failure, GetExceptionMessage picks the wording, so each
        /// pattern can have its own message.
        /// </summary>
        public bool IsValidExpression(Control controlName, Enumerations.ValidationPatterns param2)
        {
            string strErrMessage;
            string controlValue = GetControl(controlName);

            if (controlValue == null || controlValue.Trim().Length == 0)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.EMPTY_VALIDATOR);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            string strPattern = Globalization.GetValidationPatterns(((int)param2).ToString());
            if (!IsValidExpressionFormat(controlValue, strPattern))
            {
                strErrMessage = GetExceptionMessage(param2);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                this.SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }
            else
            {
                this.SetError(controlName, "");
            }

            return true;
        }

        /// <summary>
        /// Uses the same lookup and test as IsValidExpression, but a failure always reports the
        /// INVALID_NUMERIC message, whatever pattern was used.
        /// </summary>
        public bool IsValidNumericExpression(Control controlName, Enumerations.ValidationPatterns param2)
        {
            string strErrMessage;
            string controlValue = GetControl(controlName);

            if (controlValue == null || controlValue.Trim().Length == 0)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.EMPTY_VALIDATOR);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            string strPattern = Globalization.GetValidationPatterns(((int)param2).ToString());
            if (!IsValidExpressionFormat(controlValue, strPattern))
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_NUMERIC);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                this.SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }
            else
            {
                this.SetError(controlName, "");
            }

            return true;
        }

        #region GetExceptionMessage

        /// <summary>
        /// Maps a pattern to the message key used when a value does not match it. Any pattern not
        /// listed falls back to INVALID_PATTERN, and NUMERIC_PATTERN and EMAIL_PATTERN map to the
        /// INVALID_NUMERIC and INVALID_EMAIL keys.
        /// </summary>
        private string GetExceptionMessage(Enumerations.ValidationPatterns pattern)
        {
            Enumerations.ClientExceptionName clientException =
                Enumerations.ClientExceptionName.INVALID_PATTERN;

            switch (pattern)
            {
                case Enumerations.ValidationPatterns.DATE_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.DATE_PATTERN;
                    break;

                case Enumerations.ValidationPatterns.ALPHA16_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.ALPHA16_PATTERN;
                    break;

                case Enumerations.ValidationPatterns.ALPHA32_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.ALPHA32_PATTERN;
                    break;

                case Enumerations.ValidationPatterns.ALPHA50_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.ALPHA50_PATTERN;
                    break;

                case Enumerations.ValidationPatterns.ALPHA64_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.ALPHA64_PATTERN;
                    break;

                case Enumerations.ValidationPatterns.ALPHA128_NO_SPACE_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.ALPHA128_NO_SPACE_PATTERN;
                    break;

                case Enumerations.ValidationPatterns.FOAC_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.FOAC_PATTERN;
                    break;

                case Enumerations.ValidationPatterns.NUM3_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.NUM3_PATTERN;
                    break;

                case Enumerations.ValidationPatterns.NUMERIC_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.INVALID_NUMERIC;
                    break;

                case Enumerations.ValidationPatterns.EMAIL_PATTERN:
                    clientException =
                        Enumerations.ClientExceptionName.INVALID_EMAIL;
                    break;
            }

            return Globalization.GetMessage(clientException);
        }

        #endregion

        #endregion

        #region IsValidDecimalFormat

        /// <summary>
        /// Checks a non-negative number against a precision and scale. param2 is given as
        /// "precision,scale", or as just "precision" for a scale of 0. At most precision minus
        /// scale digits may stand before the point and at most scale digits after it, with trailing
        /// zeros after the point not counted. The steps run in order: blank value, blank param2
        /// (silent false), type check, negative check, digit count. Example: "5,2" allows 3 and 2
        /// digits, so "123.450" passes, while "1234.5" fails with "999.99" in the message.
        /// </summary>
        public bool IsValidDecimalFormat(Control controlName, string param2)
        {
            string strErrMessage;
            string strPrecision;
            string strScale;
            int intPrecision = 0;
            int intScale = 0;
            int intDecimalLeft = 0;
            int intDecimalRight = 0;
            decimal decControlValue = 0;
            bool blnIsFloat = false;
            string controlValue = GetControl(controlName);
            // Holds the current culture's number format, which is used by the CURRENCY parse
            // below.
            System.Globalization.NumberFormatInfo numFormat =
                System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

            if (controlValue == null || controlValue.Trim().Length == 0)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.EMPTY_VALIDATOR);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            if (param2 == null || param2.Trim().Length == 0)
            {
                return false;
            }

            // When valueType is CURRENCY, the text may carry a currency symbol and group
            // separators, and it is tested with IsCurrency. For any other valueType it must pass
            // IsDecimal.
            if (valueType == DataType.CURRENCY)
            {
                blnIsFloat = IsCurrency(controlValue);
            }
            else
            {
                blnIsFloat = IsDecimal(controlValue);
            }

            if (!blnIsFloat)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_DECIMAL);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            SetError(controlName, "");

            // This parsed value serves only the negative check. CURRENCY uses the current
            // culture's currency style, and DECIMAL uses the invariant culture, where "." is the
            // separator. For other value types decControlValue keeps its initial 0.
            if (valueType == DataType.CURRENCY)
            {
                decControlValue = decimal.Parse(
                    controlValue.Trim(),
                    System.Globalization.NumberStyles.Currency,
                    numFormat);
            }
            else if (valueType == DataType.DECIMAL)
            {
                decControlValue = decimal.Parse(
                    controlValue.Trim(),
                    System.Globalization.CultureInfo.InvariantCulture);
            }

            // Negative values are refused here, so the digit count below never sees a minus sign.
            if (decControlValue < 0)
            {
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_MIN_VALUE);
                // "0." is appended to the INVALID_MIN_VALUE text before substitution. The message
                // thus ends with the bound 0, and GetValidMessage adds no second dot.
                strErrMessage = strErrMessage + "0.";
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, ctrlName);
                SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            SetError(controlName, "");

            // param2 is split at its first comma: "5,2" gives precision "5" and scale "2", and "5"
            // alone gives scale "0". The int.Parse calls below throw when either part is not an
            // integer.
            int intCommaIndex = param2.IndexOf(",");

            if (intCommaIndex.Equals(-1))
            {
                strPrecision = param2.Trim();
                strScale = "0";
            }
            else
            {
                strPrecision = param2.Substring(0, intCommaIndex);
                strScale = param2.Substring(intCommaIndex + 1);
            }

            // The text is parsed again and rewritten with decimal.ToString, so symbols and group
            // separators are gone before the digits are counted. A decimal keeps the scale of its
            // input, so "12.50" stays "12.50"; the count below drops the trailing zero.
            if (valueType == DataType.CURRENCY)
            {
                controlValue = decimal.Parse(controlValue, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture).ToString();
            }
            else if (valueType == DataType.DECIMAL || valueType == DataType.BASE_RATE)
            {
                controlValue = decimal.Parse(controlValue, System.Globalization.CultureInfo.InvariantCulture).ToString();
            }

            int intDecimalIndex = controlValue.IndexOf(".");
            intPrecision = int.Parse(strPrecision);
            intScale = int.Parse(strScale);

            // Without a point, the whole text is the integer part. A zero value counts as one
            // digit however it is written; otherwise every character of the trimmed text counts.
            if (intDecimalIndex.Equals(-1))
            {
                if (Convert.ToInt64(controlValue.Trim()) != 0)
                {
                    intDecimalLeft = controlValue.Trim().Length;
                }
                else
                {
                    intDecimalLeft = 1;
                }

                intDecimalRight = 0;
            }
            else
            {
                intDecimalLeft = controlValue.Substring(0, intDecimalIndex).Trim().Length;
                // Trailing zeros after the point are removed before counting, so "1.500" has one
                // digit on the right.
                intDecimalRight = controlValue.Substring(intDecimalIndex + 1).Trim().TrimEnd('0').Length;
            }

            // The value passes when left is at most precision minus scale and right is at most
            // scale. With "5,2", 999.99 passes, while 1000 fails on left = 4 and 1.234 fails on
            // right = 3.
            if (intDecimalRight >= 0 &&
                intDecimalLeft <= intPrecision - intScale &&
                intDecimalRight <= intScale)
            {
                SetError(controlName, "");
            }
            else
            {
                // Format builds the largest accepted shape, for example "999.99" for 5,2. It fills
                // the ~1 slot of INVALID_DECIMAL_FORMAT in place of the label.
                string strPrecScale = this.Format(intPrecision, intScale);
                strErrMessage = Globalization.GetMessage(Enumerations.ClientExceptionName.INVALID_DECIMAL_FORMAT);
                strErrMessage = this.GetValidMessage(strErrMessage, this.ctrlPlaceHolder1, strPrecScale);
                SetError(controlName, strErrMessage);
                if (blnValidationStatus)
                {
                    blnValidationStatus = false;
                    return false;
                }

                return false;
            }

            return true;
        }

        #endregion

        #endregion

        #region HELPER METHODS

        #region Set Control Focus

        /// <summary>
        /// Brings the remembered failing control into view; it does nothing when no failure has
        /// been recorded. Starting at the control's parent, it walks up the tree. When it meets a
        /// TabPage, or a direct subclass, whose parent is a TabControl, or a direct subclass, it
        /// selects that page and continues from the TabControl. In this way every tab on the path
        /// to a nested control is opened. The walk stops at the top or at a parent whose exact type
        /// is Control. The parent is then focused, and finally the control is selected and focused.
        /// </summary>
        private void SetControlFocus()
        {
            if (ctlFocus == null)
            {
                return;
            }

            Control ctrl = ctlFocus.Parent;

            while (ctrl != null && ctrl.GetType() != typeof(Control))
            {
                if (ctrl.GetType() == typeof(TabPage) ||
                    ctrl.GetType().BaseType == typeof(TabPage))
                {
                    TabPage tp = (TabPage)ctrl;
                    if (tp.Parent != null)
                    {
                        if (tp.Parent.GetType() == typeof(TabControl) ||
                            tp.Parent.GetType().BaseType == typeof(TabControl))
                        {
                            TabControl tc = (TabControl)tp.Parent;
                            tc.SelectedTab = tp;
                            // Continuing from the TabControl lets an outer TabPage that holds this
                            // TabControl be selected on a later step.
                            ctrl = tc;
                            continue;
                        }
                    }

                    ctrl = ctrl.Parent;
                }
                else
                {
                    ctrl = ctrl.Parent;
                }
            }

            ctlFocus.Parent.Focus();
            ctlFocus.Select();
            ctlFocus.Focus();
        }

        #endregion

        #region SetError

        /// <summary>
        /// Shows strErrMessage beside ctl; an empty message clears it. A non-empty message also
        /// makes ctl the focus target when none is set yet, or when its TabIndex is lower than the
        /// current target's. For example, failures on TabIndex 5 and then 2 leave the index-2
        /// control as target, and a later failure on 7 does not replace it. Clearing never changes
        /// ctlFocus, and calls made straight to eprError.SetError do not take part in this choice.
        /// </summary>
        public void SetError(Control ctl, string strErrMessage)
        {
            if (strErrMessage.Length > 0)
            {
                if (ctlFocus == null)
                {
                    ctlFocus = ctl;
                }
                else
                {
                    if (ctl.TabIndex < ctlFocus.TabIndex)
                    {
                        ctlFocus = ctl;
                    }
                }
            }

            eprError.SetError(ctl, strErrMessage);
        }

        #endregion

        #region Set Focus

        /// <summary>
        /// Finds a control to focus from the error provider itself rather than from ctlFocus. It
        /// scans the provider's Container components. A component whose direct base type is
        /// GroupBox becomes the container searched, and among its children with a non-empty error
        /// text the lowest TabIndex is kept. Only children whose direct base type is TextBox,
        /// ComboBox, CheckBox, RadioButton, ListBox or UserControl are considered. The kept
        /// control's page is then selected through GetTabControl and GetTabPageControl, and the
        /// control is focused.
        /// </summary>
        private void SetFocus()
        {
            Control ctlT = null;
            Control pctl = null;
            Control ctlF = null;
            object objT = null;
            try
            {
                for (int i = 0; i < eprError.Container.Components.Count; i++)
                {
                    if (eprError.Container.Components[i].GetType().BaseType.Equals(typeof(GroupBox)))
                    {
                        pctl = (Control)eprError.Container.Components[i];
                    }

                    if (pctl != null)
                    {
                        for (int j = 0; j < pctl.Controls.Count; j++)
                        {
                            // A child counts only when eprError.GetError returns a non-empty text
                            // for it, meaning it currently shows an error.
                            if (!pctl.Controls[j].Equals(null) &&
                                !(eprError.GetError(pctl.Controls[j])).Equals(""))
                            {
                                objT = pctl.Controls[j];
                                if (objT.GetType().BaseType.Equals(typeof(TextBox)) ||
                                    objT.GetType().BaseType.Equals(typeof(ComboBox)) ||
                                    objT.GetType().BaseType.Equals(typeof(CheckBox)) ||
                                    objT.GetType().BaseType.Equals(typeof(RadioButton)) ||
                                    objT.GetType().BaseType.Equals(typeof(ListBox)) ||
                                    objT.GetType().BaseType.Equals(typeof(UserControl)))
                                {
                                    ctlT = (Control)objT;
                                    if (ctlF != null)
                                    {
                                        if (ctlT.TabIndex < ctlF.TabIndex)
                                        {
                                            ctlF = ctlT;
                                        }
                                    }
                                    else
                                    {
                                        ctlF = ctlT;
                                    }
                                }
                            }

                            ctlT = null;
                            objT = null;
                        }
                    }
                }

                if (ctlF != null)
                {
                    TabControl tbpc = null;
                    TabPage tbp = null;
                    if (!ctlF.Parent.Equals(null))
                    {
                        tbpc = GetTabControl(ctlF);
                        if (tbpc != null)
                        {
                            tbp = GetTabPageControl(ctlF);
                            if (tbp != null)
                            {
                                int tbpindex = tbpc.TabPages.IndexOf(tbp);
                                tbpc.SelectedIndex = tbpindex;
                            }
                        }
                    }

                    ctlF.Focus();
                }
            }
            catch (Exception exp)
            {
                // Any exception from the scan or the focus change is thrown again as a plain
                // Exception with the same message and inner exception.
                throw new Exception(exp.Message, exp.InnerException);
            }
        }

        #endregion

        #region tabpagecontrol

        /// <summary>
        /// Climbs recursively from inControl's parent until it finds a parent whose direct base
        /// type is TabPage, and returns that page. It returns null on reaching a control with no
        /// parent. The test is on BaseType, so only a direct subclass of TabPage matches. The
        /// recursive result replaces inControl, and the check after the if returns it when it is
        /// such a page.
        /// </summary>
        private TabPage GetTabPageControl(Control inControl)
        {
            if (inControl != null)
            {
                if (inControl.Parent != null)
                {
                    if (!inControl.Parent.GetType().BaseType.Equals(typeof(TabPage)))
                    {
                        inControl = GetTabPageControl(inControl.Parent);
                    }
                    else
                    {
                        return (TabPage)inControl.Parent;
                    }
                }
                else
                {
                    return null;
                }
            }

            if (inControl != null && inControl.GetType().BaseType.Equals(typeof(TabPage)))
            {
                return (TabPage)inControl;
            }

            return null;
        }

        #endregion

        #region tabcontrol

        /// <summary>
        /// Makes the same recursive climb as GetTabPageControl, but looks for a parent whose direct
        /// base type is TabControl; it returns null when none is found.
        /// </summary>
        private TabControl GetTabControl(Control inControl)
        {
            if (inControl != null)
            {
                if (inControl.Parent != null)
                {
                    if (!inControl.Parent.GetType().BaseType.Equals(typeof(TabControl)))
                    {
                        inControl = GetTabControl(inControl.Parent);
                    }
                    else
                    {
                        return (TabControl)inControl.Parent;
                    }
                }
                else
                {
                    return null;
                }
            }

            if (inControl != null && inControl.GetType().BaseType.Equals(typeof(TabControl)))
            {
                return (TabControl)inControl;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Builds the largest value shape for a precision and scale: precision minus scale nines, a
        /// point, then scale nines. For example, 5 and 2 give "999.99", and 3 and 0 give "999."
        /// with a trailing point. If the scale exceeds the precision, the first loop adds no nines.
        /// </summary>
        private string Format(int inPrec, int inScale)
        {
            inPrec -= inScale;
            System.Text.StringBuilder tempDestination = new System.Text.StringBuilder();
            for (int i = 0; i < inPrec; i++)
            {
                tempDestination.Append("9");
            }

            tempDestination.Append(".");
            for (int i = 0; i < inScale; i++)
            {
                tempDestination.Append("9");
            }

            return tempDestination.ToString();
        }

        #endregion
    }
}
