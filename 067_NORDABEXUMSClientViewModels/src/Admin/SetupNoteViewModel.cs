#region Namespaces

#region References

//===============================================
// Framework References
//===============================================
using System;
using System.Threading;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;

//===============================================
// NORDABEX References
//===============================================
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Payments;

#endregion References

#endregion Namespaces

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// Provides basis for all user interface interactions with SetupNote.
    /// </summary>

     #region SetupNoteViewModel class
    public class SetupNoteViewModel : ViewModelBase<SetupNote>
    {
        #region Member Variables

        #region IsUpdatingValues member variable

        //===============================================
        // IsUpdatingValues member variable
        //===============================================
        // Used to determine whether editing is allowed,
        // or if editing is locked.
        //===============================================
        int _IsUpdatingValues;

        #endregion IsUpdatingValues member variable

        #endregion Member Variables

        #region Properties

        #region IsUpdatingValues property

        //===============================================
        // IsUpdatingValues property
        //===============================================
        // Determines whether IsUpdatingValues will allow edits.
        //===============================================
        public bool IsUpdatingValues
        {
            // The flag is a counter, so nested true/false pairs keep it raised until the outermost
            // caller sets it back to false; it reads true while the count is above zero.
            get { return (_IsUpdatingValues > 0); }
            // Each true must be matched by exactly one false, since an extra false drives the
            // counter negative and the next true then leaves it at zero, still reading false.
            set
            {
                //===========================================
                // Check Whether Was Value Set is True Or False
                //===========================================
                if (value == true)
                {
                    //=======================================
                    // Increment IsUpdatingValues Counter
                    //=======================================
                    Interlocked.Increment(ref _IsUpdatingValues);
                }
                else
                {
                    //=======================================
                    // Decrement IsUpdatingValues Counter
                    //=======================================
                    Interlocked.Decrement(ref _IsUpdatingValues);
                }

                // Notification fires on every set, even when the visible true or false does not
                // change, because only the count moved.
                OnPropertyChanged(() => IsUpdatingValues);
            }
        }
        #endregion IsUpdatingValues property

        #region IsNew property

        /// <summary>
        /// Gets the ID of the setup note.
        /// </summary>
        public int SetupNoteID
        {
            get
            {
                return Model.SetupNoteID;
            }
        }

        /// <summary>
        /// Determines whether the SetupNote instance is new based on its SetupNote ID.
        /// </summary>
        public bool IsNew
        {
            get
            {
                // A zero or negative ID marks a note not yet stored, so any unsaved model counts
                // as new.
                return (SetupNoteID <= 0);
                    
            }
        }


        /// <summary>
        /// Gets the menu item attached to this Setup Note.
        /// </summary>
        public int MenuItemID
        {
            get { return Model.MenuItemID; }
        }

        #endregion IsNew property

        #region LabelText Property

        /// <summary>
        /// Gets or sets the text of the label.
        /// </summary>
        [NordabexRequired("label"),
        NordabexStringLength(25, ClientExceptionName.TextLengthInProperty, new string[] {"Label", "25" })]
        public string LabelText
        {
            get
            {
                return Model.LabelText;
            }
            // The equality check keeps repeated bindings from raising change notifications when
            // the text is the same.
            set
            {
                //===========================================
                // If Value Has Not Changed Just Return
                //===========================================
                if (Model.LabelText == value)
                    return;

                //===========================================
                // Store Value In Model
                //===========================================
                Model.LabelText = value;

                //===========================================
                // Do Property Changed Notification
                //===========================================
                OnPropertyChanged(() => LabelText);
            }
        }

        #endregion LabelText Property

        #region NoteText Property

        /// <summary>
        /// Gets or sets the note.
        /// </summary>
        [NordabexStringLength(4000, ClientExceptionName.TextLengthInProperty, new string[] { "Note text", "4000" })]
        public string NoteText
        {
            get
            {
                return Model.NoteText;
            }
            set
            {
                //===========================================
                // If Value Has Not Changed Just Return
                //===========================================
                if (Model.NoteText == value)
                    return;

                //===========================================
                // Store Value In Model
                //===========================================
                Model.NoteText = value;

                //===========================================
                // Do Property Changed Notification
                //===========================================
                OnPropertyChanged(() => NoteText);
            }
        }

        #endregion NoteText Property

        #region IsChecked Property

        /// <summary>
        /// Gets or sets a value indicating whether the control should be checked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return Model.IsChecked;
            }
            set
            {
                //===========================================
                // If Value Has Not Changed Just Return
                //===========================================
                if (Model.IsChecked == value)
                    return;

                //===========================================
                // Store Value In Model
                //===========================================
                Model.IsChecked = value;

                //===========================================
                // Do Property Changed Notification
                //===========================================
                OnPropertyChanged(() => IsChecked);
            }
        }

        #endregion IsChecked Property

        #region IsSystem Property

        /// <summary>
        /// Gets a value indicating whether the setup note 
        /// is a system setup note.
        /// </summary>
        public bool IsSystem
        {
            get { return Model.IsSystem; }
        }

        #endregion IsSystem Property

        #region ControlType Property

        /// <summary>
        /// Gets or sets the type of the control.
        /// </summary>
        public ControlType ControlType
        {
            get
            {
                return Model.ControlType;
            }
            set
            {
                //===========================================
                // If Value Has Not Changed Just Return
                //===========================================
                if (Model.ControlType == value)
                    return;

                //===========================================
                // Store Value In Model
                //===========================================
                Model.ControlType = value;

                //===========================================
                // Do Property Changed Notification
                //===========================================
                OnPropertyChanged(() => ControlType);
                // IsTextBox and IsCheckBox are derived from ControlType, so they must be notified
                // here or radio bindings would show a stale choice.
                OnPropertyChanged(() => IsTextBox);
                OnPropertyChanged(() => IsCheckBox);
            }
        }

        #endregion ControlType Property

        #region IsTextBox Property

        /// <summary>
        /// Gets or sets a value indicating whether the control type is text box.
        /// </summary>
        public bool IsTextBox
        {
            get
            {
                return (ControlType == ControlType.TextBox);
            }
            // The assigned value is ignored and any set selects the text box; this suits a radio
            // button, which only writes true when chosen.
            set
            {
                //===========================================
                // Store Value In Model
                //===========================================
                ControlType = ControlType.TextBox;
            }
        }

        #endregion IsTextBox Property

        #region IsCheckBox Property

        /// <summary>
        /// Gets or sets a value indicating whether the control type is check box.
        /// </summary>
        public bool IsCheckBox
        {
            get
            {
                return (ControlType == ControlType.CheckBox);
            }
            // As with IsTextBox, any set selects the check box whatever value is passed.
            set
            {
                //===========================================
                // Store Value In Model
                //===========================================
                ControlType = ControlType.CheckBox;
            }
        }

        #endregion IsCheckBox Property

        #region RequestEdit Event

        /// <summary>
        /// Raised when edit of the setupnote is requested.
        /// </summary>
        public event EventHandler RequestEdit;

        #endregion RequestEdit Event

        #region RequestDelete Event

        /// <summary>
        /// Raised when deletion of the setupnote is requested.
        /// </summary>
        public event EventHandler RequestDelete;

        #endregion RequestDelete Event

        #region RequestFocus Event

        /// <summary>
        /// Raised when a viewmodel needs the view to focus on a specific input control.
        /// </summary>
        public event EventHandler RequestFocus;

        #endregion RequestFocus Event

        #region RequestEditCommand

        readonly DelegateCommand _RequestEditCommand;
        /// <summary>
        /// Gets a command that requests an editing the setup note.
        /// </summary>
        public ICommand RequestEditCommand
        {
            get { return _RequestEditCommand; }
        }

        #endregion RequestEditCommand

        #region RequestDeleteCommand

        readonly DelegateCommand _RequestDeleteCommand;
        /// <summary>
        /// Gets a command that requests an deletion of the setup note from database.
        /// </summary>
        public ICommand RequestDeleteCommand
        {
            get { return _RequestDeleteCommand; }
        }

        #endregion RequestDeleteCommand
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Data annotation validation is switched off for this model, so the required and length
        /// attributes above are not checked by the base class unless it is turned back on.
        /// </summary>
        public SetupNoteViewModel(SetupNote model)
            : base(model)
        {
            //===========================
            // Disable Validation
            //===========================
            this.IsDataAnnotationValidationEnabled = false;

            //===========================================
            // Create User Altered If Its Not Already Created By Default
            //===========================================
            if (Model.UserAltered == null)
                Model.UserAltered = new User();

            //===============================
            // Define Delegate Commands
            //===============================
            _RequestEditCommand = new DelegateCommand(DoRequestEditCommand, CanDoRequestEditCommand);
            // Commands are built after UserAltered exists, so their handlers never see a null
            // user.
            _RequestDeleteCommand = new DelegateCommand(DoRequestDeleteCommand, CanDoRequestDeleteCommand);
        }

        #endregion Constructor

        #region Command Methods

        #region Edit Member Methods

        //===========================
        // DoRequestEditCommand
        //===========================
        private void DoRequestEditCommand()
        {
            //===========================
            // Check Conditions
            //===========================
            if (!CanDoRequestEditCommand())
                return;

            //===========================
            // RaiseRequestEdit Event
            //===========================
            this.RaiseEvent(RequestEdit);
        }

        //===========================
        // CanDoRequestEditCommand
        //===========================
        private bool CanDoRequestEditCommand()
        {
            // Editing is always allowed, system notes included; only deletion is restricted.
            return true;
        }

        #endregion Edit Member Methods

        #region Delete Member Methods

        //===========================
        // DoRequestDeleteCommand
        //===========================
        private void DoRequestDeleteCommand()
        {
            //===========================
            // Check Conditions
            //===========================
            if (!CanDoRequestDeleteCommand())
                return;
            //===========================
            // RaiseRequestDelete Event
            //===========================
            this.RaiseEvent(RequestDelete);
        }

        //===========================
        // CanDoRequestDeleteCommand
        //===========================
        private bool CanDoRequestDeleteCommand()
        {
            //===========================================
            // If this is a system setup note disable delete.
            //===========================================
            return (!IsSystem);
        }

        #endregion Delete Member Methods
        #region Focus Member Methods

        //===========================
        // RaiseRequestFocus
        //===========================
        public void RaiseRequestFocus()
        {
            //===========================
            // Raise RequestFocus Event
            //===========================
            this.RaiseEvent(RequestFocus);
        }

        #endregion Focus Member Methods
        #endregion Command Methods
    }
    #endregion SetupNoteViewModel class
}
