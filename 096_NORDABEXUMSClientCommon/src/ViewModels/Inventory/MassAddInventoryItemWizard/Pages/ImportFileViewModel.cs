/*
 * Collects the path of a CSV import file, and whether that file has a header row, for the mass-add
 * inventory wizard. The path can be typed or picked through a file dialog. On Next the file's
 * existence is checked first, then data-error validation is switched on and the page's IsValid
 * result decides the move. The path and header flag are copied into the wizard's form model only
 * when leaving forward. The next page is the finalize step, while going back moves the form model
 * to its previous item and returns to the notes page.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Microsoft.Win32;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using MessageBox = System.Windows.Forms.MessageBox;



namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class ImportFileViewModel : WizardPageViewModel<NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.MassAddInventoryItemWizard>
    {
        #region Data Objects
        private string _importFilePath;
        private readonly DelegateCommand _browseImportFilePathCommand;
        /// <summary>
        /// Stays false until a Next attempt gets past the file check, which keeps error text hidden
        /// on a fresh page.
        /// </summary>
        private bool _isValidated;
        private bool _fileHasHeaders;
        #endregion

        #region Properties
        public string ImportFilePath
        {
            get { return _importFilePath; }

            set
            {
                if (_importFilePath != value)
                {
                    _importFilePath = value;
                    OnPropertyChanged(() => ImportFilePath);
                }
            }
        }

        public ICommand BrowseImportFilePathCommand { get { return _browseImportFilePathCommand; } }
        
        /// <summary>
        /// Data-error lookup for bindings. Before validation is switched on it reports nothing.
        /// Afterwards it starts from the base class's message for the column and, for the path
        /// column or a whole-object query (null or empty name), appends the missing-path message.
        /// Example: after validation, with ImportFilePath = "", a query for "ImportFilePath"
        /// returns the base text followed by "Must provide an import file path.".
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsValidated) return string.Empty;
                var error = new StringBuilder(base[columnName]);
                if (string.IsNullOrEmpty(columnName) || columnName == "ImportFilePath")
                {
                    if (string.IsNullOrEmpty(ImportFilePath))
                    {
                        error.Append("Must provide an import file path.");
                    }
                }
                return error.ToString();
            }
        }

        public bool IsValidated
        {
            get { return _isValidated; }
            set
            {
                if (_isValidated != value)
                {
                    _isValidated = value;
                    // Raising a change for every property makes bindings query the indexer again,
                    // so errors appear as soon as validation switches on.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        public bool FileHasHeaders
        {
            get { return _fileHasHeaders; }
            set
            {
                if (_fileHasHeaders != value)
                {
                    _fileHasHeaders = value;
                    this.OnPropertyChanged(() => FileHasHeaders);
                }
            }
        }
        #endregion
        #region Constructors
        public ImportFileViewModel()
        {
            Name = "Import File";
            Description = "Choose the path to the import file.";
            // The path starts as an empty string rather than null. The header flag defaults to
            // true, so a file is treated as having headers unless the user clears it.
            _importFilePath = "";
            _fileHasHeaders = true;
            _browseImportFilePathCommand = new DelegateCommand(DoBrowseImportFilePath, CanDoBrowseImportFilePath);
        }
        #endregion
        #region Member Methods
        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection direction)
        {
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
            // Moving back saves nothing, so the form model keeps whatever it held before this
            // page.
            if (direction == MoveDirection.Forward)
            {
                FormModel.ImportFilePath = ImportFilePath;
                FormModel.FileHasHeaders = FileHasHeaders;
            }
        }

        protected override bool ValidateMoveNextCore()
        {
            // File.Exists returns false for an empty or null path as well as for a missing file,
            // so an empty path also lands here. The path is then cleared after the message, so the
            // user must choose a file again.
            if (!System.IO.File.Exists(ImportFilePath))
            {
                var result = MessageBox.Show(Owner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MASS_ADD_DEVICE_INVALID_FILE_PATH), "Import File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ImportFilePath = "";
                return false;
            }

            // This is set before IsValid is read, so the indexer, which reports nothing while this
            // is false, is active from this point on.
            IsValidated = true;

            if (!IsValid)
            {
                return false;
            }
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
           
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(FinalizePageViewModel);
        }

        protected override Type GetBackPageModelCore()
        {
            // Asking for the back target also moves the form model to its previous item, so this
            // call has a side effect every time it runs.
            FormModel.MoveToPreviousItem();
            return typeof(ItemNotesPageViewModel);
        }
        #endregion

        #region Command Methods
        public bool CanDoBrowseImportFilePath()
        {
            return true;
        }

        public void DoBrowseImportFilePath()
        {
            if (!this.CanDoBrowseImportFilePath())
            {
                return;
            }
            OpenFileDialog dlg = new OpenFileDialog();
            // The dialog opens at the drive root and lists only .csv files. ImportFilePath changes
            // only when the user confirms with OK, so cancelling keeps the previous path.
            dlg.InitialDirectory = "C:\\";
            dlg.Filter = "CSV files (*.csv)|*.csv";

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ImportFilePath = dlg.FileName;
            }
        }
        #endregion

    }
}
