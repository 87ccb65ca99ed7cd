using System;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.Commands
{
    /// <summary>
    /// Represents a delegate command to do some custom UI stuff in an MDI container.
    /// </summary>
    public sealed class AdvancedMenuDelegateCommand : MenuDelegateCommand
    {
        /// <summary>
        /// Raised when the command is executed.
        /// </summary>
        public event EventHandler<EventArgs<object>> Execute;

        /// <summary>
        /// Constructor
        /// </summary>
        public AdvancedMenuDelegateCommand(UMSActivity activity)
            : this(activity, ShowWindowStyle.SingleFormInstance)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AdvancedMenuDelegateCommand(UMSActivity activity, ShowWindowStyle showWindowStyle)
            : base(activity, showWindowStyle)
        {
        }

        /// <summary>
        /// Checks CanDoCommand again on run, so the event is not raised when permission or licence
        /// has changed since the menu was enabled.
        /// </summary>
        protected override void DoCommand(object parameter)
        {
            if (!CanDoCommand(parameter))
                return;

            // Without subscribers the command does nothing.
            Execute?.Invoke(this, new EventArgs<object>(parameter));
        }
    }
}
