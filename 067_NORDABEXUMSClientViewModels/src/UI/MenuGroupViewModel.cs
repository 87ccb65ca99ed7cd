/*
 * Wraps a MenuGroup model for binding. The ID and group type are read straight from the model,
 * while Name and Description write through to it, and Name also serves as the display name through
 * IDisplayName.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;
using System.Diagnostics;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.UI
{
    [DebuggerDisplay("{Name}")]
    public class MenuGroupViewModel : ViewModelBase<MenuGroup>, IDisplayName
    {
        #region Public properties

        public int MenuGroupID
        {
            get { return Model.MenuGroupID; }
        }
        public MenuGroupType MenuGroupType
        {
            get { return Model.MenuGroupType; }
        }
        /// <summary>
        /// True only for the Standard group type; MenuGroupType has no setter here, so this flag
        /// never needs its own notification.
        /// </summary>
        public bool IsStandard => MenuGroupType == MenuGroupType.Standard;

        [NordabexRequired("name")]
        [NordabexStringLength(25, ClientExceptionName.ValidationAttributeLengthPropertyTooLarge, new string[] { "Name", "25" })]
        public string Name
        {
            get
            {
                return Model.Name;
            }
            set
            {
                // An equal value returns early, so assigning the same name raises no
                // notifications.
                if (Model.Name == value) return;
                Model.Name = value;
                OnPropertyChanged(() => Name);
                // DisplayName just returns Name, so its bindings must be told whenever Name
                // changes.
                OnPropertyChanged(() => DisplayName);
            }
        }

        [NordabexRequired("description")]
        [NordabexStringLength(100, ClientExceptionName.ValidationAttributeLengthPropertyTooLarge, new string[] { "Name", "100" })]
        public string Description
        {
            get
            {
                return Model.Description;
            }
            set
            {
                if (Model.Description == value) return;
                Model.Description = value;
                OnPropertyChanged(() => Description);
            }
        }

        #endregion

        #region Constructor and Clone
        public MenuGroupViewModel(MenuGroup MenuGroup)
            : base(MenuGroup)
        { }
        #endregion

        public string DisplayName => Name;
    }
}
