/*
 * User defined code view model that can be selected in a list and shows its Caption as its display
 * name. It counts as equal to another code by UDCID alone. Only UDCID and IsSelected raise change
 * notifications; the other values are plain auto-properties.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using System;
    using FWK.UI;
    using Interfaces;
    using SDK.Common.Utils.Extensions;
    using Shared.Models.Common;

    public class UserDefinedCodeVM : StatefulViewModelBase<UserDefinedCode, UserDefinedCodeVM>, IEquatable<UserDefinedCodeVM>, ISelectable, IDisplayName
    {
        private int _udcid;
        private bool _selected;

        public int UDCID
        {
            get
            {
                return _udcid;
            }

            set
            {
                if (_udcid != value)
                {
                    OnPropertyChanged("UDCID");
                    _udcid = value;
                    OnPropertyChanged("UDCID");
                }
            }
        }

        public UserDefinedCodeTypeVM Type { get; set; }

        public int UDCSeq { get; set; }

        public string Caption { get; set; }

        public string Value { get; set; }

        public int UDCValID { get; set; }

        public int CompanyID { get; set; }

        public bool IsMandatory { get; set; }

        public DateTime DateAltered { get; set; }

        public int UserAltered { get; set; }

        #region ISelectable
        /// <summary>
        /// Raises PropertyChanging then PropertyChanged, and only for a different value.
        /// </summary>
        public bool IsSelected

        {
            get
            {
                return _selected;
            }

            set
            {
                if (_selected != value)
                {
                    OnPropertyChanging("IsSelected");
                    _selected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
        #endregion

        #region IDisplayName
        /// <summary>
        /// Read-only and follows Caption, which raises no notification, so a bound display name
        /// does not refresh by itself when Caption changes.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return Caption;
            }
        }
        #endregion

        /// <summary>
        /// Two codes with the same UDCID are equal even if their caption, value or type differ.
        /// </summary>
        public bool Equals(UserDefinedCodeVM other)
        {
            return UDCID == other.UDCID;
        }
    }
}
