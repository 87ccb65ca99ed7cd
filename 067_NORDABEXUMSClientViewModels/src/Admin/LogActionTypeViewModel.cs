using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// Read-only wrapper over a LogActionType that exposes its action and description.
    /// </summary>
    public class LogActionTypeViewModel : ViewModelBase<LogActionType>
    {
        /// <summary>
        /// The Log Action
        /// </summary>
        public LogAction LogAction { get { return Model.LogAction; } }

        /// <summary>
        /// The description of the log action type.
        /// </summary>
        public string LogActionDesc { get { return Model.LogActionDesc; } }
       
        /// Constructor
        public LogActionTypeViewModel(LogActionType LogActionType)
            : base(LogActionType)
        {
        }
    }
}
