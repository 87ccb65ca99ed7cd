using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.DataExtractModule.Factories;
using NORDABEX.UMS.Client.DataExtractModule.ViewModels;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.DataExtractModule;
using NORDABEX.UMS.Common.DataExtractModule.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.DataExtractModule.ViewModels
{
    /// <summary>
    /// A wizard page for processing data extraction from UMS.
    /// </summary>
    public class DataExtractProcessPageViewModel : WizardPageViewModel
    {
        #region Fields

        private readonly IDataExtract objDataExtract;
        private bool _IsProcessing;
        private bool _IsProcessingComplete;
        //this is set to true if the user opens a dialog to browse for an existing file. if this
        //is set to true no need to confirm whether to overwrite or create a new file.
        private bool IsBrowseComplete;
        private bool _IsValidating; // IsValidating is performed before allowing navigation
        private string _ExportedToText;
        private string _FilePath;
        //to be able to get write access to the path
        private DirectoryInfo DirInfo;
        #endregion

        #region Constructor

        /// <summary>
        /// Configure DataExtractProcessPageViewModel defaults.
        /// </summary>
        public DataExtractProcessPageViewModel()
        {
            // Name and description come from the resource holder keyed by the shared data extract
            // constants, so the title follows the current resource set.
            this.Name = ResourceHolder.GetString(DataExtractConstants.Title);
            this.Description = ResourceHolder.GetString(DataExtractConstants.ProcessingDesc);
            // Created once per page; every extraction run from this page goes through this same
            // instance.
            objDataExtract = new DataExtractFactory();
            // FilePath starts as "" rather than null because every check on it compares with "" or
            // calls EndsWith or Contains, and those calls would throw on null.
            _FilePath = "";
            _IsProcessingComplete = false;
            IsBrowseComplete = false;
            _IsValidating = false;
            _IsProcessing = false;
            // CanDoBrowseCommand always returns true, so the browse button is never disabled by
            // the command itself.
            _BrowseCommand = new DelegateCommand(DoBrowseCommand, CanDoBrowseCommand);            
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the view model that precedes this one.
        /// </summary>
        /// <value>The previous view model.</value>
        public DataExtractFieldSelectionPageViewModel PreviousViewModel
        {
            get
            {
                // Null when the preceding page is not a field selection page; BaseLimitOptions
                // guards against that, GetDataExtractLimitOption does not.
                return base.PreviousViewModel as DataExtractFieldSelectionPageViewModel;
            }
        }

        /// <summary>
        /// A readonly bound property for setting the base limit options.
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptions
        {
            get
            {
                // Bindings can read this before the page is linked to its predecessor, so null is
                // returned instead of throwing.
                if (PreviousViewModel == null)
                {
                    return null;
                }
                return PreviousViewModel.BaseLimitOptions;
            }
        }
        /// <summary>
        /// A bound property that indicates whether we're proceessing or not. This is used to 
        /// disable input while processing is taking place.
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                return _IsProcessing;
            }
            set
            {
                if (_IsProcessing != value)
                {
                    _IsProcessing = value;
                    OnPropertyChanged(() => IsProcessing);
                }
            }
        }

        /// <summary>
        /// A bound read / write property that determines whether processing is complete or not.
        /// </summary>
        public bool IsProcessingComplete
        {
            get
            {
                return _IsProcessingComplete;
            }
            set
            {
                if (_IsProcessingComplete != value)
                {
                    _IsProcessingComplete = value;
                    OnPropertyChanged(() => IsProcessingComplete);
                    // The FinishButtonText notification on the next line is what makes the bound
                    // caption switch from Process to the base text once a run completes.
                    GetFinishButtonText();
                    OnPropertyChanged(() => FinishButtonText);
                }
            }
        }

        /// <summary>
        /// A bound read / write property thiat determines whether we're in validation mode or not. 
        /// This is used for dirty checking.
        /// </summary>
        public bool IsValidating
        {
            get
            {
                return _IsValidating;
            }
            set
            {
                if (_IsValidating != value)
                {
                    _IsValidating = value;
                    OnPropertyChanged(() => IsValidating);
                }
            }
        }

        /// <summary>
        /// Readonly bound property that returns whether the file path input is enabled or not.
        /// This is used to disable file path input / browse button during processing.
        /// </summary>
        public bool IsFileInputEnabled
        {
            get
            {
                // IsProcessing's setter raises no change for this property, so bound controls pick
                // up the new value when NotifyAllPropertiesChanged runs.
                return !IsProcessing;
            }
        }

        /// <summary>
        /// A read/write bound property that represents the label that indicates where the
        /// processed records were exported to.
        /// </summary>
        public string ExportedToText
        {
            get
            {
                return _ExportedToText;
            }
            set
            {
                if (_ExportedToText != value)
                {
                    _ExportedToText = value;
                    OnPropertyChanged(() => ExportedToText);
                }
            }
        }

        /// <summary>
        /// A bound property representing the path to which the output records will be written to.
        /// </summary>
        public string FilePath
        {
            get
            {
                return _FilePath;
            }

            set
            {
                if (_FilePath != value)
                {
                    _FilePath = value;
                    OnPropertyChanged(() => FilePath);
                    // The message is rebuilt on every path change, so whatever the completion view
                    // shows names the path the last run wrote to.
                    ExportedToText = "File was succesfully written to: " + FilePath.ToString();
                    // DirectoryInfo throws on an empty string, so it is only built for a non-empty
                    // path; a file path is accepted as well.
                    if (FilePath != "")
                    {
                        DirInfo = new DirectoryInfo(FilePath);
                    }
                }
            }
        }

        /// <summary>
        /// ReadOnly bound property that returns a boolean value representing whether the value entered
        /// inside the FilePath textbox on the parent UC is valid or not.
        /// </summary>
        public bool IsValidPath
        {
            get
            {
                // Checks run cheapest first and each one returns early, so the directory lookup
                // and the ACL check never see an empty path.
                if (FilePath == "")
                {
                    return false;
                }
                // A trailing backslash names a folder, not a file; "C:\out\" is rejected here.
                if (FilePath.EndsWith("\\"))
                {
                    return false;
                }
                // A bare name such as "report.csv" has an empty directory part,
                // Directory.Exists("") is false, so it is rejected too.
                if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
                {
                    return false;
                }
                return HasWriteAccess(FilePath);
            }            
        }

        /// <summary>
        /// Retrieves error text for the specified property. While validating, the FilePath is checked
        /// for being empty, lacking a file name, pointing to a missing directory or to a directory without
        /// write access, and the matching message is appended to the base errors.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                // Errors stay hidden until the user first presses Process, so arriving on the page
                // with an empty path shows no message.
                if (IsValidating == false)
                {
                    return String.Empty;
                }
                StringBuilder errorBuilder = new StringBuilder(base[columnName]);
                // An empty column name asks for whole-object errors, so the path checks are
                // included then as well.
                if (string.IsNullOrEmpty(columnName) || columnName == "FilePath")
                {
                    if (FilePath == "")
                    {
                        errorBuilder.Append(CustomMessage.Get(DataExtractConstants.MSG_MUST_ENTER_VALID_PATH));
                    }
                    else if (FilePath.EndsWith("\\") || FilePath.Contains("\\.csv"))
                    {
                        errorBuilder.Append(CustomMessage.Get(DataExtractConstants.MSG_MUST_ENTER_FILE_NAME));
                    }
                    else if(!Directory.Exists(Path.GetDirectoryName(FilePath)))
                    {
                        errorBuilder.Append(CustomMessage.Get(DataExtractConstants.MSG_FILE_PATH_DOES_NOT_EXIST));
                    }
                    else if (!HasWriteAccess(FilePath))
                    {
                        errorBuilder.Append(CustomMessage.Get(DataExtractConstants.MSG_WRITE_ACCESS_DENIED));
                    }
                    else
                    {
                        // A valid path returns empty text for this column even if the base
                        // reported something.
                        return String.Empty;
                    }
                }
                return errorBuilder.ToString();
            }
        }
        #endregion

        #region Commands

        private DelegateCommand _BrowseCommand;

        /// <summary>
        /// Opens a dialog to browse for the output file.
        /// </summary>
        public ICommand BrowseCommand
        {
            get
            {
                return _BrowseCommand;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a formatted FinishButton text.
        /// </summary>
        /// <returns>Returns a formatted Next string.</returns>
        protected override string GetFinishButtonText()
        {
            if (!IsProcessingComplete)
            {
                // Before a run the finish button reads Process, and pressing it starts the
                // extraction through ValidateFinishCore.
                return "Process";
            }
            else
            {
                return base.GetFinishButtonText();
            }
        }

        /// <summary>
        /// Determines whether can move next or not.
        /// </summary>
        /// <returns></returns>
        protected override bool GetCanMoveNextCore()
        {
            // This is the last page; there is no next page to move to.
            return false;
        }

        /// <summary>
        /// Determines whether can move back or not.
        /// </summary>
        /// <returns></returns>
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Determines whether can finish or not.
        /// </summary>
        /// <returns></returns>
        protected override bool GetCanFinishCore()
        {
            return true;
        }

        /// <summary>
        /// Determines whether can cancel or not.
        /// </summary>
        /// <returns></returns>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Raised when previous view model navigates to this view model.
        /// </summary>
        /// <param name="Direction">The WizardDirection of navigation.</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Next:
                    // Only forward arrival resets the page; coming back from elsewhere keeps the
                    // entered path and state.
                    ResetDataExtractProcessPage();
                    break;
                case MoveDirection.Back:
                    break;
                case MoveDirection.Jump:
                    break;
            }
        }

        /// <summary>
        /// Raised when next view model navigates away from this view model.
        /// </summary>
        /// <param name="Direction">The WizardDirection of navigation.</param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Next:
                    break;
                case MoveDirection.Back:
                    break;
                case MoveDirection.Jump:
                    break;
            }
        }

        /// <summary>
        /// Determines whether this view model is valid to navigate to the next view model.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateMoveNextCore()
        {
            // Next is never valid here, matching GetCanMoveNextCore.
            return false;
        }

        /// <summary>
        /// Determines whether this view model is valid to navigate to the back view model.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this view model is valid to finish processing in the wizard.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateFinishCore()
        {
            if (!IsProcessingComplete)
            {
                // Validation is switched on before processing so the path errors appear when
                // ProcessRecords refreshes the bindings.
                IsValidating = true;
                ProcessRecords();
                // False keeps the wizard on this page while the worker runs; once
                // IsProcessingComplete is true, a second press goes to the base finish logic.
                return false;
            }
            return base.ValidateFinishCore();
        }

        /// <summary>
        /// The back page model.
        /// </summary>
        /// <returns></returns>
        protected override Type GetBackPageModelCore()
        {
            // Back always leads to the field selection page, the same type PreviousViewModel casts
            // to.
            return typeof(DataExtractFieldSelectionPageViewModel);
        }
        #endregion

        #region Private Methods

        #region Event Methods

        /// <summary>
        /// Method that determines whether the BrowseCommand can be executed.
        /// </summary>
        /// <returns></returns>
        private bool CanDoBrowseCommand()
        {
            return true;
        }

        /// <summary>
        ///  Browse command. Shows a save file dialog and sets FilePath to the chosen file.
        /// </summary>
        private void DoBrowseCommand()
        {
            if (!CanDoBrowseCommand()) return;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "CSV File|*.csv";
            // IsBrowseComplete is set only when a file is chosen in the dialog, so a cancelled
            // dialog leaves the overwrite prompt in place for a typed path.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // The dialog itself asks about overwriting, which is why a browsed path is not
                // asked about again.
                FilePath = sfd.FileName;
                //for the purposes of dirty checkingand the inner workings of <ProcessRecords>
                //this condition is necessary to set the value of IsBrowseComplete in all the calling 
                //operations
                IsBrowseComplete = true;
            }
        }
        #endregion

        /// <summary>
        /// Resets the data extract page.
        /// </summary>
        private void ResetDataExtractProcessPage()
        {
            // Returns the page to its initial state: Process caption, empty path, no error text,
            // input enabled.
            IsProcessing = false;
            IsProcessingComplete = false;
            IsBrowseComplete = false;
            FilePath = "";
            IsValidating = false;
        }
        /// <summary>
        /// Determines whether we are allowed to write to the current path or not.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool HasWriteAccess(string path)
        {
            // Reads the ACL of the containing directory and looks for Write rules whose identity
            // is the current user or one of the user's groups; any matching Deny outweighs every Allow.
            try
            {
                bool denied = false;
                bool allowed = false;
                //create a new instance of the directory
                if (path == "")
                {
                    return false;
                }
                // This local hides the field of the same name; the field is not read here.
                DirectoryInfo DirInfo = new DirectoryInfo(path);
                DirectorySecurity securityInfo = null;
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                //get the parent of the current directory
                //making sure it exists
                if (DirInfo.Parent != null)
                {
                    // For "C:\out\report.csv" the parent is "C:\out", the directory the file would
                    // be created in.
                    if (!DirInfo.Parent.Exists)
                    {
                        return false;
                    }
                    securityInfo = Directory.GetAccessControl(DirInfo.Parent.FullName);
                }
                else if (DirInfo.Root != null)
                {
                    // Reached only when the path has no parent, that is, when it is a root itself.
                    if (!DirInfo.Root.Exists)
                    {
                        return false;
                    }
                    securityInfo = Directory.GetAccessControl(DirInfo.Root.FullName);
                }
                if (securityInfo != null)
                {
                    // Explicit and inherited rules are both read, as SecurityIdentifier so they
                    // compare directly with the user and group SIDs.
                    foreach (FileSystemAccessRule rule in securityInfo.GetAccessRules(true, true, typeof(SecurityIdentifier)))
                    {
                        if (rule.IdentityReference.Equals(identity.User) || identity.Groups.Any(currentUserIdentityRef => currentUserIdentityRef.Equals(rule.IdentityReference)))
                        {
                            // Any Write bit in the rule counts, not only the full Write set.
                            if ((rule.FileSystemRights & FileSystemRights.Write) > 0)
                            {
                                if (rule.AccessControlType == AccessControlType.Allow)
                                {
                                    allowed = true;
                                }
                                else
                                {

                                    denied = true;
                                }                                
                            }
                        }
                    }
                }
                // Needs at least one matching Allow and no matching Deny; with no matching rule at
                // all the result is false.
                return allowed && !denied;
            }
            catch (UnauthorizedAccessException)
            {
                // Reading the ACL throws when the user may not read it; that counts as no write
                // access.
                return false;
            }
        }

        /// <summary>
        /// Exports records to a specified path as CSV. FilePath is set inside DoBrowseCommand.
        /// </summary>
        /// <param name="Data">The table to export.</param>
        /// <param name="FileName">The output path.</param>
        private void ExportDataToCSV(DataTable Data, String FileName)
        {
            if (FileName != null)
            {
                try
                {
                    // StreamWriter creates the file or truncates an existing one and writes UTF-8.
                    using (var writer = new StreamWriter(FileName))
                    {
                        int colCount = Data.Columns.Count;
                        
                        for (int i = 0; i < colCount; i++)
                        {
                            // Every header is wrapped in quotes, separated by commas with none
                            // after the last.
                            writer.Write("\"" + Data.Columns[i].ColumnName + "\"");
                            if (i + 1 != colCount)
                                writer.Write(',');
                        }
                        writer.WriteLine();

                        foreach (DataRow row in Data.Rows)
                        {
                            for (int i = 0; i < colCount; i++)
                            {
                                // Check for strings that could have special escapes like ',' and '"'
                                if (row[i].GetType() == typeof(string))
                                {
                                    // Escape quotes by doubling them
                                    writer.Write("\"" + row[i].ToString().Replace("\"", "\"\"") + "\"");
                                }
                                else
                                {
                                    writer.Write(row[i]);
                                }

                                if (i + 1 != colCount)
                                    writer.Write(',');
                            }
                            writer.WriteLine();
                        }
                        // Runs on the worker thread, before the using block flushes and closes the
                        // file.
                        IsProcessingComplete = true; //so we can move to an UC that shows where the records were written to.
                    }
                }
                catch (FacadeException fe)
                {
                    MessageBox.Show(CustomMessage.Get(fe), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (IOException ioe)
                {                   
                    // A sharing violation is recognised only by the ending of the exception
                    // message.
                    if (ioe.Message.EndsWith("used by another process."))
                    {
                        MessageBox.Show(CustomMessage.Get(DataExtractConstants.MSG_FILE_USED_BY_ANOTHER_PROCESS), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(CustomMessage.Get(ioe, Utils.Enumerations.ErrorType.Error), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    //Another exception for a path which we don't have write access to.
                    MessageBox.Show(CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Error), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Processes records from the database by calling the DataExtractor operation <ExtractData> which returns a datatable with all the proper filtering applied.
        /// Uses a background worker whose code lies in bg_DoWork.
        /// </summary>
        private void ProcessRecords()
        {
            // "C:\out\report" becomes "C:\out\report.csv"; any path already containing ".csv" is
            // left alone; empty paths, trailing backslashes and bare drives like "C:" are left for
            // validation to report.
            if (!FilePath.Contains(".csv") && FilePath != "" && !FilePath.EndsWith("\\") && !FilePath.EndsWith(":"))
            {
                FilePath += ".csv";
            }
            //dirty checking
            if (!IsValidPath)
            {
                // Refreshes every binding so the indexer's error text, now that IsValidating is
                // on, reaches the view.
                NotifyAllPropertiesChanged();
                return;
            }
            //This property is determined whilst browsing. If we have browsed we don't care whether the file exists or not.
            if (File.Exists(FilePath) && !IsBrowseComplete)
            {
                //if the user wishes not to proceed don't proceed otherwise continue
                if (MessageBox.Show(CustomMessage.Get(DataExtractConstants.MSG_OVERWRITE_EXISTING_FILE), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;                
            }
            // Reached only when the file is new, the path came from browsing, or the user agreed
            // to overwrite.
            try
            {
                IsProcessing = true;
                UseWaitCursor = true;
                // The lock covers only creating and starting the worker; the extraction itself
                // runs outside it.
                lock (ProcessingLock)
                {
                    BackgroundWorker bgProcessing = new BackgroundWorker();
                    bgProcessing.WorkerReportsProgress = false;
                    bgProcessing.DoWork += new DoWorkEventHandler(bg_DoWork);
                    bgProcessing.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
                    // Returns at once; IsProcessing stays true until the completed handler runs.
                    bgProcessing.RunWorkerAsync();
                }                
            }
            catch (FacadeException fe)
            {
                // Only failures while starting the worker land here; errors during extraction are
                // handled in bg_DoWork.
                MessageBox.Show(CustomMessage.Get(fe), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                IsProcessing = false;
                UseWaitCursor = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Error), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                IsProcessing = false;
                UseWaitCursor = false;
            }
        }

        #region Event Methods

        private readonly object ProcessingLock = new object();

        /// <summary>
        /// Runs after every run, successful or not; clearing IsBrowseComplete makes the next run
        /// ask about overwriting again unless the user browses again.
        /// </summary>
        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsProcessing = false;
            UseWaitCursor = false;
            IsBrowseComplete = false;
            // Also refreshes IsFileInputEnabled, which has no notification of its own.
            NotifyAllPropertiesChanged();
        }

        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Options are read from the earlier pages when the worker starts, not when Process
                // was pressed.
                DataExtractLimitOption limitOptions = GetDataExtractLimitOption();
                DataTable OutputData = objDataExtract.ExtractData(limitOptions);
                // FilePath is read here on the worker thread, after ProcessRecords may have
                // appended ".csv".
                ExportDataToCSV(OutputData, FilePath);
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(CustomMessage.Get(fe), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Error), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Method that generates data extract options from the previous View model's options.
        /// </summary>
        /// <returns>Returns DataExtractOptions.</returns>
        private DataExtractLimitOption GetDataExtractLimitOption()
        {
            // Get DataExtractLimitOption
            DataExtractLimitOption LimitOption = BaseLimitOptions.GetLimitOptions<DataExtractLimitOption>();
            // Get DataExtractionType.
            LimitOption.Option = PreviousViewModel.PreviousViewModel.Option;
            // Loop through the items in FieldsToInclude for fields that are marked as IsSelected.
            // Add their model to the fields.
            LimitOption.Fields = new ModelCollection<IncludeFieldsModel>();
            // Only fields ticked on the previous page go into the extract; the models are added as
            // they are, not copied.
            foreach (IncludeFieldsViewModel item in PreviousViewModel.FieldsToInclude.AllItems.Where(o => o.IsSelected))
            {
                LimitOption.Fields.Add(item.Model);
            }
            // Loop through the items in MeterSizesToInclude for meter codes that are marked as IsSelected. Create
            // a new MeterSize model for each and add it to MeterSize.
            LimitOption.MeterSizes = new ModelCollection<MeterSize>();
            // Meter sizes are filled only for the MeterSize option; otherwise the collection
            // stays empty, never null.
            if (LimitOption.Option == DataExtractOptions.MeterSize)
            {
                foreach (IncludeMeterSizesViewModel item in PreviousViewModel.PreviousViewModel.MeterSizesToInclude.AllItems.Where(o => o.IsSelected))
                {
                    var size = new MeterSize()
                    {
                        MeterSizeID = item.Model.MeterSizeID,
                        Code = item.Model.MeterCode
                    };
                    LimitOption.MeterSizes.Add(size);
                }
            }
            // Loop through the items in ManufacturersToInclude for manufacturers that are marked as IsSelected. Create
            // a new Manufacturer model for each and add it to Manufacturers.
            LimitOption.Manufacturers = new ModelCollection<Manufacturer>();
            // Likewise manufacturers are filled only for the Manufacturer option and are otherwise
            // an empty collection.
            if (LimitOption.Option == DataExtractOptions.Manufacturer)
            {
                foreach (IncludeManufacturersViewModel item in PreviousViewModel.PreviousViewModel.ManufacturersToInclude.AllItems.Where(o => o.IsSelected))
                {
                    var manu = new Manufacturer()
                    {
                        ManufacturerID = item.Model.ManufacturerID,
                        ManufacturerDesc = item.Model.Manufacturer
                    };
                    LimitOption.Manufacturers.Add(manu);
                }
            }
            // Loop through the items in UDCsToInclude for UDCs that are marked as IsSelected. Add their model to the UDCs.
            LimitOption.UDCs = new ModelCollection<IncludeUDCsModel>();
            // User-defined fields are taken whatever the option, from the field selection page.
            foreach (IncludeUDCsViewModel item in PreviousViewModel.UDCsToInclude.AllItems.Where(o => o.IsSelected))
            {
                LimitOption.UDCs.Add(item.Model);
            }
            // Set InstallationDate
            LimitOption.InstallationDate = PreviousViewModel.PreviousViewModel.InstallationDate;
            // Set IsAverageCons
            LimitOption.IsAverageCons = PreviousViewModel.IsAverageCons;
            // Set IsActualCons
            LimitOption.IsActualCons = PreviousViewModel.IsActualCons;
            // Set ConsFromDate
            LimitOption.ConsFromDate = PreviousViewModel.ConsFromDate;
            // Set ConsToDate
            LimitOption.ConsToDate = PreviousViewModel.ConsToDate;
            //Set StreetNameFilter
            LimitOption.StreetNameFilter = PreviousViewModel.PreviousViewModel.StreetName;
            // Option, installation date and street name come from the page two steps back; field,
            // UDC and consumption settings from the page directly before.
            return LimitOption;
        }
        #endregion

        #endregion
    }
}
