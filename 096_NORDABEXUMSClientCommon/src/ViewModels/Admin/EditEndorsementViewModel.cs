/*
 * Backs a dialog that adds or edits an endorsement definition: a name, plus a text body into which
 * tag snippets can be spliced at the caret. The constructor loads the tags for the given
 * endorsement type through IAdministration into an available list and a displayed list. In edit
 * mode it also fetches the stored definition by its id. A collection-changed handler gives each
 * tag added to the displayed list a matching EndorsementTagCommand in DisplayContextCommands. The
 * insert and context commands splice tag text at CaretIndex, and OK builds a fresh model from the
 * edited fields and persists it, closing only when the save succeeds.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    public class EditEndorsementViewModel : FormViewModelBase
    {

        /// <summary>
        /// Guards the clearing and refilling of the displayed tag list. The available list and the
        /// context commands are changed without this lock.
        /// </summary>
        private readonly object DisplayEndorsementTagsLock = new object();


        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _PutEndorsementTagInTextBoxCommand;
        private readonly DelegateCommand _CloseCommand;

        /// <summary>
        /// Holds every tag loaded for the endorsement type. The displayed list below is what the
        /// view lists, and its changes drive DisplayContextCommands.
        /// </summary>
        private readonly SyncSortableBindingList<EndorsementTagViewModel> _AvailableEndorsementTags;
        private readonly SyncSortableBindingList<EndorsementTagViewModel> _DisplayEndorsementTags;
        /// <summary>
        /// Holds one command per displayed tag, added and removed by
        /// DisplayEndorsementTags_CollectionChanged.
        /// </summary>
        private readonly SyncObservableCollection<EndorsementTagCommand> _DisplayContextCommands;

        private EndorsementTagViewModel _SelectedEndorsementTag;
        private EndorsementDefinitionViewModel _EndorsementDefinitionViewModel;
        /// <summary>
        /// Insert position, as a character offset into EndorsementDefinitionText. Both insert paths
        /// need it to lie between 0 and the text length.
        /// </summary>
        private int _CaretIndex;

        //modes 
        public int mode;
        /// <summary>
        /// These fields and mode hold the raw constructor arguments. mode is compared with FormMode
        /// values, type is cast to EndtTypeID when saving, and edid is the definition id used to
        /// fetch and, in edit mode, to save.
        /// </summary>
        public int type;
        public int edid;

        public EndorsementDefinitionViewModel EndorsementDefinitionViewModel
        {
            get
            {
                return _EndorsementDefinitionViewModel;
            }
            set
            {
                if (_EndorsementDefinitionViewModel == value)
                    return;

                _EndorsementDefinitionViewModel = value;
                OnPropertyChanged(() => EndorsementDefinitionViewModel);
            }
        }

        #region Properties

        public IEnumerable<EndorsementTagViewModel> AvailableEndorsementTags { get { return _AvailableEndorsementTags; } }
        public IEnumerable<EndorsementTagViewModel> DisplayEndorsementTags { get { return _DisplayEndorsementTags; } }
        public SyncObservableCollection<EndorsementTagCommand> DisplayContextCommands { get { return _DisplayContextCommands; } }
        public ObservableCollection<Menu> listDataMenu { get; set; }

        public EndorsementTagViewModel SelectedEndorsementTag
        {
            get { return _SelectedEndorsementTag; }
            set
            {
                if (_SelectedEndorsementTag != value)
                {
                    _SelectedEndorsementTag = value;
                    OnPropertyChanged(() => SelectedEndorsementTag);
                }
            }
        }

        public ICommand OKCommand => _OKCommand;
        public ICommand PutEndorsementTagInTextBoxCommand => _PutEndorsementTagInTextBoxCommand;
        public ICommand CloseCommand => _CloseCommand;
        /// <summary>
        /// OK and the insert-at-caret command check this. Close and the per-tag context commands do
        /// not.
        /// </summary>
        public bool IsAdmin => AccessManager.IsAdmin;

        public int CaretIndex
        {
            get { return _CaretIndex; }
            set
            {
                if (_CaretIndex != value)
                {
                    _CaretIndex = value;
                    OnPropertyChanged(() => CaretIndex);
                }
            }
        }
        #endregion

        /// <summary>
        /// endtType selects which tags are listed and becomes the saved type, and formMode decides
        /// between keeping a blank definition and fetching endid. The text starts as an empty
        /// string rather than null, so tag insertion is allowed from the start in add mode.
        /// </summary>
        public EditEndorsementViewModel(int endtType, int formMode, int endid)
        {
            mode = formMode;
            type = endtType;
            edid = endid;
            EndorsementDefinition editEndorsementDefinition = new EndorsementDefinition();
            _EndorsementDefinitionViewModel = new EndorsementDefinitionViewModel(editEndorsementDefinition);
            _EndorsementDefinitionViewModel.EndorsementDefinitionText = string.Empty;

            _AvailableEndorsementTags = new SyncSortableBindingList<EndorsementTagViewModel>();
            _DisplayEndorsementTags = new SyncSortableBindingList<EndorsementTagViewModel>();
            _DisplayContextCommands = new SyncObservableCollection<EndorsementTagCommand>();
            // The handler is subscribed before the first load, so the initial fill already
            // produces context commands.
            _DisplayEndorsementTags.CollectionChanged += DisplayEndorsementTags_CollectionChanged;

            RefreshEndorsementTags(endtType);
            // Any mode other than EDIT keeps the blank definition created above.
            if(formMode == (int)FormMode.EDIT)
                DisplayEndorsementDefinition();

            _PutEndorsementTagInTextBoxCommand = new DelegateCommand(DoPutEndorsementTagInTextBoxCommand, CanDoPutEndorsementTagInTextBoxCommand);
            _OKCommand = new DelegateCommand(DoEditEndorsementDefinitionCommand, CanDoEditEndorsementDefinitionCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        /// <summary>
        /// Only Add and Remove are mapped onto DisplayContextCommands. Other actions are ignored
        /// here.
        /// </summary>
        private void DisplayEndorsementTags_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // Appends one command per newly added tag view model, in the same order, each
                    // bound to its own tag.
                    _DisplayContextCommands.AddRange(e.NewItems.Cast<EndorsementTagViewModel>().Select(o => new EndorsementTagCommand(o, DoEndorsementTagContextCommand, CanDoEndorsementTagContextCommand)));
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (EndorsementTagViewModel Item in e.OldItems)
                    {
                        // The match uses Equals on the tag view model, and only the first matching
                        // command is removed for each removed item.
                        EndorsementTagCommand contextCommand = _DisplayContextCommands.Where(o => o.EndorsementTagViewModel.Equals(Item)).FirstOrDefault();
                        if (contextCommand != null)
                            _DisplayContextCommands.Remove(contextCommand);
                    }
                    break;
            }
        }

        private void RefreshEndorsementTags(int endtType)
        {
            _AvailableEndorsementTags.Clear();
            lock (DisplayEndorsementTagsLock)
            {
                _DisplayEndorsementTags.Clear();
            }

            // Select is deferred, so each AddRange below enumerates it again and creates its own
            // EndorsementTagViewModel objects. The two lists therefore hold separate instances for
            // the same tags.
            var models = RemoteObjects.Invoke<IAdministration, ModelCollection<EndorsementTag>>(r => r.ListAllEndorsementTags(endtType)).Select(g => new EndorsementTagViewModel(g));

            _AvailableEndorsementTags.AddRange(models);
            _DisplayEndorsementTags.AddRange(models);
        }

        /// <summary>
        /// Refills the displayed list, under the lock, with the very objects in the available list.
        /// No condition narrows the set, so afterwards both lists share the same instances.
        /// </summary>
        private void ApplyEndorsementTagsFilter()
        {

            lock (DisplayEndorsementTagsLock)
            {
                _DisplayEndorsementTags.Clear();

                var models = AvailableEndorsementTags.Select(g => g);
                _DisplayEndorsementTags.AddRange(models);
            }
        }


        /// <summary>
        /// If the fetch fails, the error is shown and the blank model created first is used
        /// instead. The name and text are then copied from that blank model rather than left as
        /// they were.
        /// </summary>
        private void DisplayEndorsementDefinition()
        {
            EndorsementDefinition model = new EndorsementDefinition();
            try
            {
                model = RemoteObjects.Invoke<IAdministration, EndorsementDefinition>(r => r.FetchEndorsementDefinition(edid));
            }
            catch (FacadeException fe)
            {
                this.ShowMessageBox(fe);
            }
            catch (Exception e)
            {
                this.ShowMessageBox(e, ErrorType.Form);
            }
            _EndorsementDefinitionViewModel.EndorsementDefinitionName = model.EndorsementDefinitionName;
            _EndorsementDefinitionViewModel.EndorsementDefinitionText = model.EndorsementDefinitionText;
        }

        /// <summary>
        /// Builds a new model instead of saving the bound one. The id is set only in edit mode and
        /// keeps its default in add mode; the name and text come from the edited view model, and
        /// the type comes from the constructor's endtType.
        /// </summary>
        private void EditEndorsementDefinition()
        {

            EndorsementDefinition newEndorsementDefinition = new EndorsementDefinition();
            if (mode == (int)FormMode.EDIT)
                newEndorsementDefinition.EndorsementDefinitionID = edid;
            newEndorsementDefinition.EndorsementDefinitionName = _EndorsementDefinitionViewModel.EndorsementDefinitionName;
            newEndorsementDefinition.EndorsementDefinitionText = _EndorsementDefinitionViewModel.EndorsementDefinitionText;
            newEndorsementDefinition.EndorsementType = new Shared.Models.Admin.EndorsementType() { EndtTypeID = (EndtTypeID)type };
            var SelectedEndorsementDefinition = new EndorsementDefinitionViewModel(newEndorsementDefinition);
            try
            {
                // Any failure is shown to the user, and the form stays open so the edits are kept.
                RemoteObjects.Invoke<IAdministration>(r => r.PersistEndorsementDefinition(SelectedEndorsementDefinition.Model));
            }
            catch (FacadeException fe)
            {
                this.ShowMessageBox(fe);
                return;
            }
            catch (Exception e)
            {
                this.ShowMessageBox(e, ErrorType.Form);
                return;
            }
            // Reached only after a successful save. It closes with a false result, the same result
            // Close gives.
            DoCloseCommand();
        }

        /// <summary>
        /// Splices the selected tag's text at the caret. For example, text "Dear ," with CaretIndex
        /// 5 splits into "Dear " and ","; with tag "[NAME]" this gives "Dear [NAME],". CaretIndex
        /// must lie between 0 and the text length, or Substring throws.
        /// </summary>
        private void AppendEndorsementDefinition()
        {
            string startText = _EndorsementDefinitionViewModel.EndorsementDefinitionText.Substring(0, _CaretIndex);
            string endText = _EndorsementDefinitionViewModel.EndorsementDefinitionText.Substring(_CaretIndex, _EndorsementDefinitionViewModel.EndorsementDefinitionText.Length - _CaretIndex);

            // Only the text is replaced. CaretIndex is not moved past the inserted tag.
            _EndorsementDefinitionViewModel.EndorsementDefinitionText = startText + _SelectedEndorsementTag.EndorsementTagText + endText;
        }

        #region Commands

        /// <summary>
        /// The checks run in order: admin right, then null text, then null name. Any failing check
        /// returns without a message and nothing is saved.
        /// </summary>
        private void DoEditEndorsementDefinitionCommand()
        {
            if (!CanDoEditEndorsementDefinitionCommand())
                return;
            if (!IsAdmin)
                return;
            if (_EndorsementDefinitionViewModel.EndorsementDefinitionText == null) return;
            if (_EndorsementDefinitionViewModel.EndorsementDefinitionName == null) return;

            if ((IsAdmin) && (_EndorsementDefinitionViewModel.EndorsementDefinitionText != null) &&
            (_EndorsementDefinitionViewModel.EndorsementDefinitionName != null))
            {
                EditEndorsementDefinition();
            }

        }
        private bool CanDoEditEndorsementDefinitionCommand()
        {
            return IsAdmin;
        }

        private void DoPutEndorsementTagInTextBoxCommand()
        {
            if (!CanDoPutEndorsementTagInTextBoxCommand())
                return;

            AppendEndorsementDefinition();
        }
        /// <summary>
        /// Insertion needs non-null text, a selected tag and admin rights.
        /// </summary>
        private bool CanDoPutEndorsementTagInTextBoxCommand()
        {
            if (_EndorsementDefinitionViewModel.EndorsementDefinitionText == null)
                return false;
            if (_SelectedEndorsementTag == null)
                return false;

            return IsAdmin;
        }
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            RaiseRequestClose(false);
        }
        private bool CanDoCloseCommand()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Any mode other than ADD gets the edit title.
        /// </summary>
        protected override string GetFormText()
        {
            if (mode == (int)FormMode.ADD)
                return ResourceHolder.GetString("AddEndorsement");
            return ResourceHolder.GetString("EditEndorsement");
        }

        #region Context

        /// <summary>
        /// Does the same splice as AppendEndorsementDefinition, but with the tag this command was
        /// built for rather than the selected tag. It has no admin or null check of its own.
        /// </summary>
        private void DoEndorsementTagContextCommand(EndorsementTagViewModel TagViewModel)
        {
            string startText = _EndorsementDefinitionViewModel.EndorsementDefinitionText.Substring(0, _CaretIndex);
            string endText = _EndorsementDefinitionViewModel.EndorsementDefinitionText.Substring(_CaretIndex, _EndorsementDefinitionViewModel.EndorsementDefinitionText.Length - _CaretIndex);

            _EndorsementDefinitionViewModel.EndorsementDefinitionText = startText + TagViewModel.EndorsementTagText + endText;
        }
        private bool CanDoEndorsementTagContextCommand(EndorsementTagViewModel TagViewModel)
        {
            return true;
        }
        #endregion
    }

    #region EndorsementTagCommand
    /// <summary>
    /// A parameterized command that also remembers its tag, so the remove handler can find the
    /// command belonging to a removed tag. The tag is set once, at construction.
    /// </summary>
    public class EndorsementTagCommand : DelegateCommand<EndorsementTagViewModel>
    {
        public EndorsementTagViewModel EndorsementTagViewModel { get; private set; }

        public EndorsementTagCommand(EndorsementTagViewModel TagViewModel, Action<EndorsementTagViewModel> ExecuteMethod, Func<EndorsementTagViewModel, bool> CanExecuteMethod)
            : base(ExecuteMethod, CanExecuteMethod)
        {
            EndorsementTagViewModel = TagViewModel;
        }

    }
    #endregion
}
