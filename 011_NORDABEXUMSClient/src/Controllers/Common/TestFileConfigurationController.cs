/*
 * Tests an AMR import file configuration against a sample file and shows either the parsed rows or
 * the errors. The constructor walks the configuration sections to build a column order from each
 * section's fields sorted by start position. Initialize must then run to bind the view and create
 * the commands. OpenFile loads the chosen file into the view model, keeping only the current
 * company's block when the file has COMHD markers. TestFileConfiguration runs Process on a
 * background task, which calls the remote test import and reorders the result columns to follow
 * the configuration, placing columns that are not configured after them.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Data;
using System.Threading.Tasks;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Controllers.Common
{
    public class TestFileConfigurationController : UmsControllerBase<TestFileConfigVM>
    {
        /// <summary>
        /// Field names in configuration order: a section's fields by start position, then each
        /// child section's fields, visited depth first.
        /// </summary>
        private List<string> sortedResultColumns;

        public ICommand OpenFileCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }
        public ICommand TestCommand { get; private set; }

        /// <summary>
        /// Raises PropertyChanged on every assignment, even of the same value; it is true while
        /// Process runs.
        /// </summary>
        private bool isProcessing;
        public bool IsProcessing
        {
            get { return this.isProcessing; }
            set
            {
                this.isProcessing = value;
                OnPropertyChanged(() => this.IsProcessing);
            }
        }

        public TestFileConfigurationController(IUmsView view, IUmsMessageService messageSvc, IUmsErrorService errorSvc, TestFileConfigVM viewModel, FileConfigSectionVM rootConfigSection)
            : base(view, messageSvc, errorSvc)
        {
            this.ViewModel = viewModel;
            // The list is created before GetFileConfigColumns, which appends to it.
            sortedResultColumns = new List<string>();
            GetFileConfigColumns(rootConfigSection);
        }

        public override bool Save()
        {
            // This window only tests a file configuration; it has nothing to save.
            throw new System.NotSupportedException();
        }

        public override bool Initialize()
        {
            View.DataContext = this;
            // The commands exist only after Initialize, which is why ShowDialog calls it before
            // showing the host.
            OpenFileCommand = new DelegateCommand(OpenFile);
            CloseCommand = new DelegateCommand(Close);
            TestCommand = new DelegateCommand(TestFileConfiguration);
            ViewModel.NotifyAllPropertiesChanged();
            return true;
        }

        public static DialogResult ShowDialog(IWin32Window owner, long? fileConfigId, FileConfigSectionVM rootConfigSection)
        {
            using (TestFileConfigurationHost host = new TestFileConfigurationHost())
            {
                // Messages are shown with the calling window as owner, while errors use the host
                // form.
                TestFileConfigurationController controller = new TestFileConfigurationController(host.View, new UmsMessageService(owner), new UmsErrorService(host), new TestFileConfigVM(fileConfigId), rootConfigSection);
                controller.Initialize();

                host.ShowDialog(owner);
                return host.DialogResult;
            }
        }

        private void OpenFile()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Filter = "All Files | *.*";
            if (fileDialog.ShowDialog() == DialogResult.OK && File.Exists(fileDialog.FileName))
            {
                ViewModel.DataFile = fileDialog.FileName;

                string data = File.ReadAllText(fileDialog.FileName);
                // With no COMHD marker the whole file is used as it is. Example:
                // "COMHD0012aaaCOMHD0034bbb" splits into "0012aaa" and "0034bbb", and for company
                // 34 the data becomes "COMHD0034bbb". When no block matches, the full file text is
                // kept.
                if (data.LastIndexOf("COMHD") > -1)
                {
                    string[] amrComHds = data.Split(new[] { "COMHD" }, StringSplitOptions.RemoveEmptyEntries);
                    if (amrComHds.Length > 0)
                    {
                        for (int i = 0; i < amrComHds.Length; i++)
                        {
                            // The company number is the block's first four characters, leading
                            // zeros included ("0012" is 12). A shorter block, or text that is not
                            // a number (such as what stands before the first marker), matches no
                            // company.
                            string ltbID = amrComHds[i].Substring(0, Math.Min(4, amrComHds[i].Length));
                            int ltb;
                            if (int.TryParse(ltbID, out ltb) && ltb == NORDABEXInit.CompanyID)
                            {
                                data = "COMHD" + amrComHds[i].ToString();
                                break;
                            }
                        }
                    }
                }

                ViewModel.Data = data;
            }
        }

        private async void TestFileConfiguration()
        {
            // IsProcessing is raised before the background task starts and cleared after the await
            // resumes, so the view can show a busy state.
            IsProcessing = true;
            await Task.Run(() => { Process(); });
            IsProcessing = false;
        }

        private void Close()
        {
            if (View != null && View.Presenter != null)
            {
                View.Presenter.UnloadPresenter(true);
            }
        }

        private void GetFileConfigColumns(FileConfigSectionVM configSection)
        {
            // Fields are ordered by StartPosition within each section only, so a child section's
            // columns always follow all of its parent's columns.
            foreach (FileConfigFieldVM field in configSection.FileConfigFields.OrderBy(f => f.StartPosition))
            {
                sortedResultColumns.Add(field.AvailableFileConfigField.Name);
            }

            if (configSection.ChildSections != null && configSection.ChildSections.Count > 0)
            {
                foreach (FileConfigSectionVM childSection in configSection.ChildSections)
                {
                    GetFileConfigColumns(childSection);
                }
            }
        }

        private void Process()
        {
            // Nothing is sent and TestResults is left unchanged when the view model is not valid.
            if (ViewModel.IsValid)
            {
                var amrTypes = WcfFactoryController.Invoke<IInventory, ModelCollection<AmrType>>(i => i.ListAmrTypesAsModels(true, null, null));
                // The application type comes from the first AMR type linked to this import
                // configuration, or the default value when none is linked.
                var applicationType = amrTypes.Where(a => a.ImportFileConfigID == ViewModel.ImportFileConfigID)
                    .Select(a => a.ApplicationType).FirstOrDefault();

                DataSet resultDataSet = TryExecute(() =>
                {
                    return WcfFactoryController.Invoke<IProcess, DataSet>(p => p.TestProcessImportAMR(ViewModel.Data, ViewModel.ImportFileConfigID, applicationType, NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo, ViewModel.ReadDate, 0));
                });

                // When TryExecute yields null, the previous results stay on screen.
                if (resultDataSet != null)
                {
                    // Check to see if there's at least one row in the "Errors" Table
                    if (resultDataSet.Tables["Errors"].Rows.Count > 0)
                    {
                        ViewModel.TestResults = resultDataSet.Tables["Errors"];
                    }
                    else
                    {
                        DataTable resultTable = resultDataSet.Tables["Results"];
                        // Moves each configured column to its place in configuration order.
                        // Example: configured [B, A] and result [A, C, B] give [B, A, C].
                        for (int i = 0; i < sortedResultColumns.Count; i++)
                        {
                            if (resultTable.Columns.Contains(sortedResultColumns[i]))
                            {
                                resultTable.Columns[sortedResultColumns[i]].SetOrdinal(i);
                            }
                        }

                        int ordinal = 0;

                        for (int i = 0; i < resultTable.Columns.Count; i++)
                        {
                            DataColumn column = resultTable.Columns[i];
                            if (!sortedResultColumns.Contains(column.ColumnName))
                            {
                                // Columns that are not configured are placed after the configured
                                // ones in the order they are found; in the example above, C stays
                                // at index 2.
                                column.SetOrdinal(sortedResultColumns.Count + ordinal++);
                            }
                        }

                        ViewModel.TestResults = resultTable;
                    }
                }
            }
        }
    }
}
