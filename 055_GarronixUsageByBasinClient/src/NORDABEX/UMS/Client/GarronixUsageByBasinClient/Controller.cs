/*
 * Runs the usage-by-basin report inside the UMS client. Show builds the host form and controller,
 * binds the view, loads the filter data, then opens the form as an MDI child. Export gathers the
 * limit options, the ticked user defined codes and the date range, and calls the remote GetData
 * service. It then writes the first returned table to a CSV file in a folder the user picks.
 * Messages are looked up by key through Globalization and shown through the message service the
 * host supplies.
 */
namespace NORDABEX.UMS.Client.GarronixUsageByBasinClient
{
   using System;
   using System.Data;
   using System.IO;
   using System.Linq;
   using System.Threading.Tasks;
   using Task = System.Threading.Tasks.Task;
   using System.Windows.Input;

   using NORDABEX.UMS.Addin.Client;
   using NORDABEX.UMS.Client.Controllers;
   using NORDABEX.UMS.Client.Services;
   using NORDABEX.UMS.Client.Utils;
   using NORDABEX.UMS.Client.ViewModels;
   using NORDABEX.UMS.Client.ViewModels.Collections;
   using NORDABEX.UMS.Client.ViewModels.Common;
   using NORDABEX.UMS.GarronixUsageByBasinCommon;
   using NORDABEX.UMS.SDK.Common.Utils.Extensions;
   using NORDABEX.UMS.Shared.Models;
   using NORDABEX.UMS.Shared.Models.Common;
   
   using Utils = NORDABEX.UMS.Client.Utils;
   using UmsViews = NORDABEX.UMS.FWK.UI.Views;
   using System.Windows.Forms;
   using NORDABEX.UMS.FWK.UI;

   public class Controller : UmsControllerBase<ViewModel>
   {
      #region Constants

      /// <summary>
      /// Keys passed to Globalization.GetMessage, not the message text shown to the user.
      /// </summary>
      private const string EXPORT_SUCCESS_MESSAGE = "MSG_DATA_EXPORTED_SUCCESSFULLY";
      private const string MULTIPLE_RESULT_SETS_MESSAGE = "MSG_MULTIPLE_RESULT_SET_DETECTED";
      private const string NO_RESULTS_MESSAGE = "MSG_NO_RESULTS";

      #endregion

      #region Private Variables

      private DeepObservableCollection<UserDefinedCodeVM> _userDefinedCodes;

      #endregion Private Variables

      #region Properties
      public BaseLimitOptionsViewModel BaseLimitOptionsViewModel { get; set; }
      public DeepObservableCollection<UserDefinedCodeVM> UserDefinedCodes
      {
         get => _userDefinedCodes;
         // Change notification fires only when a different collection reference is assigned, so
         // setting the same instance again does not rebind the view.
         set
         {
            if (_userDefinedCodes != value)
            {
               _userDefinedCodes = value;
               OnPropertyChanged("UserDefinedCodes");
            }
         }
      }
      public ICommand ExportCommand { get; private set; }
      #endregion Properties

      #region Constructors
      public Controller(UmsViews.IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService) : base(view, messageService, errorService)
      {

         // The export button binds to this command; Export does all the work.
         ExportCommand = new DelegateCommand(Export);
      }
      #endregion Constructors

      #region Public Methods
      /// <summary>
      /// The view must get its DataContext and Presenter before Initialize runs, and the form is
      /// shown only after the filter data has loaded.
      /// </summary>
      public static void Show(IInterfaceManager interfaceManager) 
      {
         var host = new UsageByBasinHost();
         var cont = new Controller(
             host.ElementHost.Child as UmsViews.IUmsView,
             new UmsMessageService(host),
             new UmsErrorService(host));
         (host.ElementHost.Child as UmsViews.IUmsView).DataContext = cont;
         (host.ElementHost.Child as UmsViews.IUmsView).Presenter = host;

         cont.Initialize();
         interfaceManager.ShowMDI(host);
      }

      /// <summary>
      /// ViewModel is replaced here, so the date defaults from its constructor apply each time
      /// Initialize runs.
      /// </summary>
      public override bool Initialize()
      {
         ViewModel = new ViewModel();
         BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
         // The view is bound before Initialize runs, so it is told of the new limit options.
         OnPropertyChanged(() => BaseLimitOptionsViewModel);
         LoadUserDefinedCodes();
         return true;
      }

      /// <summary>
      /// The report only exports data, so saving is not supported and always throws.
      /// </summary>
      public override bool Save()
      {
         throw new NotSupportedException();
      }
      #endregion Public Methods

      #region Protected Methods
      protected void Export()
      {
         TryExecute(async () =>
         {
            try
            {
               // Limit options are sent to the service as an XML string.
               string limitOptionsXml = BaseLimitOptionsViewModel.Export().GetXml();
               // Only ticked codes are sent; UserDefinedCodes stays null when the company has
               // none, and an empty selection is sent then.
               var selectedUserDefinedCodes = (UserDefinedCodes ?? Enumerable.Empty<UserDefinedCodeVM>()).Where(code => code.IsSelected).Select(vm => vm.ToModel()).ToModelCollection();

               // The flag is 1 only when HasBillGroupLookupResult is exactly true and 0 otherwise.
               // The second argument is always an empty string.
               DataSet ds = RemoteObjects.Invoke((IGarronixUsageByBasin i) =>
                  i.GetData(
                     limitOptionsXml,
                     string.Empty,
                     BaseLimitOptionsViewModel.HasBillGroupLookupResult == true ? 1 : 0,
                     ViewModel.FromDate,
                     ViewModel.ToDate,
                     selectedUserDefinedCodes));

               //There are no results in the dataset. Show info and return.
               if(!ds.Tables.OfType<DataTable>().Any(dt => dt.Rows.Count > 0))
               {
                  // A missing message text falls back to an empty string rather than a null. No
                  // file dialog is shown.
                  MessageService.ShowInformation(Globalization.GetMessage(NO_RESULTS_MESSAGE) ?? "");
                  return;
               }

               //There are multiple datasets returned from the call. This shouldn't happen but let the user know if it does.
               if(ds.Tables.Count > 1)
               {
                  // Only a notice is shown and the export continues, but ExportData writes only
                  // Tables[0].
                  MessageService.ShowInformation(Globalization.GetMessage(MULTIPLE_RESULT_SETS_MESSAGE) ?? "");
               }
               
               //Export the dataset to CSV.
               await ExportData(ds);
            }
            catch (AggregateException ae)
            {
               // The flattened exception's message is shown, while the original AggregateException
               // is the one published.
               var exBase = ae.Flatten();
               MessageService.ShowError(exBase.Message);
               ExceptionManager.Publisher.Publish(ae);
            }
            catch (Exception e)
            {
               MessageService.ShowError(e.Message);
               ExceptionManager.Publisher.Publish(e);
            }
         });
      }

      #endregion Protected Methods

      #region Private Methods
      /// <summary>
      /// Show a dialog to the user to allow them to select the output path to save the file to.
      /// </summary>
      /// <param name="data">The data to export</param>
      private async Task ExportData(DataSet data)
      {
         // If the dialog is cancelled, nothing is written and no message appears.
         using (var folder = new FolderBrowserDialog())
         {
            if (folder.ShowDialog() == DialogResult.OK)
            {
               // The name gets ".csv" appended, so a Filename of "basin" becomes "basin.csv" in
               // the chosen folder.
               var fileName = ViewModel.Filename + ".csv";
               var path = Path.Combine(folder.SelectedPath, fileName);
               await ProcessDataTable(data.Tables[0], path);
            }
         }
      }

      //Get all user defined codes of the company
      private void LoadUserDefinedCodes()
      {
         // Codes are fetched for the current company. A null or empty result leaves
         // UserDefinedCodes unchanged, so it stays null on the first load.
         var codes = RemoteObjects.Invoke((IGarronixUsageByBasin i) => i.GetUserDefinedCodes(AccessManager.CompanyID));
         if(codes?.Count > 0)
         {
            UserDefinedCodes = UserDefinedCodeVM.CollectionFromModels(codes);
         }
      }

      /// <summary>
      ///  Process the datasets data into the correct CSV format and then write it to file
      /// </summary>
      private async Task ProcessDataTable(DataTable dt, string fullFilePath)
      {
         // Write and format errors are reported to the user here, so they do not reach Export's
         // handlers.
         try
         {
            using (var sw = new StringWriter())
            {
               var columns = new System.Collections.Generic.List<DataColumn>();
               // Every column is added to the list whether or not headers are exported, because
               // the row loop below uses it for ordering.
               dt.Columns.OfType<DataColumn>().ForEach(
                  async dc =>
                  {
                     columns.Add(dc);
                     if (ViewModel.ExportHeaders)
                     {
                        // Each header is quoted, with embedded quotes doubled. A comma follows
                        // every column except the last, which ends with CRLF.
                        await sw.WriteAsync($"\"{dc?.ColumnName?.Replace("\"", "\"\"")}\"{(dt.Columns.IndexOf(dc) < dt.Columns.Count - 1 ? "," : "\r\n")}");
                     }
                  });
               dt.Rows.OfType<DataRow>().ForEach(
                  row =>
                  {
                     columns.ForEach(
                        async item =>
                        {
                           // Every value is quoted, so a"b is written as "a""b". A null converts
                           // to an empty quoted field. The last column's position, found through
                           // IndexOf, ends the line with CRLF.
                           await sw.WriteAsync($"\"{ (row[item]?.ToString()?.Replace("\"", "\"\"") ?? string.Empty) }\"{(columns.IndexOf(item) < columns.Count - 1 ? "," : "\r\n")}");
                        });
                  });
               await Task.Run(() =>
               {
                  // The text is encoded as ASCII off the UI thread. WriteAllBytes replaces any
                  // existing file at that path.
                  File.WriteAllBytes(fullFilePath, System.Text.Encoding.ASCII.GetBytes(sw.ToString()));
               });
               MessageService.ShowInformation(Globalization.GetMessage(EXPORT_SUCCESS_MESSAGE));
            }
         }
         catch (AggregateException ex)
         {
            // The innermost exception's message is shown instead of the aggregate wrapper's.
            MessageService.ShowError(ex.GetBaseException().Message);
         }
         catch (Exception ex)
         {
            MessageService.ShowError(ex.Message);
         }
      }
      #endregion Private Methods
   }
}
