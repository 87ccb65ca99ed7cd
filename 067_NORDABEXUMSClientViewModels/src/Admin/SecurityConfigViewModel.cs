/*
 * Wraps a SecurityConfig model as bindable properties for a role's length, character, lockout,
 * password-change and Active Directory settings. Each setter writes through to the model only when
 * the value differs, then raises a notification. The overridden OnPropertyChanged stamps the
 * current user id on the model's UserAltered after every notification. The constructor creates
 * UserAltered when it is missing, and that stamp depends on it. RoleViewModel builds one of these
 * over its model's SecurityConfig, so edits here change the object that the role model carries.
 */
using AutoMapper;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class SecurityConfigViewModel : ViewModelBase<SecurityConfig>
    {
        #region Properties

        /// <summary>
        /// The id has no setter, so it cannot be changed through this view model.
        /// </summary>
        public int SecurityConfigID => this.Model.SecurityConfigID;

        /// <summary>
        /// This is set independently of the owning RoleViewModel; nothing here keeps the two role
        /// ids in step.
        /// </summary>
        public int RoleID
        {
            get => this.Model.RoleID;
            set
            {
                if (this.Model.RoleID == value)
                    return;

                this.Model.RoleID = value;
                this.OnPropertyChanged(() => this.RoleID);
            }
        }
        /// <summary>
        /// No range checks are made here: zero or negative lengths and counts pass straight to the
        /// model.
        /// </summary>
        public int NameLength
        {
            get => this.Model.NameLength;
            set
            {
                if (this.Model.NameLength == value)
                    return;

                this.Model.NameLength = value;
                this.OnPropertyChanged(() => this.NameLength);
            }
        }

        public int PwdLength
        {
            get => this.Model.PwdLength;
            set
            {
                if (this.Model.PwdLength == value)
                    return;

                this.Model.PwdLength = value;
                this.OnPropertyChanged(() => this.PwdLength);
            }
        }

        public bool RequireMixedCase
        {
            get => this.Model.RequireMixedCase;
            set
            {
                if (this.Model.RequireMixedCase == value)
                    return;

                this.Model.RequireMixedCase = value;
                this.OnPropertyChanged(() => this.RequireMixedCase);
            }
        }

        public bool RequireNumber
        {
            get => this.Model.RequireNumber;
            set
            {
                if (this.Model.RequireNumber == value)
                    return;

                this.Model.RequireNumber = value;
                this.OnPropertyChanged(() => this.RequireNumber);
            }
        }

        public bool RequireSpecial
        {
            get => this.Model.RequireSpecial;
            set
            {
                if (this.Model.RequireSpecial == value)
                    return;

                this.Model.RequireSpecial = value;
                this.OnPropertyChanged(() => this.RequireSpecial);
            }
        }

        /// <summary>
        /// Stored as short, like NoRepeatPwdCount, unlike the int-typed days and length settings.
        /// </summary>
        public short FailsToLockout
        {
            get => this.Model.FailsToLockout;
            set
            {
                if (this.Model.FailsToLockout == value)
                    return;

                this.Model.FailsToLockout = value;
                this.OnPropertyChanged(() => this.FailsToLockout);
            }
        }

        public int DaysToPwdChange
        {
            get => this.Model.DaysToPwdChange;
            set
            {
                if (this.Model.DaysToPwdChange == value)
                    return;

                this.Model.DaysToPwdChange = value;
                this.OnPropertyChanged(() => this.DaysToPwdChange);
            }
        }

        public short NoRepeatPwdCount
        {
            get => this.Model.NoRepeatPwdCount;
            set
            {
                if (this.Model.NoRepeatPwdCount == value)
                    return;

                this.Model.NoRepeatPwdCount = value;
                this.OnPropertyChanged(() => this.NoRepeatPwdCount);
            }
        }

        /// <summary>
        /// The group name and the IsActiveDirectory flag are independent; setting one does not
        /// clear or require the other.
        /// </summary>
        public string ActiveDirectoryGroup
        {
            get => this.Model.ActiveDirectoryGroup;
            set
            {
                if (this.Model.ActiveDirectoryGroup == value)
                    return;

                this.Model.ActiveDirectoryGroup = value;
                this.OnPropertyChanged(() => this.ActiveDirectoryGroup);
            }
        }

        public bool IsActiveDirectory
        {
            get => this.Model.IsActiveDirectory;
            set
            {
                if (this.Model.IsActiveDirectory == value)
                    return;

                this.Model.IsActiveDirectory = value;
                this.OnPropertyChanged(() => this.IsActiveDirectory);
            }
        }
        #endregion
        
        #region Public Methods

        public SecurityConfigViewModel(SecurityConfig SecurityConfig)
            : base(SecurityConfig)
        {
            // A missing UserAltered is created here because every later notification writes
            // UserIDNo into it.
            if (Model.UserAltered == null) Model.UserAltered = new NORDABEX.UMS.Shared.Models.User();
        }
        #endregion
        
        protected override void OnPropertyChanged(string PropertyName)
        {
            base.OnPropertyChanged(PropertyName);

            // Put user id on every single change.
            this.Model.UserAltered.UserIDNo = AccessManager.UserIDNo;
        }

    }
}
