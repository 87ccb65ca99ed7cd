/*
 * Checks that a password matches the special-character pattern from the validation-pattern
 * resources when a server setting requires it. Create reads PasswordRequireSpecial once. A missing
 * or non-integer value defaults to required, any nonzero integer means required, and 0 lets every
 * value pass.
 */
using System;
using System.Text.RegularExpressions;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
    public class UMSPasswordRequireSpecialValidator : Client.ViewModels.Interfaces.ICustomInstanceValidator
    {
        #region Fields

        /// <summary>
        /// Built once per instance in the constructor and reused for every check.
        /// </summary>
        private readonly Regex SpecialRegex;

        #endregion Fields


        #region Properties

        public bool RequireSpecial
        {
            get;
            set;
        }

        #endregion Properties


        #region Constructors

        // A private constructor allow us to check in instance creation that all properties are accounted for.
        private UMSPasswordRequireSpecialValidator()
        {
            // The pattern text comes from resources. IsMatch succeeds on a match anywhere in the
            // string, so what counts as special depends entirely on that pattern.
            SpecialRegex = new Regex(ResourceHolder.GetValidationPatterns(ControlEnumerations.ValidationPatterns.Special), RegexOptions.None);
        }

        public static UMSPasswordRequireSpecialValidator Create()
        {
            UMSPasswordRequireSpecialValidator Validator = new UMSPasswordRequireSpecialValidator();

            SystemSetting Setting = RemoteObjects.Invoke<ISetting, SystemSetting>(r => r.FetchSetting(SystemSettingConstants.PasswordRequireSpecial));
            int RequireValue;
            if (Setting == null || !int.TryParse(Setting.SettingValue, out RequireValue))
                RequireValue = 1;
            // Convert.ToBoolean maps 0 to false and any other integer to true, so 0 turns the
            // check off.
            Validator.RequireSpecial = Convert.ToBoolean(RequireValue);
            return Validator;
        }

        #endregion Constructors


        #region Interface Methods

        public bool IsValid(object Instance, object Value)
        {
            if (!RequireSpecial)
                return true;
            string Password = Convert.ToString(Value); // NOTE: Avoid Nullable<T> and null issues
            if (!ValidateRequireSpecial(Password))
                return false;
            return true;
        }

        private bool ValidateRequireSpecial(string Password)
        {
            // Empty input fails without running the regex; a null value has already become empty
            // through Convert.ToString.
            if (string.IsNullOrEmpty(Password))
                return false;
            return SpecialRegex.IsMatch(Password);
        }

        public bool UpdateErrorMessage(ref ControlEnumerations.ClientExceptionName ClientExceptionName, ref string[] ReplacementText)
        {
            // Returns false without setting an exception name or replacement text.
            return false;
        }

        #endregion Interface Methods
    }
}
