using System;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
    /// <summary>
    /// Stands in for the password-reuse rule in the validator set. It always passes and never
    /// supplies a message. The real reuse check is SecurityHelper.ValidateNewPassword against the
    /// server.
    /// </summary>
    public class UMSPasswordRepeatedValidator : Client.ViewModels.Interfaces.ICustomInstanceValidator
    {
        #region Properties

        public int NoRepeatPwdCount
        {
            get;
            set;
        }

        #endregion Properties


        #region Constructors

        // A private constructor prevents allow us to check in instance creation that all properties are accounted for.
        private UMSPasswordRepeatedValidator()
        {
        }

        public static UMSPasswordRepeatedValidator Create()
        {
            UMSPasswordRepeatedValidator Validator = new UMSPasswordRepeatedValidator();

            // The fallback of 1 here differs from the int.MaxValue fallback in
            // ValidateNewPassword. Neither IsValid nor the message uses this count.
            SystemSetting Setting = RemoteObjects.Invoke<ISetting, SystemSetting>(r => r.FetchSetting(SystemSettingConstants.NoRepeatPwdCount));
            int MinValue;
            if (Setting == null || !int.TryParse(Setting.SettingValue, out MinValue))
                MinValue = 1;
            Validator.NoRepeatPwdCount = MinValue;
            return Validator;
        }

        #endregion Constructors


        #region Interface Methods

        public bool IsValid(object Instance, object Value)
        {
            string Password = Convert.ToString(Value); // NOTE: Avoid Nullable<T> and null issues
            if (!ValidateNoRepeatPwdCount(Password))
                return false;
            return true;
        }

        private bool ValidateNoRepeatPwdCount(string Password)
        {
            // Note that this validation is called to early through the view model, and we can't cancel commit, so true is sent
            return true;
        }

        public bool UpdateErrorMessage(ref ControlEnumerations.ClientExceptionName ClientExceptionName, ref string[] ReplacementText)
        {
            // Note this validator fails to early through the view model, and we can't cancel commit, so a false is returned
            return false;
        }

        #endregion Interface Methods
    }
}
