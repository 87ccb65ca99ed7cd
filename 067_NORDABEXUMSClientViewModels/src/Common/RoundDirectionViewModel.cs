/*
 * Wraps a rounding-direction model, exposing its ID, an editable description, the ID converted to
 * an enum, and a display name taken from the description.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    public class RoundDirectionViewModel : ViewModelBase<RoundDirection>, IDisplayName {
        #region Wrappers
        public int RoundDirectionID {
            get {
                return Model.RoundDirectionID;
            }
        }

        public string Description {
            get {
                return Model.Description;
            }
            set {
                if (Model.Description == value) {
                    return;
                }
                Model.Description = value;
                OnPropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// Computed on every read by converting RoundDirectionID with the ToEnum extension.
        /// </summary>
        public RoundDirectionEnum RoundDirectionEnum {
            get {
                return RoundDirectionID.ToEnum<RoundDirectionEnum>();
            }
        }
        #endregion

        #region Constructors
        public RoundDirectionViewModel(RoundDirection roundDirection)
            : base(roundDirection) {
        }
        #endregion

        #region IDisplayName Members
        /// <summary>
        /// Mirrors Description. Changing Description raises notification only for Description, not
        /// for DisplayName.
        /// </summary>
        public string DisplayName {
            get {
                return Description;
            }
        }
        #endregion

    }
}
