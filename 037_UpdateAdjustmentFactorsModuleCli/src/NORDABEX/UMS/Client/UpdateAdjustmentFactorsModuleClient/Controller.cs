/*
 * Drives a window that reads a CSV of UDC filters, checks each row and sends the list to the
 * server module in preview or commit mode, then prints the per-filter results. Show checks the
 * user's permission, builds the host form and view, and calls Initialize, which creates the view
 * model and the browse command. OnProcessStart reads the file through GetModelFromLine and stops
 * with a report if any row fails conversion or pre-validation; otherwise it invokes ProcessUpdates
 * remotely. OnProcessCompleted appends each returned result, formatted by GetResultForDisplay, to
 * the Results text that OnProcessStart filled.
 */
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.UpdateAdjustmentFactorsModuleCommon;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.UpdateAdjustmentFactorsModuleClient
{
    /// <summary>
    /// The base class supplies View, ViewModel, IsProcessing, MessageService and the process start
    /// and completion hooks overridden here.
    /// </summary>
    public class Controller : UmsProcessController<ViewModel, IUpdateAdjustmentFactorsModule>
    {
        /// <summary>
        /// Bound from the view and created in Initialize, so it is null until Initialize runs.
        /// </summary>
        public NORDABEX.UMS.Client.ViewModels.DelegateCommand BrowseCommand { get; private set; }

        public Controller(NORDABEX.UMS.FWK.UI.Views.IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService) : base(view, messageService, errorService)
        {
        }

        /// <summary>
        /// Only users with at least Full permission for the activity get the window; anyone else
        /// gets an exception, which the add-in's menu handler shows as an error box.
        /// </summary>
        internal static void Show(IInterfaceManager interfaceManager)
        {
            var permission = AccessManager.GetPermission(UMSActivity.UpdateAdjustmentFactorsByUDC);
            if (permission >= (int)AccessPermission.Full)
            {
                var host = new UpdateAdjustmentFactorsHost();
                // The host constructor has already set its element host's child to a new View, so
                // this cast yields the view the controller binds to.
                var v = host.ElementHost.Child as NORDABEX.UMS.FWK.UI.Views.IUmsView;
                var c = new Controller(v, new UmsMessageService(host), new UmsErrorService(host));
                v.DataContext = c;
                v.Presenter = host;
                // Initialize must run before ShowMDI so ViewModel and BrowseCommand exist when the
                // bound view is first displayed.
                c.Initialize();
                interfaceManager.ShowMDI(host);
            }
            else
            {
                throw new Exception("This module is not available at your access level.  " +
                                    "Requires full permission for \"Setup Location Service Meter Information\" " +
                                    "in the \"Customer and Location\" group.  Contact an administrator.");
            }
        }

        public override bool Initialize()
        {
            BrowseCommand = new NORDABEX.UMS.Client.ViewModels.DelegateCommand(DoBrowseCommand, CanDoBrowseCommand);

            // A new ViewModel starts in preview mode with no file, so CanProcess stays false until
            // a file is chosen.
            ViewModel = new ViewModel();
            View.DataContext = this;
            return true;
        }

        /// <summary>
        /// Browsing is disabled while IsProcessing is true.
        /// </summary>
        private bool CanDoBrowseCommand()
        {
            return !IsProcessing;
        }

        private void DoBrowseCommand()
        {
            var openFileDlg = new OpenFileDialog
            {
                Filter = string.Format("CSV(Comma delimited)(*.csv)|*.csv"),
                Title = "Choose a file",
                AddExtension = true
            };

            // Cancelling the dialog leaves the previous Filename unchanged.
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                ViewModel.Filename = openFileDlg.FileName;
            }
        }

        protected override bool CanProcess()
        {
            // Adds the file requirement to the base checks; a null or empty Filename blocks
            // processing.
            return base.CanProcess() && !string.IsNullOrEmpty(ViewModel.Filename);
        }

        /// <summary>
        /// Pre-validation messages; one row can collect several of them, joined by new lines.
        /// </summary>
        private const string _udcTypeRequired = "At least one of UDCTypeID or UDCType must be provided.";
        private const string _udcRequired = "At least one of UDCID or UDCName must be provided.";
        private const string _udcValueRequired = "At least one of UDCValID or UDCValue must be provided.";

        /// <summary>
        /// Returns the Guid from the server call when work was submitted, and Guid.Empty on every
        /// other path: declined confirmation, missing or empty file, conversion or pre-validation
        /// failures, or a caught exception.
        /// </summary>
        protected override Guid OnProcessStart()
        {
            // Only a commit run asks for confirmation, and answering No returns before Results is
            // touched; preview runs go straight to reading the file.
            if (!ViewModel.IsPreview)
            {
                var result = MessageBox.Show("You are about to commit changes to adjustment factors.  " +
                                                       "Are you sure you want to continue?",
                                                       "Update Adjustment Factors",
                                                       MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    return Guid.Empty;
                }
            }

            var sb = new StringBuilder();
            try
            {
                if (ViewModel.IsPreview)
                {
                    sb.AppendLine("Testing adjustment factor updates...");
                }
                else
                {
                    sb.AppendLine("Processing adjustment factor updates...");
                }
                // Results is rewritten from sb at several points so progress text appears as it is
                // built; the finally block writes the last state on every path.
                ViewModel.Results = sb.ToString();

                //Check file exists
                if (!File.Exists(ViewModel.Filename))
                {
                    throw new Exception("CSV file not found.");
                }

                //Load and pre-validate file
                List<UdcFilter> udcFilters = new List<UdcFilter>();

                sb.AppendLine("Loading and reading CSV.");

                using (StreamReader stream = new StreamReader(ViewModel.Filename))
                {
                    //Skip header line
                    if (!stream.EndOfStream)
                    {
                        // The first line is always discarded as the header, even if it holds data.
                        stream.ReadLine();
                    }

                    // Each remaining line becomes one UdcFilter. A line that cannot be split into
                    // seven fields, such as a blank line inside the file, makes GetModelFromLine
                    // throw, which ends the whole read in the catch below.
                    while (!stream.EndOfStream)
                    {
                        string line = stream.ReadLine();
                        var f = GetModelFromLine(line);
                        udcFilters.Add(f);
                    }
                }

                // A file with only a header, or with no lines at all, ends here.
                if (udcFilters == null || !udcFilters.Any())
                {
                    throw new ArgumentException("No records found in CSV.");
                }

                ViewModel.Results = sb.ToString();

                // Conversion errors are listed without row numbers and skip pre-validation. Each
                // Result then holds the names of the columns that failed to parse, for example
                // UdcTypeId,UdcValId.
                if (udcFilters.Any(f => f.HasError))
                {
                    sb.AppendLine("Some rows could not be converted for import:");
                    udcFilters.Where(f => f.HasError).ForEach(e => sb.AppendLine(e.Result));

                    ViewModel.Results = sb.ToString();
                }
                else
                {
                    sb.AppendLine("Pre-validating CSV.");

                    // The three checks are independent, so one row can report up to three
                    // messages. An id of 0 counts as absent, and the matching name column must
                    // then be non-empty.
                    foreach (var udcFilter in udcFilters)
                    {
                        //At least one of the fields must have a valid value
                        if (udcFilter.UdcTypeId == 0 && string.IsNullOrEmpty(udcFilter.UdcType))
                        {
                            udcFilter.HasError = true;
                            udcFilter.Result = _udcTypeRequired;
                        }
                        if (udcFilter.UdcId == 0 && string.IsNullOrEmpty(udcFilter.UdcName))
                        {
                            udcFilter.HasError = true;
                            udcFilter.Result = string.IsNullOrEmpty(udcFilter.Result) ? _udcRequired : udcFilter.Result = udcFilter.Result + Environment.NewLine + _udcRequired;
                        }
                        if (udcFilter.UdcValId == 0 && string.IsNullOrEmpty(udcFilter.UdcValue))
                        {
                            udcFilter.HasError = true;
                            udcFilter.Result = string.IsNullOrEmpty(udcFilter.Result) ? _udcValueRequired : udcFilter.Result = udcFilter.Result + Environment.NewLine + _udcValueRequired;
                        }
                    }

                    if (udcFilters.Any(f => f.HasError))
                    {
                        sb.AppendLine("Some rows failed pre-validation:");

                        // Rows are numbered from 1 over data lines, so Row 1 is the first line
                        // after the header, the second line of the file.
                        int row = 1;
                        foreach (var udcFilter in udcFilters)
                        {
                            if (udcFilter.HasError)
                            {
                                sb.AppendLine("Row " + row.ToString() + ":");
                                sb.AppendLine(udcFilter.Result);
                            }
                            row++;
                        }
                        sb.AppendLine();
                        sb.AppendLine("Stopping process.");

                        ViewModel.Results = sb.ToString();
                    }
                    else
                    {
                        // Reached only when every row passed both conversion and pre-validation;
                        // the whole list then goes to the server in one call, together with the
                        // company, preview flag and user id.
                        sb.AppendLine();
                        sb.AppendLine("Starting process.");
                        ViewModel.Results = sb.ToString();

                        //Call the server module to process the incoming list of UDC filters to update adjustment factors
                        return RemoteObjects.Invoke<IUpdateAdjustmentFactorsModule, Guid>(i => i.ProcessUpdates(udcFilters.ToModelCollection(),
                                                                          AccessManager.CompanyID,
                                                                          ViewModel.IsPreview,
                                                                          AccessManager.UserIDNo));
                        //Result is sent to OnProcessCompleted - look for Error.Message and ProcessStatus.Result
                    }
                }
            }
            catch (Exception ex)
            {
                // Added before the finally block copies sb to Results, so the stop notice follows
                // whatever progress text was already built; the exception is published, shown in
                // an error box, and the method falls through to return Guid.Empty.
                sb.AppendLine("Stopping process.");

                Publisher.Publish(ex);
                MessageService.ShowError(ex.Message);
            }
            finally
            {
                ViewModel.Results = sb.ToString();
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Appends to the Results text left by OnProcessStart instead of replacing it. Only a
        /// non-empty ModelCollection&lt;AdjustmentFactorResult&gt; is accepted; a null status, any
        /// other result type or an empty collection becomes an exception that is published and
        /// shown, and the completion line is then not added.
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            var sb = new StringBuilder();

            try
            {
                //Check for errors and results

                if (status?.Result != null && status.Result is ModelCollection<AdjustmentFactorResult>)
                {
                    var results = (status.Result as ModelCollection<AdjustmentFactorResult>).ToList();

                    if (results.Any())
                    {
                        // A blank line separates the server results from the earlier progress
                        // text.
                        ViewModel.Results += Environment.NewLine;

                        // The failure header appears once, ahead of the individual entries, when
                        // any result has HasError set.
                        if (results.Any(a => a.HasError))
                        {
                            sb.AppendLine("Some updates failed.").AppendLine();

                            ViewModel.Results += sb.ToString();
                        }

                        foreach (var result in results)
                        {
                            ViewModel.Results += GetResultForDisplay(result);
                        }
                    }
                    else
                    {
                        throw new Exception("No results received.");
                    }
                }
                else
                {
                    throw new Exception("Unexpected result received.  Please contact NORDABEX technical support.",
                                        new Exception("Failed: status?.Result != null && status.Result is ModelCollection<AdjustmentFactorResult>"));
                }

                // sb is reused for the closing line; clearing it drops the failure header that was
                // already copied into Results.
                sb.Clear().AppendLine();
                
                if (ViewModel.IsPreview)
                {
                    sb.AppendLine("Test complete.  No changes have been saved.");
                }
                else
                {
                    sb.AppendLine("Process complete.");
                }

                ViewModel.Results += sb.ToString();
            }
            catch (Exception ex)
            {
                sb.AppendLine("Stopping process.");

                Publisher.Publish(ex);
                MessageService.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Converts a line from the csv to a model.
        /// </summary>
        /// <param name="line">Line from csv where each field is separated by a comma.</param>
        private UdcFilter GetModelFromLine(string line)
        {
            // Columns are taken by position in the order UdcType, UdcTypeId, UdcName, UdcId,
            // UdcValue, UdcValId, NewAdjustmentFactor. Fields past the seventh are ignored, and
            // fewer than seven make the indexing throw.
            try
            {
                // Splitting on every comma means no value can itself contain a comma; each field
                // is trimmed before use.
                var splitLine = line.Split(',');
                var udcFilter = new UdcFilter();

                //Parse each field in the CSV
                string udcType = splitLine[0].Trim();
                string udcTypeId = splitLine[1].Trim();
                string udcName = splitLine[2].Trim();
                string udcId = splitLine[3].Trim();
                string udcValue = splitLine[4].Trim();
                string udcValId = splitLine[5].Trim();
                string newAdjFactor = splitLine[6].Trim();

                // Name columns are copied as trimmed text without checks; only the id and factor
                // columns are parsed.
                udcFilter.UdcType = udcType;
                udcFilter.UdcName = udcName;
                udcFilter.UdcValue = udcValue;

                //Check ids
                if (!string.IsNullOrEmpty(udcTypeId))
                {
                    // An empty id column is not an error and leaves the id unassigned; a
                    // non-integer value flags the row and records the column name. Example:
                    // A,x,B,12,C,,1.5 gives UdcType A, UdcName B, UdcId 12, UdcValue C,
                    // NewAdjustmentFactor 1.5, HasError true and Result UdcTypeId.
                    if (int.TryParse(udcTypeId, out int utid))
                    {
                        udcFilter.UdcTypeId = utid;
                    }
                    else
                    {
                        udcFilter.HasError = true;
                        udcFilter.Result = "UdcTypeId";
                    }
                }

                if (!string.IsNullOrEmpty(udcId))
                {
                    if (int.TryParse(udcId, out int uid))
                    {
                        udcFilter.UdcId = uid;
                    }
                    else
                    {
                        udcFilter.HasError = true;
                        // Each later failing column is appended after a comma, so a row with a bad
                        // UdcId and a bad UdcValId ends with Result UdcId,UdcValId.
                        udcFilter.Result = string.IsNullOrEmpty(udcFilter.Result) ? "UdcId" : udcFilter.Result = udcFilter.Result + ",UdcId";
                    }
                }

                if (!string.IsNullOrEmpty(udcValId))
                {
                    if (int.TryParse(udcValId, out int uvid))
                    {
                        udcFilter.UdcValId = uvid;
                    }
                    else
                    {
                        udcFilter.HasError = true;
                        udcFilter.Result = string.IsNullOrEmpty(udcFilter.Result) ? "UdcValId" : udcFilter.Result = udcFilter.Result + ",UdcValId";
                    }
                }

                //New adjustment factor as decimal
                if (!string.IsNullOrEmpty(newAdjFactor))
                {
                    // This parse uses the invariant culture, so "1.5" is read the same way
                    // regardless of the user's regional settings.
                    if (decimal.TryParse(newAdjFactor, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal naf))
                    {
                        // NumberStyles.Number accepts a sign and a decimal point; a thousands
                        // comma cannot arrive here because of the split. An empty column leaves
                        // the factor unset without an error.
                        udcFilter.NewAdjustmentFactor = naf;
                    }
                    else
                    {
                        udcFilter.HasError = true;
                        udcFilter.Result = string.IsNullOrEmpty(udcFilter.Result) ? "NewAdjustmentFactor" : udcFilter.Result = udcFilter.Result + ",NewAdjustmentFactor";
                    }
                }

                return udcFilter;
            }
            catch (Exception ex)
            {
                // Any exception, typically a line with fewer than seven fields, is published and
                // rethrown with the offending line in its message; OnProcessStart's catch then
                // shows that message to the user.
                Publisher.Publish(ex);

                var sb = new StringBuilder();

                sb.AppendLine("Error processing line:");
                sb.AppendLine(line);
                sb.AppendLine("- Exception: " + ex.Message);

                throw new Exception(sb.ToString(), ex);
            }
        }

        /// <summary>
        /// Builds one block per result: a Succeeded or Failed header, then type, UDC and value
        /// lines, each with its name and, when nonzero, its id. Example: UdcType A, UdcTypeId 5,
        /// UdcName B, UdcId 0, UdcValue C, UdcValId 7, three register results and no error give
        /// Succeeded:, - Type: A (ID 5), - UDC: B, - Value: C (ID 7), - Count: 3, then a blank
        /// line.
        /// </summary>
        private string GetResultForDisplay(AdjustmentFactorResult result)
        {
            var sb = new StringBuilder();
            var type = "- Type: " + result.UdcFilter.UdcType;

            if (result.UdcFilter.UdcTypeId != 0)
            {
                type += string.Format(" (ID {0})", result.UdcFilter.UdcTypeId);
            }

            var udc = "- UDC: " + result.UdcFilter.UdcName;

            if (result.UdcFilter.UdcId != 0)
            {
                udc += string.Format(" (ID {0})", result.UdcFilter.UdcId);
            }

            var udcValue = "- Value: " + result.UdcFilter.UdcValue;

            if (result.UdcFilter.UdcValId != 0)
            {
                udcValue += string.Format(" (ID {0})", result.UdcFilter.UdcValId);
            }

            var count = string.Format("- Count: {0}", result.RegisterResults?.Count is null ? 0 : result.RegisterResults?.Count);

            sb.AppendLine(result.HasError ? "Failed:" : "Succeeded:");
            sb.AppendLine(type);
            sb.AppendLine(udc);
            sb.AppendLine(udcValue);
            
            // The count line is left out when RegisterResults is null or empty.
            if(result.RegisterResults?.Count > 0)
                sb.AppendLine(count);

            // The server's message is shown only for failed results.
            if (result.HasError)
            {
                sb.AppendLine("- Message: " + result.Message);
            }

            // A trailing blank line separates consecutive result blocks.
            sb.AppendLine();

            return sb.ToString();
        }
    }
}
