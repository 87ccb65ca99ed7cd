/*
 * Wraps an application setup menu item model for binding. At construction it resolves the item's
 * command from its entry type and relays that command's CanExecuteChanged as a CanExecute property
 * notification. It can also link a system checkbox note: it exposes the note's checked and
 * updating state, forwards the note's property changes, and moves its handler from the old note to
 * the new one when the note is replaced. Disposal unsubscribes from the command and detaches the
 * note.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.UI;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup
{
    /// <summary>
    /// View model object that represents an ApplicationSetupMenuItem.
    /// </summary>
    public class ApplicationSetupMenuItemViewModel : MenuItemEntryViewModel<ApplicationSetupMenuItem>
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the command type the editor should use when the editor should 'execute' this item.
        /// </summary>
        public ApplicationSetupCommandType CommandType
        {
            get
            {
                // CommandType has no backing field. It reads and writes the wrapped model directly
                // and notifies only on an actual change.
                return Model.CommandType;
            }
            set
            {
                if (Model.CommandType == value)
                {
                    return;
                }

                Model.CommandType = value;
                OnPropertyChanged(() => CommandType);
            }
        }

        private readonly ICommand _Command;

        /// <summary>
        /// Gets the command this item should execute.
        /// </summary>
        public ICommand Command => _Command;

        /// <summary>
        /// CanExecute is evaluated on each read by calling the command with a null parameter.
        /// </summary>
        public bool CanExecute => _Command.CanExecute(null);

        public override string DisplayName => Model.DisplayName;

        private SetupNoteViewModel _SystemCheckBoxNote;

        /// <summary>
        /// Gets or sets the system check box note.
        /// </summary>
        public SetupNoteViewModel SystemCheckBoxNote
        {
            get { return _SystemCheckBoxNote; }
            // The old note is detached before the new one is attached, so only the current note's
            // changes are relayed. IsChecked, the updating state and CanToggleCheckBox all derive
            // from the note, which is why they are re-raised here.
            set
            {
                if (_SystemCheckBoxNote == value)
                {
                    return;
                }

                if (_SystemCheckBoxNote != null)
                {
                    DetachCheckBoxNote(_SystemCheckBoxNote);
                }

                _SystemCheckBoxNote = value;

                if (_SystemCheckBoxNote != null)
                {
                    AttachCheckBoxNote(_SystemCheckBoxNote);
                }

                OnPropertyChanged(() => SystemCheckBoxNote);
                OnPropertyChanged(() => IsSystemCheckBoxNoteUpdating);
                OnPropertyChanged(() => IsChecked);
                OnPropertyChanged(() => CanToggleCheckBox);
            }
        }

        /// <summary>
        /// Gets whether the <see cref="SystemCheckBoxNote"/> is currently updating.
        /// </summary>
        public bool IsSystemCheckBoxNoteUpdating => SystemCheckBoxNote?.IsUpdatingValues ?? false;

        /// <summary>
        /// Gets or sets the value of the <see cref="SystemCheckBoxNote"/>.
        /// </summary>
        public bool IsChecked
        {
            // Without a note, IsChecked reads false and writes are ignored.
            get { return SystemCheckBoxNote?.IsChecked ?? false; }
            set
            {
                if (SystemCheckBoxNote == null)
                {
                    return;
                }

                SystemCheckBoxNote.IsChecked = value;
            }
        }

        /// <summary>
        /// Gets whether the checkbox can be toggled.
        /// </summary>
        public bool CanToggleCheckBox => CanEditNotes && SystemCheckBoxNote != null && !IsSystemCheckBoxNoteUpdating;

        /// <summary>
        /// Gets whether the current user can 'edit notes'.
        /// </summary>
        public bool CanEditNotes => AccessHelper.CanModify(UMSActivity.ApplicationSetupNotes);

        #endregion
        #region Constructors

        internal ApplicationSetupMenuItemViewModel(ApplicationSetupMenuItem model)
            : base(model)
        {
            // Construction throws when no command exists for the entry type, so every instance
            // holds a non-null _Command, which CanExecute and OnDispose rely on.
            ICommand command = UmsCommands.Instance.FindCommand(Model.MenuItemEntryType);
            if (command == null)
            {
                throw new ArgumentException($"No command found for '{Model.MenuItemEntryType.ToString()}'.");
            }

            // This handler is removed in OnDispose so the shared command instance does not keep
            // this view model alive.
            command.CanExecuteChanged += Command_CanExecuteChanged;
            _Command = command;
        }

        #endregion
        #region Command

        private void Command_CanExecuteChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => CanExecute);
        }

        #endregion
        #region CheckBox

        private void CheckBoxNote_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // IsUpdatingValues is relayed as IsSystemCheckBoxNoteUpdating, which also gates
                // CanToggleCheckBox.
                case nameof(SetupNoteViewModel.IsUpdatingValues):
                    OnPropertyChanged(() => IsSystemCheckBoxNoteUpdating);
                    OnPropertyChanged(() => CanToggleCheckBox);
                    break;

                case nameof(SetupNoteViewModel.IsChecked):
                    OnPropertyChanged(() => IsChecked);
                    break;
            }
        }

        private void AttachCheckBoxNote(SetupNoteViewModel noteViewModel)
        {
            if (noteViewModel == null)
            {
                throw new ArgumentNullException(nameof(noteViewModel));
            }

            // A note is rejected only when it is neither a system note nor a checkbox note; a note
            // with either flag is accepted.
            if (!noteViewModel.IsSystem && !noteViewModel.IsCheckBox)
            {
                throw new ArgumentException("Only the system checkbox note can be provided.", nameof(noteViewModel));
            }

            noteViewModel.PropertyChanged += CheckBoxNote_PropertyChanged;
        }

        private void DetachCheckBoxNote(SetupNoteViewModel noteViewModel)
        {
            if (noteViewModel == null)
            {
                throw new ArgumentNullException(nameof(noteViewModel));
            }

            noteViewModel.PropertyChanged -= CheckBoxNote_PropertyChanged;
        }

        #endregion

        protected override void OnDispose()
        {
            _Command.CanExecuteChanged -= Command_CanExecuteChanged;

            // Assigning null goes through the setter, which detaches the note's handler and raises
            // the dependent notifications.
            SystemCheckBoxNote = null;

            base.OnDispose();
        }
    }
}
