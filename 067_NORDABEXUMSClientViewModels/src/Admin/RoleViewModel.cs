/*
 * Wraps a Role model for editing. Its properties read and write straight through to the model, and
 * every change notification stamps the current user's id on the model's UserAltered. The
 * constructor fills in a missing SecurityConfig and UserAltered, records the name as loaded, and
 * wraps the security settings in a SecurityConfigViewModel over that same model object. The role
 * name is required, limited to 50 characters and checked by a custom validator assigned from
 * outside. Identity comparisons use RoleID.
 */
using AutoMapper;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Attributes;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using NORDABEX.UMS.Shared.Models.Reports;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class RoleViewModel : ViewModelBase<Role>, IModelIdentifier<int>
    {
        #region Declarations
        private bool _IsValidating;
        private ICustomInstanceValidator _UniqueRoleNameValidator;
        /// <summary>
        /// This is set once in the constructor and never updated, so it keeps the name as loaded
        /// after RoleName is edited.
        /// </summary>
        private string _InitialRoleName;
        private SecurityConfigViewModel _SecurityConfig;
        #endregion

        #region Properties

        public int RoleID => this.Model.RoleID;

        [NordabexRequired("role name")]
        [NordabexStringLength(50, ControlEnumerations.ClientExceptionName.STRING_LENGTH_EXCEEDED, new string[] { "Description", "50" })]
        [NordabexCustomInstanceValidator("UniqueRoleNameValidator", ControlEnumerations.ClientExceptionName.PROMPT_SLAP_TaskNameRecordValidatorNameResultTaskExists)]
        public string RoleName
        {
            get => this.Model.RoleName;
            set
            {
                if (this.Model.RoleName == value)
                    return;

                this.Model.RoleName = value;
                this.OnPropertyChanged(() => this.RoleName);
            }
        }

        public string InitialRoleName => _InitialRoleName;

        [NordabexStringLength(100, ControlEnumerations.ClientExceptionName.STRING_LENGTH_EXCEEDED, new string[] { "Description", "100" })]
        public string Description
        {
            get => this.Model.Description;
            set
            {
                if (this.Model.Description == value)
                    return;

                this.Model.Description = value;
                this.OnPropertyChanged(() => this.Description);
            }
        }

        public bool IsActive
        {
            get => this.Model.IsActive;
            set
            {
                if (this.Model.IsActive == value)
                    return;

                this.Model.IsActive = value;
                this.OnPropertyChanged(() => this.IsActive);
            }
        }

        public SecurityConfigViewModel SecurityConfig
        {
            get => this._SecurityConfig;
            set
            {
                if (this._SecurityConfig == value)
                    return;

                this._SecurityConfig = value;

                // A null value still leaves the model with an empty SecurityConfig, although the
                // view-model field itself becomes null.
                if (value != null)
                    this.Model.SecurityConfig = value.Model;
                else
                    this.Model.SecurityConfig = new SecurityConfig();

                this.OnPropertyChanged(() => this.SecurityConfig);
            }
        }

        public ICustomInstanceValidator UniqueRoleNameValidator
        {
            get { return this._UniqueRoleNameValidator; }
            set
            {
                if (this._UniqueRoleNameValidator == value)
                    return;

                this._UniqueRoleNameValidator = value;
                this.OnPropertyChanged(() => this.UniqueRoleNameValidator);
                // RoleName is re-notified so its validation runs again against the newly assigned
                // validator.
                this.OnPropertyChanged(() => this.RoleName);
            }
        }

        public bool IsValidating
        {
            get { return this._IsValidating; }
            set
            {
                if (this._IsValidating == value)
                    return;
                this._IsValidating = value;
                this.NotifyAllPropertiesChanged();
            }
        }

        #endregion

        #region Public Methods

        public override string this[string columnName]
        {
            // While IsValidating is false, no column reports an error, whatever the attributes
            // say.
            get { return IsValidating ? base[columnName] : string.Empty; }
        }

        public RoleViewModel(Role Role)
            : base(Role)
        {
            // These defaults must be in place before any notification, because the
            // OnPropertyChanged override writes to Model.UserAltered.
            if (this.Model.SecurityConfig == null) this.Model.SecurityConfig = new SecurityConfig();
            if (this.Model.UserAltered == null) this.Model.UserAltered = new User();
            this._InitialRoleName = Role.RoleName;

            // The field is assigned directly rather than through the setter, so construction
            // raises no notification; both objects share this.Model.SecurityConfig.
            this._SecurityConfig = new SecurityConfigViewModel(this.Model.SecurityConfig);

        }
        #endregion

        /// <summary>
        /// The base notification is raised first, then the stamp is written, on every call
        /// including selection toggles in derived classes.
        /// </summary>
        protected override void OnPropertyChanged(string PropertyName)
        {
            base.OnPropertyChanged(PropertyName);

            // Put user id on every single change.
            this.Model.UserAltered.UserIDNo = AccessManager.UserIDNo;
        }

        #region IModelIdentifier<int> Members

        public int ModelID
        {
            get
            {
                return this.RoleID;
            }
        }

        #endregion

        #region IDisplayName Members

        public string DisplayName
        {
            get
            {
                // The display name always follows the current, possibly edited, RoleName rather
                // than InitialRoleName.
                return this.RoleName;
            }
        }

        #endregion

        #region IEquatable<IModelIdentifier<int>> Members

        /// <summary>
        /// Only the ids are compared, so two role view models with the same RoleID are equal even
        /// if their other fields differ. A non-null other is expected.
        /// </summary>
        public bool Equals(IModelIdentifier<int> other)
        {
            return this.RoleID == other.ModelID;
        }

        #endregion
    }
}
