using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Resources;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.Utils;
using Nordabex.Ums.SolvaVia.Shared;
using NORDABEX.UMS.Interfaces;

namespace Nordabex.Ums.SolvaVia.Client
{
    public class Controller : UmsProcessController<ViewModel, ISolvaVia>
    {
        #region Properties
        /// <summary>
        /// Values are 1-based sheet column numbers, so reordering the spreadsheet columns means
        /// changing these numbers, e.g. email is read from column 12.
        /// </summary>
        private enum Column { LocationNo = 1, CustomerType = 2, CustomerFirstName = 3, CustomerMInitial = 4, CustomerLastName = 5, CustomerAdrs1 = 6, CustomerCity = 7, CustomerState = 8, CustomerZIP = 9, CustomerCountry = 10, CustomerPhoneNo = 11, CustomerEmailAdrs = 12 }

        /// <summary>
        /// takes on the value of the list of errors being kept, after you get done with that particular method then set it to null
        /// </summary>
        public List<CustomerError> _errorRecords;

        /// <summary>
        /// this will either set the value to something or get the _errorRecords value
        /// </summary>
        public List<CustomerError> ErrorRecords
        {
            get => _errorRecords;
            set
            {
                // Reference comparison only, so assigning the same list again does nothing.
                if (_errorRecords != value)
                {
                    _errorRecords = value;
                }
            }
        }

        #endregion
        #region Commands

        public DelegateCommand BrowseCommand { get; private set; }

        #endregion
        #region Constructors

        public Controller(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService) 
            : base(view, messageService, errorService)
        {

        }

        #endregion

        /// <summary>
        /// if there is a list, then display errors on the screen
        /// </summary>
        public bool HasErrors
        {
            get
            {
                var list = ErrorRecords;

                // A null list is treated the same as an empty one.
                if (list == null) return false;

                return list.Any();
            }
        }

        /// <summary>
        /// if there are errors display the error report
        /// </summary>
        /// <param name="data"></param>
        private void DoPrintErrorReport(List<CustomerError> data)
        {
            // Checks the stored ErrorRecords rather than the data passed in, so the two must be
            // the same list.
            if (!CanDoPrintErrorReport()) return;

            ShowErrorRecordsMessage(data);
        }

        /// <summary>
        /// if there are errors return true in order to display error records
        /// </summary>
        /// <returns></returns>
        private bool CanDoPrintErrorReport()
        {
            return HasErrors;
        }

        /// <summary>
        /// format the report
        /// </summary>
        /// <param name="data"></param>
        public void ShowErrorRecordsMessage(List<CustomerError> data)
        {
            //make a fourstrings like format if there are errors
            var display = data.Select(t => new FourStrings(t.CustomerFirstName, t.CustomerLastName, t.LocationNo, t.ErrorMsg));

            ReportingUtils.ShowGenericFourColumnReport(ResourceHolder.GetReportColumns("lblSolvaViaPropertyManagementErrorReport"),
                ResourceHolder.GetReportColumns("lblCustomerFirstName"), ResourceHolder.GetReportColumns("lblCustomerLastName"), ResourceHolder.GetReportColumns("lblLocationNo"),
                ResourceHolder.GetReportColumns("lblErrorMsg"), display, Owner);
        }

        #region Methods

        /// <summary>
        /// creates a host and a view, and does the data binding
        /// </summary>
        /// <param name="interfaceManager"></param>
        public static void Show(NORDABEX.UMS.Addin.Client.IInterfaceManager interfaceManager)
        {
            // Create the form that will hole the WPF user control.
            var host = new Host();

            // Set the owner of the form so that it will be positioned in the right place.
            host.Owner = System.Windows.Forms.Control.FromHandle(interfaceManager.Handle) as Form;

            // Set the implementation of the presenter for the UserControl.
            (host.ElementHost.Child as IUmsView).Presenter = host;

            #region Controller Setup

            // The controller is built after the view is given its presenter, and is initialized
            // only after being set as the data context.
            var controller = new Controller(host.ElementHost.Child as IUmsView, new UmsMessageService(host), new UmsErrorService(host));

            (host.ElementHost.Child as IUmsView).DataContext = controller;

            controller.Initialize();             // Initialize the controller.

            #endregion

            interfaceManager.ShowMDI(host);
        }

        /// <summary>
        /// sets up the viewmodel and defines the commands
        /// </summary>
        /// <returns></returns>
        public override bool Initialize()
        {
            // The command is created before the view model so Initialize leaves both ready before
            // the host is shown.
            BrowseCommand = new DelegateCommand(DoBrowseCommand, CanDoBrowseCommand);
            // Made after Show set this controller as the view's data context, so the view is told of it.
            OnPropertyChanged(() => BrowseCommand);

            ViewModel = new ViewModel();
            // Set again here because Initialize may be called without going through Show.
            View.DataContext = this;
            return true;
        }

        /// <summary>
        /// If there is a model generated, save it to the db
        /// </summary>
        /// <returns></returns>
        private Guid Import()
        {
            // Starts as an all-zero Guid, which is what the caller gets back if reading the file
            // or saving fails.
            var guid = new Guid();

            try
            {
                var models = GetDataFromFile();
                guid = SaveDataToDatabase(models);
            }
            catch (Exception ex)
            {
                // Errors are shown here and swallowed, so the caller never sees an exception from
                // reading or saving.
                MessageService.ShowError(ex.Message);
            }

            return guid;
        }

        /// <summary>
        /// save the data to the SolvaViaDB, using the ws client
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        private Guid SaveDataToDatabase(List<CustomerDataModel> models)
        {
            // All rows go to the server in one call; the returned Guid is handed back to the
            // process base class.
            return RemoteObjects.Invoke<ISolvaVia, Guid>(x => x.SaveData(models));
        }

        /// <summary>
        /// Reads the first sheet of the workbook into a 1-based [row, column] array, as Excel's
        /// used range gives it.
        /// </summary>
        private object[,] GetCellsFromFile(string filePath)
        {
            var xlApp = new Microsoft.Office.Interop.Excel.Application();
            var xlWorkBook = xlApp.Workbooks.Open(filePath);
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet = xlWorkBook.Worksheets[1];
                return (object[,])xlWorkSheet.UsedRange.Value2;
            }
            finally
            {
                xlWorkBook.Close(false);
                xlApp.Quit();
            }
        }

        /// <summary>
        /// read the data from the file, save to a list of customerdata models
        /// </summary>
        /// <returns></returns>
        private List<CustomerDataModel> GetDataFromFile()
        {
            var cells = GetCellsFromFile(ViewModel.FilePath);

            var models = new List<CustomerDataModel>();

            // Row 1 of the sheet is treated as a header and skipped; rows run from 2 up to the
            // last row index, so the cell array is assumed 1-based like an Excel range, e.g. a
            // sheet with 11 rows gives 10 models.
            for (int i = 2; i <= cells.GetUpperBound(0); i++)
            {
                var modeler = new CustomerDataModel();

                // Blank cells come back as null and leave the property at its default instead of
                // throwing on ToString; every other cell is trimmed.
                if (cells[i, (int)Column.LocationNo] != null)
                {
                    modeler.LocationNo = cells[i, (int)Column.LocationNo].ToString().Trim();
                }

                if (cells[i, (int)Column.CustomerType] != null)
                {
                    modeler.CustomerType = cells[i, (int)Column.CustomerType].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerFirstName] != null)
                {
                    modeler.CustomerFirstName = cells[i, (int)Column.CustomerFirstName].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerMInitial] != null)
                {
                    modeler.CustomerMInitial = cells[i, (int)Column.CustomerMInitial].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerLastName] != null)
                {
                    modeler.CustomerLastName = cells[i, (int)Column.CustomerLastName].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerAdrs1] != null)
                {
                    modeler.CustomerAdrs1 = cells[i, (int)Column.CustomerAdrs1].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerCity] != null)
                {
                    modeler.CustomerCity = cells[i, (int)Column.CustomerCity].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerState] != null)
                {
                    modeler.CustomerState = cells[i, (int)Column.CustomerState].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerZIP] != null)
                {
                    modeler.CustomerZIP = cells[i, (int)Column.CustomerZIP].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerCountry] != null)
                {
                    modeler.CustomerCountry = cells[i, (int)Column.CustomerCountry].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerPhoneNo] != null)
                {
                    modeler.CustomerPhoneNo = cells[i, (int)Column.CustomerPhoneNo].ToString().Trim();
                }


                if (cells[i, (int)Column.CustomerEmailAdrs] != null)
                {
                    modeler.CustomerEmailAdrs = cells[i, (int)Column.CustomerEmailAdrs].ToString().Trim();
                }


                // Every row is stamped with the current user before being sent, so the server can
                // record who altered it.
                modeler.UserAltered = AccessManager.UserIDNo;
                models.Add(modeler);
            }

            return models;
        }
        
        /// <summary>
        /// this stops the button when the process is running
        /// </summary>
        /// <returns></returns>
        bool CanDoBrowseCommand()
        {
            // Browsing is blocked while an import is running so the file path cannot change
            // mid-run.
            return !IsProcessing;
        }

        //it's not processing and the file path is valid
        private bool CanImport()
        {
            return !IsProcessing && ViewModel.FilePathIsValid;
        }

        //opens a filedialog to look for an excel file type
        private void DoBrowseCommand()
        {
            FileDialog dlgOpenFile = new OpenFileDialog();

            // Limits the picker to .xls and .xlsx; the file is only stored, not opened, until the
            // import runs.
            dlgOpenFile.Filter = "Excel Files (*.xls, *.xlsx)|*.xls;*.xlsx";

            dlgOpenFile.Title = "Choose a File";

            dlgOpenFile.AddExtension = true;
            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                ViewModel.FilePath = dlgOpenFile.FileName;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// do the import method
        /// </summary>
        /// <returns></returns>
        protected override Guid OnProcessStart()
        {
            try
            {
                //sets error records to null first
                ErrorRecords = null;

                return Import();
                
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message);
            }

            // Reached only if something outside Import throws, since Import catches its own
            // errors.
            return Guid.Empty;
        }

        /// <summary>
        /// if it's done, is the result a list? great now we have error records to display. if there are errors display them, if not just show normal information
        /// </summary>
        /// <param name="status"></param>
        protected override void OnProcessCompleted(ProcessStatus status)
        {

            // Only a List of CustomerError counts as a finished import; any other result, or a
            // null status, shows neither the report nor the completion message.
            if (status != null && status.Result is List<CustomerError>)
            {
                ErrorRecords = status.Result as List<CustomerError>;

                // An empty list skips the report but still shows the completion message.
                if (HasErrors)
                {
                    DoPrintErrorReport(ErrorRecords);
                }

                MessageService.ShowInformation("Process Complete");
            }
        }

        #endregion
    }
}
