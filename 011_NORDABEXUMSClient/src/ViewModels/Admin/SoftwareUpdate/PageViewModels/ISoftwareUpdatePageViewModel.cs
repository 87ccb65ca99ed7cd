using System;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
    public interface ISoftwareUpdatePageViewModel : IUmsViewModel
    {
        string PageDisplayNameResourceName { get; }
        string PageHeaderLabelResourceName { get; }

        /// <summary>
        /// CanSave and CanResetChanges gate PageSaveCommand and PageResetChangesCommand.
        /// </summary>
        bool CanSave { get; }

        bool CanResetChanges { get; }

        ICommand PageSaveCommand { get; }

        ICommand PageResetChangesCommand { get; }

        /// <summary>
        /// If True, blocks control panel and prevents page changes
        /// </summary>
        bool IsBlocking { get; set; }

        /// <summary>
        /// Raised with no data; listeners reload the page themselves.
        /// </summary>
        event EventHandler RequiresRefresh;

        event EventHandler PageRequestsResetAndFocus;

        /// <summary>
        /// The event argument carries the operation to record in history.
        /// </summary>
        event EventHandler<EventArgs<SoftwareUpdateOperation>> TriggerHistoryCreation;

        /// <summary>
        /// TRUE if VM requests menu highlight with page
        /// </summary>
        bool PageRequestsMenuHighlight {get;set;}
    }
}
