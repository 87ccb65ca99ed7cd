using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Common.Commands
{
    /// <summary>
    /// Represents a delegate command to show or do something at a top level menu item.
    /// </summary>
    public abstract class MenuDelegateCommand : DelegateCommand<object>
    {
        /// <summary>
        /// Gets the activity.
        /// </summary>
        public UMSActivity Activity 
        { 
            get;
            private set;
        }

        /// <summary>
        /// Gets the min permission required to access the command.
        /// </summary>
        public AccessPermission MinPermission
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the style for how to show the form/report if the command need to do so.
        /// </summary>
        public ShowWindowStyle ShowWindowStyle 
        { 
            get;
            private set;
        }

        /// <summary>
        /// Does the command.
        /// </summary>
        protected abstract void DoCommand(object parameter);

        /// <summary>
        /// Occurs to decide if the command has the proper license to execute.
        /// </summary>
        public event EventHandler<VerifyLicenseEventArgs> VerifyLicense;

        /// <summary>
        /// Occurs to decide whether the command can be executed for the given parameter.
        /// </summary>
        public event EventHandler<CanExecuteEventArgs<object>> CanExecute;

        /// <summary>
        /// Constructor
        /// </summary>
        protected MenuDelegateCommand(UMSActivity activity)
            : this(activity, ShowWindowStyle.SingleFormInstance)
        {
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        protected MenuDelegateCommand(UMSActivity activity, AccessPermission minPermission)
            : this(activity, minPermission, ShowWindowStyle.SingleFormInstance)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected MenuDelegateCommand(UMSActivity activity, ShowWindowStyle showWindowStyle)
            : this(activity, AccessPermission.HasAccess, showWindowStyle)
        {            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected MenuDelegateCommand(UMSActivity activity, AccessPermission minPermission, ShowWindowStyle showWindowStyle)
        {
            // Hooks the abstract and virtual methods into the base DelegateCommand, so subclasses
            // supply the behaviour.
            ExecuteMethod = DoCommand;
            CanExecuteMethod = CanDoCommand;

            Activity = activity;
            MinPermission = minPermission;
            ShowWindowStyle = showWindowStyle;
        }

        /// <summary>
        /// Order: activity permission first, then licence, then CanExecute handlers; the later
        /// checks are skipped once one fails.
        /// </summary>
        protected virtual bool CanDoCommand(object parameter)
        {           
            if (!HasActivityPermission() || !OnVerifyLicense())
                return false;

            return OnCanExecute(parameter);
        }

        /// <summary>
        /// Gets a value indictiong whether the current user has permission to access the command for custom override.
        /// </summary>
        protected bool HasActivityPermission()
        {
            // The meaning of the final true argument is set inside AccessHelper.
            return AccessHelper.HasPermission(Activity, MinPermission, true);
        }

        /// <summary>
        /// Calls the verify license event if it has one subscriber.
        /// </summary>
        protected bool OnVerifyLicense()
        {
            // With no handlers the licence counts as valid.
            if (VerifyLicense == null)
                return true;

            // Starts valid, so a handler has to clear IsValid to refuse; with several handlers the
            // last one to set it decides.
            var e = new VerifyLicenseEventArgs(LicensingManager.Instance) { IsValid = true };

            VerifyLicense(this, e);

            return e.IsValid;
        }

        protected bool OnCanExecute(object parameter)
        {
            // With no handlers the command is allowed.
            if (CanExecute == null)
                return true; //For backward compatibility

            // Starts as allowed; handlers can turn it off.
            var e = new CanExecuteEventArgs<object>(parameter, true);

            CanExecute(this, e);

            return e.CanExecute;
        }
    }
}
