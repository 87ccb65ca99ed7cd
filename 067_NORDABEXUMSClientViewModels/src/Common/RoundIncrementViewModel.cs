#region

using System.Globalization;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps the <see cref="RoundIncrement"/> object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class RoundIncrementViewModel : ViewModelBase<RoundIncrement>, Interfaces.IDisplayName
    {
        #region Public Properties
        /// <summary>
        /// Gets the identifier of the round increment.
        /// </summary>
        public int RoundIncrementID
        {
            get { return Model.RoundIncrementID; }
        }

        /// <summary>
        /// Gets the value of the round increment.
        /// </summary>
        public decimal Value
        {
            get { return Model.Value; }
        }

        /// <summary>
        /// Gets the round increment enumeration equivalent.
        /// </summary>
        public RoundIncrementEnum RoundIncrementEnum
        {
            // Derived from the identifier on each read, so it always follows the wrapped model; an
            // identifier with no matching enumeration member is left to ToEnum.
            get { return RoundIncrementID.ToEnum<RoundIncrementEnum>(); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Create a wrapper around the <see cref="RoundIncrement"/>.
        /// </summary>
        /// <param name="roundIncrement"></param>
        public RoundIncrementViewModel(RoundIncrement roundIncrement) : base(roundIncrement)
        {
        }
        #endregion

        #region IDisplayName Members
        public string DisplayName
        {
            // Formats with the invariant culture so the same decimal always shows the same text,
            // whatever the user's regional settings, e.g. 0.25 stays "0.25" rather than "0,25".
            get { return Value.ToString(CultureInfo.InvariantCulture); }
        }
        #endregion
    }
}
