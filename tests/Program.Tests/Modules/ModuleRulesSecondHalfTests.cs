/*
 * Checks one rule from each of many client modules by calling that rule directly on a view model,
 * controller, form or provider, with small hand-built inputs and hand-worked expected outputs.
 * Private members are reached through the ModuleRule helper, and forms whose constructors would
 * need controls are made with FormatterServices.GetUninitializedObject. A few tests change
 * process-wide state: CompanyOptions.Instance lengths and the NLog LogManager.Configuration. They
 * save it first and put it back in a finally block, and they delete their temporary files there,
 * so the other tests see the state unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MassAdjustmentImportModuleClient;
using NORDABEX.UMS.Client.UsageImport.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.UsageImport.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.GlGasSalesAdjustmentCommon;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.TapFee;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Custom.BraneZa;
using NORDABEX.UMS.Client.VOIPModule.OAISYS.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Common.VOIPModule.OAISYS.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using NORDABEX.UMS.Shared.CityworksModule;
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.ViewModels;
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared;
using NORDABEX.UMS.Client.MumuModule.ViewModels;
using NORDABEX.UMS.Common.MUMUCommon.Models;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.SolvaVia.Shared;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;
using static NORDABEX.UMS.Common.UsageImport.Enumerations;
using SolvaViaController = Nordabex.Ums.SolvaVia.Client.Controller;
using GlGasController = NORDABEX.UMS.Client.GlGasSalesAdjustmentClient.Controller;
using NORDABEX.UMS.ElementsXS.Client;
using NORDABEX.UMS.ElementsXS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using MassAddType = NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.MassAddDocumentsNotesContactsType;
using System.Windows.Forms;
using Nordabex.Ums.CreditReview.Wudb.Client;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using EnhancedAgedReceivablesForm = NORDABEX.UMS.Client.EnhancedAgedReceivablesModule.Forms.EnhancedAgedReceivables;
using EnhancedARReportForm = NORDABEX.UMS.Client.EnhancedARReportModule.Forms.EnhancedARReport;
using NORDABEX.UMS.AMS.Client.ViewModels;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Controllers;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Shared.Models.AMS;

namespace Program.Tests.Modules
{
    /// <summary>
    /// One own rule of each module of the second half (parts 081-151) that runs without WPF, a server or a device.
    /// </summary>
    public class ModuleRulesSecondHalfTests
    {
        /// <summary>
        /// Six meters take the six result kinds. M1 used 400-100=300 in 30 days, so its average is
        /// 300, close to the previous 280. M2 uses the same 300 but starts from an average of 100,
        /// which goes past the change limit of 50. M3 was read only 10 days apart, under the 20-day
        /// minimum. M4's move-in date of July 1 falls after the June 1 cut-off. M5 is missing from
        /// the overrides dictionary. M6 used 0.2, which lifts to 1.
        /// </summary>
        [Fact]
        public void UsageImport_sorts_each_meter_into_a_result_and_a_monthly_average()
        {
            // Each threshold the rule reads is set here. DefaultUsage (7) and
            // DefaultUsageForNewCustomer (9) are the averages expected for the unlisted meter and
            // the moved-in customer.
            var form = new UsageImportViewModel
            {
                MinChangeInReadDatesWithoutWarning = 20, MaxChangeInAverageWithoutWarning = 50, DefaultUsage = 7, DefaultUsageForNewCustomer = 9,
                MaxMoveInDayWithoutShowingAsNew = new DateTime(2026, 6, 1)
            };
            var page = new UsageImportProcessingViewModel();
            // The processing page reads its limits through the wizard's FormModel, which is set
            // here by reflection on the base class.
            typeof(WizardPageViewModel).GetProperty("FormModel").SetValue(page, form);
            // Every meter except M5 gets an entry, so M5 alone comes out as MeterNotInUsageImport.
            ModuleRule.Set(page, "meterUsageOverridesDictionary", new[] { "M1", "M2", "M3", "M4", "M6" }.ToDictionary(m => m, m => 0d));
            // Every meter's previous read is on January 1, and `days` sets how far away the new
            // read is. The previous average defaults to 280 unless given.
            UsageAverageInfo Meter(string no, double previous, double reading, int days, double average = 280) => new UsageAverageInfo
            {
                MeterNumber = no, PreviousReadDate = new DateTime(2026, 1, 1), PreviousReading = previous,
                NewReadDate = new DateTime(2026, 1, 1).AddDays(days), NewReading = reading, PreviousAverage = average
            };
            var records = new List<UsageAverageInfo>
            {
                Meter("M1", 100, 400, 30), Meter("M2", 100, 400, 30, 100), Meter("M3", 100, 110, 10), Meter("M4", 100, 400, 30), Meter("M5", 100, 400, 30),
                Meter("M6", 100, 100.2, 30, 1)
            };
            // records[3] is M4. Its move-in date is later than MaxMoveInDayWithoutShowingAsNew, so
            // it is treated as a new customer.
            records[3].CustomerMoveInDate = new DateTime(2026, 7, 1);

            // Calculate returns the same records with CalculationResult and NewAverage filled in,
            // so the assertions below read them in input order.
            var result = (List<UsageAverageInfo>)ModuleRule.Run(page, "Calculate", records);

            // Results are compared as strings, which makes a mismatch show the member names. M3's
            // average is 10 units over 10 days times 30, which gives 30.
            Assert.Equal(new[] { CalculationResult.Normal, CalculationResult.AverageIncreaseOverLimit, CalculationResult.ReadingTooFrequent,
                CalculationResult.CustomerMovedIn, CalculationResult.MeterNotInUsageImport, CalculationResult.Normal }.Select(r => r.ToString()), result.Select(r => r.CalculationResult.ToString()));
            // Usage over the days between the reads, per 30 days; an average under 1 counts as 1.
            Assert.Equal(new[] { 300d, 300d, 30d, 9d, 7d, 1d }, result.Select(r => r.NewAverage));
        }

        /// <summary>
        /// The line holds account, location, rate code, amount, transaction date, consumption and
        /// reason code in that order. Padding uses the company's number lengths, so 123 becomes
        /// eight digits and 45 becomes six.
        /// </summary>
        [Fact]
        public void MassAdjustmentImport_reads_each_file_line_into_an_adjustment_with_padded_numbers_and_the_form_comment()
        {
            var file = Path.GetTempFileName();
            // CompanyOptions.Instance is shared by the whole process, so the old lengths are kept
            // here and restored in the finally block.
            var (account, location) = (CompanyOptions.Instance.AccountNoLength, CompanyOptions.Instance.LocationNoLength);
            try
            {
                // The stray spaces around the fields check that each value is trimmed before it is
                // padded or parsed.
                File.WriteAllLines(file, new[] { " 123,45,WTR , 12.50,01/15/2026,3.5, RC1" });
                ModuleRule.Company("AccountNoLength", 8);
                ModuleRule.Company("LocationNoLength", 6);
                var controller = new MassAdjustmentImportController(new ModuleRule.View(), null, null);
                controller.Initialize();
                controller.ViewModel.FilePath = file;
                controller.ViewModel.Comment = "spring leak";

                // GetAdjustmentItems reads FilePath and Comment from the view model. The one line
                // gives exactly one item.
                var item = ((ModelCollection<AdjustmentItem>)ModuleRule.Run(controller, "GetAdjustmentItems")).Single();

                Assert.Equal(("00000123", "000045", "WTR", 12.50m, "RC1", 3.5m, "spring leak"),
                    (item.Customer.AccountNo, item.Location.LocationNo, item.RateCode, item.Amount, item.AdjReasonCode, item.ConsumptionAdj, item.Comment));
                // TransactionDate is a string, so it is compared with the date's current-culture
                // ToString. This keeps the test independent of the machine's locale.
                Assert.Equal(new DateTime(2026, 1, 15).ToString(), item.TransactionDate);
            }
            finally
            {
                ModuleRule.Company("AccountNoLength", account);
                ModuleRule.Company("LocationNoLength", location);
                File.Delete(file);
            }
        }

        /// <summary>
        /// Column headers come from the first rate's revenue classes (name plus "_Usage") and its
        /// services (abbreviation plus "_Charges"). Every data row is then written in that column
        /// order.
        /// </summary>
        [Fact]
        public void GlGasSalesAdjustment_rate_file_has_a_column_per_revenue_class_and_service_of_the_first_rate()
        {
            // The comma in the rate code "G1, X" is expected back as "G1  X". This keeps the value
            // in a single CSV field.
            var rate = new RateCodeUsage
            {
                RateCode = "G1, X", StartReadDate = new DateTime(2026, 1, 1), EndReadDate = new DateTime(2026, 1, 31), TotalActualUsageForRate = 10.5m, TotalBilledCustomersForRate = 3,
                RevenueClassUsages = new ModelCollection<RevenueClassUsage> { new RevenueClassUsage { RevenueClass = "Res", TotalActualUsageForRevenueClass = 6 }, new RevenueClassUsage { RevenueClass = "Com", TotalActualUsageForRevenueClass = 4.5m } },
                ServiceUsages = new ModelCollection<ServiceUsage> { new ServiceUsage { ServiceAbv = "GAS", TotalBilledUsageCostForService = 20.25m } }
            };

            // GetFile1ExportText is static, so it is run on the type with a null instance.
            var text = (string)ModuleRule.Run(typeof(GlGasController), (object)null, "GetFile1ExportText", new GlGasSalesAdjustmentData { RateCodeUsages = new ModelCollection<RateCodeUsage> { rate } });

            // Dates are written with ToShortDateString. The decimals are written as given: 10.5,
            // 6, 4.5, 20.25.
            Assert.Equal(new[]
            {
                "Prior_Read_Date,Read_Date,Rate_Class,Tot_Usage,Customer_Count,Res_Usage,Com_Usage,GAS_Charges",
                new DateTime(2026, 1, 1).ToShortDateString() + "," + new DateTime(2026, 1, 31).ToShortDateString() + ",G1  X,10.5,3,6,4.5,20.25"
            }, text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// The first line is a header and is skipped. Each field of the data line is trimmed on its
        /// own, including the leading and trailing spaces around the location and the email.
        /// </summary>
        [Fact]
        public void SolvaVia_reads_the_customer_rows_under_the_header_of_the_workbook_trimmed_by_column()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(file, new[]
                {
                    "Location,Type,First,MI,Last,Address,City,State,Zip,Country,Phone,Email",
                    " L-045 ,R, Ann ,B,Lee,1 Main St,Town,ST,12345,US,5551234, ann@example.com "
                });
                // Initialize must run before FilePath is set on the controller's ViewModel.
                var controller = new SolvaViaController(new ModuleRule.View(), null, null);
                controller.Initialize();
                controller.ViewModel.FilePath = file;

                // GetDataFromFile reads the path from the view model and returns one model per
                // data row.
                var row = ((List<CustomerDataModel>)ModuleRule.Run(controller, "GetDataFromFile")).Single();

                Assert.Equal(("L-045", "R", "Ann", "B", "Lee", "1 Main St", "Town", "ST", "12345", "US", "5551234", "ann@example.com"),
                    (row.LocationNo, row.CustomerType, row.CustomerFirstName, row.CustomerMInitial, row.CustomerLastName, row.CustomerAdrs1,
                    row.CustomerCity, row.CustomerState, row.CustomerZIP, row.CustomerCountry, row.CustomerPhoneNo, row.CustomerEmailAdrs));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// AddDetailCore returns the existing new row again as long as no service is chosen on it.
        /// Once ServiceID is set, the next call adds a second row.
        /// </summary>
        [Fact]
        public void TapFee_reuses_an_unfinished_new_detail_row_and_totals_the_detail_amounts()
        {
            var viewModel = new EditTapFeeViewModel();

            var first = (TapFeeDetailViewModel)ModuleRule.Run(viewModel, "AddDetailCore");
            // A second call before any service is chosen must not add another row.
            Assert.Same(first, ModuleRule.Run(viewModel, "AddDetailCore"));
            first.ServiceID = 4;
            first.Amount = 10.5m;
            // The second row has no service yet, but its amount still counts in the total.
            var second = (TapFeeDetailViewModel)ModuleRule.Run(viewModel, "AddDetailCore");
            second.Amount = 4.25m;

            Assert.Equal(2, viewModel.TapFeeDetails.Count());
            // The total is 10.5 + 4.25 = 14.75. It is formatted as currency with the current
            // culture, the same way the expected value is built.
            Assert.Equal(14.75m.ToString("c2"), viewModel.TotalPaid);
        }

        /// <summary>
        /// The built printer string is captured from the log. Each line is indented by 20 spaces,
        /// and a 45-character line is cut into 40 and 5.
        /// </summary>
        [Fact]
        public void ValPrinter_sends_each_line_indented_and_wraps_a_long_line_at_40_characters()
        {
            // LogManager.Configuration is global, so it is saved here and put back in finally. In
            // between, every message goes to an in-memory target.
            var saved = LogManager.Configuration;
            var log = new MemoryTarget { Layout = "${message}" };
            var configuration = new LoggingConfiguration();
            configuration.AddRuleForAllLevels(log);
            LogManager.Configuration = configuration;
            try
            {
                // As the receipt printing takes it: the type the client's ValidationPrinterProvider setting names (SecurityInitializer).
                var printer = (IValidationPrinter)Activator.CreateInstance(Type.GetType(@"NORDABEX.UMS.Client.ValPrinterProvider.Epson_TM_U675,NORDABEX.UMS.Client.ValPrinterProvider", true));
                // Input that is only whitespace is refused before anything is built or sent.
                printer.PrinterName = "none";
                Assert.False(printer.PrintValidation("  "));

                // No print spooler here: the send fails after the line is built.
                Assert.Throws<DllNotFoundException>(() => printer.PrintValidation("PAID 12.50   \n" + new string('x', 45)));

                // Only the "built string: " message is kept. The prefix is removed so the text can
                // be compared with the expected bytes.
                var sent = log.Logs.Single(l => l.StartsWith("built string: ")).Substring("built string: ".Length);
                // The trailing spaces of "PAID 12.50   " are dropped before the indent is added.
                var pad = new string(' ', 20);
                // Printer set-up codes lead (slip station, left align, font) and the eject code ends.
                Assert.Equal("\u001Bc0\u0004\u001Bc1\u0004\u001Bc3\u0010\u001Bc4 \u001Ba\u001E\u001B!\u0001" + pad + "PAID 12.50" + Environment.NewLine + pad + new string('x', 40) + Environment.NewLine +
                    pad + "xxxxx" + Environment.NewLine + "\u001B@", sent);
            }
            finally
            {
                LogManager.Configuration = saved;
            }
        }

        /// <summary>
        /// The filter keeps the locations whose base multiplier equals the chosen value. The new
        /// value is then written only to those shown, while the underlying list keeps every
        /// location.
        /// </summary>
        [Fact]
        public void Mumu_filters_the_locations_by_the_chosen_multiplier_value_and_sets_the_new_value_on_those_shown()
        {
            // The view model's constructor asks the server for the services; the filter and the mass update need none of it.
            var viewModel = ModuleRule.Without<MassUtilityMultiplierUpdaterViewModel>(typeof(NORDABEX.UMS.Client.ViewModels.ViewModelBase));
            ModuleRule.Set(viewModel, "None_Filter_Condition", "None");
            // The locations have base multipliers 1, 1.5 and 1 with IDs 0, 1 and 2, so filtering
            // on 1 leaves IDs 0 and 2. All allowances multipliers are 1, which lets the test see
            // whether they were touched.
            var locations = new[] { 1m, 1.5m, 1m }.Select((m, i) => new ServiceLocationMultiplier { ServiceLocationID = i, BaseMultiplier = m, AllowancesMultiplier = 1m }).ToList();
            // The original list is set directly, because the view model is built without the
            // server call that would normally fill it.
            ModuleRule.Set(viewModel, "_originalServiceLocations", new ModelCollection<ServiceLocationMultiplier>(locations));

            viewModel.ResultFilterType = "Base";
            viewModel.DoResultFilter(1m);
            Assert.Equal(new[] { 0, 2 }, viewModel.ServiceLocationMultipliers.Select(l => l.ServiceLocationID));

            viewModel.NewMultiplierValue = "2.25";
            // NewMultiplierValue is text, and "2.25" is parsed to 2.25. Location 1 was filtered
            // out, so it keeps 1.5, and the allowances multipliers stay at 1.
            ModuleRule.Run(viewModel, "DoApplyNewMultiplier");
            Assert.Equal(new[] { 2.25m, 1.5m, 2.25m }, locations.Select(l => l.BaseMultiplier));
            Assert.All(locations, l => Assert.Equal(1m, l.AllowancesMultiplier));
        }

        /// <summary>
        /// The view model starts in the running state: processing blocked and progress shown.
        /// </summary>
        [Fact]
        public void Mumu_turns_the_update_command_back_on_and_hides_the_progress_when_a_running_update_is_cancelled()
        {
            var viewModel = ModuleRule.Without<MassUtilityMultiplierUpdaterViewModel>(typeof(NORDABEX.UMS.Client.ViewModels.ViewModelBase));
            viewModel.ProcessingAvailable = false;
            viewModel.DisplayProgress = true;

            // The third argument marks the work as cancelled. There is no sender and no result.
            ModuleRule.Run(viewModel, "_updateMutliliersWorker_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, null, true));

            Assert.True(viewModel.ProcessingAvailable);
            Assert.False(viewModel.DisplayProgress);
        }

        /// <summary>
        /// The saved configuration is an XML string. MachineDetectionTimeout holds text that is not
        /// a number, and several elements are left out on purpose.
        /// </summary>
        [Fact]
        public void TwilioVoice_reads_a_saved_configuration_taking_the_default_for_an_unreadable_number_and_none_for_a_missing_one()
        {
            var saved = new TwilioVoiceConfigurationViewModel(new TwilioVoiceConfiguration
            {
                VoiceConfigurationName = "Outage",
                VoiceConfiguration = "<Voice><MessageUrl>https://voice</MessageUrl><AccountSid>AC1</AccountSid><FromNumber>5551234</FromNumber>" +
                    "<AuthToken>t</AuthToken><MachineDetectionTimeout>soon</MachineDetectionTimeout><MachineDetectionSpeechThreshold>1500</MachineDetectionSpeechThreshold></Voice>"
            });

            // The edit view model is built from an existing configuration, so it opens in edit
            // mode rather than add mode.
            var edit = new EditTwilioVoiceConfigurationMasterViewModel(saved);

            Assert.False(edit.IsAddMode);
            // The missing sub-account reads as an empty string. With no machine-detection element,
            // "DetectMessageEnd" is used.
            Assert.Equal(("https://voice", "AC1", "", "5551234", "DetectMessageEnd"), (edit.EndpointUrl, edit.AccountSID, edit.SubAccountSID, edit.FromNumber, edit.MachineDetection));
            // The timeout "soon" cannot be parsed and falls back to 30. The threshold 1500 is read
            // as given. The two missing thresholds stay null.
            Assert.Equal(new int?[] { 30, 1500, null, null },
                new[] { edit.MachineDetectionTimeout, edit.MachineDetectionSpeechThreshold, edit.MachineDetectionSpeechEndThreshold, edit.MachineDetectionSilenceTimeout });
        }

        [Fact]
        public void CityworksModule_opens_a_new_request_with_token_and_account_or_the_site_page_with_the_account_filled_in()
        {
            // The company, location and customer IDs differ from one another, so a swapped
            // placeholder would show in the URL.
            var account = new Account { CompanyID = 3, LocationID = 12, CustomerID = 7 };
            account.Customer.AccountNo = "0001";
            account.Location.LocationNo = "0002";

            var legacy = new CWConfiguration { BaseUrl = "https://cw", UseLegacyConnection = true };
            // In legacy mode the token is URL-encoded ("a b" becomes "a+b") and sent with the
            // company ID and the account and location numbers.
            Assert.Equal("https://cw/SingleRequest/Create?token=a+b&CompanyID=3&AccountNo=0001&LocationNo=0002", legacy.CreateSingleRequestUrl("a b", account));

            var views = new CWConfiguration { BaseUrl = "https://cw", UseDatabaseViews = true, CanUseAddServiceOrdersUrl = true,
                AddServiceOrdersUrl = "https://cw/add?c=[[CompanyID]]&l=[[LocationID]]&u=[[CustomerID]]" };
            // With database views, the configured add-service-orders URL is used, and its
            // bracketed placeholders are replaced by the three IDs. The token is not used.
            Assert.Equal("https://cw/add?c=3&l=12&u=7", views.CreateSingleRequestUrl("a b", account));
        }

        /// <summary>
        /// The second table's rows go under the first table's header with the same InvoiceNumber.
        /// They keep their input order, and the InvoiceNumber column is left out of each item.
        /// </summary>
        [Fact]
        public void BraneZa_export_nests_each_invoice_s_items_under_its_header_without_repeating_the_invoice_number()
        {
            var data = new DataSet();
            var headers = data.Tables.Add();
            headers.Columns.Add("InvoiceNumber");
            headers.Columns.Add("Customer");
            headers.Rows.Add("I1", "Ann");
            // The apostrophe in "I'2" checks that matching still works when the key holds a quote.
            headers.Rows.Add("I'2", "Bob");
            var items = data.Tables.Add();
            items.Columns.Add("InvoiceNumber");
            items.Columns.Add("Amount");
            items.Rows.Add("I'2", "5");
            items.Rows.Add("I1", "10");
            items.Rows.Add("I1", "2.5");
            // The form's export runs this in its background worker; the document needs nothing of the form.
            var form = FormatterServices.GetUninitializedObject(typeof(GaldaTixExport));
            var work = new DoWorkEventArgs(data);

            // The worker reports progress, and the DataSet goes in as the event argument. The
            // document comes back in work.Result.
            ModuleRule.Run(form, "GenerateBraneZaDocument", new BackgroundWorker { WorkerReportsProgress = true }, work);

            // The headers appear in table order, not in the order their items appear.
            Assert.Equal("<ROOT><InvoiceHeader InvoiceNumber=\"I1\" Customer=\"Ann\"><InvoiceItem Amount=\"10\" /><InvoiceItem Amount=\"2.5\" /></InvoiceHeader>" +
                "<InvoiceHeader InvoiceNumber=\"I'2\" Customer=\"Bob\"><InvoiceItem Amount=\"5\" /></InvoiceHeader></ROOT>", ((System.Xml.XmlDocument)work.Result).OuterXml);
        }

        [Fact]
        public void OAISYS_asks_for_the_recorder_password_only_when_it_is_being_changed_and_keeps_the_company_list_in_the_settings()
        {
            // The settings object is kept so the test can check that the view model's company list
            // writes through to it.
            var settings = new OAISYSConfiguration { UserName = "rec" };
            var viewModel = new OAISYSConfigurationViewModel(settings) { ServerAddress = "http://recorder", IsDataAnnotationValidationEnabled = true };

            // The indexer returns the validation message for a property. It may be null, so it is
            // turned into an empty string before Assert.Empty.
            Assert.Empty(viewModel["Password"] ?? "");
            // Once ChangePassword is set, the empty password counts as an error.
            viewModel.ChangePassword = true;
            Assert.NotEmpty(viewModel["Password"]);

            // Adding or removing the wrapper changes settings.CompanyDocumentTypes, and the same
            // model object is stored there.
            var company = new CompanyDocumentTypeViewModel(new CompanyDocumentType());
            viewModel.CompanyConfigurations.Add(company);
            Assert.Same(company.Model, settings.CompanyDocumentTypes.Single());
            viewModel.CompanyConfigurations.Remove(company);
            Assert.Empty(settings.CompanyDocumentTypes);
        }

        [Fact]
        public void ElementsXS_grid_style_binds_each_column_to_a_property_of_the_service_orders_it_lists()
        {
            // The table style's mapping name is the name of the bound list type. This is how a
            // DataGrid matches a style to its data source.
            var style = new ElementsInterface().CreateTableStyle(new WorkOrderProvider<object>());

            Assert.Equal(typeof(SortableBindingList<ServiceOrderModel>).Name, style.MappingName);
            var properties = typeof(ServiceOrderModel).GetProperties().Select(p => p.Name).ToList();
            // There are eight columns, and each column's mapping name must name a property of
            // ServiceOrderModel so the grid can bind it.
            Assert.Equal(8, style.GridColumnStyles.Count);
            Assert.All(style.GridColumnStyles.Cast<System.Windows.Forms.DataGridColumnStyle>(), c => Assert.Contains(c.MappingName, properties));
        }

        [Fact]
        public void MassAddDocumentsNotesContacts_puts_a_chosen_type_s_page_before_review_and_reviews_only_pages_with_items()
        {
            // The view model types are reached by name from the add-in's assembly. The form is
            // made with a null first argument and Documents as the only chosen type.
            var module = typeof(MassAddType).Assembly;
            var documents = MassAddType.Documents;
            var form = (WizardFormViewModel)Activator.CreateInstance(module.GetType("NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels.MassAddFormViewModel"),
                null, new List<MassAddType> { documents });
            // Each call sets the chosen types and rebuilds the dictionary of added items, which is
            // keyed by type.
            System.Collections.IDictionary Selections(params MassAddType[] types)
            {
                form.GetType().GetProperty("TypeSelections").SetValue(form, types.ToList());
                return (System.Collections.IDictionary)form.GetType().GetMethod("GetAddedItemsDictionary").Invoke(form, null);
            }

            // A chosen type with nothing entered on its page adds no entry.
            Assert.Empty(Selections(documents));
            // With one type chosen, its page is at index 2, directly before the review page at
            // index 3.
            var page = form.PageModels[2];
            Assert.Equal("MassAddDocumentsPageViewModel", page.GetType().Name);
            Assert.Equal("MassAddReviewPageViewModel", form.PageModels[3].GetType().Name);
            var grid = page.GetType().GetProperty("GridViewModel").GetValue(page);
            var document = new Document { FileName = "a.pdf" };
            ((System.Collections.ObjectModel.ObservableCollection<DocumentViewModel>)grid.GetType().GetProperty("Documents").GetValue(grid))
                .Add(new DocumentViewModel(document));
            // After one document is added to the page's grid, the dictionary maps Documents to a
            // list whose first item is that same Document.
            Assert.Same(document, ((System.Collections.IList)Selections(documents)[documents])[0]);
            // Deselecting the type takes its page, and what was entered on it, out of the wizard.
            Assert.Empty(Selections());
            // Five pages remain once the type's page is taken out.
            Assert.Equal(5, form.PageModels.Count);
        }

        [Fact]
        public void CreditReview_WUDB_provider_answers_the_client_through_the_credit_review_service_for_its_own_provider()
        {
            // Canned answers: the capabilities flag, "saved" for ReadSettings and "reviewed" for
            // the review.
            using (var server = new ModuleRule.Server(("GetProviderCapabilities", CreditReviewProviderCapabilities.CanExportNewCustomers), ("ReadSettings", "saved"), ("ReviewCreditStatus2", "reviewed")))
            {
                ICreditReviewClientProvider provider = new WudbClientProvider();

                Assert.Equal(CreditReviewProviderCapabilities.CanExportNewCustomers, provider.GetProviderCapabilities());
                // ConfigureApplication returns the settings read for (2, 5). The null first
                // argument is not used on this path.
                Assert.Equal("saved", provider.ConfigureApplication(null, 2, 5));
                provider.SaveSettings(2, "saved", 5);
                // ReviewCreditStatus goes to the service's ReviewCreditStatus2 operation with (5,
                // "request").
                provider.ReviewCreditStatus(null, 5, "request");

                Assert.Equal(new[] { "ICreditReviewService.GetProviderCapabilities(WaterUtilityDatabase)", "ICreditReviewService.ReadSettings(2, 5)",
                    "ICreditReviewService.SaveSettings(2, saved, 5)", "ICreditReviewService.ReviewCreditStatus2(5, request)" }, server.Calls);
            }
        }

        [Fact]
        public void EnhancedAgedReceivables_sends_the_aging_periods_with_their_units_named_and_refuses_a_period_that_starts_where_it_ends()
        {
            // The export and the check run on the form's period table; neither needs the form's controls.
            var form = (EnhancedAgedReceivablesForm)FormatterServices.GetUninitializedObject(typeof(EnhancedAgedReceivablesForm));
            // The eight default aging periods are given in days and years. PrepareGridData writes
            // each period's unit out by name.
            var periods = form.GetDefaultDayRangeGroupDetails();

            var sent = (DataTable)ModuleRule.Run(form, "PrepareGridData", periods);

            Assert.Equal(new[] { "1 Days-30 Days", "30 Days-60 Days", "60 Days-90 Days", "90 Days-180 Days", "180 Days-1 Years", "1 Years-2 Years", "2 Years-6 Years", "6 Years-10 Years" },
                sent.Rows.Cast<DataRow>().Select(r => $"{r["DayRangeMin"]} {r["DayRangeTypeMin"]}-{r["DayRangeMax"]} {r["DayRangeTypeMax"]}"));
            // ValidSameStartEnd reads the form's period field, so the default table is put there
            // first.
            ModuleRule.Set(form, "dtbDayRangeGroupDetails", periods);
            Assert.True((bool)ModuleRule.Run(form, "ValidSameStartEnd"));
            // The new period starts and ends at 12, but in two different units, so it still
            // passes.
            var period = periods.Rows.Add(1, 9, 12, 12, 1, 2);
            Assert.True((bool)ModuleRule.Run(form, "ValidSameStartEnd"));
            // With only DayRangeTypeMax changed to 1, the period counts as starting where it ends,
            // and the check fails.
            period["DayRangeTypeMax"] = 1;
            Assert.False((bool)ModuleRule.Run(form, "ValidSameStartEnd"));
        }

        [Fact]
        public void EnhancedARReport_limits_the_ledger_by_export_state_only_when_one_box_is_checked_and_lists_the_checked_GL_codes()
        {
            // The report's limit tables are filled from its check boxes and GL code list; the form itself is not needed.
            var report = FormatterServices.GetUninitializedObject(typeof(EnhancedARReportForm));
            // CreateTables must run first, because GetExportTrans fills dtLedgerMaster.
            ModuleRule.Run(report, "CreateTables");
            var (exported, notExported) = (new NordabexCheckBox(), new NordabexCheckBox());
            ModuleRule.Set(report, "chkTransAreExported", exported);
            ModuleRule.Set(report, "chkTransAreNotExported", notExported);
            // Each call rebuilds the limit and joins its IsExport values. An empty string means no
            // row, so no limit.
            string IsExport()
            {
                ModuleRule.Run(report, "GetExportTrans");
                return string.Join(",", ((DataTable)ModuleRule.Get(report, "dtLedgerMaster")).Rows.Cast<DataRow>().Select(r => r["IsExport"]));
            }

            // Only "exported" gives 1. Both checked gives no limit. Only "not exported" gives 0.
            exported.Checked = true;
            Assert.Equal("1", IsExport());
            notExported.Checked = true;
            Assert.Equal("", IsExport());
            exported.Checked = false;
            Assert.Equal("0", IsExport());

            var codes = new DataTable();
            codes.Columns.Add("GLCodeID", typeof(int));
            codes.Columns.Add("GLDescription");
            codes.Rows.Add(5, "Water");
            codes.Rows.Add(7, "Sewer");
            codes.Rows.Add(9, "Trash");
            // A BindingContext is given because the list is not on a form. Without one, the
            // DataSource binding would not fill the items.
            var list = new NordabexCheckedListBox { BindingContext = new BindingContext(), DataSource = codes, DisplayMember = "GLDescription", ValueMember = "GLCodeID" };
            // Rows 0 and 2 are checked, and their GLCodeID values 5 and 9 are expected in list
            // order.
            list.SetItemChecked(0, true);
            list.SetItemChecked(2, true);
            ModuleRule.Set(report, "lstGLCodes", list);
            ModuleRule.Run(report, "GetGLCodes");
            Assert.Equal("5,9", ModuleRule.Get(report, "strGLCodes"));
        }

        [Fact]
        public void TwilioSMS_saves_the_edited_configuration_as_one_XML_under_its_ID_and_row_version_only_with_a_timeout_of_at_least_10000()
        {
            // ClientTimeout holds text that is not a number. RowVersion is one byte, so the test
            // can check that it is passed through unchanged.
            var saved = new TwilioSMSConfigurationViewModel(new TwilioSMSConfiguration { SMSConfigurationID = 4, SMSConfigurationName = "Alerts", RowVersion = new byte[] { 7 },
                SMSConfiguration = "<config><EndpointUrl>https://sms</EndpointUrl><APIKey>k1</APIKey><ClientTimeout>soon</ClientTimeout></config>" });
            // Initialize must run before the controller's ViewModel is read or changed.
            var controller = new EditTwilioSMSConfigController(new ModuleRule.View(), new ModuleRule.Messages(), null, saved);
            controller.Initialize();
            using (var server = new ModuleRule.Server())
            {
                // An unreadable timeout reads as 0, under the minimum: nothing is sent.
                Assert.False((bool)ModuleRule.Run(controller, "PersistCore"));
                // The validation message is trimmed before it is compared.
                Assert.Equal("Client Timeout must be at least 10,000 milliseconds.", controller.ViewModel["ClientTimeout"].Trim());
                Assert.Empty(server.Calls);

                // 15000 is at least the 10,000 minimum, so the save goes ahead.
                controller.ViewModel.ClientTimeout = 15000;
                Assert.True((bool)ModuleRule.Run(controller, "PersistCore"));

                // The five arguments sent are ID, name, configuration XML, the current user's ID
                // and the row version.
                var sent = server.Arguments.Single();
                Assert.Equal((4L, "Alerts", NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo), ((long)sent[0], (string)sent[1], (int)sent[3]));
                // The XML is parsed and written again without formatting, so the test compares
                // content, not whitespace. The unreadable timeout is replaced by 15000.
                Assert.Equal("<config><EndpointUrl>https://sms</EndpointUrl><APIKey>k1</APIKey><ClientTimeout>15000</ClientTimeout></config>",
                    System.Xml.Linq.XElement.Parse((string)sent[2]).ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
                Assert.Equal(new byte[] { 7 }, sent[4]);
            }
        }

        [Fact]
        public void AMS_lists_each_minimum_retry_duration_with_a_space_before_its_unit()
        {
            // As the message template form fills its retry combo: an entry per enum member, named by it (one of each unit here).
            var names = new[] { MinimumRetryDuration.FiveMinutes, MinimumRetryDuration.OneHour, MinimumRetryDuration.TwoHours }
                .Select(d => new MinRetryDurationViewModel(new MinRetryDuration { MinRetryDurationValue = (int)d, MinRetryDurationName = d.ToString() }).MinRetryDurationName);

            // Each enum name is split before every capital letter after the first, so
            // "FiveMinutes" becomes "Five Minutes".
            Assert.Equal(new[] { "Five Minutes", "One Hour", "Two Hours" }, names);
        }

        [Fact]
        public void SolvaVia_and_GlGasSalesAdjustment_name_their_menu_entries_from_the_client_label_table()
        {
            // Both take their menu text (DisplayName, handed to AddMenuItem) from ClientLabels under the entry's InternalName.
            Assert.Equal("SolvaVia Property Management", new Nordabex.Ums.SolvaVia.Client.Addin().DisplayName);
            // Both names come from the client's label table, so changing a label would change
            // these strings.
            Assert.Equal("GL Sales Adjustment Report", new NORDABEX.UMS.Client.GlGasSalesAdjustmentClient.Addin().DisplayName);
        }

        /// <summary>
        /// Both controllers are checked the same way. The view is given the controller before
        /// Initialize runs, so it must be told about the command Initialize creates.
        /// </summary>
        [Fact]
        public void SolvaVia_and_MassAdjustmentImport_tell_their_view_of_the_browse_command_made_after_it_took_the_controller()
        {
            // As Show and the add-in join them: the view takes the controller as its data context, then Initialize makes
            // the browse command, which the view's Browse button reads again only when the controller says it changed.
            List<string> Told(INotifyPropertyChanged controller, NORDABEX.UMS.FWK.UI.Views.IUmsView view, Func<bool> initialize)
            {
                // Names are collected from after the data context is set until Initialize returns.
                var told = new List<string>();
                view.DataContext = controller;
                controller.PropertyChanged += (s, e) => told.Add(e.PropertyName);
                initialize();
                return told;
            }
            var (solvaViaView, massAdjustmentView) = (new ModuleRule.View(), new ModuleRule.View());
            var solvaVia = new SolvaViaController(solvaViaView, null, null);
            var massAdjustment = new MassAdjustmentImportController(massAdjustmentView, null, null);

            // The controller must raise a change for BrowseCommand, and the command must exist
            // afterwards.
            Assert.Contains("BrowseCommand", Told(solvaVia, solvaViaView, solvaVia.Initialize));
            Assert.NotNull(solvaVia.BrowseCommand);
            Assert.Contains("BrowseCommand", Told(massAdjustment, massAdjustmentView, massAdjustment.Initialize));
            Assert.NotNull(massAdjustment.BrowseCommand);
        }
    }
}
