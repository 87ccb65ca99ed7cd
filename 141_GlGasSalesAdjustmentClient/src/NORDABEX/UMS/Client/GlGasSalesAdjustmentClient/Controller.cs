/*
 * Drives the report window. Show builds the Host form, gives its WPF view a new controller as
 * DataContext, and opens it as an MDI child of the host application. The Export command fetches
 * data once from the remote IGlGasSalesAdjustment service, filtered by the base limit options plus
 * the view model's date range. From that data it renders two comma-separated texts, one row per
 * rate code and one row per account. Both texts are built before the folder dialog opens and are
 * written only if the user confirms; saving and persisting are not supported.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.GlGasSalesAdjustmentCommon;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.Utils;
using System.Linq;

namespace NORDABEX.UMS.Client.GlGasSalesAdjustmentClient
{
    public class Controller : UmsPersistController<ViewModel>
	{
        public ICommand ExportCommand { get; private set; }
        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel { get; set; }

        public Controller(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            this.ExportCommand = new DelegateCommand(Export);
            this.ViewModel = new ViewModel();

            BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            BaseLimitOptionsViewModel.Owner = view.Presenter as Form;
        }

        public static void Show(IInterfaceManager interfaceManager)
        {
            Host myWindow = new Host();
            myWindow.Owner = Form.FromHandle(interfaceManager.Handle) as Form;
            (myWindow.ElementHost.Child as IUmsView).Presenter = myWindow;
            // The view's Presenter must already be set here, because the constructor takes
            // view.Presenter as the owner form of the limit options view model.
            Controller controller = new Controller(myWindow.ElementHost.Child as IUmsView,																//View
                                                   new UmsMessageService(myWindow),	//MessageService
                                                   new UmsErrorService(myWindow));	//ErrorService

            (myWindow.ElementHost.Child as IUmsView).DataContext = controller;
            controller.Initialize();
            interfaceManager.ShowMDI(myWindow);
        }

        public override bool Initialize()
        {
            return true;
        }

        public override bool Save()
        {
            throw new NotSupportedException();
        }

        protected void Export()
        {
            this.TryExecute(() =>
            {
                var data = FetchData();
                var file1ExportText = GetFile1ExportText(data);
                var file2ExportText = GetFile2ExportText(data);


                // Prompt user to choose a folder for exports
                using (var dlg = new FolderBrowserDialog())
                {
                    // Cancelling writes nothing and shows no message, although the remote fetch
                    // and text building have already run.
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        var file1Path = Path.Combine(dlg.SelectedPath, "file-1.csv");
                        var file2Path = Path.Combine(dlg.SelectedPath, "file-2.csv");

                        // Write the export contents to disk
                        File.WriteAllText(file1Path, file1ExportText);
                        // WriteAllText replaces any existing file of the same name in the chosen
                        // folder.
                        File.WriteAllText(file2Path, file2ExportText);

                        MessageService.ShowInformation("Files successfully written to " + dlg.SelectedPath);
                    }
                }
            });
        }

        private GlGasSalesAdjustmentData FetchData()
        {
            // Export returns a DataSet; a tblEndRead table holding one row with the date range is
            // appended, and the whole set is serialised by GetXml as the filter passed to the
            // service.
            var limitOptions = BaseLimitOptionsViewModel.Export();
            var dateRangeOptions = new DataTable("tblEndRead");
            dateRangeOptions.Columns.Add("ReadDateFrom");
            dateRangeOptions.Columns.Add("ReadDateThrough");
            dateRangeOptions.Rows.Add(ViewModel.FromDate, ViewModel.ToDate);
            limitOptions.Tables.Add(dateRangeOptions);

            var limitOptionsXml = limitOptions.GetXml();

            // Load the data to export
            var data = RemoteObjects.Invoke<IGlGasSalesAdjustment, GlGasSalesAdjustmentData>(c => c.GetData(limitOptionsXml, "ORDER BY tblEndRead.ReadDate, tblCustomer.AccountNo, tblLocation.LocationNo", 0, ViewModel.FromDate, ViewModel.ToDate));
            return data;
        }

        private static string GetFile2ExportText(GlGasSalesAdjustmentData data)
        {
            var fieldsText = new StringBuilder();

            var file2ExportHeader = string.Join(",", "Prior_Read_Date", "Read_Date", "Rate_Class", "Usage", "CustomerNo", "LocationNo", "Revenue_Class");
            // Charge column names come only from the first rate code's service usages, while each
            // row writes its own ServiceUsages in order, so headers line up only when every row
            // has the same services in the same order. With no rate codes the header ends in a
            // trailing comma.
            var ssHeader = string.Join(",", data.RateCodeUsages.FirstOrDefault()?.ServiceUsages?.Select(x => x.ServiceAbv.Replace(',', ' ') + "_Charges")?.ToArray() ?? new string[] { });

            var header = string.Join(",", file2ExportHeader, ssHeader);
            fieldsText.AppendLine(header);

            foreach (var account in data.AccountUsages)
            {
                // ToShortDateString follows the current culture, so the date format in the file
                // depends on the machine's settings.
                var file2ExportLine = string.Join(",", account.StartReadDate.ToShortDateString(), account.EndReadDate.ToShortDateString(), account.RateCode.Replace(',', ' '), account.TotalActualUsage, account.CustomerNo, account.LocationNo, account.RevenueClass);
                var ss = string.Join(",", account.ServiceUsages.Select(x => x.TotalBilledUsageCostForService));

                var line = string.Join(",", file2ExportLine, ss);
                fieldsText.AppendLine(line);
            }

            return fieldsText.ToString();
        }

        private static string GetFile1ExportText(GlGasSalesAdjustmentData data)
        {
            var fieldsText = new StringBuilder();

            var file1ExportHeader = string.Join(",", "Prior_Read_Date", "Read_Date", "Rate_Class", "Tot_Usage", "Customer_Count");
            // Commas in names become spaces so a name cannot split a column; for example revenue
            // classes A and B with service X give the header tail A_Usage,B_Usage,X_Charges.
            var rcClass = string.Join(",", data.RateCodeUsages.FirstOrDefault()?.RevenueClassUsages?.Select(x => x.RevenueClass.Replace(',', ' ') + "_Usage")?.ToArray() ?? new string[] { });
            var ssHeader = string.Join(",", data.RateCodeUsages.FirstOrDefault()?.ServiceUsages?.Select(x => x.ServiceAbv.Replace(',', ' ') + "_Charges")?.ToArray() ?? new string[] { });


            var header = string.Join(",", file1ExportHeader, rcClass, ssHeader);
            fieldsText.AppendLine(header);

            foreach (var rc in data.RateCodeUsages)
            {
                // Each row holds the dates, rate code, total usage and billed customer count, then
                // usage per revenue class, then cost per service, matching the header order.
                var file2ExportLine = string.Join(",", rc.StartReadDate.ToShortDateString(), rc.EndReadDate.ToShortDateString(), rc.RateCode.Replace(',', ' '), rc.TotalActualUsageForRate, rc.TotalBilledCustomersForRate);
                var revClass = string.Join(",", rc.RevenueClassUsages.Select(x => x.TotalActualUsageForRevenueClass));
                var ss = string.Join(",", rc.ServiceUsages.Select(x => x.TotalBilledUsageCostForService));

                var line = string.Join(",", file2ExportLine, revClass, ss);
                fieldsText.AppendLine(line);
            }
            return fieldsText.ToString();
        }

		/// <summary>
		/// Like Save, this throws; Export is the only path that writes anything.
		/// </summary>
		protected override bool PersistCore()
		{
            throw new NotSupportedException();
		}

    	protected override bool RefreshCore()
			{
				return true;
			}
		}
}
