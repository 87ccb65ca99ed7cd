/*
 * Wraps one attachment path for binding. It exposes the file name for display, an open command
 * that is enabled only while the file exists, and a temporary copy that is created on demand. The
 * first read of TempFilePath makes the copy; changing FilePath clears the stored temp path so that
 * the next read copies the new file. Both clean methods delete the temp file and clear the path,
 * but one reports errors through the message service and the other ignores them.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

using Nordabex.Ums.Deployment.Shared.Commanding;
using Nordabex.Ums.Deployment.Shared.Factories;
using Nordabex.Ums.Deployment.Shared.Utils;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
    public class AttachmentViewModel : PropertyChangeNotificationBase
    {
        #region : Data Members :
        private String _filePath;
        private ICommand _openCommand;
        private String _tempFilePath;
        #endregion : Data Members :

        #region : Properties :
        public String TempFilePath
        {
            get 
            {
                // If copying fails, the error is shown and the getter returns the still-empty
                // value, so the next read tries again.
                if (String.IsNullOrEmpty(_tempFilePath))
                    this.CreateTempCopy();

                return _tempFilePath; 
            }
            set
            {
                if (_tempFilePath != value)
                {
                    _tempFilePath = value;
                    OnPropertyChanged(() => TempFilePath);
                }
            }
        }

        public String FilePath
        {
            get { return _filePath; }
            set 
            {
                if (_filePath != value)
                {
                    _filePath = value;
                    OnPropertyChanged(() => FilePath);
                    OnPropertyChanged(() => DisplayName);
                    // Only the stored path is cleared here; the new copy is made lazily on the
                    // next read.
                    this.TempFilePath = null;
                }
            }
        }
        public String DisplayName
        {
            get
            {
                if (String.IsNullOrEmpty(FilePath))
                    return String.Empty;

                // For example, a FilePath of C:\docs\report.pdf is displayed as report.pdf.
                return System.IO.Path.GetFileName(FilePath); 
            }
        }
        public ICommand OpenCommand
        {
            get
            {
                // Created once and cached, so bindings always see the same command instance.
                if (_openCommand == null)
                    _openCommand = new RelayCommand(CanOpen, DoOpen);

                return _openCommand;
            }
        }
        private Boolean IsValidFilePath
        {
            get
            {
                return !String.IsNullOrEmpty(this.FilePath) && System.IO.File.Exists(this.FilePath);
            }
        }
        #endregion : Properties :

        #region : Command Helper Methods :
        private bool CanOpen(object parameter)
        {
            return this.IsValidFilePath;
        }
        private void DoOpen(object parameter)
        {
            // Rechecked so that a direct Execute on a missing file does nothing.
            if (this.CanOpen(parameter))
                Utilities.LaunchUrl(this.FilePath);
        }
        #endregion : Command Helper Methods :

        #region : Methods :
        private void CreateTempCopy()
        {
            try
            {
                this.TempFilePath = Utilities.CreateTemporaryCopy(this.FilePath);
            }
            catch (Exception ex)
            {
                MessageServiceFactory.ShowError(ex.Message);
            }
        }
        public void CleanTempFiles()
        {
            try
            {
                this.CleanTempFilesCore();
            }
            catch (Exception ex)
            {
                MessageServiceFactory.ShowError(ex.Message);
            }
            finally
            {
                // The finally block clears the path even when the deletion threw.
                this.TempFilePath = null;
            }
        }
        public void TryCleanTempFiles()
        {
            try
            {
                this.CleanTempFilesCore();
            }
            catch { } //doesn't matter...
            finally
            {
                this.TempFilePath = null;
            }
        }
        private void CleanTempFilesCore()
        {
            // Reading TempFilePath here creates a copy first if none exists yet, which is then
            // deleted straight away.
            Utilities.DeleteFile(this.TempFilePath);
        }
        #endregion : Methods :
    }
}
