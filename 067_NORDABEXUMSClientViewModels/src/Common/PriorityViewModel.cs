#region

using System;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps a Priority object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class PriorityViewModel : ViewModelBase<Priority>, Interfaces.IModelIdentifier<Int32>, Interfaces.IDisplayName,
                                     IEquatable<Interfaces.IModelIdentifier<int>>
    {
        #region Public Properties
        /// <summary>
        /// Gets the <see cref="Priority"/> identifier primary key.
        /// </summary>
        public int PriorityID
        {
            get { return Model.PriorityID; }
        }

        public PriorityType PriorityType
        {
            // Converted from PriorityID on each read.
            get { return PriorityID.ToEnum<PriorityType>(); }
        }

        public string PriorityDesc
        {
            get { return Model.PriorityDesc; }
        }
        #endregion

        #region Constructors
        public PriorityViewModel(Priority Priority) : base(Priority)
        {
        }
        #endregion

        #region IModelIdentifier<int> Members
        /// <summary>
        /// Implemented publicly here, unlike FrequencyViewModel, so ModelID can be reached directly
        /// on the class.
        /// </summary>
        public int ModelID
        {
            get { return PriorityID; }
        }
        #endregion

        #region IDisplayName Members
        public string DisplayName
        {
            get { return PriorityDesc; }
        }
        #endregion

        #region IEquatable<IModelIdentifier<int>> Members
        public bool Equals(Interfaces.IModelIdentifier<int> other)
        {
            // Equal when the other object's model identifier matches this priority's identifier,
            // whatever type it is; null is never equal.
            return other != null && PriorityID == other.ModelID;
        }
        #endregion
    }
}
