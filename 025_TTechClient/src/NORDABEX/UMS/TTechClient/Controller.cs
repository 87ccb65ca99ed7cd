/*
 * Opens a window that collects a service URL, credentials and a date range, asks the remote ITTech
 * service for CSV bytes, parses them into TTechRecord rows, sorts them by settlement date and
 * shows them in a report. Show builds the Host, binds this controller to the embedded view, runs
 * Initialize to create the ViewModel and then displays the form as an MDI child. The Generate
 * command is enabled by CanDoGenerateCommand from ViewModel.IsValid, and DoGenerateCommand turns
 * validation on before it checks the input. Failures are reported in message boxes whose caption
 * is the "mnuTTech" label.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;

using NORDABEX.UMS.TTechCommon;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using static NORDABEX.UMS.Client.Utils.Enumerations;

using Microsoft.VisualBasic.FileIO;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Reports;

namespace NORDABEX.UMS.TTechClient
{
    public class Controller : UmsPersistController<ViewModel>
    {
        #region Data Members

        private DelegateCommand _GenerateCommand;

        /// <summary>
        /// Static, so it is shared by all instances and reassigned each time a controller is
        /// constructed; it is used only for message box captions.
        /// </summary>
        private static ResourceManager labelResource;

        #endregion

        #region Properties

        public ICommand GenerateCommand
        {
            get { return _GenerateCommand; }
        }

        #endregion

        public Controller(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            // CanDoGenerateCommand decides whether the command is enabled, so it stays disabled
            // until a view model exists and is valid.
            _GenerateCommand = new DelegateCommand(DoGenerateCommand, CanDoGenerateCommand);

            // Assembly.Load throws if the resource assembly cannot be found, and the exception
            // then leaves the constructor and reaches the caller of Show.
            labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }

        #region Methods

        /// <summary>
        /// The steps run in order: build the form and controller, hook closing, bind the view,
        /// create the view model, then show the form.
        /// </summary>
        public static void Show(IInterfaceManager interfaceManager)
        {
            Host host = new Host();
            var controller = new Controller(host.ElementHost.Child as IUmsView, new UmsMessageService(host), new UmsErrorService(host));

            // Closing is cancelled whenever the base class's UnloadCommand reports that it cannot
            // execute.
            host.FormClosing += (sender, e) =>
            {
                if (!controller.UnloadCommand.CanExecute(null))
                {
                    e.Cancel = true;
                }
            };

            (host.ElementHost.Child as IUmsView).DataContext = controller;
            (host.ElementHost.Child as IUmsView).Presenter = host;

            // Initialize creates the ViewModel, whose constructor calls the remote service, so a
            // remote failure is thrown from here before the form is shown.
            controller.Initialize();
            interfaceManager.ShowMDI(host);
        }

        public override bool Initialize()
        {
            // Each call replaces the view model and so reloads the stored settings from the remote
            // service.
            ViewModel = new ViewModel();

            return true;
        }

        /// <summary>
        /// Saving does nothing and always reports success.
        /// </summary>
        public override bool Save()
        {
            return true;
        }

        private void DoGenerateCommand()
        {
            // Switches validation on and re-raises every property change, so IsValid reflects the
            // current input before the check below.
            ValidationEnabled = true;
            ViewModel.NotifyAllPropertiesChanged();

            if (!ViewModel.IsValid)
                return;

            try
            {
                // Sends the current form values to the service; a null result is reported as a
                // general error and no report is shown.
                byte[] tTechData = RemoteObjects.Invoke<ITTech, byte[]>(x =>
                    x.GenerateTTechData(ViewModel.Url, ViewModel.Username, ViewModel.Password, ViewModel.FromDate, ViewModel.ToDate));

                if (tTechData == null)
                {

                    System.Windows.Forms.MessageBox.Show(CustomMessage.Get(ErrorType.GeneralError),
                                                            labelResource.GetString("mnuTTech"),
                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                            System.Windows.Forms.MessageBoxIcon.Error);

                }
                else
                {

                    List<TTechRecord> rows = new List<TTechRecord>();

                    // The bytes are written to a temp file because TextFieldParser here is built
                    // from a path. The file is renamed to .csv and deleted once parsed.
                    string tempFile = System.IO.Path.GetTempFileName();
                    string file = System.IO.Path.ChangeExtension(tempFile, ".csv");
                    // GetTempFileName creates an empty .tmp file, and the .csv path is a different
                    // name, so that placeholder is removed before the bytes are written.
                    System.IO.File.Delete(tempFile);
                    System.IO.File.WriteAllBytes(file, tTechData);

                    using (TextFieldParser parser = new TextFieldParser(file))
                    {
                        parser.TextFieldType = FieldType.Delimited;
                        // Fields are split on commas, and TextFieldParser also accepts fields
                        // enclosed in quotes by default, so quoted text may contain commas.
                        parser.SetDelimiters(",");

                        //skip header row...

                        parser.ReadFields();

                        // Each data row must have at least 26 fields. A shorter row or a value
                        // that fails to parse throws, which aborts the whole report and is shown
                        // by the catch below.
                        while (!parser.EndOfData)
                        {
                            var fields = parser.ReadFields();

                            // Empty numeric fields become 0, and dates are parsed with the current
                            // culture and cut to the date. Field 2 must be exactly one character,
                            // and ReturnDateDetail is kept as text. NumberStyles.Any lets amounts
                            // carry currency symbols, thousands separators and parentheses, so
                            // "(12.00)" parses as -12.
                            var currentRow = new TTechRecord
                            {
                                SettlementBatchID = int.Parse(fields[0]),
                                SettlementDate = DateTime.Parse(fields[1]).Date,
                                TranType = char.Parse(fields[2]),
                                SECCode = fields[3],
                                InHouseID = String.IsNullOrEmpty(fields[4]) ? 0 : int.Parse(fields[4]),
                                Description = fields[5],
                                Debit = String.IsNullOrEmpty(fields[6]) ? 0 : double.Parse(fields[6], System.Globalization.NumberStyles.Any),
                                Credit = String.IsNullOrEmpty(fields[7]) ? 0 : double.Parse(fields[7], System.Globalization.NumberStyles.Any),
                                TranIDDetail = String.IsNullOrEmpty(fields[8]) ? 0 : int.Parse(fields[8]),
                                BatchIDDetail = String.IsNullOrEmpty(fields[9]) ? 0 : int.Parse(fields[9]),
                                IHIDDetail = String.IsNullOrEmpty(fields[10]) ? 0 : int.Parse(fields[10]),
                                SECCodeDetail = fields[11],
                                SubDateDetail = DateTime.Parse(fields[12]).Date,
                                ConsumerNameDetail = fields[13],
                                RefDetail = String.IsNullOrEmpty(fields[14]) ? 0 : int.Parse(fields[14]),
                                CheckNoDetail = String.IsNullOrEmpty(fields[15]) ? 0 : int.Parse(fields[15]),
                                CheckDateDeatil = DateTime.Parse(fields[16]).Date,
                                BankABADetail = String.IsNullOrEmpty(fields[17]) ? 0 : int.Parse(fields[17]),
                                BankAccountDetail = String.IsNullOrEmpty(fields[18]) ? 0 : long.Parse(fields[18]),
                                StatusDetail = fields[19],
                                PaidDetail = fields[20],
                                RCDetail = fields[21],
                                ReturnDescriptionDetail = fields[22],
                                ReturnDateDetail = fields[23],
                                DebitDetail = String.IsNullOrEmpty(fields[24]) ? 0 : double.Parse(fields[24], System.Globalization.NumberStyles.Any),
                                CreditDetail = String.IsNullOrEmpty(fields[25]) ? 0 : double.Parse(fields[25], System.Globalization.NumberStyles.Any)
                            };

                            rows.Add(currentRow);
                        }
                    }
                    // The file is deleted only after the parser has been disposed and has released
                    // it.
                    System.IO.File.Delete(file);

                    // List.Sort is not stable, so rows that share a settlement date may not stay
                    // in file order.
                    rows.Sort(delegate (TTechRecord x, TTechRecord y)
                    {
                        return (DateTime.Compare(x.SettlementDate, y.SettlementDate));
                    });

                    // The sorted rows are passed to the report under the name "TTechRecord",
                    // together with the creation time and the requested date range as parameters.
                    ReportDataSource tTechDataSource = new ReportDataSource("TTechRecord", rows);

                    ReportParameter creationDate = new ReportParameter("prmCreationDateTime", DateTime.Now);
                    ReportParameter fromDate = new ReportParameter("prmFromDate", ViewModel.FromDate);
                    ReportParameter toDate = new ReportParameter("prmToDate", ViewModel.ToDate);

                    List<ReportParameter> parameters = new List<ReportParameter>
                    {
                        creationDate,
                        fromDate,
                        toDate
                    };

                    ReportingUtils.ShowReportNoQuery(ReportTypeEnum.TTechReport, ReportView.Undefined, tTechDataSource, parameters, Owner);

                }
            }
            catch (Exception ex)
            {
                // Catches any failure in the remote call, file access, parsing or report display
                // and shows its message.
                System.Windows.Forms.MessageBox.Show(ex.Message,
                                        labelResource.GetString("mnuTTech"),
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns false while ViewModel is still null, that is, before Initialize has run.
        /// </summary>
        private bool CanDoGenerateCommand()
        {
            return (ViewModel?.IsValid ?? false);
        }

        #region Overrides

        /// <summary>
        /// This screen does not support persisting or refreshing through the base class; calling
        /// either one throws.
        /// </summary>
        protected override bool PersistCore()
        {
            throw new System.NotSupportedException();
        }

        protected override bool RefreshCore()
        {
            throw new System.NotSupportedException();
        }

        #endregion

        #endregion
    }
}
