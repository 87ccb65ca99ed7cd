/*
 * Wizard page where the user picks the previous and new Excel reading files. The two paths are not
 * held here but read and written straight through to the shared UsageImportViewModel, so later
 * pages see the same values. Each choose command opens a file dialog, stores the picked path and
 * raises its change notification; moving on is allowed only when both paths are filled in.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.UsageImport.ViewModels
{
    public class UsageImportChooseFilesViewModel : WizardPageViewModel
    {
        private const string CONFIGFILEPATH = "LastUsageImportFilePath";
        private DelegateCommand choosePreviousFileCommand;
        private DelegateCommand chooseNewFileCommand;
        /// <summary>
        /// Directory of the last file picked by either dialog, shared so the second dialog opens
        /// where the first left off; null until a file is chosen.
        /// </summary>
        string defaultDirectory;

        public UsageImportChooseFilesViewModel()
        {
            Name = "Choose Files";
            Description = "Please select the import files.";
            chooseNewFileCommand = new DelegateCommand(this.DoChooseNewFile);
            choosePreviousFileCommand = new DelegateCommand(this.DoChoosePreviousFile);
        }

        public UsageImportViewModel FormModel
        {
            // Null if the wizard's form model is not a UsageImportViewModel, in which case the
            // path properties below would throw.
            get { return base.FormModel as UsageImportViewModel; }
        }

        public string PreviousReadingFilePath
        {
            get { return FormModel.PreviousReadingFilePath; }
            // The setters raise no change notification themselves, so callers raise
            // OnPropertyChanged after assigning.
            set { FormModel.PreviousReadingFilePath = value; }
        }

        public string NewReadingFilePath
        {
            get { return FormModel.NewReadingFilePath; }
            set { FormModel.NewReadingFilePath = value; }
        }

        public ICommand ChooseNewFileCommand
        {
            get
            {
                return chooseNewFileCommand;
            }
        }

        public ICommand ChoosePreviousFileCommand
        {
            get
            {
                return choosePreviousFileCommand;
            }
        }

        public void DoChooseNewFile()
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Excel Files (*.xls, *.xlsx)|*.xls;*.xlsx";
            dlg.Title = "Choose New File";
            dlg.InitialDirectory = defaultDirectory;
            // An existing path overrides defaultDirectory: the dialog opens in that file's folder
            // with the file preselected.
            if (!string.IsNullOrEmpty(NewReadingFilePath))
            {
                dlg.FileName = NewReadingFilePath;
                dlg.InitialDirectory = Path.GetDirectoryName(NewReadingFilePath);
            }
            
            bool? result = dlg.ShowDialog();
            // ShowDialog returns null or false when the user cancels, leaving the path and
            // directory unchanged.
            if (result.HasValue && result.Value)
            {
                NewReadingFilePath = dlg.FileName;
                OnPropertyChanged(() => NewReadingFilePath);
                defaultDirectory = Path.GetDirectoryName(NewReadingFilePath);
            }
        }

        public void DoChoosePreviousFile()
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Excel Files (*.xls, *.xlsx)|*.xls;*.xlsx";
            dlg.Title = "Choose Previous File";
            dlg.InitialDirectory = defaultDirectory;
            // Same steps as DoChooseNewFile, applied to the previous reading file.
            if (!string.IsNullOrEmpty(PreviousReadingFilePath))
            {
                dlg.FileName = PreviousReadingFilePath;
                dlg.InitialDirectory = Path.GetDirectoryName(PreviousReadingFilePath);
            }

            bool? result = dlg.ShowDialog();
            if (result.HasValue && result.Value)
            {
                PreviousReadingFilePath = dlg.FileName;
                OnPropertyChanged(() => PreviousReadingFilePath);
                defaultDirectory = Path.GetDirectoryName(PreviousReadingFilePath);
            }
        }

        protected override bool GetCanMoveNextCore()
        {
            // Navigation is always enabled here; the path check is left to ValidateMoveNextCore.
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection direction)
        {
            // Coming forward, both bindings are refreshed because the paths live on the form model
            // and may already hold values from an earlier visit.
            if (direction == MoveDirection.Next)
            {
                OnPropertyChanged(() => PreviousReadingFilePath);
                OnPropertyChanged(() => NewReadingFilePath);                
            }
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
        }

        protected override bool ValidateMoveNextCore()
        {
            bool valid = true;
            // Only emptiness is checked: both paths must be non-empty, and either one missing
            // shows a message and returns false.
            if (string.IsNullOrEmpty(NewReadingFilePath) || string.IsNullOrEmpty(PreviousReadingFilePath))
            {
                valid = false;
                System.Windows.MessageBox.Show("At least one file path is invallid");
            }

            return valid;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
    }
}
