/*
 * Drives an export dialog. On construction, a background thread fetches the export configurations
 * for a context through RemoteObjects and preselects the first one, and the user picks a target
 * file in a save dialog. Exporting runs on another thread, which asks the remote ICodeLibrary to
 * build the file text from the chosen configuration, the filter/sort XML and the extra parameters,
 * writes it to FilePath, then requests close and reports success. The isLoading and isExporting
 * flags are written by these threads and combine into IsProcessing, which disables every command
 * and blocks user-initiated closing, while each remote step is padded to a minimum duration.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using System.IO;
using System.Windows.Forms;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
    public class ExportViewModel : FormViewModelBase
    {
        List<ExportConfiguration> exportConfigurations;
        ExportConfiguration selectedExportConfiguration;

        DelegateCommand exportCommand;
        DelegateCommand browseCommand;
        DelegateCommand cancelCommand;

        string filePath;

        /// <summary>
        /// Filter and sort settings handed unchanged to the remote export build together with the
        /// selected configuration.
        /// </summary>
        string filterAndSortXML;

        Dictionary<string, Object> extraParameters;
        
        bool isExporting;

        bool isLoading;

        

                
        public ICommand ExportCommand
        {
            get { return this.exportCommand; }
        }

        public ICommand BrowseCommand
        {
            get { return this.browseCommand; }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand; }
        }

        public String FilePath
        {
            get { return this.filePath; }
            set
            {
                this.filePath = value;
                this.OnPropertyChanged(() => this.FilePath);
            }
        }

        public List<ExportConfiguration> ExportConfigurations
        {
            get { return this.exportConfigurations; }
            set
            {
                this.exportConfigurations = value;
                this.OnPropertyChanged(() => this.ExportConfigurations);
            }
        }
        public ExportConfiguration SelectedExportConfiguration
        {
            get { return this.selectedExportConfiguration; }
            set
            {
                this.selectedExportConfiguration = value;
                this.OnPropertyChanged(() => this.SelectedExportConfiguration);
            }
        }
                
        /// <summary>
        /// The setter also notifies IsProcessing and ProcessText, because both are computed from
        /// this flag and the loading flag.
        /// </summary>
        public Boolean IsExporting
        {
            get { return this.isExporting; }
            private set
            {
                this.isExporting = value;

                this.OnPropertyChanged(() => this.IsExporting);

                this.OnPropertyChanged(() => this.IsProcessing);
                this.OnPropertyChanged(() => this.ProcessText);
            }
        }

        public Boolean IsLoading
        {
            get { return this.isLoading; }
            private set
            {
                this.isLoading = value;

                this.OnPropertyChanged(() => this.IsLoading);

                this.OnPropertyChanged(() => this.IsProcessing);
                this.OnPropertyChanged(() => this.ProcessText);
            }
        }

        public Boolean IsProcessing
        {
            get { return this.isLoading || this.isExporting; }
        }

        /// <summary>
        /// Loading takes precedence: with both flags set the text would be "Loading..."; with
        /// neither it is empty.
        /// </summary>
        public String ProcessText
        {
            get
            {
                if (this.isLoading) return "Loading...";
                if (this.isExporting) return "Exporting...";
                return String.Empty;
            }
        }
        protected override String GetFormText()
        {
            return AccessManager.GetFormText("Export", FormMode.Normal);
        }


        /// <summary>
        /// The configuration load starts at the end of construction on its own thread, so
        /// ExportConfigurations can still be null and IsLoading already true when the view first
        /// binds.
        /// </summary>
        public ExportViewModel(ExportContext exportContext, string filterAndSortXML, Dictionary<string, Object> extraParameters)
        {
            this.filterAndSortXML = filterAndSortXML;
            this.extraParameters = extraParameters;
            exportCommand = new DelegateCommand(DoExportCommand, CanDoExportCommand);
            browseCommand = new DelegateCommand(DoBrowseCommand, CanDoBrowseCommand);
            cancelCommand = new DelegateCommand(DoCancelCommand, CanDoCancelCommand);

            this.LoadExportConfigurations(exportContext);
        }

        private void DoExportCommand()
        {
            this.ExportAndClose();
        }

        /// <summary>
        /// Export is allowed only when idle, a path is set, a configuration is chosen and the
        /// path's folder exists; e.g. "C:\out\a.csv" needs "C:\out" to exist, while a bare name
        /// like "a.csv" gives an empty directory, which Directory.Exists reports as false.
        /// </summary>
        private Boolean CanDoExportCommand()
        {
            if (this.IsProcessing) return false;
            if (String.IsNullOrEmpty(this.FilePath)) return false;
            if (this.SelectedExportConfiguration == null) return false;
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(this.FilePath))) return false;
            return true;
        }
        

        private void DoBrowseCommand()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // Pairs display labels with patterns; AddExtension appends the chosen filter's
            // extension when the typed name has none.
            dlg.Filter = @"Text File|*.txt|CSV File|*.csv|All Files|*.*";
            dlg.Title = "Save a Text File";
            dlg.AddExtension = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.FilePath = dlg.FileName;
            }
        }

        private Boolean CanDoBrowseCommand()
        {
            if (this.IsProcessing) return false;
            return true;
        }
        
        private void DoCancelCommand()
        {
            this.RaiseRequestClose(false);
        }

        private Boolean CanDoCancelCommand()
        {
            if (this.IsProcessing) return false;
            return true;
        }

        /// <summary>
        /// Runs the export on a separate thread so the dialog stays responsive; the thread is
        /// neither stored nor joined.
        /// </summary>
        private void ExportAndClose()
        {
            var thread = new Thread(this.ExportAndCloseCore);
            thread.Name = "ExportViewModel.ExportAndCloseThread";
            thread.Start();
        }

        private void ExportAndCloseCore()
        {
            try
            {
                this.IsExporting = true;


                var processStartTime = DateTime.Now;


                var exportFileText = RemoteObjects.Invoke<ICodeLibrary, String>(r => r.FetchDataAndBuildExportFile(this.SelectedExportConfiguration, this.filterAndSortXML,this.extraParameters));
                // File.WriteAllText replaces any existing file at the path.
                File.WriteAllText(this.filePath, exportFileText);


                // Keeps the "Exporting..." state visible for at least one second in total.
                this.SimulateProcessTimeIfNeeded(processStartTime, 1);

                // Cleared before requesting close so that OnFormClosed does not cancel this close
                // while IsProcessing is still true.
                this.IsExporting = false;


                this.RaiseRequestClose(true);


                // The success message is routed through InvokeExpression because this code runs
                // off the UI thread.
                this.InvokeExpression(() => MessageBox.Show(this.OwnerForm, String.Format(Client.Utils.Globalization.GetMessage(ClientExceptionName.ExportFileGenerated)), this.FormText, MessageBoxButtons.OK, MessageBoxIcon.Information));
            }
            catch (Exception ex)
            {
                this.IsExporting = false;

                // On any failure, in the remote call or the file write, the dialog stays open and
                // the error is shown; the finally block clears the flag in every case.
                this.InvokeExpression(() => MessageBox.Show(this.OwnerForm, CustomMessage.Get(ex, ErrorType.Information), this.FormText, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            finally
            {
                this.IsExporting = false;
            }
        }

        private void LoadExportConfigurations(ExportContext exportContext)
        {
            var thread = new Thread(() => this.LoadExportConfigurationsCore(exportContext));
            thread.Name = "ExportViewModel.LoadExportConfigurationsThread";
            thread.Start();
        }

        private void LoadExportConfigurationsCore(ExportContext exportContext)
        {
            try
            {
                this.IsLoading = true;


                var processStartTime = DateTime.Now;


                var exportConfigurations = RemoteObjects.Invoke<ICodeLibrary, ModelCollection<ExportConfiguration>>(r => r.ListExportConfigurationsOfContext(exportContext));



                // Pads loading to at least 0.3 seconds before the list is published.
                this.SimulateProcessTimeIfNeeded(processStartTime, 0.3d);



                this.ExportConfigurations = exportConfigurations.ToList();
                // Preselects the first configuration; with an empty list the selection is null and
                // export stays disabled.
                this.SelectedExportConfiguration = this.ExportConfigurations.FirstOrDefault();
            }
            catch (Exception ex)
            {

                MessageBox.Show(this.OwnerForm, CustomMessage.Get(ex, ErrorType.Information), this.FormText, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// Busy-waits in 100 ms sleeps until the minimum has passed since StartTime; e.g. a start
        /// at 10:00:00.000 with 1 second and work done by 10:00:00.350 sleeps about seven times,
        /// returning at or just after 10:00:01. Work that already took longer returns at once.
        /// </summary>
        private void SimulateProcessTimeIfNeeded(DateTime StartTime, double MinimumProcessSeconds)
        {

            var minimumProcessSecondsDateTime = StartTime.AddSeconds(MinimumProcessSeconds);

            while (DateTime.Now < minimumProcessSecondsDateTime)
            {
                Thread.Sleep(100);
            }
        }

        

        /// <summary>
        /// Only closes started by the user are cancelled while loading or exporting; other close
        /// reasons pass through.
        /// </summary>
        protected override void OnFormClosed(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && this.IsProcessing)
            {
                e.Cancel = true;
            }
        }
    }
}
