using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using Task = System.Threading.Tasks.Task;

namespace NORDABEX.UMS.Client.Controllers.Common
{
    /// <summary>
    /// Controller for the EditFileConfiguration form
    /// </summary>
    public class EditFileConfigurationController : UmsPersistController<FileConfigVM>
    {
        #region Fields

        private long? fileConfigID;
        private int taskCount;
        private PermissionLevel setupFileConfigurationsPermissionLevel;
        private ObservableCollection<FileConfigTypeVM> fileConfigTypes;
        private ObservableCollection<PreprocessorVM> preprocessors;
        private FileConfigSectionVM selectedSection;
        private FileConfigFieldVM selectedFileConfigField;
        private ConfigPreprocessorVM selectedConfigPreprocessor;
        private readonly EditFileConfigurationHost host;
        private ObservableCollection<FileConfigContextVM> fileContexts;
        private FileConfigContextEnum context;
        private ObservableCollection<TrackingTypeVM> trackingTypes;

        #endregion

        #region Commands

        /// <summary>
        /// The command invoked when the user requests to edit the selected file config field
        /// </summary>
        public ICommand EditFileConfigFieldCommand { get; private set; }

        /// <summary>
        /// The command invoked when the user requests to delete the selected file config field
        /// </summary>
        public ICommand DeleteFileConfigFieldCommand { get; private set; }

        /// <summary>
        /// The command invoked when the user requests to add a new field config field
        /// </summary>
        public ICommand AddFileConfigFieldCommand { get; private set; }

        /// <summary>
        /// The command invoked when the user requests a new section is created
        /// </summary>
        public ICommand AddSectionCommand { get; private set; }

        /// <summary>
        /// The command invoked when the user requests to delete the selected file config section
        /// </summary>
        public ICommand DeleteSectionCommand { get; private set; }

        /// <summary>
        /// Command to test the file config
        /// </summary>
        public ICommand TestAMRFileConfigCommand { get; private set; }

        /// <summary>
        /// Command to test the file config
        /// </summary>
        public ICommand TestAmrExportCommand { get; private set; }

        /// <summary>
        /// Command invoked by the user to add the selected configuration preprocessor
        /// </summary>
        public ICommand AddConfigPreprocessorCommand { get; private set; }

        /// <summary>
        /// Command to delete the selected configuration preprocessor
        /// </summary>
        public ICommand DeleteConfigPreprocessorCommand { get; private set; }

        /// <summary>
        /// Command invoked by the user to move the selected configuration field up once position
        /// </summary>
        public ICommand MoveFieldUpCommand { get; private set; }

        /// <summary>
        /// Command invoked by the user to move the selected configuration field down once position
        /// </summary>
        public ICommand MoveFieldDownCommand { get; private set; }

        #endregion

        /// <summary>
        /// The file configuration model
        /// </summary>
        public FileConfig Model { get; private set; }

        /// <summary>
        /// The button text for test
        /// </summary>
        public string TestButtonText => HasChanges ? "Save and Test Export" : "Test Export";

        /// <summary>
        /// The currently selected file config section
        /// </summary>
        public FileConfigSectionVM SelectedSection
        {
            get => selectedSection;
            set
            {
                if (selectedSection != value)
                {
                    selectedSection = value;
                    OnPropertyChanged(() => SelectedSection);
                }
            }
        }

        /// <summary>
        /// The selected field config field
        /// </summary>
        public FileConfigFieldVM SelectedFileConfigField
        {
            get => selectedFileConfigField;
            set
            {
                if (selectedFileConfigField != value)
                {
                    selectedFileConfigField = value;
                    OnPropertyChanged(() => SelectedFileConfigField);
                }
            }
        }

        /// <summary>
        /// The selected config preprocessor on the form
        /// </summary>
        public ConfigPreprocessorVM SelectedConfigPreprocessor
        {
            get => selectedConfigPreprocessor;
            set
            {
                if (selectedConfigPreprocessor != value)
                {
                    selectedConfigPreprocessor = value;
                    OnPropertyChanged(() => SelectedConfigPreprocessor);
                }
            }
        }

        /// <summary>
        /// The list of file config types
        /// </summary>
        public ObservableCollection<FileConfigTypeVM> FileConfigTypes
        {
            get => fileConfigTypes;
            set
            {
                if (fileConfigTypes != value)
                {
                    fileConfigTypes = value;
                    OnPropertyChanged(() => FileConfigTypes);
                }
            }
        }

        /// <summary>
        /// The list of file config contexts
        /// </summary>
        public ObservableCollection<FileConfigContextVM> FileContexts
        {
            get => fileContexts;
            set
            {
                if (fileContexts != value)
                {
                    fileContexts = value;
                    OnPropertyChanged(() => FileContexts);
                }
            }
        }

        /// <summary>
        /// The list of config preprocessors
        /// </summary>
        public ObservableCollection<PreprocessorVM> Preprocessors
        {
            get => preprocessors;
            set
            {
                if (preprocessors != value)
                {
                    preprocessors = value;
                    OnPropertyChanged(() => Preprocessors);
                }
            }
        }

        /// <summary>
        /// The list of table tracking types
        /// </summary>
        public ObservableCollection<TrackingTypeVM> TrackingTypes
        {
            get => trackingTypes;
            set
            {
                if (trackingTypes != value)
                {
                    trackingTypes = value;
                    OnPropertyChanged(() => TrackingTypes);
                }
            }
        }

        /// <summary>
        /// Whether or not the form is processing
        /// </summary>
        public bool IsProcessing => taskCount > 0;

        /// <summary>
        /// Flag that enables the edit capabilities
        /// </summary>
        public bool CanEdit => SetupFileConfigurationsPermissionLevel >= PermissionLevel.FullAccess &&
            !(ViewModel?.IsSystem ?? false);

        /// <summary>
        /// Flag that allows the user to test
        /// </summary>
        public bool CanTest => ViewModel?.FileConfigContext.FileConfigContextID == 
            (int)FileConfigContextEnum.FailedCustomerExport;

        /// <summary>
        /// Whether or not the currently selected context is the AMR Export
        /// </summary>
        public bool ContextIsAmrExport => ViewModel?.FileConfigContext.FileConfigContextID ==
            (int)FileConfigContextEnum.AmrExport;

        /// <summary>
        /// The user's permission level on the setup file configurations activity
        /// </summary>
        private PermissionLevel SetupFileConfigurationsPermissionLevel
        {
            get => setupFileConfigurationsPermissionLevel;
            set
            {
                if (setupFileConfigurationsPermissionLevel != value)
                {
                    setupFileConfigurationsPermissionLevel = value;
                    OnPropertyChanged(() => SetupFileConfigurationsPermissionLevel);
                    OnPropertyChanged(() => CanEdit);
                }
            }
        }

        #region Static Members

        /// <summary>
        /// Shows the edit file configuration form
        /// </summary>
        /// <param name="owner">The parent window</param>
        /// <param name="fileConfigID">The id of the file config to show</param>
        /// <param name="onClose">The action to take when the form closes</param>
        /// <param name="context">The context to preset the form to select</param>
        /// <param name="model">The file configuration model to load</param>
        public static void Show(IWin32Window owner, long? fileConfigID, Action<long?> onClose = null, FileConfigContextEnum context = FileConfigContextEnum.None,FileConfig model = null)
        {
            var form = new EditFileConfigurationHost();
            var controller = new EditFileConfigurationController(
                fileConfigID,
                form,
                new UmsMessageService(form),
                new UmsErrorService(form),
                context,
                model
                );

            form.FormClosing += (sender, e) =>
            {
                // Closing is blocked while UnloadCommand refuses, for example during processing.
                // onClose is still called even when closing is cancelled.
                if (!controller.UnloadCommand.CanExecute(null))
                    e.Cancel = true;

                onClose?.Invoke(controller.fileConfigID);
            };
            controller.Initialize();

            bool shownAsDialog;
            form.ShowMdiUnlessOwnerIsModal(owner, true, out shownAsDialog);

            // A form shown as a dialog is not disposed on close, so it is released here. An MDI
            // form disposes itself.
            if(shownAsDialog)
                form.Dispose();
        }

        #endregion

        #region ctor

        /// <summary>
        /// Creates a new instance of the class
        /// </summary>
        /// <param name="fileConfigID">The id of the selected configuration</param>
        /// <param name="host">The window the content is in</param>
        /// <param name="messageService">The service for displaying popup messages</param>
        /// <param name="errorService">The service for aggregating exceptions</param>
        /// <param name="context">The context to preset the form to select</param>
        /// <param name="model">The file configuration model to load</param>
        private EditFileConfigurationController(long? fileConfigID, EditFileConfigurationHost host, IUmsMessageService messageService, IUmsErrorService errorService, FileConfigContextEnum context = FileConfigContextEnum.None, FileConfig model = null)
            : base(host.View, messageService, errorService)
        {
            this.host = host;

            EditFileConfigFieldCommand = new DelegateCommand(EditFileConfigField, CanEditFileConfigField);
            DeleteFileConfigFieldCommand = new DelegateCommand(DeleteFileConfigField, CanDeleteFileConfigField);
            AddFileConfigFieldCommand = new DelegateCommand(AddFileConfigField, CanAddFileConfigField);
            AddSectionCommand = new DelegateCommand(AddSection, CanAddSection);
            DeleteSectionCommand = new DelegateCommand(DeleteSection, CanDeleteSection);
            TestAMRFileConfigCommand = new DelegateCommand(TestFileConfig, CanTestFileConfig);
            TestAmrExportCommand = new DelegateCommand(TestAmrExport, CanTestAmrExport);
            AddConfigPreprocessorCommand = new DelegateCommand(AddConfigPreprocessor, CanAddConfigPreprocessor);
            DeleteConfigPreprocessorCommand = new DelegateCommand(DeleteConfigPreprocessor, CanDeleteConfigPreprocessor);
            MoveFieldUpCommand = new DelegateCommand(MoveFieldUp, CanMoveFieldUp);
            MoveFieldDownCommand = new DelegateCommand(MoveFieldDown, CanMoveFieldDown);

            this.fileConfigID = fileConfigID;
            this.context = context;
            Model = model;
        }

        #endregion

        #region Override/Interface Members

        /// <summary>
        /// Binds the view to the controller and loads the form
        /// </summary>
        public override bool Initialize()
        {
            View.DataContext = this;

            return Refresh();
        }

        /// <summary>
        /// Returns flag for whether or not the controller can save
        /// </summary>
        protected override bool CanPersist()
        {
            // Saving also needs edit rights and a layout that is not a system layout.
            return base.CanPersist() && CanEdit;
        }

        /// <summary>
        /// Persists the file config
        /// </summary>
        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                // Validation is switched on and every property is re-raised so errors show up
                // before saving. The save ID returned by the server replaces fileConfigID, so
                // later loads and tests use the stored record.
                ValidationEnabled = true;
                ViewModel.NotifyAllPropertiesChanged();

                Model = ViewModel.ToModel();
                fileConfigID = WcfFactoryController.Invoke<ICommonUtils, long>(i => i.SaveFileConfig(Model, AccessManager.UserIDNo));

                return true;
            });
        }

        /// <summary>
        /// The refresh override
        /// </summary>
        protected override bool RefreshCore()
        {
            //run the load as a non blocking process so the form isn't blocked while loading
            QueueLoad();

            return true;
        }

        /// <summary>
        /// Queues the load of the form
        /// </summary>
        private void QueueLoad()
        {
            ThreadingHelper.QueueWork(Load);
        }

        /// <summary>
        /// Loads the form while tracking the processing state
        /// </summary>
        private void Load()
        {
            TryExecute(() =>
            {
                try
                {
                    IncrementProcessCount();
                    LoadCore();
                }
                finally
                {
                    //now we can let the form close
                    DecrementProcessCount();
                }
            });
        }

        /// <summary>
        /// Loads the form
        /// </summary>
        private void LoadCore()
        {
            // Makes the load take at least half a second, so the processing indicator does not
            // just flicker.
            using (new MinimumSeconds(.5))
            {
                SetupFileConfigurationsPermissionLevel = (PermissionLevel)AccessManager.GetPermission(UMSActivity.SetupFileConfigurations);

                // A stored ID always wins and is reloaded from the server. Otherwise a model
                // passed in by the caller is kept, and a blank one is created only if there is
                // none.
                if (fileConfigID != null)
                    Model = WcfFactoryController.Invoke<ICommonUtils, FileConfig>(i => i.GetFileConfig(fileConfigID.Value));
                else if (Model == null)
                    Model = new FileConfig();
                
                var typeCollection = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<FileConfigType>>(i => i.ListFileConfigTypes());
                var preprocCollection = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<Preprocessor>>(i => i.ListPreprocessors());
                var contextCollection = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<FileConfigContext>>(i => i.ListFileConfigContexts());
                var trackingTypeCollection = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<TrackingType>>(i => i.ListTrackingTypes());

                FileConfigTypes = StatefulViewModelBase<FileConfigType, FileConfigTypeVM>.CollectionFromModels(typeCollection);
                Preprocessors = StatefulViewModelBase<Preprocessor, PreprocessorVM>.CollectionFromModels(preprocCollection);
                FileContexts = StatefulViewModelBase<FileConfigContext, FileConfigContextVM>.CollectionFromModels(contextCollection);
                TrackingTypes = StatefulViewModelBase<TrackingType, TrackingTypeVM>.CollectionFromModels(trackingTypeCollection);

                // Swaps the context for the matching instance in the loaded list, so the bound
                // selection finds it by reference. For new layouts, the preset context is used
                // only if one was given. If nothing matches, FirstOrDefault leaves the context
                // null.
                if (Model.FileConfigID != 0)
                    Model.FileConfigContext = contextCollection.FirstOrDefault(x => x.FileConfigContextID == Model.FileConfigContext.FileConfigContextID);
                else if (context != FileConfigContextEnum.None && Model.FileConfigID == 0)
                    Model.FileConfigContext = contextCollection.FirstOrDefault(c => c.FileConfigContextID == (int)context);
            }

            ViewModel = FileConfigVM.FromModel(Model);

            //need to clear validation state and reset has changes on the view model if we loaded with an ID or have validation errors
            if (fileConfigID != null || ViewModel.HasErrors)
                ViewModel.ResetHasChanges();

            // AMR export layouts need an AmrFileConfig before binding. The view model is deferred
            // so creating it does not raise a change of its own.
            if (ViewModel.AmrFileConfig == null && ViewModel.IsAmrExport)
                using (ViewModel.DeferUpdate())
                {
                    ViewModel.AmrFileConfig = new AmrFileConfigVM();
                }

            // Validation stays off until PersistCore turns it on, so incomplete new layouts are
            // not flagged while the user is still editing.
            ValidationEnabled = false;

            // Rebuilds the ParentSection links that section deletion relies on, since a root
            // section has no parent.
            ViewModel.RootFileConfigSection.LinkSectionsToParentsRecursive();
            OnPropertyChanged(() => CanEdit);
            OnPropertyChanged(() => CanTest);
            OnPropertyChanged(() => ContextIsAmrExport);
            OnPropertyChanged(() => TestButtonText);
            // Each load creates a new view model, so this subscribes to the new instance.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            //update the view in teh UI thread
            ThreadingHelper.SyncInvoke(() => View.Presenter.Text = "Edit File Configuration | " + (string.IsNullOrEmpty(Model.Name) ? "New" : Model.Name));
        }

        #endregion

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(HasChanges))
            {
                //trigger an update for the save text
                OnPropertyChanged(() => TestButtonText);
            }
            // Handles a switch into fixed layout. Any order left over from a delimited layout is
            // turned into contiguous column ranges for the whole section tree. Switching back to
            // delimited does nothing here.
            if (e.PropertyName == nameof(ViewModel.TypeIsFixed) && ViewModel.TypeIsFixed)
            {
                RecursivelyConvertDelimitedToFixedPositions(ViewModel.RootFileConfigSection);
            }
        }

        /// <summary>
        /// Depth first: a section is packed before its children, and each child section starts
        /// again at column 1.
        /// </summary>
        private void RecursivelyConvertDelimitedToFixedPositions(FileConfigSectionVM section)
        {
            OrderSection(section);
            foreach(var childSection in section.ChildSections)
            {
                RecursivelyConvertDelimitedToFixedPositions(childSection);
            }
        }

        private void OrderSection(FileConfigSectionVM section)
        {
            // Packs the fields end to end starting at column 1. For example, fields covering 1-5
            // and 10-12 become 1-5 and 6-8, assuming EndPosition follows StartPosition while
            // keeping the field's length.
            var startPosition = 1;
            foreach(var field in section.FileConfigFields)
            {
                field.StartPosition = startPosition;
                // This reads EndPosition after StartPosition has been assigned, so the next start
                // depends on the end that was just recomputed. Swapping the two lines would chain
                // from stale ends.
                startPosition = field.EndPosition + 1;
            }
        }

        #region Task Count

        private void IncrementProcessCount()
        {
            // Interlocked is used because loads and deletes change the counter from worker
            // threads.
            Interlocked.Increment(ref taskCount);
            OnPropertyChanged(() => IsProcessing);
        }

        private void DecrementProcessCount()
        {
            Interlocked.Decrement(ref taskCount);
            OnPropertyChanged(() => IsProcessing);
        }

        #endregion

        #region File Config Fields

        /// <summary>
        /// Whether or not the edit file config field command can execute
        /// </summary>
        private bool CanEditFileConfigField()
        {
            return SetupFileConfigurationsPermissionLevel >= PermissionLevel.FullAccess && 
                SelectedSection != null && SelectedFileConfigField != null;
        }

        /// <summary>
        /// The command invoked when the user requests to edit the selected file config field
        /// </summary>
        private void EditFileConfigField()
        {
            // The dialog edits a clone, so cancelling leaves the original untouched. On OK the
            // clone replaces the original at the same index, which also keeps the field's place in
            // the order.
            var configFieldEdit = SelectedFileConfigField.DeepClone();
            if (EditFileConfigurationFieldController.ShowDialog(host, configFieldEdit, 
                ViewModel.IsSystem, ViewModel.TypeIsFixed, (FileConfigContextEnum)ViewModel.FileConfigContext.FileConfigContextID) == DialogResult.OK)
            {
                var index = SelectedSection.FileConfigFields.IndexOf(SelectedFileConfigField);
                // After this the list holds a different instance from SelectedFileConfigField, so
                // the selection is moved to the new object.
                SelectedSection.FileConfigFields[index] = configFieldEdit;
                SelectedFileConfigField = configFieldEdit;
            }
        }

        /// <summary>
        /// Whether or not the add file config field command can execute
        /// </summary>
        private bool CanAddFileConfigField()
        {
            // AddOnly is enough to add a field, while editing needs FullAccess and deleting needs
            // Delete.
            return SetupFileConfigurationsPermissionLevel >= PermissionLevel.AddOnly && SelectedSection != null;
        }

        /// <summary>
        /// The command invoked when the user requests to add a new field config field
        /// </summary>
        private void AddFileConfigField()
        {
            var configFieldNew = new FileConfigFieldVM();
            //we need to copy this since the CopyValuesFrom will not copy this when the properties
            //are not yet changed
            configFieldNew.IsDataAnnotationValidationEnabled = ViewModel.IsDataAnnotationValidationEnabled;

            if (ViewModel.TypeIsFixed)
            {
                // New fixed-width fields default to the column right after the last field in the
                // section, or 1 if the section is empty. If the last field ends at 20, the new
                // field starts at 21.
                var start = SelectedSection.FileConfigFields.Count > 0 ? SelectedSection.FileConfigFields.Last().EndPosition + 1 : 1;
                configFieldNew.StartPosition = start;
            }

            if (EditFileConfigurationFieldController.ShowDialog(host, configFieldNew, 
                ViewModel.IsSystem, ViewModel.TypeIsFixed, (FileConfigContextEnum)ViewModel.FileConfigContext.FileConfigContextID) == DialogResult.OK)
            {
                SelectedSection.FileConfigFields.Add(configFieldNew);
                SelectedFileConfigField = configFieldNew;

                // Runs after the add because the delimited numbering counts the new field. For
                // fixed layouts this call does nothing.
                ResetStartPositions();
            }
        }

        /// <summary>
        /// Whether or not the delete config field command can execute
        /// </summary>
        private bool CanDeleteFileConfigField()
        {
            return SetupFileConfigurationsPermissionLevel >= PermissionLevel.Delete &&
                SelectedSection != null && SelectedFileConfigField != null;
        }

        /// <summary>
        /// The command invoked when the user requests to delete the selected file config field
        /// </summary>
        private void DeleteFileConfigField()
        {
            // Fields saved before have a non-zero ID and are deleted on the server at once. Fields
            // added in this session only exist in memory, so removing them from the section is
            // enough.
            TryExecute(() =>
            {
                //if the field was not created in this session then delete it
                if (SelectedFileConfigField.FileConfigFieldID != 0)
                    WcfFactoryController.Invoke<ICommonUtils>(c => c.DeleteFileConfigField(SelectedFileConfigField.FileConfigFieldID));

                SelectedSection.FileConfigFields.Remove(SelectedFileConfigField);
            });
        }

        #endregion

        #region File Config Section

        /// <summary>
        /// Whether or not the delete section command can execute
        /// </summary>
        private bool CanDeleteSection()
        {
            // The root section has no parent and can never be deleted.
            return SelectedSection != null && SelectedSection.ParentSection != null &&
                SetupFileConfigurationsPermissionLevel >= PermissionLevel.FullAccess;
        }

        /// <summary>
        /// The command invoked when the user requests to delete the selected file config section
        /// </summary>
        private void DeleteSection()
        {
            ThreadingHelper.QueueWork(DeleteSectionCore);
        }

        /// <summary>
        /// Runs on a worker thread. The process counter keeps IsProcessing true until the
        /// confirmation, save, server delete and reload have all finished.
        /// </summary>
        private void DeleteSectionCore()
        {
            TryExecute(() =>
            {
                try
                {
                    IncrementProcessCount();
                    var result = false;

                    if (string.IsNullOrWhiteSpace(SelectedSection.Name))
                        result = MessageService.AskYesNoQuestion("While deleting this section, all changes on the form will be saved. Are you sure you want to delete this section?");
                    else
                        result = MessageService.AskYesNoQuestion(
                            "While deleting this section, all changes on the form will be saved. Are you sure you want to delete section '" + SelectedSection.Name + "'?");

                    if (result)
                    {
                        // The ID is captured before Save and Refresh, because both can replace the
                        // view model and the selected section.
                        var sectionToDeleteID = SelectedSection.FileConfigSectionID;
                        // Pending edits are saved first so the server-side delete and the reload
                        // that follows do not throw them away. The user is warned about this in
                        // the prompt above.
                        if (HasChanges)
                            Save();

                        WcfFactoryController.Invoke<ICommonUtils>(
                            c => c.DeleteFileConfigSection(sectionToDeleteID, AccessManager.UserIDNo));

                        // Reloads from the server so the tree matches the stored state once the
                        // section is gone. The reload is queued, so it finishes after this method
                        // returns.
                        Refresh();
                    }
                }
                finally
                {
                    DecrementProcessCount();
                }
            });
        }

        /// <summary>
        /// Whether or not the add section command can execute
        /// </summary>
        private bool CanAddSection()
        {
            return SetupFileConfigurationsPermissionLevel >= PermissionLevel.FullAccess && SelectedSection != null;
        }

        /// <summary>
        /// The command invoked when the user requests to add a file config section
        /// </summary>
        private void AddSection()
        {
            var sectionNew = new FileConfigSectionVM();
            //we need to copy these annotations since the CopyValuesFrom will not copy this when the properties
            //are not yet changed
            sectionNew.IsDataAnnotationValidationEnabled = ViewModel.IsDataAnnotationValidationEnabled;

            sectionNew.ParentSection = SelectedSection;
            // The new section becomes a child of the current one. SelectedSection has to be set,
            // which is only the case while some section is selected.
            SelectedSection.ChildSections.Add(sectionNew);

            SelectedSection = sectionNew;
        }

        #endregion

        private bool CanTestFileConfig()
        {
            return CanTest;
        }

        private void TestFileConfig()
        {
            TestFileConfigurationController.ShowDialog(host, fileConfigID, ViewModel.RootFileConfigSection);
        }

        private bool CanTestAmrExport()
        {
            // The test needs a valid layout that is either already stored or can be saved first.
            return (ViewModel?.IsValid ?? false) && 
                (fileConfigID != null || HasChanges);
        }

        private void TestAmrExport()
        {
            // Unsaved changes are persisted before testing so the export runs against stored data.
            // The save assigns fileConfigID, which is why .Value is read only after the save
            // succeeds.
            if (HasChanges)
            {
                if (OnPersistCore(true))
                {
                    TestAmrExportController.ShowDialog(Owner, fileConfigID.Value);
                }                
            }
            else if(fileConfigID != null)
            {
                TestAmrExportController.ShowDialog(Owner, fileConfigID.Value);
            }
        }

        #region Config Preprocessor

        private bool CanAddConfigPreprocessor()
        {
            // Only allowed while some preprocessor is still unused by count. Each added row
            // defaults to the first preprocessor, so duplicates have to be changed by the user.
            return SetupFileConfigurationsPermissionLevel >= PermissionLevel.FullAccess &&
                Preprocessors.Count > ViewModel.ConfigPreprocessors.Count;
        }

        private void AddConfigPreprocessor()
        {
            var configPreproc = new ConfigPreprocessorVM();
            configPreproc.Preprocessor = Preprocessors.FirstOrDefault();
            // The next sequence number is one more than the current maximum, so gaps are allowed.
            // For example, Seq values 1 and 4 give 5, and an empty list gives 1.
            if (ViewModel.ConfigPreprocessors.Any())
                configPreproc.Seq = ViewModel.ConfigPreprocessors.Max(cp => cp.Seq) + 1;
            else
                configPreproc.Seq = 1;

            ViewModel.ConfigPreprocessors.Add(configPreproc);
        }

        private bool CanDeleteConfigPreprocessor()
        {
            return SetupFileConfigurationsPermissionLevel >= PermissionLevel.FullAccess &&
                SelectedConfigPreprocessor != null;
        }

        private void DeleteConfigPreprocessor()
        {
            var id = SelectedConfigPreprocessor.ConfigPreprocessorID;

            // A preprocessor that was never saved has ID 0 and has no server row. If the server
            // call fails, TryExecute handles the error, and the item is still removed locally.
            if (id != 0)
                TryExecute(() => WcfFactoryController.Invoke<ICommonUtils>(c => c.DeleteConfigPreprocessor(id)));

            // The removal is deferred so the view model raises a single batched update instead of
            // reacting in the middle of the change.
            using (ViewModel.DeferUpdate())
            {
                ViewModel.ConfigPreprocessors.Remove(SelectedConfigPreprocessor);
            }
        }

        #endregion

        #region Move Up/Down

        private void MoveFieldDown()
        {
            var selectedIndex = SelectedSection.FileConfigFields.IndexOf(SelectedFileConfigField);
            SelectedSection.FileConfigFields.Move(selectedIndex, selectedIndex + 1);
            ResetStartPositions();
        }

        private bool CanMoveFieldDown()
        {
            // Reordering is only offered for delimited layouts. Fixed layouts are ordered by their
            // column positions instead. The Last() check keeps the move inside the list bounds.
            return CanEdit && ViewModel?.TypeIsFixed == false && SelectedFileConfigField != null
                && SelectedSection.FileConfigFields.Last() != SelectedFileConfigField;
        }

        private void MoveFieldUp()
        {
            var selectedIndex = SelectedSection.FileConfigFields.IndexOf(SelectedFileConfigField);
            SelectedSection.FileConfigFields.Move(selectedIndex, selectedIndex - 1);
            ResetStartPositions();
        }

        private bool CanMoveFieldUp()
        {
            // First() makes sure the move to selectedIndex - 1 is never negative.
            return CanEdit && ViewModel?.TypeIsFixed == false && SelectedFileConfigField != null
                && SelectedSection.FileConfigFields.First() != SelectedFileConfigField;
        }

        private void ResetStartPositions()
        {
            // In delimited layouts StartPosition is only an ordinal: each field gets its one-based
            // index, so three fields become 1, 2, 3. Fixed layouts keep their real character
            // positions and are left alone here.
            if (ViewModel.TypeIsFixed == false)
            {
                foreach (var field in SelectedSection.FileConfigFields)
                {
                    // IndexOf makes this pass quadratic in the number of fields. It also finds the
                    // first equal item, so two fields that compare equal would receive the same
                    // position.
                    field.StartPosition = SelectedSection.FileConfigFields.IndexOf(field) + 1;
                }
            }
        }

        #endregion
    }
}
