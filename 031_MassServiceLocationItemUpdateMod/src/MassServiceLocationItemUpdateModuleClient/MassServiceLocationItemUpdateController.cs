/*
 * Drives a bulk import of service location items from a CSV file. Initialize must run first: it
 * creates the view model, makes the controller the view's data context and builds the browse
 * command. Browse stores the chosen path in ViewModel.FilePath. OnProcessStart reads that file
 * line by line into ServiceLocationItem models and hands the whole collection to the remote
 * SaveServiceLocationItemsAsync call. When the process finishes, OnProcessCompleted turns any
 * returned ServiceLocationItemError rows into ErrorRecords for the view to bind.
 */
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Input;

namespace MassServiceLocationItemUpdateModuleClient
{
    public class MassServiceLocationItemUpdateController : UmsProcessController<MassServiceLocationItemUpdateViewModel, IProcess>
    {
        private DelegateCommand _BrowseCommand;
        /// <summary>
        /// Null before the first run and again at the start of each run; HasError treats null and
        /// an empty list alike.
        /// </summary>
        private List<ServiceLocationItemError> _ErrorRecords;

        public ICommand BrowseCommand { get { return _BrowseCommand; } }
        public Boolean HasError { get { return (_ErrorRecords != null) && (_ErrorRecords.Count > 0); } }
        /// <summary>
        /// The setter raises change notices for both ErrorRecords and HasError because HasError is
        /// derived from this list; assigning the same reference raises nothing.
        /// </summary>
        public List<ServiceLocationItemError> ErrorRecords { get { return _ErrorRecords; } private set { if (_ErrorRecords != value) { _ErrorRecords = value; OnPropertyChanged(() => ErrorRecords); OnPropertyChanged(() => HasError); } } }

        public MassServiceLocationItemUpdateController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService) : base(view, messageService, errorService) { }

        protected override Guid OnProcessStart()
        {
            try
            {
                // Clears the previous run's errors first, so stale rows disappear even if reading
                // the file fails.
                ErrorRecords = null;
                var items = GetServiceLocationItems();

                // An empty collection, from an empty file or an aborted read, skips the remote
                // call and returns Guid.Empty.
                if (items.Count > 0) { return RemoteObjects.Invoke<IProcess, Guid>(x => x.SaveServiceLocationItemsAsync(items, AccessManager.UserIDNo)); }
                return Guid.Empty;
            }
            catch
            {
                // Any failure here (no path, missing file, bad line, failed remote call) ends in
                // this one generic message, and the detailed text built by GetModelFromLine is not
                // shown.
                MessageService.ShowError("Error processing file");
                return Guid.Empty;
            }
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // Only an error collection is handled; any other result leaves ErrorRecords as it was
            // cleared at the start.
            if (status.Result is ModelCollection<ServiceLocationItemError>)
            {
                var result = status.Result as ModelCollection<ServiceLocationItemError>;

                ErrorRecords = new List<ServiceLocationItemError>(result);

                // An empty error collection means no row was reported as failing, so the
                // completion message appears only then.
                if (!HasError)
                {
                    MessageService.ShowInformation("Import Complete");
                }
            }
        }

        public override Boolean Initialize()
        {
            ViewModel = new MassServiceLocationItemUpdateViewModel();
            // Bindings resolve against the controller, so the view reaches BrowseCommand,
            // ErrorRecords and ViewModel through it.
            View.DataContext = this;
            _BrowseCommand = new DelegateCommand(Browse, CanBrowse);
            return true;
        }

        private ModelCollection<ServiceLocationItem> GetServiceLocationItems()
        {
            return GetModelsFromFile();
        }

        private ModelCollection<ServiceLocationItem> GetModelsFromFile()
        {
            var returnValue = new ModelCollection<ServiceLocationItem>();
            // Needs ViewModel.FilePath set by Browse; a null or missing path throws, and
            // OnProcessStart catches it.
            using (var fileStream=new StreamReader(File.OpenRead(ViewModel.FilePath)))
            {
                while (!fileStream.EndOfStream)
                {
                    var line = fileStream.ReadLine();
                    // A single trailing newline does not produce an empty line here, but two do. A
                    // line of only spaces is not blank by this test and fails later in
                    // GetModelFromLine.
                    if(line != null && line != "") {

                        var serviceLocationItem = GetModelFromLine(line);
                        returnValue.Add(serviceLocationItem);
                    } else
                    {
                        System.Windows.MessageBox.Show("There is a blank line in your file. Please delete it and try again.", "Mass Service Location Update", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);

                        // Returning an empty collection makes OnProcessStart skip the remote call,
                        // so a file with a blank line imports nothing at all.
                        returnValue.Clear();
                        return returnValue;
                    }
                }
            }

            return returnValue;
        }

        private ServiceLocationItem GetModelFromLine(String line)
        {
            try
            {
                // Columns are read in a fixed order: amount override, MF item code, quantity,
                // service code, location number. Fewer than five fields throws an index error, and
                // extra fields are ignored. For example, "12.50, A1, 2, SVC, 45" gives amount
                // 12.50 and quantity 2.
                var dataPoints = line.Split(',');

                return BuildServiceLocationItem(dataPoints[0].Trim(), dataPoints[1].Trim(), dataPoints[2].Trim(), dataPoints[3].Trim(), dataPoints[4].Trim());
            }
            catch (Exception e)
            {
                var sb = new StringBuilder();
                sb.AppendLine("Error processing line:");
                sb.AppendLine(line);

                sb.AppendLine("Exception:");
                sb.AppendLine(e.Message);

                // Adds the line text to the message and keeps the original exception as the inner
                // exception.
                throw new Exception(sb.ToString(), e);
            }
        }

        private ServiceLocationItem BuildServiceLocationItem(String amountOverride, String multipleFixedItemCode, String quantity, String serviceCode, String locationNo)
        {
            var returnValue = new ServiceLocationItem();

            returnValue.ServiceLocation = new ServiceLocation();
            returnValue.MFItem = new MFItem();
            returnValue.ServiceLocation.Location = new Location();

            returnValue.CompanyID = AccessManager.CompanyID;
            // Convert.ToDecimal parses with the current culture and throws FormatException on an
            // empty or non-numeric value.
            returnValue.AmountOverride = Convert.ToDecimal(amountOverride);
            returnValue.MFItem.MFItemCode = Convert.ToString(multipleFixedItemCode);
            returnValue.Quantity = Convert.ToDecimal(quantity);
            returnValue.ServiceLocation.Service.Code =Convert.ToString(serviceCode);
            // Left-pads the location number with zeros to AccessManager.LocationNoLength. With a
            // length of 6, "45" becomes "000045"; longer values stay as they are.
            returnValue.ServiceLocation.Location.LocationNo = Convert.ToString(locationNo.PadLeft(AccessManager.LocationNoLength, '0'));

            return returnValue;
        }

        private Boolean CanBrowse()
        {
            // Browsing is disabled while a process runs, so the path cannot change during an
            // import.
            return (!IsProcessing);
        }

        private void Browse()
        {
            var dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.DefaultExt = ".csv";
            dlg.Filter = "CSV (.csv)|*.csv";

            var result = dlg.ShowDialog();

            // ShowDialog returns a nullable bool, and cancelling leaves any earlier path in place.
            if (result == true)
            {
                ViewModel.FilePath = dlg.FileName;
            }
        }
    }
}
