using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization; 

namespace NORDABEX.UMS.Client.ClientValidator
{
    /// <summary>
    /// *Common Validation is used to validate input values such as numbers, lengths, dates and patterns.
    /// </summary>
    public class CommonValidation
    {
        #region "Constructors"
        public CommonValidation()
        {
        }
        #endregion

        #region "PublicMethods"
        /// <summary>
        /// *IsEmpty is used To Check the inputValue is null or not and return the Boolean Value.
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static bool IsEmpty(String inputValue)
        {
            // Whitespace-only text counts as empty, so "   " returns true just like null.
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// *IsNumeric is used to check the inputValue is Numeric or not and will return either true or false 
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static bool IsNumeric(String inputValue)
        {
            // Every check below treats null, empty and whitespace-only input as a failure, never
            // as an exception.
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return false;
            }
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // Parsing uses the current culture, so "1,5" is numeric in a comma-decimal culture
                // and "1e3" is accepted as 1000 because exponents are allowed.
                Double.Parse(inputValue.Trim(), NumberStyles.AllowLeadingWhite
                    | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign
                    | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint
                    | NumberStyles.AllowThousands
                    | NumberStyles.AllowExponent, numberFormat);

                // Reaching here means the parse succeeded; the parsed value itself is discarded.
                return true;
            }
            catch
            {
                // Any parse failure, including overflow beyond the Double range, is reported as
                // false.
                return false;
            }
        }

        /// <summary>
        /// *IsMinllength is used to check the inputValue is greater than or equal to inputMinimumLength.if return Either True or False 
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <param name="inputMinimumLength">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsMinimumLength(string inputValue, string inputMinimumLength)
        {
            // A missing limit fails the check instead of being treated as "no limit".
            if (inputValue == null || inputValue.Trim().Length == 0 || inputMinimumLength == null || inputMinimumLength.Trim().Length == 0)
            {
                return false;
            }
            int intMinmumLength;
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // The limit text must be a whole number; "5.0" throws and the method returns
                // false.
                intMinmumLength = Int32.Parse(inputMinimumLength.Trim(), NumberStyles.Integer, numberFormat);

                // Length is measured after trimming, so "  ab  " counts as 2 characters.
                if (inputValue.Trim().Length >= intMinmumLength) { return true; }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// *IsMaximumLength is used to validate inputValue is Less than or Equals to inputMaximumLength .
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <param name ="inputMaximumLength">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsMaximumLength(string inputValue, string inputMaximumLength)
        {
            // Empty input fails even though its length of zero would be within any maximum.
            if (inputValue == null || inputValue.Trim().Length == 0 || inputMaximumLength == null || inputMaximumLength.Trim().Length == 0)
            {
                return false;
            }
            int maxLength;
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                maxLength = Int32.Parse(inputMaximumLength.Trim(), NumberStyles.Integer, numberFormat);

                // The comparison is inclusive: "abc" with a limit of "3" passes.
                if (inputValue.Trim().Length <= maxLength) { return true; }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// *IsInt is used to check the inputValue is valid integer or not.
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsInt(string inputValue)
        {
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return false;
            }
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // Values outside the Int32 range, such as "3000000000", overflow and fail; decimal
                // points and thousands separators are rejected.
                Int32.Parse(inputValue.Trim(), NumberStyles.Integer, numberFormat);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// *IsFloat is used to check the inputValue is valid Float or not and return Boolean value
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsFloat(string inputValue)
        {
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return false;
            }
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // NumberStyles.Float allows a sign, decimal point and exponent but not thousands
                // separators, so "1,000" fails in en-US.
                Single.Parse(inputValue.Trim(), NumberStyles.Float, numberFormat);
                return true;
            }
            catch
            {

                return false;
            }
        }


        /// <summary>
        /// *IsCurrency is used to check the inputValue is Valid currency or not and return Boolean value
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsCurrency(string inputValue)
        {
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return false;
            }
            try
            {

                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // Currency style accepts the culture's currency symbol, thousands separators and
                // parentheses for negatives, so "($1,234.50)" passes in en-US.
                Decimal.Parse(inputValue.Trim(), NumberStyles.Currency, numberFormat);
                return true;
            }
            catch
            {

                return false;
            }

        }

        /// <summary>
        /// *IsDateFormat is used to check the inputValue is valid date format or not and return the boolean Value
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsDateFormat(string inputValue)
        {
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return false;
            }
            try
            {
                DateTimeFormatInfo numberFormat = CultureInfo.CurrentCulture.DateTimeFormat;
                // The length of the culture's short date pattern serves as a minimum input length
                // below.
                int mdyPatternLen = numberFormat.ShortDatePattern.Length;
                // The parse runs first, so text that is long enough but not a date still fails
                // through the exception path.
                DateTime.Parse(inputValue.Trim(), numberFormat);
                //Special case added so that minimal date formats are:
                //dd-mm-yy for | CultureInfo.CurrentCulture.ToString() = "en-GB" 
                //mm/dd/yy for | CultureInfo.CurrentCulture.ToString() = "en-US"
                if (inputValue.Length < mdyPatternLen) return false;
                // Example: en-US short pattern "M/d/yyyy" has length 8, so "1/2/24" (6 characters)
                // is rejected even though it parses.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// *IsDecimal is used to validate the inputValue is valid decimal or not and return Either True or False
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsDecimal(string inputValue)
        {
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return false;
            }
            try
            {
                // This format object is not used; the parse below is culture-invariant.
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // The invariant culture always expects "." as the decimal point, so "1,5" does not
                // parse as 1.5 and a comma-decimal user's input can be rejected.
                Decimal.Parse(inputValue.Trim(), CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// *IsGreaterThanZero is used to validate the inputValue is greater than zero or not and return Either True or False
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsGreaterThanZero(string inputValue)
        {
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return false;
            }
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // NumberStyles.Number allows sign, thousands and decimal point but not exponents,
                // unlike IsNumeric, so "1e3" fails here.
                Double dblValue = Double.Parse(inputValue.Trim(), NumberStyles.Number, numberFormat);
                // Zero is excluded; "0" and "-0" return false.
                if (dblValue > 0)
                    return true;

                return false;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// *IsPositive is used to check the inputValue is Positive or not and return Either True or False
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsPositive(string inputValue)
        {
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return false;
            }
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                Double dblValue = Double.Parse(inputValue.Trim(), NumberStyles.Number, numberFormat);
                // Zero counts as positive here, which is the difference from IsGreaterThanZero.
                if (dblValue >= 0)
                    return true;

                return false;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// *IsToDateGreaterThenFromDate is used to check the toDate is greater than or Equals to the fromdate Value.
        /// </summary>
        /// <param name="fromDate">String</param>
        /// <param name="toDate">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsToDateGreaterThanFromDate(string fromDate, string toDate)
        {
            // Both dates are required; a missing end date fails rather than meaning "open-ended".
            if (fromDate == null || fromDate.Trim().Length == 0 || toDate == null || toDate.Trim().Length == 0)
            {
                return false;
            }
            try
            {
                DateTimeFormatInfo numberFormat = CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime fromDateValue = DateTime.Parse(fromDate.Trim(), numberFormat);
                // Equal dates pass, so a same-day range is valid; time parts take part in the
                // comparison when given.
                if (DateTime.Compare(DateTime.Parse(toDate.Trim(), numberFormat), fromDateValue) >= 0)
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

        /// <summary>
        /// *IsWithInRange is used to check the inputValue is greater than or equal to minRange and Less than or Equals to maxRange.
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <param name="minRange">String</param>
        /// <param name="maxRange">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsWithInRange(string inputValue, string minRange, string maxRange)
        {
            // All three values must be present; an empty bound does not make the range open.
            if (inputValue == null || inputValue.Trim().Length == 0 || minRange == null || minRange.Trim().Length == 0 || maxRange == null || maxRange.Trim().Length == 0)
            {
                return false;
            }
            double dblValue, dblMinRange, dblMaxRange;
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                dblValue = Double.Parse(inputValue.Trim(), NumberStyles.AllowLeadingWhite
                    | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign
                    | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint
                    | NumberStyles.AllowThousands
                    | NumberStyles.AllowExponent, numberFormat);

                // Bounds are parsed with the same styles and culture as the value so they compare
                // on one scale.
                dblMinRange = Double.Parse(minRange.Trim(), NumberStyles.AllowLeadingWhite
                    | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign
                    | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint
                    | NumberStyles.AllowThousands
                    | NumberStyles.AllowExponent, numberFormat);
                dblMaxRange = Double.Parse(maxRange.Trim(), NumberStyles.AllowLeadingWhite
                    | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign
                    | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint
                    | NumberStyles.AllowThousands
                    | NumberStyles.AllowExponent, numberFormat);
                // Both ends are inclusive; if the minimum exceeds the maximum, no value can pass.
                if (dblValue >= dblMinRange && dblValue <= dblMaxRange)
                    return true;
                return false;

            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// *IsWithInLength is used to check the Input value length is is greater than or Equals to minLength and Less than or Equals to maxLength.
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <param name="minLength">String</param>
        /// <param name="maxLength">String</param>
        /// <returns>Boolean</returns>
        public static Boolean IsWithInLength(string inputValue, string minLength, string maxLength)
        {
            if (inputValue == null || inputValue.Trim().Length == 0 || minLength == null || minLength.Trim().Length == 0 || maxLength == null || maxLength.Trim().Length == 0)
            {
                return false;
            }
            int intValue;
            int intMinLength;
            int intMaxLength;
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // The length is taken after trimming, matching the other length checks.
                intValue = inputValue.Trim().Length;
                // NumberStyles.Number lets "5.0" parse, but "5.5" throws because the result is an
                // Int32, so the check returns false.
                intMinLength = Int32.Parse(minLength.Trim(), NumberStyles.Number, numberFormat);
                // This bound is not trimmed; Number style still allows leading and trailing
                // whitespace.
                intMaxLength = Int32.Parse(maxLength, NumberStyles.Number, numberFormat);
                // Example: "abcd" with limits "2" and "4" has length 4 and passes.
                if (intValue >= intMinLength && intValue <= intMaxLength)
                    return true;
                return false;
            }
            catch
            {

                return false;
            }

        }
        /// <summary>
        /// *IsMinimumValue is used to check the inputValue is greater than or Equals to the CurrentValue and return the Boolean Value.
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <param name="currentValue">String</param>
        /// <returns name="bool">Boolean</returns>
        public static Boolean IsMinimumValue(string inputValue, string currentValue)
        {
            if (inputValue == null || inputValue.Trim().Length == 0 || currentValue == null || currentValue.Trim().Length == 0)
            {
                return false;
            }
            double dblValue, dblCurrentValue;
            try
            {
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                dblValue = Double.Parse(inputValue.Trim(), NumberStyles.AllowLeadingWhite
                    | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign
                    | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint
                    | NumberStyles.AllowThousands
                    | NumberStyles.AllowExponent, numberFormat);

                dblCurrentValue = Double.Parse(currentValue.Trim(), NumberStyles.AllowLeadingWhite
                    | NumberStyles.AllowTrailingWhite
                    | NumberStyles.AllowLeadingSign
                    | NumberStyles.AllowTrailingSign
                    | NumberStyles.AllowDecimalPoint
                    | NumberStyles.AllowThousands
                    | NumberStyles.AllowExponent, numberFormat);
                // Equality passes: "10" against "10" returns true.
                if (dblValue >= dblCurrentValue)
                    return true;
                return false;

            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// *IsValidExpressionFormat is used to check the inputValue to validate with the Expression.
        /// </summary>
        /// <param name="inputValue">String</param>
        /// <param name="expressionPattern">String</param>
        /// <returns>Boolean</returns>
        public static Boolean IsValidExpressionFormat(string inputValue, string expressionPattern)
        {
            if (inputValue == null || inputValue.Trim().Length == 0 || expressionPattern == null || expressionPattern.Trim().Length == 0)
            {
                return false;
            }
            try
            {
                // The pattern is trimmed, so leading or trailing spaces meant as part of the
                // pattern are dropped.
                Match match = Regex.Match(inputValue.Trim(), expressionPattern.Trim());
                // The match must start at index 0, but it need not reach the end: "123abc" passes
                // "\d+" unless the pattern is anchored with "$".
                if (match.Success && match.Index == 0)
                    return true;
                return false;

            }
            catch
            {
                // An invalid pattern throws ArgumentException, which is reported as false rather
                // than an error.
                return false;
            }

        }


        #endregion

    }

}
