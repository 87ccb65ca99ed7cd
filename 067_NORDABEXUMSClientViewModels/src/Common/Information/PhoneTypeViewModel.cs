/*
 * Holds one phone type (numeric ID, description, system flag and row version) as bindable
 * properties whose setters raise changing and changed notifications only when the value differs.
 * Identity is the numeric ID once it is non-zero. Equals and GetHashCode both switch on it, so
 * separately built instances with the same ID match in collections and lookups. FromModel and
 * ToModel convert to and from the shared PhoneType model through the static AutoMapper mapper,
 * which must already hold maps in both directions.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
    public class PhoneTypeViewModel : ViewModelBase
    {
        #region properties

        /// <summary>
        /// Backing storage for the public properties below, whose setters wrap each write in change
        /// notifications.
        /// </summary>
        private int phoneTypeID { get; set; }
        private string phoneType { get; set; }
        private byte[] _RowVersion { get; set; }
        private bool isSystem { get; set; }

        #endregion

        #region Public Properties
        public int PhoneTypeID
        {
            get
            {
                return phoneTypeID;
            }
            set
            {
                if (phoneTypeID != value)
                {
                    OnPropertyChanging(() => PhoneTypeID);
                    phoneTypeID = value;
                    OnPropertyChanged(() => PhoneTypeID);
                }
            }
        }

        /// <summary>
        /// Validation attributes mark the description required and cap it at 25 characters.
        /// </summary>
        [NordabexRequired("type")]
        [NordabexStringLength(25,ClientExceptionName.StringLength,"Type", "25")]
        public string PhoneTypeDesc
        {
            get
            {
                return phoneType;
            }
            set
            {
                if (phoneType != value)
                {
                    OnPropertyChanging(() => PhoneTypeDesc);
                    phoneType = value;
                    OnPropertyChanged(() => PhoneTypeDesc);
                }
            }
        }
        public bool IsSystem
        {
            get
            {
                return this.isSystem;
            }
            set
            {
                if (this.isSystem != value)
                {
                    this.OnPropertyChanging(() => this.isSystem);
                    this.isSystem = value;
                    this.OnPropertyChanged(() => this.isSystem);
                }
            }
        }
        public byte[] RowVersion
        {
            get { return _RowVersion; }
            set
            {
                if (_RowVersion != value)
                {
                    OnPropertyChanging(() => RowVersion);
                    _RowVersion = value;
                    OnPropertyChanged(() => RowVersion);
                }
                _RowVersion = value;
            }
        }
        #endregion
        /// <summary>
        /// A null description gives an empty string; any other description is returned unchanged.
        /// </summary>
        public override string ToString()
        {
            if (String.IsNullOrEmpty(PhoneTypeDesc))
                return String.Empty;
            return PhoneTypeDesc;
        }
        /// <summary>
        /// When both IDs are non-zero, only the ID is compared. For example, ID 3 with "Home"
        /// equals ID 3 with "Cell". If either ID is 0, the base class comparison decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is PhoneTypeViewModel)
            {
                PhoneTypeViewModel o = obj as PhoneTypeViewModel;
                if (this.PhoneTypeID != 0 && o.PhoneTypeID != 0)
                    return this.PhoneTypeID == o.PhoneTypeID;
            }
            return base.Equals(obj);
        }
        /// <summary>
        /// Mirrors Equals: a non-zero ID hashes to the ID itself (3 gives 3), so instances that are
        /// equal by ID share a hash, and ID 0 falls back to the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.PhoneTypeID != 0)
                return this.PhoneTypeID.GetHashCode();
            return base.GetHashCode();
        }
        public static PhoneTypeViewModel FromModel(PhoneType type)
        {
            return AutoMapper.Mapper.Map<PhoneType, PhoneTypeViewModel>(type);
        }
        public PhoneType ToModel()
        {
            return AutoMapper.Mapper.Map<PhoneTypeViewModel, PhoneType>(this);
        }
    }
}
