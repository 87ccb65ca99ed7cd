/*
 * Runs a test AMR export for one file configuration as a remote background process and opens the
 * file it produces. ShowDialog builds the host and the controller, blocks closing while
 * UnloadCommand cannot execute, and calls Initialize, which queues Load on a worker thread.
 * LoadCore fetches the file configuration and the SORT_ORDER constants, picks the first sort
 * option and sets the window title on the UI thread. When the base class starts the process,
 * OnProcessStart wraps StartRemoteProcess in a LegacyProcessWrapper, and StartRemoteProcess sends
 * the limit options, the config id and the sort order as XML. Status queries and freeing go
 * through that same wrapper, and on completion the result goes to a temp file whose extension is
 * guessed from the configuration.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using NORDABEX.UMS.ExceptionManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Controllers.Common
{
    public class TestAmrExportController : UmsProcessLimitsController<EmptyViewModel, LegacyProcessWrapper>
    {
        /// <summary>
        /// Reload command for the view; CanLoad disables it while a load is running.
        /// </summary>
        public ICommand RefreshCommand { get; private set; }

        private long fileConfigId;
        /// <summary>
        /// Created anew in each OnProcessStart and then used by QueryStatus and FreeProcessEx, so
        /// those run only after a process has been started.
        /// </summary>
        private LegacyProcessWrapper processWrapper;

        /// <summary>
        /// Read by CanLoad to keep a second load from starting; LoadCore sets it at its start and
        /// clears it in a finally block.
        /// </summary>
        private bool loading;
        public bool Loading
        {
            get { return this.loading; }
            private set
            {
                // Raises PropertyChanged only on a real change, so assigning the same value again
                // notifies no one; the other properties below follow the same rule.
                if (this.loading != value)
                {
                    this.loading = value;
                    OnPropertyChanged(() => this.Loading);
                }
            }
        }

        private FileConfigVM fileConfig;
        public FileConfigVM FileConfig
        {
            get { return this.fileConfig; }
            private set
            {
                if (this.fileConfig != value)
                {
                    this.fileConfig = value;
                    OnPropertyChanged(() => this.FileConfig);
                }
            }
        }

        IEnumerable<NORDABEXConstantEntry> sortOptions;

        public IEnumerable<NORDABEXConstantEntry> SortOptions
        {
            get { return this.sortOptions; }
            private set
            {
                if (this.sortOptions != value)
                {
                    this.sortOptions = value;
                    OnPropertyChanged(() => this.SortOptions);
                }
            }
        }

        private NORDABEXConstantEntry selectedSortOption;
        public NORDABEXConstantEntry SelectedSortOption
        {
            get { return this.selectedSortOption; }
            set
            {
                if (this.selectedSortOption != value)
                {
                    this.selectedSortOption = value;
                    OnPropertyChanged(() => this.SelectedSortOption);
                }
            }
        }


        public TestAmrExportController(
            long fileConfigId,
            IUmsView host,
            IUmsMessageService messageService,
            IUmsErrorService errorService)
            : base(host, messageService, errorService)
        {
            this.fileConfigId = fileConfigId;
            // The command exists from construction, before the view is bound, and each execution
            // queues another background load.
            RefreshCommand = new DelegateCommand(Load, CanLoad);
        }

        public override bool Initialize()
        {
            ViewModel = new EmptyViewModel();
            // Load only queues the work, so Initialize returns true before the data arrives, even
            // if loading later fails.
            Load();
            return true;
        }

        public static void ShowDialog(IWin32Window owner, long fileConfigId)
        {
            using (TestAmrExportHost host = new TestAmrExportHost())
            {
                TestAmrExportController controller = new TestAmrExportController(fileConfigId, host.View, new UmsMessageService(host), new UmsErrorService(host));
                // Keeps the dialog open while the base class reports that it cannot unload.
                host.FormClosing += (sender, e) =>
                {
                    if (!controller.UnloadCommand.CanExecute(null))
                    {
                        e.Cancel = true;
                    }
                };
                controller.Initialize();
                // Bound after Initialize has only queued the load; the fields fill in through the
                // property change notifications once LoadCore finishes.
                host.View.DataContext = controller;
                host.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Fixed width wins over any delimiter, and comma and pipe are checked before tab: a
        /// delimiter of "\t," gives ".csv", "\t" alone gives ".tsv", and ";" falls through to
        /// ".txt".
        /// </summary>
        private static string GuessFileExtension(FileConfigVM fileConfig)
        {
            // This is a convoluted way of trying to guess whether the exported file should be named as a .txt file or a .csv file.

            // If the file uses fixed width, export it as a txt file
            if (fileConfig.TypeIsFixed)
            {
                return ".txt";
            }

            // If the file uses a comma, export it as a csv file
            if (fileConfig.Delimiter.Contains(','))
            {
                return ".csv";
            }

            // If the file uses a pipe, export it as a csv file
            if (fileConfig.Delimiter.Contains('|'))
            {
                return ".csv";
            }

            // If the file uses tab, export it as a tsv (tab-separated) file
            if (fileConfig.Delimiter.Contains('\t'))
            {
                return ".tsv";
            }

            // Otherwise, default to plain text
            return ".txt";
        }

        private static string GetTempFilePath(FileConfigVM fileConfig)
        {
            var extension = GuessFileExtension(fileConfig);
            var tempFolder = System.IO.Path.GetTempPath();
            // A new GUID name in the user's temp folder gives each test export its own file, for
            // example "<temp>\<guid>.csv".
            var filename = Guid.NewGuid().ToString() + extension;
            return System.IO.Path.Combine(tempFolder, filename);
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // The status result is read as a LegacyProcessResult; its data and errors, the temp
            // path and LaunchFile mode are handed to the shared AMR export handler.
            var result = status.Result as LegacyProcessResult;
            var filename = GetTempFilePath(FileConfig);

            PrepareForMeterReads.HandleAmrExportResults(Owner as Form, filename, result.Result, result.Errors, 0, PrepareForMeterReads.HandleAmrExportResultsMode.LaunchFile);
        }

        protected override Guid OnProcessStart()
        {
            return TryExecute<Guid>(
                () =>
                {
                    // The wrapper gets a callback that receives the remote IProcess and returns
                    // the id from ProcessExportAMR, which StartRemoteProcess supplies.
                    processWrapper = new LegacyProcessWrapper(p => StartRemoteProcess(p));
                    return processWrapper.StartProcess();
                });
        }

        protected override void FreeProcessEx()
        {
            processWrapper.FreeProcessEx();
        }

        protected override ProcessStatus QueryStatus(Guid processGuid)
        {
            // Failures go through TryExecute like the other remote calls in this class.
            return TryExecute<ProcessStatus>(
                () => processWrapper.QueryStatusEx(processGuid, null));
        }

        private int StartRemoteProcess(IProcess p)
        {
            var xml = GetLimitOptionsAsXml();
            // The server-side file name carries the local time to the second, year first, so
            // repeated runs get different names.
            var filename = "amr-exports-" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".tmp";

            return p.ProcessExportAMR(xml, filename);
        }

        private string GetLimitOptionsAsXml()
        {
            return TryExecute(() =>
            {
                // One-row table that tells the export which file configuration to use.
                var dataTable = new DataTable("FileConfig");
                dataTable.Columns.Add("FileConfigId", typeof(long));
                dataTable.Rows.Add(this.fileConfigId);

                // Reads SelectedSortOption, which LoadCore sets to the first SORT_ORDER constant,
                // or to null when that list is empty.
                var sortDataTable = PrepareForMeterReads.GetSortOrderForExportAMR(this.SelectedSortOption.CONST_VAL);

                // The XML sent to the server is the base limit options plus the FileConfig table
                // and the sort-order table.
                var limitOptions = this.BaseLimitOptions.Export();
                limitOptions.Tables.Add(dataTable);
                limitOptions.Tables.Add(sortDataTable);

                return limitOptions.GetXml();
            });
        }

        private bool CanLoad()
        {
            return !this.Loading;
        }

        private void Load()
        {
            // Runs on a worker thread so the dialog stays responsive while the remote calls are
            // made.
            ThreadingHelper.QueueWork(LoadCore);
        }

        private void LoadCore()
        {
            TryExecute(() =>
            {
                try
                {
                    // Set inside the try block so that the finally block clears Loading even when
                    // a remote call throws; TryExecute then handles the exception.
                    this.Loading = true;

                    var model = WcfFactoryController.Invoke<ICommonUtils, FileConfig>(c => c.GetFileConfig(this.fileConfigId));
                    this.SortOptions =  WcfFactoryController.Invoke<ICommonUtils, ModelCollection<NORDABEXConstantEntry>>(c => c.ListConstants("SORT_ORDER"));
                    this.SelectedSortOption = this.SortOptions.FirstOrDefault();

                    this.FileConfig = FileConfigVM.FromModel(model);

                    // The title is set through SyncInvoke because form properties must be changed
                    // on the UI thread, while LoadCore runs on a worker.
                    ThreadingHelper.SyncInvoke(() =>
                    {
                        this.View.Presenter.Text = "Test AMR Export File Configuration | " + model.Name;
                    });
                }
                finally
                {
                    this.Loading = false;
                }
            });
        }

    }
}
