/*
 * Edits the security-related system settings, such as user name and password length, password
 * rules, lockout, password age, history count and the Active Directory flag. Refresh fetches all
 * of these from the server in one call and wraps each returned model in its own setting view
 * model. Settings the server does not return are left null. Data-annotation validation stays off
 * until Save turns it on. Save then checks the range attributes, sends the non-null models back,
 * reloads, and raises SystemSettingsSaved. GetHasSystemSettingsChanges reports whether any loaded
 * setting has been edited.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    using System.Collections.Generic;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models.Admin;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Admin;
    using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
    using System.Linq;
    using System;
    using NORDABEX.UMS.FWK.UI;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

    public partial class SecuritySystemSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Each field holds null until Refresh has run, or whenever the server did not return that
        /// setting.
        /// </summary>
        private SystemSettingViewModel<int> _UserNameLength;
        private SystemSettingViewModel<int> _PasswordLength;
        private SystemSettingViewModel<int> _RequireMixedCase;
        private SystemSettingViewModel<int> _RequireNumber;
        private SystemSettingViewModel<int> _RequireSpecial;
        private SystemSettingViewModel<int> _FailsToLockout;
        private SystemSettingViewModel<int> _DaysToPasswordChange;
        private SystemSettingViewModel<int> _NoRepeatPasswordCount;
        private SystemSettingViewModel<int> _EnableActiveDirectory;

        /// <summary>
        /// The range rule points at UserNameLengthValue, not at the view model. This is why the
        /// setter also raises a change for that Value property.
        /// </summary>
        [NordabexRangeProperty(nameof(UserNameLengthValue), 1, 50, ClientExceptionName.XmlError, "User name length", "1", "50")]
        public SystemSettingViewModel<int> UserNameLength
        {
            get
            {
                return _UserNameLength;
            }
            set
            {
                if (_UserNameLength != value)
                {
                    _UserNameLength = value;
                    OnPropertyChanged(() => UserNameLength);
                    // Raising a change for the Value property as well lets validation bound to it
                    // re-run when the whole view model is replaced.
                    OnPropertyChanged(() => UserNameLengthValue);
                }
            }
        }

        public int UserNameLengthValue
        {
            get
            {
                // A missing setting reads as 0. For UserNameLength, that is below the 1 to 50
                // range the attribute names.
                return UserNameLength?.Value ?? 0;
            }
        }

        [NordabexRangeProperty(nameof(PasswordLengthValue), 1, 50, ClientExceptionName.XmlError, "Password length", "1", "50")]
        public SystemSettingViewModel<int> PasswordLength
        {
            get
            {
                return _PasswordLength;
            }
            set
            {
                if (_PasswordLength != value)
                {
                    _PasswordLength = value;
                    OnPropertyChanged(() => PasswordLength);
                    OnPropertyChanged(() => PasswordLengthValue);
                }
            }
        }

        public int PasswordLengthValue
        {
            get
            {
                return PasswordLength?.Value ?? 0;
            }
        }

        /// <summary>
        /// RequireMixedCase, RequireNumber, RequireSpecial and EnableActiveDirectory carry no range
        /// attribute and no Value companion. Save does not range-check them.
        /// </summary>
        public SystemSettingViewModel<int> RequireMixedCase
        {
            get
            {
                return _RequireMixedCase;
            }
            set
            {
                if (_RequireMixedCase != value)
                {
                    _RequireMixedCase = value;
                    OnPropertyChanged(() => RequireMixedCase);
                }
            }
        }

        public SystemSettingViewModel<int> RequireNumber
        {
            get
            {
                return _RequireNumber;
            }
            set
            {
                if (_RequireNumber != value)
                {
                    _RequireNumber = value;
                    OnPropertyChanged(() => RequireNumber);
                }
            }
        }

        public SystemSettingViewModel<int> RequireSpecial
        {
            get
            {
                return _RequireSpecial;
            }
            set
            {
                if (_RequireSpecial != value)
                {
                    _RequireSpecial = value;
                    OnPropertyChanged(() => RequireSpecial);
                }
            }
        }

        /// <summary>
        /// FailsToLockout, DaysToPasswordChange and NoRepeatPasswordCount share a lower bound of 0
        /// and no practical upper bound. A missing one reads as 0 through its Value property.
        /// </summary>
        [NordabexRangeProperty(nameof(FailsToLockoutValue), 0, int.MaxValue, ClientExceptionName.LabelShouldBeGreaterThanLabelException, "Value", "0")]
        public SystemSettingViewModel<int> FailsToLockout
        {
            get
            {
                return _FailsToLockout;
            }
            set
            {
                if (_FailsToLockout != value)
                {
                    _FailsToLockout = value;
                    OnPropertyChanged(() => FailsToLockout);
                    OnPropertyChanged(() => FailsToLockoutValue);
                }
            }
        }

        public int FailsToLockoutValue
        {
            get
            {
                return FailsToLockout?.Value ?? 0;
            }
        }

        [NordabexRangeProperty(nameof(DaysToPasswordChangeValue), 0, int.MaxValue, ClientExceptionName.LabelShouldBeGreaterThanLabelException, "Value", "0")]
        public SystemSettingViewModel<int> DaysToPasswordChange
        {
            get
            {
                return _DaysToPasswordChange;
            }
            set
            {
                if (_DaysToPasswordChange != value)
                {
                    _DaysToPasswordChange = value;
                    OnPropertyChanged(() => DaysToPasswordChange);
                    OnPropertyChanged(() => DaysToPasswordChangeValue);
                }
            }
        }

        public int DaysToPasswordChangeValue
        {
            get
            {
                return DaysToPasswordChange?.Value ?? 0;
            }
        }

        [NordabexRangeProperty(nameof(NoRepeatPasswordCountValue), 0, int.MaxValue, ClientExceptionName.LabelShouldBeGreaterThanLabelException, "Value", "0")]
        public SystemSettingViewModel<int> NoRepeatPasswordCount
        {
            get
            {
                return _NoRepeatPasswordCount;
            }
            set
            {
                if (_NoRepeatPasswordCount != value)
                {
                    _NoRepeatPasswordCount = value;
                    OnPropertyChanged(() => NoRepeatPasswordCount);
                    OnPropertyChanged(() => NoRepeatPasswordCountValue);
                }
            }
        }

        public int NoRepeatPasswordCountValue
        {
            get
            {
                return NoRepeatPasswordCount?.Value ?? 0;
            }
        }

        public SystemSettingViewModel<int> EnableActiveDirectory
        {
            get
            {
                return _EnableActiveDirectory;
            }
            set
            {
                if (_EnableActiveDirectory != value)
                {
                    _EnableActiveDirectory = value;
                    OnPropertyChanged(() => EnableActiveDirectory);
                }
            }
        }

        /// <summary>
        ///     Called when [system settings saved]
        /// </summary>
        public event EventHandler SystemSettingsSaved;

        /// <summary>
        /// Validation is off to start with, so it only takes effect once Save switches it on.
        /// </summary>
        public SecuritySystemSettingsViewModel()
        {
            IsDataAnnotationValidationEnabled = false;
        }

        /// <summary>
        /// Returns null in two cases: when the dictionary is null, and when the key is absent.
        /// Either way, the caller's property ends up null rather than holding a default.
        /// </summary>
        private static SystemSettingViewModel<T> CreateSystemSettingViewModel<T>(IDictionary<SystemSettingConstants, SystemSetting> SystemSettingModels, SystemSettingConstants SystemSettingConstants) where T : struct, IConvertible, IEquatable<T>
        {
            if (SystemSettingModels == null)
            {
                return null;
            }
            SystemSetting Model;
            return SystemSettingModels.TryGetValue(SystemSettingConstants, out Model) ? new SystemSettingViewModel<T>(Model) : null;
        }

        /// <summary>
        /// Reloads the security settings from the server in one call; a setting the server does
        /// not return stays null.
        /// </summary>
        public void Refresh()
        {
            // All nine keys go in one request. Any key missing from the reply becomes null in the
            // assignments below.
            IDictionary<SystemSettingConstants, SystemSetting> Models = RemoteObjects.Invoke<ISetting, Dictionary<SystemSettingConstants, SystemSetting>>(r => r.FetchSystemSettings(new[]
            {
                SystemSettingConstants.UserNameLength,
                SystemSettingConstants.PwdLength,
                SystemSettingConstants.RequireMixedCase,
                SystemSettingConstants.RequireNumber,
                SystemSettingConstants.RequireSpecial,
                SystemSettingConstants.FailsToLockout,
                SystemSettingConstants.DaysToPwdChange,
                SystemSettingConstants.NoRepeatPwdCount,
                SystemSettingConstants.EnableActiveDirectory
            }));

            // These assignments go through the setters. A setter raises its notifications only
            // when the new reference differs by != from the current one.
            UserNameLength = CreateSystemSettingViewModel<int>(Models, SystemSettingConstants.UserNameLength);
            PasswordLength = CreateSystemSettingViewModel<int>(Models, SystemSettingConstants.PwdLength);
            RequireMixedCase = CreateSystemSettingViewModel<int>(Models, SystemSettingConstants.RequireMixedCase);
            RequireNumber = CreateSystemSettingViewModel<int>(Models, SystemSettingConstants.RequireNumber);
            RequireSpecial = CreateSystemSettingViewModel<int>(Models, SystemSettingConstants.RequireSpecial);
            FailsToLockout = CreateSystemSettingViewModel<int>(Models, SystemSettingConstants.FailsToLockout);
            DaysToPasswordChange = CreateSystemSettingViewModel<int>(Models, SystemSettingConstants.DaysToPwdChange);
            NoRepeatPasswordCount = CreateSystemSettingViewModel<int>(Models, SystemSettingConstants.NoRepeatPwdCount);
            EnableActiveDirectory = CreateSystemSettingViewModel<int>(Models, SystemSettingConstants.EnableActiveDirectory);
        }

        internal bool Save()
        {
            try
            {
                // The first Save turns validation on. Every property is then re-notified so that
                // errors are worked out for values that were loaded earlier with validation off.
                if (!IsDataAnnotationValidationEnabled)
                {
                    IsDataAnnotationValidationEnabled = true;
                    NotifyAllPropertiesChanged();
                }
                // Once switched on, validation stays on for later Saves. An invalid form returns
                // false without contacting the server.
                if (!IsValid)
                {
                    return false;
                }
                // Settings that were never loaded are skipped. The query is lazy and only runs at
                // the ToArray call below.
                var Models = GetSystemSettingsViewModels().Where(o => o != null).Select(o => o.Model);
                // All loaded settings are sent in one EditSettings call, whether or not each one
                // changed.
                RemoteObjects.Invoke<ISetting>(r => r.EditSettings(Models.ToArray()));
                // Reloading after the edit replaces every property with a view model built from
                // what the server now holds.
                Refresh();
                return true;
            }
            finally
            {
                // This runs in finally, so the event fires on every exit from Save. That covers an
                // invalid form returning false, a successful save, and an exception from the
                // server call.
                Events.RaiseEvent(this, SystemSettingsSaved);
            }
        }

        #region Has Changes

        /// <summary>
        /// Unloaded (null) settings are ignored. If nothing is loaded, the result is false.
        /// </summary>
        public bool GetHasSystemSettingsChanges()
        {
            return GetSystemSettingsViewModels().Where(o => o != null && o.HasChanges).Any();
        }

        #endregion Has Changes

        /// <summary>
        /// Returns the nine current property values in a fixed order, nulls included. Callers must
        /// filter out nulls before using each entry.
        /// </summary>
        private IEnumerable<SystemSettingViewModel> GetSystemSettingsViewModels()
        {
            return new[]
            {
                UserNameLength,
                PasswordLength,
                RequireMixedCase,
                RequireNumber,
                RequireSpecial,
                FailsToLockout,
                DaysToPasswordChange,
                NoRepeatPasswordCount,
                EnableActiveDirectory
            };
        }
    }
}
