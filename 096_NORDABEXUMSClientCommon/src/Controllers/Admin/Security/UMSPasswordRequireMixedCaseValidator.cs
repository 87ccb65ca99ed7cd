/*
 * Checks that a password contains both upper- and lower-case letters when a server setting
 * requires it. Create reads PasswordRequireMixedCase once. A missing or non-integer setting
 * defaults to 1, which turns the rule on, and any nonzero integer also turns it on. When the rule
 * is off, every value passes.
 */
using System;
using System.Globalization;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
    public class UMSPasswordRequireMixedCaseValidator : Client.ViewModels.Interfaces.ICustomInstanceValidator
    {
        #region Properties

        public bool RequireMixedCase
        {
            get;
            set;
        }

        #endregion Properties


        #region Constructors

        // A private constructor allow us to check in instance creation that all properties are accounted for.
        private UMSPasswordRequireMixedCaseValidator()
        {
        }

        public static UMSPasswordRequireMixedCaseValidator Create()
        {
            UMSPasswordRequireMixedCaseValidator Validator = new UMSPasswordRequireMixedCaseValidator();

            SystemSetting Setting = RemoteObjects.Invoke<ISetting, SystemSetting>(r => r.FetchSetting(SystemSettingConstants.PasswordRequireMixedCase));
            int RequireValue;
            if (Setting == null || !int.TryParse(Setting.SettingValue, out RequireValue))
                RequireValue = 1;
            // Convert.ToBoolean maps 0 to false and any other integer to true.
            Validator.RequireMixedCase = Convert.ToBoolean(RequireValue);
            return Validator;
        }

        #endregion Constructors


        #region Interface Methods

        public bool IsValid(object Instance, object Value)
        {
            if (!RequireMixedCase)
                return true;
            string Password = Convert.ToString(Value); // NOTE: Avoid Nullable<T> and null issues
            if (!ValidateRequireMixedCase(Password))
                return false;
            return true;
        }

        private bool ValidateRequireMixedCase(string Password)
        {
            // Empty input fails, and Convert.ToString has already turned null into empty.
            if (string.IsNullOrEmpty(Password))
                return false;
            // A password equal to its own upper-case form has no letter that upper-casing changes.
            // For example, "ABC1" fails here, "abc1" fails on the next test and "aB1" passes. Text
            // with no cased letters, such as "1234", equals both forms and fails. Both comparisons
            // use the current culture.
            if (Password == Password.ToUpper(CultureInfo.CurrentCulture))
                return false;
            if (Password == Password.ToLower(CultureInfo.CurrentCulture))
                return false;
            return true;
        }

        public bool UpdateErrorMessage(ref ControlEnumerations.ClientExceptionName ClientExceptionName, ref string[] ReplacementText)
        {
            // This validator supplies no exception name and no replacement text.
            return false;
        }

        #endregion Interface Methods
    }
}
