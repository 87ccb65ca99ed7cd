/*
 * Adapts a BroadcastMessage for the UI by copying its fields into a new Event and handing that
 * Event to the UIEventViewModel base constructor.
 */
using System;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.Common.ViewModels.UI
{
    public class BroadcastMessageEventViewModel : UIEventViewModel
    {
        #region Methods

        #region static

        /// <summary>
        /// Static because it runs inside the base-constructor argument list, where instance members
        /// are not yet usable.
        /// </summary>
        private static NORDABEX.UMS.Shared.Models.Common.Event CreateEvent(NORDABEX.UMS.Shared.Models.BroadcastMessage broadcastMessage)
        {
            // Throws here, so a null message never reaches the base constructor.
            if (broadcastMessage == null)
            {
                throw new ArgumentNullException("broadcastMessage");
            }

            // NoteID becomes EventID, and RowVersion is carried over unchanged; IsDisplayed is
            // always true and IsExpiring always false, whatever the message holds.
            NORDABEX.UMS.Shared.Models.Common.Event ev = new NORDABEX.UMS.Shared.Models.Common.Event()
            {
                EventID = broadcastMessage.NoteID,
                Subject = broadcastMessage.Subject,
                NoteText = broadcastMessage.NoteText,
                Priority = broadcastMessage.Priority,
                IsDisplayed = true,
                EffectiveDate = broadcastMessage.EffectiveDate,
                IsExpiring = false,
                NoteType = broadcastMessage.NoteType,
                RowVersion = broadcastMessage.RowVersion
            };

            return ev;
        }

        #endregion

        #endregion

        #region Constructor

        public BroadcastMessageEventViewModel(NORDABEX.UMS.Shared.Models.BroadcastMessage broadcastMessage) : base(CreateEvent(broadcastMessage))
        { }

        #endregion
    }
}
