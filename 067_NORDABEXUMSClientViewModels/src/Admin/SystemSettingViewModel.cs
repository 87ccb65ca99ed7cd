using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class SystemSettingViewModel : ViewModelBase<SystemSetting>
    {
        #region Properties
        public int SystemSettingID
        {
            get { return Model.SystemSettingID; }
        }

        public string SettingName
        {
            get { return Model.SettingName; }
        }

        public virtual string SettingValue
        {
            get { return Model.SettingValue; }
            set
            {
                if (Model.SettingValue == value)
                    return;
                Model.SettingValue = value;
                OnPropertyChanged(() => SettingValue);
            }
        }

        public DateTime DateAltered
        {
            get { return Model.DateAltered; }
        }
        #endregion

        #region Public Methods

        public SystemSettingViewModel(SystemSetting SystemSetting)
            : base(SystemSetting)
        {
            if (Model.UserAltered == null) Model.UserAltered = new NORDABEX.UMS.Shared.Models.User();
        }

        #endregion

        /// <summary>
        /// Stamping happens before notification so listeners already see the new user and time;
        /// DateTime.Now is local time.
        /// </summary>
        protected override void OnPropertyChanged(string PropertyName)
        {
            // Put user id on every single change.
            this.Model.UserAltered.UserIDNo = AccessManager.UserIDNo;

            // Updates the date altered. 
            this.Model.DateAltered = DateTime.Now;

            base.OnPropertyChanged(PropertyName);
        }

    }

    /// <summary>
    /// Typed view over a string setting; the string and Value are kept in step, and the
    /// IsSettingValue flag stops the two setters from calling each other endlessly.
    /// </summary>
    public class SystemSettingViewModel<T> : SystemSettingViewModel where T: struct, IConvertible, IEquatable<T>
    {
        bool IsSettingValue;

        public override string SettingValue
        {
            set
            {
                // Always stored first; if conversion then throws, the string keeps the new text
                // while Value keeps the old one.
                base.SettingValue = value;

                // This is an internal condition of setting the setting value. 
                // If is also being setting, then there is no need to re-set the settings value
                if (IsSettingValue)
                    return;

                // Flag's the internal state as true.
                IsSettingValue = true;

                try
                {
                    this._Value = ConvertValue(value);
                }
                finally
                {
                    IsSettingValue = false;
                }

                OnPropertyChanged(() => Value);
            }
        }

        private T _Value;
        public T Value
        {
            get { return _Value; }
            set
            {
                // This is an internal condition of setting the setting value. 
                // If is also being setting, then there is no need to re-set the settings value
                if (IsSettingValue)
                    return;

                // Flag's the internal state as true.
                IsSettingValue = true;

                try
                {
                    // Returning here still passes through finally, so the flag is cleared and no
                    // change is raised.
                    if (_Value.Equals(value))
                        return;

                    _Value = value;

                    // Sets the string based represenation of the value.
                    this.SettingValue = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                finally
                {
                    IsSettingValue = false;
                }

                OnPropertyChanged(() => Value);
            }
        }

        #region Public Methods
        public SystemSettingViewModel(SystemSetting SystemSetting)
            : base(SystemSetting)
        {
            _Value = ConvertValue(Model.SettingValue);
        }
        #endregion

        /// <summary>
        /// Null or empty text gives default(T), for example 0 or false; text that cannot be
        /// converted throws from Convert.ChangeType.
        /// </summary>
        static T ConvertValue(string settingValue)
        {
            T result = default(T);

            if (!string.IsNullOrEmpty(settingValue))
                result = (T)Convert.ChangeType(settingValue, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            
            return result;
        }
    }
}
