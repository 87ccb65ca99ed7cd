/*
 * Exposes a Frequency record read-only. It adds an enum form of its ID and the display-name and
 * identifier interfaces that let lists show and match it. Equality goes by the numeric ID alone.
 */
#region

using System;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps a Frequency object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class FrequencyViewModel : ViewModelBase<Frequency>, Interfaces.IModelIdentifier<Int32>, Interfaces.IDisplayName,
                                      IEquatable<Interfaces.IModelIdentifier<int>>
    {
        #region Public Properties
        /// <summary>
        /// Gets the <see cref="Frequency"/> identifier primary key.
        /// </summary>
        public int FrequencyID
        {
            get { return Model.FrequencyID; }
        }

        public FrequencyType FrequencyType
        {
            get { return FrequencyID.ToEnum<FrequencyType>(); }
        }

        public string Description
        {
            get { return Model.Description; }
        }
        #endregion

        #region Constructors
        public FrequencyViewModel(Frequency Frequency) : base(Frequency)
        {
        }
        #endregion

        #region IModelIdentifier<int> Members
        /// <summary>
        /// Implemented explicitly, so ModelID is reachable only through the interface, and it
        /// always equals FrequencyID.
        /// </summary>
        int Interfaces.IModelIdentifier<int>.ModelID
        {
            get { return FrequencyID; }
        }
        #endregion

        #region IDisplayName Members
        public string DisplayName
        {
            get { return Description; }
        }
        #endregion

        #region IEquatable<IModelIdentifier<int>> Members
        public bool Equals(Interfaces.IModelIdentifier<int> other)
        {
            // Any IModelIdentifier<int> with the same ID counts as equal, whatever its type: a
            // PriorityViewModel with PriorityID 3 equals a FrequencyViewModel with FrequencyID 3.
            // Null gives false.
            return other != null && other.ModelID == FrequencyID;
        }
        #endregion
    }
}
