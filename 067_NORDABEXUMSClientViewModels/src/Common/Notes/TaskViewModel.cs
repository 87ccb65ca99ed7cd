/*
 * Binds a task model's text and active flag for editing. It also holds an IsEnabled flag kept only
 * in the view model and a command that flips IsActive. The constructor fills a null TaskOwner with
 * an empty User and starts enabled.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{
    public class TaskViewModel : ViewModelBase<Task>
    {
        /// <summary>
        /// Created once in the constructor; its can-execute check always returns true.
        /// </summary>
        private readonly DelegateCommand _ToggleIsActiveCommand;
        /// <summary>
        /// Held only in this view model, not written to Model; starts as true.
        /// </summary>
        private bool _IsEnabled;

        public int NoteID
        { get => Model.NoteID; }

        public string Text
        {
            get => Model.Text;
            set
            {
                if (Model.Text == value) { return; }
                Model.Text = value;
                OnPropertyChanged(() => Text);
            }
        }

        public bool IsActive
        {
            get => Model.IsActive;
            set
            {
                if (Model.IsActive == value) { return; }
                Model.IsActive = value;
                OnPropertyChanged(() => IsActive);
            }
        }

        public bool IsEnabled
        {
            get => _IsEnabled;
            set
            {
                if (_IsEnabled == value) { return; }
                _IsEnabled = value;
                OnPropertyChanged(() => IsEnabled);
            }
        }

        public ICommand ToggleIsActiveCommand
        { get => _ToggleIsActiveCommand; }

        public TaskViewModel(Task Task) : base(Task)
        {
            if (Model.TaskOwner == null)
            {
                Model.TaskOwner = new NORDABEX.UMS.Shared.Models.User();
            }

            _ToggleIsActiveCommand = new DelegateCommand(DoToggleIsActiveCommand, CanDoToggleIsActiveCommand);
            _IsEnabled = true;
        }

        /// <summary>
        /// Flips IsActive through the property so its change notification fires. The guard repeats
        /// the command's can-execute check.
        /// </summary>
        private void DoToggleIsActiveCommand()
        {
            if (!CanDoToggleIsActiveCommand()) { return; }
            IsActive = !IsActive;
        }

        private bool CanDoToggleIsActiveCommand()
        {
            return true;
        }
    }
}
