using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Commands
{
    /// <summary>
    /// Represents a command can check if a user has access to a certain type of activity and execute a command to show a form.
    /// There might be database permission check that can still stop the command form displaying.
    /// </summary>
    public sealed class AdminFormMenuDelegateCommand<T> : MenuDelegateCommand where T : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AdminFormMenuDelegateCommand(UMSActivity activity)
            : this(activity, ShowWindowStyle.SingleFormInstance)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AdminFormMenuDelegateCommand()
            : this(UMSActivity.Empty, ShowWindowStyle.SingleFormInstance)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AdminFormMenuDelegateCommand(UMSActivity activity, ShowWindowStyle showWindowStyle)
            : base(activity, showWindowStyle)
        {            
        }

        protected override void DoCommand(object parameter)
        {
            // Does nothing when no MDI container is set.
            AccessManager.CUSIMDI?.ShowFormEx<T>(Activity, ShowWindowStyle);
        }

        /// <summary>
        /// Besides permission, licence and CanExecute handlers, only admins can run the command.
        /// </summary>
        protected override bool CanDoCommand(object parameter)
        {
            return AccessManager.IsAdmin && base.CanDoCommand(parameter);
        }
    }
}
