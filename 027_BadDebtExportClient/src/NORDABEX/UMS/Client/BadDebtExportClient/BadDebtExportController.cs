/*
 * Runs the bad debt export screen, where the user sets a date range, a posted flag and base limit
 * options. The export command fetches the matching records from the server, turns them into CSV
 * text and writes it to a file the user picks. Export calls GetExportDataFromServer, FormatData
 * and WriteDataToFile in that order, then reports through the message service. Show builds a Host
 * form and wires a controller to its view before showing the form as an MDI child.
 */
using NORDABEX.UMS.BadDebtExportCommon;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.BadDebtExportClient
{
    public class BadDebtExportController : UmsPersistController<BadDebtExportViewModel>
    {
        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel { get; set; }
        public ICommand ExportCommand { get; private set; }

        public BadDebtExportController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            ExportCommand = new DelegateCommand(Export);
            ViewModel = new BadDebtExportViewModel();
            // The limit options dialog is owned by the view's presenter form, so Presenter must be
            // set on the view before this constructor runs.
            BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            BaseLimitOptionsViewModel.Owner = view.Presenter as Form;
        }

        public static void Show(NORDABEX.UMS.Addin.Client.IInterfaceManager interfaceManager)
        {
            var form = new Host();
            form.Owner = Control.FromHandle(interfaceManager.Handle) as Form;

            (form.ElementHost.Child as IUmsView).Presenter = form;
            
            // The controller created here replaces the DataContext that the Host constructor
            // already assigned.
            var controller = new BadDebtExportController(form.ElementHost.Child as IUmsView, new UmsMessageService(form), new UmsErrorService(form));
            (form.ElementHost.Child as IUmsView).DataContext = controller;

            controller.Initialize();
            interfaceManager.ShowMDI(form);
        }

        public override bool Initialize()
        {
            return true;
        }

        public override bool Save()
        {
            throw new NotImplementedException();
        }

        protected void Export()
        {
            TryExecute(() =>
            {
                var data = GetExportDataFromServer();
                // An empty result skips the file dialog and only tells the user there was nothing
                // to export.
                if (data.Any())
                {
                    var csvData = FormatData(data);
                    WriteDataToFile(csvData);
                    MessageService.ShowInformation("Export succeeded");
                }
                else
                {
                    MessageService.ShowInformation("No records to export");
                }
            });
        }

        protected override bool PersistCore()
        {
            throw new NotImplementedException();
        }

        protected override bool RefreshCore()
        {
            return true;
        }

        private ModelCollection<BadDebtRecord> GetExportDataFromServer()
        {
            // The limit options travel as XML, together with a fixed account-number ordering and
            // the view model's date range and posted flag, in one call through RemoteObjects on
            // the IBadDebtExport interface.
            var limitOptionsXml = BaseLimitOptionsViewModel.Export().GetXml();

            var data = RemoteObjects.Invoke<IBadDebtExport, ModelCollection<BadDebtRecord>>(i => 
                i.GetData(limitOptionsXml, "ORDER BY tblCustomer.AccountNo", 0, ViewModel.FromDate, ViewModel.ToDate, ViewModel.Posted));

            return data;
        }

        private void WriteDataToFile(string csvData)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "bad-debt-export.csv";
            saveFileDialog.Filter = "Comma separated files (*.csv)|*.csv";

            // Cancelling the dialog writes nothing, while an existing file with the chosen name is
            // overwritten.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (StreamWriter writer = new StreamWriter(saveFileDialog.FileName))
                {
                    writer.Write(csvData);
                }
            }
        }

        private string FormatData(ModelCollection<BadDebtRecord> data)
        {
            var builder = new StringBuilder();

            // The 27 header names must stay in the same order as the 27 values joined for each row
            // below, and none contain a comma, so none need quoting.
            string header = string.Join(",", new[] { "Acct No", "Location ID", "Location City", "Service Class", "Customer Name", "Employer", "Activation", "Service Address", "Service State", "Service Zip", "Mailing Address", "Mailing City", "Mailing State", "Mailing Zip",
                "Balance Due", "Last Bill Print", "Notice Date", "User ID", "Day Phone", "Phone 2", "Phone 3", "Fax", "SSN", "Drivers License", "DOB", "Disconnect", "Notice ID Type" });

            builder.AppendLine(header);

            foreach (var row in data)
            {
                string separator = ",";
                // The city and employer fields are quoted only when they hold a comma, so other rows
                // keep their unquoted form.
                Func<string, string> quoteIfComma = s => s != null && s.Contains(separator) ? WrapInQuotes(s) : s;
                // WrapInQuotes fields get quotes whenever they have text, quoteIfComma fields only
                // when they contain a comma, and the rest are written as they are; a city of A, B
                // therefore becomes "A, B" and stays one column. Null values end up as empty
                // columns, either through the ?? fallbacks or because string.Join writes null as
                // empty. Dates use the current culture's short date format.
                string line = string.Join(separator,
                    row.AcctNo, row.LocationID, quoteIfComma(row.LocationCity), WrapInQuotes(row.ServiceClass), WrapInQuotes(row.CustomerName), quoteIfComma(row.Employer), row.Activation, WrapInQuotes(row.ServiceAddress), row.ServiceState ?? string.Empty, row.ServiceZip ?? string.Empty, WrapInQuotes(row.MailingAddress), quoteIfComma(row.MailingCity), 
                    row.MailingState, row.MailingZip, WrapInQuotes(row.BalanceDue.ToString()), row.LastBillPrintDate.ToShortDateString(),
                    row.NoticeDate ?? string.Empty, row.UserID, WrapInQuotes(row.DayPhone), row.Phone2, row.Phone3, row.Fax ?? string.Empty, row.SSN ?? string.Empty, row.DriversLicense ?? string.Empty, row.DOB?.ToShortDateString() ?? string.Empty, row.DisconnectDate?.ToShortDateString() ?? string.Empty, row.NoticeIDType ?? string.Empty);
                builder.AppendLine(line);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Necessary for excel specifically when there are commas inside the row values to properly export and import
        /// </summary>
        private string WrapInQuotes(string input)
        {
            // Null, empty or whitespace-only input yields an empty field with no quotes at all.
            if(string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            // Embedded quotes are doubled as CSV expects, so 12" pipe becomes "12"" pipe".
            return "\"" + input.Replace("\"", "\"\"") + "\"";
        }
    }
}
