#region

using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps a LogicalOperator object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class LogicalOperatorViewModel : ViewModelBase<LogicalOperator>
    {
        #region Public Properties
        /// <summary>
        /// Gets the <see cref="LogicalOperator"/> identifier primary key.
        /// </summary>
        public int LogicalOperatorID
        {
            // Values are read-only and pass straight through to the wrapped model without
            // notification.
            get { return Model.LogicalOperatorID; }
        }

        public LogicalOperatorEnum LogicalOperatorEnum
        {
            // Reads the identifier straight from the model, so it gives the same result as
            // converting LogicalOperatorID.
            get { return Model.LogicalOperatorID.ToEnum<LogicalOperatorEnum>(); }
        }

        public string Description
        {
            get { return Model.Description; }
        }
        #endregion

        #region Constructors
        public LogicalOperatorViewModel(LogicalOperator logicalOperator) : base(logicalOperator)
        {
        }
        #endregion
    }
}
