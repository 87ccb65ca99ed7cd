/*
 * Checks that a password matches the number pattern from the validation-pattern resources when a
 * server setting requires it. Create reads PasswordRequireNumber once. A missing or non-integer
 * value defaults to required, any nonzero integer means required, and 0 lets every value pass.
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
    public class UMSPasswordRequireNumberValidator : Client.ViewModels.Interfaces.ICustomInstanceValidator
    {
        #region Fields

        /// <summary>
        /// Built once per instance in the constructor and reused for every check.
        /// </summary>
        private readonly Regex NumberRegex;

        #endregion Fields


        #region Properties

        public bool RequireNumber
        {
            get;
            set;
        }

        #endregion Properties


        #region Constructors

        // A private constructor allow us to check in instance creation that all properties are accounted for.
        private UMSPasswordRequireNumberValidator()
        {
            // The pattern text comes from resources. IsMatch succeeds on a match anywhere in the
            // string, so whether the whole password must match depends on that pattern.
            NumberRegex = new Regex(ResourceHolder.GetValidationPatterns(ControlEnumerations.ValidationPatterns.Number), RegexOptions.None);
        }

        public static UMSPasswordRequireNumberValidator Create()
        {
            UMSPasswordRequireNumberValidator Validator = new UMSPasswordRequireNumberValidator();

            SystemSetting Setting = RemoteObjects.Invoke<ISetting, SystemSetting>(r => r.FetchSetting(SystemSettingConstants.PasswordRequireNumber));
            int RequireValue;
            if (Setting == null || !int.TryParse(Setting.SettingValue, out RequireValue))
                RequireValue = 1;
            // Convert.ToBoolean maps 0 to false and any other integer to true, so 0 turns the
            // check off.
            Validator.RequireNumber = Convert.ToBoolean(RequireValue);
            return Validator;
        }

        #endregion Constructors


        #region Interface Methods

        public bool IsValid(object Instance, object Value)
        {
            if (!RequireNumber)
                return true;
            string Password = Convert.ToString(Value); // NOTE: Avoid Nullable<T> and null issues
            if (!ValidateRequireNumber(Password))
                return false;
            return true;
        }

        private bool ValidateRequireNumber(string Password)
        {
            // Empty input fails without running the regex; a null value has already become empty
            // through Convert.ToString.
            if (string.IsNullOrEmpty(Password))
                return false;
            return NumberRegex.IsMatch(Password);
        }

        public bool UpdateErrorMessage(ref ControlEnumerations.ClientExceptionName ClientExceptionName, ref string[] ReplacementText)
        {
            // Returns false without setting an exception name or replacement text.
            return false;
        }

        #endregion Interface Methods
    }
}
