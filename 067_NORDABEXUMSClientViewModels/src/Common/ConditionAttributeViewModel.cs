#region

using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps a <see cref="ConditionAttribute"/> object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class ConditionAttributeViewModel : ViewModelBase<ConditionAttribute>
    {
        #region Public Properties
        /// <summary>
        /// All members are read-only views of the wrapped ConditionAttribute; no change
        /// notifications are raised here.
        /// </summary>
        public int ConditionAttributeID
        {
            get { return Model.ConditionAttributeID; }
        }

        public ConditionAttributeEnum ConditionAttributeEnum
        {
            // Recomputed from the identifier on each read, so it cannot drift from the wrapped
            // model.
            get { return ConditionAttributeID.ToEnum<ConditionAttributeEnum>(); }
        }

        public string Description
        {
            get { return Model.Description; }
        }
        #endregion

        #region Constructors
        public ConditionAttributeViewModel(ConditionAttribute conditionAttribute)
            : base(conditionAttribute)
        {
        }
        #endregion
    }
}
