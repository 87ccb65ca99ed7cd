/*
 * Backs a notification form for one event. Code in the same assembly assigns the event through
 * Event's internal setter, which raises change notifications for both Event and FormText so that
 * the title is rebuilt from the event's subject. The constructor builds a dismiss command that
 * asks the form to close through RaiseRequestClose(true).
 */
using System;
using System.Text;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Common.ViewModels.UI;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    public class EventNotificationViewModel : FormViewModelBase
    {
        #region Fields

        #region Command Fields
        // Private fields
        private readonly DelegateCommand _DismissCommand;
        #endregion Command Fields

        #region Text Properties/Fields
        /// <summary>
        /// Form text of Event Notification
        /// </summary>
        protected override string GetFormText() 
        {
            // The property is read once into a local, so the null check and the subject read both
            // use the same instance.
            UIEventViewModel _Event = Event;
            // The title is the resource text alone when there is no event or its subject is empty.
            // Otherwise the subject is appended after " - ".
            if (_Event == null || string.IsNullOrEmpty(((NoteViewModel<NORDABEX.UMS.Shared.Models.Common.Event>)_Event).Subject))
                return ResourceHolder.GetString("EventNotification");
            else
                return ResourceHolder.GetString("EventNotification") + " - " + ((NoteViewModel<NORDABEX.UMS.Shared.Models.Common.Event>)_Event).Subject;
        }
        #endregion Text Properties/Fields

        #region Other Fields
        private UIEventViewModel _Event;
        #endregion Other Fields

        #endregion Fields

        #region Properties
        #region Public Properties

        public UIEventViewModel Event
        {
            get
            {
                return _Event;
            }
            // Only code in this assembly can assign the event.
            internal set
            {
                // Only update if different...
                if (_Event == value) { return; }

                // Set the value...
                _Event = value;

                // FormText is notified after Event because GetFormText reads Event. Without this
                // notification, a bound title would keep the old subject.
                this.OnPropertyChanged(() => this.Event);

                // The title should have the name of the event...
                this.OnPropertyChanged(() => this.FormText);
            }
        }
        #endregion Public Properties

        #region Command Properties

        public System.Windows.Input.ICommand DismissCommand { get { return _DismissCommand; } }
        #endregion Command Properties
        #endregion Properties

        #region Constructors / Destructors
        public EventNotificationViewModel() 
        {
            // Execution never depends on state, because CanDoDismissCommand always returns true.
            _DismissCommand = new DelegateCommand(
                new Action(DoDismissCommand),
                new Func<bool>(CanDoDismissCommand));
        }
        #endregion Constructors / Destructors

        #region Command Implementations
        private void DoDismissCommand()
        {
            // This guard keeps the execute path consistent with the command's can-execute result.
            if (!CanDoDismissCommand()) return;

            // Close...
            this.RaiseRequestClose(true);
        }
        private bool CanDoDismissCommand()
        {
            return true;
        }
        #endregion Command Implementations
    }
}
