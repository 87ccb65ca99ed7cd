#region

using System.Diagnostics;
using System.Linq.Expressions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps a <see cref="DistributionType"/> object to work in the context of the client for object state change support and data binding.
    /// </summary>
    [DebuggerDisplay("{DistributionTypeID} - {Description}")]
    public class DistributionTypeViewModel : ViewModelBase<DistributionType>
    {
        #region Public Properties
        /// <summary>
        /// The identifier and description are read-only pass-throughs to the wrapped model.
        /// </summary>
        public int DistributionTypeID
        {
            get { return Model.DistributionTypeID; }
        }

        public DistributionTypeType DistributionTypeType
        {
            // Derived from DistributionTypeID on each read rather than stored, so the two never
            // disagree.
            get { return DistributionTypeID.ToEnum<DistributionTypeType>(); }
        }

        public string Description
        {
            get { return Model.Description; }
        }
        #endregion

        #region Constructors
        public DistributionTypeViewModel(DistributionType distributionType)
            : base(distributionType)
        {
        }
        #endregion
    }
}
