/*
 * Checks that a password reaches the minimum length configured on the server, and supplies the
 * values for the error message shown when it does not. Create is the only way to build an
 * instance. It fetches the PasswordMinimumLength setting once and keeps it in MinimumLength,
 * defaulting to 1 when the setting is missing or not an integer.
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
    public class UMSPasswordMinimumLengthValidator : Client.ViewModels.Interfaces.ICustomInstanceValidator
    {
        #region Properties

        public int MinimumLength
        {
            get;
            set;
        }

        #endregion Properties


        #region Constructors

        // A private constructor prevents allow us to check in instance creation that all properties are accounted for.
        private UMSPasswordMinimumLengthValidator()
        {
        }

        /// <summary>
        /// The setting is read here, once per instance; a later server change takes effect only
        /// after a new Create call.
        /// </summary>
        public static UMSPasswordMinimumLengthValidator Create()
        {
            UMSPasswordMinimumLengthValidator Validator = new UMSPasswordMinimumLengthValidator();

            SystemSetting Setting = RemoteObjects.Invoke<ISetting, SystemSetting>(r => r.FetchSetting(SystemSettingConstants.PasswordMinimumLength));
            int MinValue;
            if (Setting == null || !int.TryParse(Setting.SettingValue, out MinValue))
                MinValue = 1;
            Validator.MinimumLength = MinValue;
            return Validator;
        }

        #endregion Constructors


        #region Interface Methods

        public bool IsValid(object Instance, object Value)
        {
            string Password = Convert.ToString(Value); // NOTE: Avoid Nullable<T> and null issues
            if (!ValidateMinimumLength(Password))
                return false;
            return true;
        }

        private bool ValidateMinimumLength(string Password)
        {
            // Convert.ToString turns a null value into an empty string, so Password is never null
            // here. Example: with a minimum of 8, "abc123" gives 6 >= 8, which is false. A minimum
            // of 0 accepts an empty password, and a negative minimum accepts any value.
            if (string.IsNullOrEmpty(Password) && MinimumLength == 0)
                return true;
            return Password.Length >= MinimumLength;
        }

        public bool UpdateErrorMessage(ref ControlEnumerations.ClientExceptionName ClientExceptionName, ref string[] ReplacementText)
        {
            ClientExceptionName = ControlEnumerations.ClientExceptionName.InvalidRequired;
            // The replacement text is the field label plus the minimum written in invariant
            // digits, such as "password" and "8".
            ReplacementText = new[] { "password", MinimumLength.ToString(CultureInfo.InvariantCulture) };

            return true; // NOTE: If we return false, the message is not updated
        }

        #endregion Interface Methods
    }
}
