/*
 * Builds a deposit refund report for a date range and saves it as an Excel workbook in a folder
 * the user picks. The export command fixes most of the transaction filter and takes the rest from
 * the view model and the shared limit options. It then fetches a two-table DataSet from the remote
 * service. The first table becomes a detail list grouped by check, with column totals. The second
 * table becomes a block of per-check amounts with its own totals. A counter of running exports
 * drives IsProcessing, which disables the command while a fetch or write is under way.
 */
using NORDABEX.UMS.Client.Addin.BraraLin;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Forms;
using System.Windows.Input;
using TransType = NORDABEX.UMS.Shared.Models.TranType;
using NORDABEX.UMS.CyreDor;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.ViewModels.Admin;

namespace NORDABEX.UMS.Client.BraraLin
{
    /// <summary>
    /// Screen controller that is bound as the view's DataContext; ViewModel supplies the date range
    /// and file name, and ReportLimits supplies the report and location filters.
    /// </summary>
    public class Controller : UmsControllerBase<ViewModel>
    {
        /// <summary>
        /// Holds the filter from the latest export; it is rebuilt on every run before the remote
        /// call.
        /// </summary>
        private TransactionListLimitOption _transactionListLimitOption;
        /// <summary>
        /// Count of exports in progress, changed only through Interlocked in NotifyTaskStarted and
        /// NotifyTaskFinished so overlapping runs balance out.
        /// </summary>
        private int _numTasks;


        public BaseLimitOptionsViewModel ReportLimits { get; set; }

        public ICommand ExportCommand { get; private set; }

        /// <summary>
        /// True while any export is between NotifyTaskStarted and NotifyTaskFinished; for example,
        /// two overlapping runs raise the count to 2, and it reads false only after both finish.
        /// </summary>
        public bool IsProcessing { get { return _numTasks != 0; } }

        /// <summary>
        /// Predicate for ExportCommand, so a second export cannot be started through the command
        /// while one is counted as running.
        /// </summary>
        private bool CanExport()
        {
            return !IsProcessing;
        }


        #region Constructor(s)
        public Controller(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            // Export runs as the execute delegate and CanExport as its guard.
            ExportCommand = new DelegateCommand(Export, CanExport);
        } 
        #endregion

        #region Method(s)
        public override bool Initialize()
        {
            // A fresh view model and a fresh set of limit options are created on every Initialize
            // call, which discards any earlier filter choices.
            ViewModel = new ViewModel();
            ReportLimits = BaseLimitOptionsViewModel.Create();
            // The view is bound before Initialize runs, so it is told of the new limit options.
            OnPropertyChanged(() => ReportLimits);
            return true;
        }

        public override bool Save()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Creates the hosting window and a controller for the view it contains. It wires the
        /// view's DataContext and Presenter before Initialize, so the property-change notification
        /// raised there reaches an already bound view. Only then is the window shown as an MDI
        /// child.
        /// </summary>
        internal static void Show(IInterfaceManager interfaceManager)
        {
            var host = new BraraLinHost();
            var controller = new Controller
            (
                host.ElementHost.Child as IUmsView,
                new UmsMessageService(host),
                new UmsErrorService(host)
            );
            (host.ElementHost.Child as IUmsView).DataContext = controller;
            (host.ElementHost.Child as IUmsView).Presenter = host;
            controller.Initialize();
            interfaceManager.ShowMDI(host);
        }

        /// <summary>
        /// Fetches the report data and hands it to ExportData. The work is wrapped in TryExecute,
        /// and the inner try/finally pairs NotifyTaskStarted with NotifyTaskFinished. Because of
        /// that pairing, IsProcessing drops back to false on success, on either early return and on
        /// every caught exception.
        /// </summary>
        private void Export()
        {
            TryExecute(
                async () =>
                {
                    try
                    {
                        // The counter is raised before anything that can throw, so the finally
                        // block's decrement always has a matching increment.
                        NotifyTaskStarted();
                        // Report type, query and location filters come from the shared limit
                        // options control; the date range comes from the view model.
                        var limits = ReportLimits.GetLimitOptions<ReportLimitOption>();
                        // Transaction option, the single deposit master type, CSV view and the
                        // sort by AccountNo are fixed here; user, transaction types and current
                        // user are left null.
                        _transactionListLimitOption = new TransactionListLimitOption()
                        {
                            FromDate = ViewModel.FromDate,
                            ToDate = ViewModel.ToDate,
                            TransactionOption = TransactionOptions.ApplyManualMiscRevenue,
                            User = null,
                            TranTypes = null,
                            DepositTypes = new[]
                            {
                                new DepositTranMasterType{ DepositTranMasterTypeID = 6 }
                            }.ToModelCollection(),
                            CurrentUser = null,
                            TransType = 0,
                            IsExemptTax = false,
                            ReportTypeID = limits.ReportTypeID,
                            ReportQueryID = limits.ReportQueryID,
                            ReportView = ReportViewEnum.CSV,
                            SortOrder = "AccountNo",
                            LimitOptionType = limits.LimitOptionType,
                            Company = limits.Company,
                            CustomerLocation = limits.CustomerLocation,
                            Billgroup = limits.Billgroup,
                            Routes = limits.Routes,
                            Cycles = limits.Cycles,
                            Communities = limits.Communities,
                            CodeFilter = limits.CodeFilter
                        };

                        // The service call is synchronous inside the async lambda; a
                        // FacadeException or AggregateException it raises is caught and reported
                        // by the handlers below.
                        var results = RemoteObjects.Invoke<IBraraLin, DataSet>(i => i.GetData(_transactionListLimitOption));
                        var tables = results.Tables.OfType<DataTable>();

                        // Checked before the table count, so a result in which every table is
                        // empty shows the no-results message even when the table count is not 2.
                        if (!tables.Any(dt => dt.Rows.Count > 0))
                        {
                            MessageService.ShowInformation(Globalization.GetMessage("MSG_NO_RESULTS"));
                            return;
                        }
                        // The writer reads Tables[0] as the detail list and Tables[1] as the check
                        // summary, so any other count stops here with an error message.
                        if (results.Tables.Count != 2)
                        {
                            MessageService.ShowError(ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.REPORT_NAME_NOT_AVAILABLE));
                            return;
                        }
                        await ExportData(results);
                    }
                    catch (AggregateException ae)
                    {
                        // Flattening merges nested inner exceptions into one level before the
                        // message is shown; the original exception is what gets published.
                        AggregateException aex = ae.Flatten();
                        MessageService.ShowError(aex.Message);
                        Publisher.Publish(ae);
                    }
                    catch (FacadeException fe)
                    {
                        MessageService.ShowError(fe.Message);
                        Publisher.Publish(fe);
                    }
                    catch (Exception ex)
                    {
                        MessageService.ShowError(ex.Message);
                        Publisher.Publish(ex);
                    }
                    finally
                    {
                        NotifyTaskFinished();
                    }
                }
            );
        }

        /// <summary>
        /// Nothing is written and no message is shown when the user cancels the folder dialog.
        /// </summary>
        private async Task ExportData(DataSet data)
        {
            using (var folder = new FolderBrowserDialog())
            {
                if (folder.ShowDialog() == DialogResult.OK)
                {
                    // The file name is the view model's Filename with .xlsx appended, placed in
                    // the chosen folder; an existing file of that name is handled by Excel's
                    // SaveAs.
                    string fname = $"{ViewModel.Filename}.xlsx";
                    string filePath = Path.Combine(folder.SelectedPath, fname);
                    await ProcessDataSet(data, filePath);
                }
            }
        }

        /// <summary>
        /// Builds the workbook through Excel automation on a thread-pool task. Errors are caught
        /// inside the task and shown with the report-not-available message. Such errors therefore
        /// never reach the handlers in Export, and the awaiting caller completes normally.
        /// </summary>
        private async Task ProcessDataSet(DataSet data, string filePath)
        {
            await Task.Run(() =>
            {
                try
                {
                    Excel.Application xlApp = new Excel.Application();
                    Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(Type.Missing);
                    Excel.Worksheet xlWorkSheet = xlWorkBook.Worksheets.Add();

                    xlWorkSheet.Activate();


                    // Rows 1 to 3 are each merged across the report's 13 columns and set bold and
                    // centered as title lines.
                    Excel.Range head1 = xlWorkSheet.Range[xlWorkSheet.Cells[1, 1], xlWorkSheet.Cells[1, 13]];

                    head1.Merge();
                    head1.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    head1.Font.Bold = true;

                    Excel.Range head2 = xlWorkSheet.Range[xlWorkSheet.Cells[2, 1], xlWorkSheet.Cells[2, 13]];
                    head2.Merge();
                    head2.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    head2.Font.Bold = true;

                    Excel.Range head3 = xlWorkSheet.Range[xlWorkSheet.Cells[3, 1], xlWorkSheet.Cells[3, 13]];
                    head3.Merge();
                    head3.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    head3.Font.Bold = true;

                    // Row 5 holds the 13 column headers; each cell is bolded and centered one by
                    // one.
                    Excel.Range cell5 = xlWorkSheet.Range[xlWorkSheet.Cells[5, 1], xlWorkSheet.Cells[5, 13]];

                    var row5 = cell5.Row;

                    foreach (Excel.Range headerCell in cell5)
                    {
                        headerCell.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                        headerCell.Font.Bold = true;
                    }

                    //write headers
                    head1.Value = "Finaled Accounts - Deposit Refunds";
                    // The second title line shows the view model's date range with the month
                    // written out in full, as in "March 4, 2024 thru March 31, 2024".
                    head2.Value = $"{ViewModel.FromDate.ToString("MMMM d, yyyy")} thru {ViewModel.ToDate.ToString("MMMM d, yyyy")}";

                    // These 13 cell references start on the header row; the loop below moves them
                    // down as it writes each detail row.
                    Excel.Range cell1col1 = xlWorkSheet.Cells[row5, 1];
                    Excel.Range cell1col2 = xlWorkSheet.Cells[row5, 2];
                    Excel.Range cell1col3 = xlWorkSheet.Cells[row5, 3];
                    Excel.Range cell1col4 = xlWorkSheet.Cells[row5, 4];
                    Excel.Range cell1col5 = xlWorkSheet.Cells[row5, 5];
                    Excel.Range cell1col6 = xlWorkSheet.Cells[row5, 6];
                    Excel.Range cell1col7 = xlWorkSheet.Cells[row5, 7];
                    Excel.Range cell1col8 = xlWorkSheet.Cells[row5, 8];
                    Excel.Range cell1col9 = xlWorkSheet.Cells[row5, 9];
                    Excel.Range cell1col10 = xlWorkSheet.Cells[row5, 10];
                    Excel.Range cell1col11 = xlWorkSheet.Cells[row5, 11];
                    Excel.Range cell1col12 = xlWorkSheet.Cells[row5, 12];
                    Excel.Range cell1col13 = xlWorkSheet.Cells[row5, 13];

                    // Deposit, Applied and Refund (columns 8 to 10) are formatted to two decimals
                    // for every row of the sheet, so the detail rows, the totals and the check
                    // block below all share the format.
                    xlWorkSheet.Range[xlWorkSheet.Cells[1, cell1col8.Column], xlWorkSheet.Cells[xlWorkSheet.Rows.Count, cell1col8.Column]].NumberFormat = "0.00";
                    xlWorkSheet.Range[xlWorkSheet.Cells[1, cell1col9.Column], xlWorkSheet.Cells[xlWorkSheet.Rows.Count, cell1col9.Column]].NumberFormat = "0.00";
                    xlWorkSheet.Range[xlWorkSheet.Cells[1, cell1col10.Column], xlWorkSheet.Cells[xlWorkSheet.Rows.Count, cell1col10.Column]].NumberFormat = "0.00";

                    cell1col1.ColumnWidth = 9;
                    cell1col2.ColumnWidth = 12;
                    cell1col3.ColumnWidth = 33;
                    cell1col4.ColumnWidth = 31;
                    cell1col5.ColumnWidth = 18;
                    cell1col6.ColumnWidth = 25;
                    cell1col7.ColumnWidth = 7;
                    cell1col8.ColumnWidth = 8;
                    cell1col9.ColumnWidth = 8;
                    cell1col10.ColumnWidth = 8;
                    cell1col11.ColumnWidth = 6;
                    cell1col12.ColumnWidth = 6;
                    cell1col13.ColumnWidth = 9;

                    cell1col1.Value = "Check #";
                    cell1col2.Value = "Account #";
                    cell1col3.Value = "Name";
                    cell1col4.Value = "Mailing Address1";
                    cell1col5.Value = "Mailing Address2";
                    cell1col6.Value = "Mailing City, ST Zip";
                    cell1col7.Value = "Region";
                    cell1col8.Value = "Deposit";
                    cell1col9.Value = "Applied";
                    cell1col10.Value = "Refund";
                    cell1col11.Value = "BJ";
                    cell1col12.Value = "EC";
                    cell1col13.Value = "Bill Tech";


                    // rowStep is the distance from the previous written row: 1 within a check, 2
                    // when the check changes, which leaves a blank line between check groups.
                    DataTable refund = data.Tables[0];
                    int rowStep = 1;

                    // PrevCheck starts empty, so the first detail row never gets the extra gap.
                    string CurentCheck = string.Empty;
                    string PrevCheck = string.Empty;

                    double refAmount = 0;
                    double appAmount = 0;
                    double refundAmount = 0;

                    foreach (DataRow dr in refund.Rows)
                    {
                        // Field 12 of each detail row is the check identifier used for grouping;
                        // rows are grouped only as they arrive, so one check split across the
                        // table gets two groups.
                        CurentCheck = dr[12].ToString();
                        if (PrevCheck != String.Empty && PrevCheck != CurentCheck)
                        {
                            // Example: checks A, A, B start below header row 5. They land on rows
                            // 6 and 7, and B goes to row 9, leaving row 8 blank.
                            rowStep = 2;
                        }

                        // Each reference is rebuilt from its own current row plus rowStep, so all
                        // 13 columns stay on the same row.
                        cell1col1 = xlWorkSheet.Cells[cell1col1.Row + rowStep, cell1col1.Column];
                        cell1col2 = xlWorkSheet.Cells[cell1col2.Row + rowStep, cell1col2.Column];
                        cell1col3 = xlWorkSheet.Cells[cell1col3.Row + rowStep, cell1col3.Column];
                        cell1col4 = xlWorkSheet.Cells[cell1col4.Row + rowStep, cell1col4.Column];
                        cell1col5 = xlWorkSheet.Cells[cell1col5.Row + rowStep, cell1col5.Column];
                        cell1col6 = xlWorkSheet.Cells[cell1col6.Row + rowStep, cell1col6.Column];
                        cell1col7 = xlWorkSheet.Cells[cell1col7.Row + rowStep, cell1col7.Column];
                        cell1col8 = xlWorkSheet.Cells[cell1col8.Row + rowStep, cell1col8.Column];
                        cell1col9 = xlWorkSheet.Cells[cell1col9.Row + rowStep, cell1col9.Column];
                        cell1col10 = xlWorkSheet.Cells[cell1col10.Row + rowStep, cell1col10.Column];
                        cell1col11 = xlWorkSheet.Cells[cell1col11.Row + rowStep, cell1col11.Column];
                        cell1col12 = xlWorkSheet.Cells[cell1col12.Row + rowStep, cell1col12.Column];
                        cell1col13 = xlWorkSheet.Cells[cell1col13.Row + rowStep, cell1col13.Column];

                        // Column 1 ("Check #") receives the check identifier; columns 2
                        // through 13 are filled from row fields 0 through 11.
                        cell1col1.Value = CurentCheck;
                        cell1col2.Value = dr[0].ToString();
                        cell1col3.Value = dr[1].ToString();
                        cell1col4.Value = dr[2].ToString();
                        cell1col5.Value = dr[3].ToString();
                        cell1col6.Value = dr[4].ToString();
                        cell1col7.Value = dr[5].ToString();
                        cell1col8.Value = dr[6].ToString();
                        cell1col9.Value = dr[7].ToString();
                        cell1col10.Value = dr[8].ToString();
                        cell1col11.Value = dr[9].ToString();
                        cell1col12.Value = dr[10].ToString();
                        cell1col13.Value = dr[11].ToString();

                        refAmount += Convert.ToDouble(dr[6]);
                        appAmount += Convert.ToDouble(dr[7]);
                        refundAmount += Convert.ToDouble(dr[8]);

                        // The step is reset after every row so that only the first row of a new
                        // check gets the gap.
                        rowStep = 1;
                        PrevCheck = CurentCheck;
                    }
                 
                    // Totals go two rows below the last detail row, for example row 11 after a
                    // last row of 9. With no detail rows they go on row 7, two below the header.
                    int checkTotalsRow = cell1col2.Row + 2;

                    //write total of deposits
                    Excel.Range cell = xlWorkSheet.Range[xlWorkSheet.Cells[checkTotalsRow, 1], xlWorkSheet.Cells[checkTotalsRow, 13]];
                    // The border is drawn on all four sides and then the bottom, left and right
                    // edges are removed, leaving a single line above the totals row across columns
                    // 1 to 13.
                    cell.BorderAround2(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing, Type.Missing);
                    cell.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                    cell.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                    cell.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                    cell.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlLineStyleNone;

                    Excel.Range cell1 = xlWorkSheet.Cells[cell.Row, cell1col8.Column];
                    Excel.Range cell2 = xlWorkSheet.Cells[cell.Row, cell1col9.Column];
                    Excel.Range cell3 = xlWorkSheet.Cells[cell.Row, cell1col10.Column];

                    // The sums are written as numbers rather than strings, unlike the detail
                    // cells, which receive ToString text.
                    cell1.Value = refAmount;
                    cell2.Value = appAmount;
                    cell3.Value = refundAmount;

                    // The label sits in column 4 so it reads just left of the address columns and
                    // lines up with the check block below.
                    Excel.Range cell4 = xlWorkSheet.Cells[cell.Row, cell1col4.Column];
                    cell4.Value = "Totals";
                    cell4.Font.Bold = true;
                    cell4.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;

                    //write checks
                    DataTable checks = data.Tables[1];

                    // The check block starts four rows below the totals row, for example row 15
                    // after totals on row 11. It uses column 4 for the label and columns 8 to 10
                    // for the amounts.
                    int ChecksHeaderRow = cell.Row + 4;

                    Excel.Range ACell1 = xlWorkSheet.Cells[ChecksHeaderRow, cell4.Column];
                    Excel.Range ACell2 = xlWorkSheet.Cells[ChecksHeaderRow, cell1col8.Column];
                    Excel.Range ACell3 = xlWorkSheet.Cells[ChecksHeaderRow, cell1col9.Column];
                    Excel.Range ACell4 = xlWorkSheet.Cells[ChecksHeaderRow, cell1col10.Column];

                    double refAmountChecks = 0;
                    double appAmountChecks = 0;
                    double refundAmountChecks = 0;

                    int row = ChecksHeaderRow;

                    // Each check row is written at the current references and then the references
                    // move down one row. After the loop they point one row past the last check,
                    // which is where the block's totals are written. For example, three checks
                    // from row 15 fill rows 15 to 17 and put totals on row 18. With no check rows
                    // the totals land on the block's first row.
                    foreach (DataRow dr in checks.Rows)
                    {
                        // Field 0 of a summary row is its label and fields 1 to 3 are the three
                        // amounts, written as text and summed as doubles.
                        ACell1.Value = dr[0].ToString();
                        ACell2.Value = dr[1].ToString();
                        ACell3.Value = dr[2].ToString();
                        ACell4.Value = dr[3].ToString();
                        refAmountChecks += Convert.ToDouble(dr[1]);
                        appAmountChecks += Convert.ToDouble(dr[2]);
                        refundAmountChecks += Convert.ToDouble(dr[3]);
                        row++;

                        ACell1 = xlWorkSheet.Cells[row, ACell1.Column];
                        ACell2 = xlWorkSheet.Cells[row, ACell2.Column];
                        ACell3 = xlWorkSheet.Cells[row, ACell3.Column];
                        ACell4 = xlWorkSheet.Cells[row, ACell4.Column];
                    }

                    // Outlines the check rows from column 4 to column 10, ending at row - 1, the
                    // last row written.
                    Excel.Range ACell5 = xlWorkSheet.Range[xlWorkSheet.Cells[ChecksHeaderRow, cell4.Column], xlWorkSheet.Cells[row - 1, ACell4.Column]];
                    ACell5.BorderAround2(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing, Type.Missing);

                    ACell2.Value = refAmountChecks;
                    ACell3.Value = appAmountChecks;
                    ACell4.Value = refundAmountChecks;

                    // The totals cells in columns 8 to 10 get top, bottom and right lines, with no
                    // left edge.
                    Excel.Range cell21 = xlWorkSheet.Range[ACell2, ACell4];
                    cell21.BorderAround2(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing, Type.Missing);
                    cell21.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle = Excel.XlLineStyle.xlContinuous;
                    cell21.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
                    cell21.Borders[Excel.XlBordersIndex.xlEdgeLeft].LineStyle = Excel.XlLineStyle.xlLineStyleNone;
                    cell21.Borders[Excel.XlBordersIndex.xlEdgeRight].LineStyle = Excel.XlLineStyle.xlContinuous;


                    // cell21 starts on the check block's totals row, so the label lands beside the
                    // three sums.
                    Excel.Range ACell6 = xlWorkSheet.Cells[cell21.Row, cell4.Column];
                    ACell6.Value = "Totals";
                    ACell6.Font.Bold = true;
                    ACell6.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;

                    if (xlApp != null)
                    {
                        if (xlWorkBook != null)
                        {
                            // Only the file path and access mode are given; other save options are
                            // left to Excel's defaults. The workbook is closed and the Excel
                            // instance quit before the success message is shown.
                            xlWorkBook.SaveAs(filePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                        }

                        xlApp.Quit();

                        MessageService.ShowInformation(Globalization.GetMessage("MSG_DATA_EXPORTED_SUCCESSFULLY"));
                    }
                }
                catch (Exception ex)
                {
                    MessageService.ShowError(ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.REPORT_NAME_NOT_AVAILABLE)); ;
                    Publisher.Publish(ex);
                }
            });
        }


        /// <summary>
        /// Raises the running count and announces IsProcessing so bindings re-read it.
        /// </summary>
        private void NotifyTaskStarted()
        {
            Interlocked.Increment(ref _numTasks);
            OnPropertyChanged(() => IsProcessing);
        }

        /// <summary>
        /// Lowers the count and announces IsProcessing again; it is called once per start, from
        /// Export's finally block.
        /// </summary>
        private void NotifyTaskFinished()
        {
            Interlocked.Decrement(ref _numTasks);
            OnPropertyChanged(() => IsProcessing);
        } 
        #endregion
    }
}
