/*
 * xUnit tests that each check one rule of a product module by running that module's own code in
 * process, with no window, server or device. Each test builds inputs such as records, tables,
 * settings or XML. It then calls the module either directly or through ModuleRule.Run, which names
 * the member to call. It checks the returned string, the written file, the raised events or the
 * validation text. Tests that touch shared things restore them: temporary files are deleted and
 * the changed company option is reset, both in finally blocks. Server stubs are disposed by using
 * blocks, and the static AutoMapper setup is reset before it is built again.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using NORDABEX.UMS.BadDebtExportCommon;
using NORDABEX.UMS.Client.BadDebtExportClient;
using NORDABEX.UMS.DocStar.Shared;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.UpdateAdjustmentFactorsModuleCommon;
using MassServiceLocationItemUpdateModuleClient;
using NORDABEX.UMS.Client.GarronixUsageByBasinClient;
using NORDABEX.UMS.Client.PhoneSystemModule.MitelEasyPop.Controllers;
using NORDABEX.UMS.Common.VOIPModule;
using Nordabex.Ums.Ams.IvrTech.Client.ViewModels;
using Nordabex.Ums.Ams.IvrTech.Shared;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using Xunit;
using GarronixController = NORDABEX.UMS.Client.GarronixUsageByBasinClient.Controller;
using GarronixViewModel = NORDABEX.UMS.Client.GarronixUsageByBasinClient.ViewModel;
using BraraLinController = NORDABEX.UMS.Client.BraraLin.Controller;
using BraraLinViewModel = NORDABEX.UMS.Client.Addin.BraraLin.ViewModel;
using NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels;
using NORDABEX.UMS.Cityworks.Shared.Models;
using NORDABEX.UMS.Cityworks.Shared.Utils;
using NORDABEX.UMS.SDK.Common.Utils;
using ServiceOrdersConfiguration = Nordabex.Ums.ServiceOrders.Shared.Configuration;
using AdjustmentFactorsController = NORDABEX.UMS.Client.UpdateAdjustmentFactorsModuleClient.Controller;
using Nordabex.Ums.Adp.Client.ViewModels;
using Nordabex.Ums.Adp.Shared.Models;
using NORDABEX.UMS.Cartegraph.Client;
using NORDABEX.UMS.Cartegraph.Shared;
using NORDABEX.UMS.Client.PhoneSystemModule.ShoreTel.Controllers;
using NORDABEX.UMS.Sage.MIPInterface;
using NORDABEX.UMS.Client.DataExtractModule.ViewModels;
using NORDABEX.UMS.OUE.Client;
using NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Common.MassIrrigationFactorUpdateModuleCommon.Models;
using Nordabex.Ums.Security.Cryptography;
using TTechViewModel = NORDABEX.UMS.TTechClient.ViewModel;
using System.Collections.ObjectModel;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Maximo.Client;
using NORDABEX.UMS.Maximo.Shared;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using Nordabex.Ums.ServiceOrders.Client.Controllers;
using NORDABEX.UMS.Cityworks.Client.Controllers;

namespace Program.Tests.Modules
{
    /// <summary>
    /// One own rule of each module of the first half (parts 001-079) that runs without WPF, a server or a device.
    /// </summary>
    public class ModuleRulesFirstHalfTests
    {
        /// <summary>
        /// The controller is made without running its constructor, so FormatData can only rely on
        /// the record collection it is given.
        /// </summary>
        [Fact]
        public void BadDebtExport_writes_27_columns_quoting_only_the_text_fields_that_may_hold_commas()
        {
            // The controller's limit options are a WPF view model that Mono cannot load; the export's line format needs none of it.
            var controller = FormatterServices.GetUninitializedObject(typeof(BadDebtExportController));
            // Quoting goes by column and not by content: ServiceAddress is quoted with no comma in
            // it, while Employer "Acme" is not. MailingAddress " " comes out as an empty field.
            var row = new BadDebtRecord
            {
                AcctNo = "100", LocationID = 7, LocationCity = "Town", ServiceClass = "Res, A", CustomerName = "Joe \"JJ\" Smith",
                Employer = "Acme", Activation = "A", ServiceAddress = "1 Main St", ServiceZip = "12345", MailingAddress = " ",
                MailingCity = "Town", MailingState = "ST", MailingZip = "12345", BalanceDue = 1234.5m, LastBillPrintDate = new DateTime(2026, 1, 2),
                UserID = "u1", DayPhone = "555", DisconnectDate = new DateTime(2026, 2, 3), NoticeIDType = "N"
            };

            // RemoveEmptyEntries drops the empty piece after the last line break, so lines[0] is
            // the header and lines[1] is the single record.
            var lines = ((string)ModuleRule.Run(controller, "FormatData", new ModelCollection<BadDebtRecord> { row })).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            // Splitting on commas is only a fair column count for the header, whose names hold no
            // commas; the data row has quoted commas, so it is compared as one string instead.
            Assert.Equal(27, lines[0].Split(',').Length);
            Assert.StartsWith("Acct No,Location ID,", lines[0]);
            // Embedded quotes are doubled ("JJ" becomes ""JJ""), and BalanceDue 1234.5m is written
            // quoted as "1234.5". The dates use ToShortDateString, so the expected text follows
            // the current culture just as the export does. The runs of empty fields are columns
            // this record leaves unset.
            Assert.Equal("100,7,Town,\"Res, A\",\"Joe \"\"JJ\"\" Smith\",Acme,A,\"1 Main St\",,12345,,Town,ST,12345,\"1234.5\"," +
                new DateTime(2026, 1, 2).ToShortDateString() + ",,u1,\"555\",,,,,,," + new DateTime(2026, 2, 3).ToShortDateString() + ",N", lines[1]);
        }

        /// <summary>
        /// The request URL is built from the configuration alone, and only in its credential part
        /// does it depend on the seed and the Windows-auth switch.
        /// </summary>
        [Fact]
        public void DocStar_request_url_adds_the_viewer_page_and_the_credentials_coded_by_the_seeded_map()
        {
            // EncryptCredentials with SeedValue 2 makes each letter turn into its two-digit place
            // in the seeded map. So "iG" becomes "03"+"04" and "O" becomes "05", and the seed is
            // echoed as sv=2.
            var configuration = new DocStarConfiguration { BaseUrl = "http://docs", EncryptCredentials = true, SeedValue = 2 };
            var credential = new DocMgmtProviderCredential { UserName = "iG", Password = "O" };

            // With seed 2 the map's first letters 'i', 'G', 'O' stand at places 3, 4, 5.
            Assert.Equal("http://docs/dswv/venom.asp?f=N&username=0304&password=05&sv=2&e=-1&", configuration.GetRequestUrl(credential));

            // With Windows authentication the user name, password, seed and e parameters all drop
            // out, and only the viewer page with f=N is left.
            configuration.UseWindowsAuth = true;
            Assert.Equal("http://docs/dswv/venom.asp?f=N&", configuration.GetRequestUrl(credential));
        }

        /// <summary>
        /// One comma-separated file line becomes a UdcFilter. A bad field does not throw: it is
        /// flagged and named.
        /// </summary>
        [Fact]
        public void UpdateAdjustmentFactors_reads_a_file_line_and_names_every_column_that_is_not_a_number()
        {
            // GetModelFromLine uses none of the controller's collaborators, so all three are
            // passed as null.
            var controller = new AdjustmentFactorsController(null, null, null);

            // Seven fields are read in order: type, type id, name, id, value, value id, new
            // factor. Spaces around fields are trimmed, so " 4 " reads as 4 and " North" as
            // "North".
            var good = (UdcFilter)ModuleRule.Run(controller, "GetModelFromLine", "Location, 4 ,Zone,7, North, 12, 1.25");
            Assert.False(good.HasError);
            Assert.Equal(("Location", 4, "Zone", 7, "North", 12, 1.25m), (good.UdcType, good.UdcTypeId, good.UdcName, good.UdcId, good.UdcValue, good.UdcValId, good.NewAdjustmentFactor));

            // The text columns accept anything, but "x7" fails the UdcId parse and "abc" fails
            // NewAdjustmentFactor. Result joins the failed field names with commas in column
            // order.
            var bad = (UdcFilter)ModuleRule.Run(controller, "GetModelFromLine", "Location,4,Zone,x7,North,12,abc");
            Assert.True(bad.HasError);
            Assert.Equal("UdcId,NewAdjustmentFactor", bad.Result);
        }

        /// <summary>
        /// The location number in the line is padded to the company's configured length.
        /// </summary>
        [Fact]
        public void MassServiceLocationItemUpdate_reads_a_file_line_into_an_item_with_the_location_number_padded()
        {
            // CompanyOptions.Instance is shared by every test in the process, so its current
            // length is kept for the finally block.
            var length = CompanyOptions.Instance.LocationNoLength;
            try
            {
                // With length 6 the field "45" gets four leading zeros, which gives "000045".
                ModuleRule.Company("LocationNoLength", 6);
                var controller = new MassServiceLocationItemUpdateController(null, null, null);

                // The fields are read in order: amount override, item code, quantity, service
                // code, location number. Surrounding spaces are trimmed.
                var item = (ServiceLocationItem)ModuleRule.Run(controller, "GetModelFromLine", "12.50, MF1, 2, WTR, 45");

                Assert.Equal((12.50m, "MF1", 2m, "WTR", "000045"),
                    (item.AmountOverride, item.MFItem.MFItemCode, item.Quantity, item.ServiceLocation.Service.Code, item.ServiceLocation.Location.LocationNo));
            }
            finally
            {
                // This runs even when an assertion fails, so later tests see the original length.
                ModuleRule.Company("LocationNoLength", length);
            }
        }

        /// <summary>
        /// The table is written to the file with every field quoted, and the header row is written
        /// only while ExportHeaders is set.
        /// </summary>
        [Fact]
        public void GarronixUsageByBasin_writes_every_field_quoted_with_the_header_row_only_when_asked()
        {
            // GetTempFileName creates an empty file. The export writes over it, and the finally
            // block removes it.
            var file = Path.GetTempFileName();
            try
            {
                var table = new DataTable();
                table.Columns.Add("Basin");
                table.Columns.Add("Usage", typeof(decimal));
                // The quotes inside this cell must come out doubled.
                table.Rows.Add("North \"A\"", 12.5m);
                // A null Basin cell must come out as an empty quoted field.
                table.Rows.Add(null, 3m);
                // The Messages stub records what the controller shows, so the count can be checked
                // after both runs.
                var messages = new ModuleRule.Messages();
                var controller = new GarronixController(null, messages, null);
                // The ViewModel is set through reflection on the property, and ExportHeaders is
                // turned on for the first run.
                typeof(GarronixController).GetProperty("ViewModel").SetValue(controller, new GarronixViewModel { ExportHeaders = true });

                ((Task)ModuleRule.Run(controller, "ProcessDataTable", table, file)).Wait();
                // The line endings are fixed as "\r\n" here, not Environment.NewLine. Numbers are
                // quoted like text, so 12.5m appears as "12.5" and 3m as "3".
                Assert.Equal("\"Basin\",\"Usage\"\r\n\"North \"\"A\"\"\",\"12.5\"\r\n\"\",\"3\"\r\n", File.ReadAllText(file));

                // The second run writes into the same file without a header.
                controller.ViewModel.ExportHeaders = false;
                ((Task)ModuleRule.Run(controller, "ProcessDataTable", table, file)).Wait();
                // The file now starts with the data row rather than "Basin", so the second run
                // replaced the content instead of appending to it.
                Assert.StartsWith("\"North", File.ReadAllText(file));
                // The two runs together showed two messages.
                Assert.Equal(2, messages.Shown.Count);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// A pop request through the web service comes out as two events on the phone controller:
        /// offered, then connected.
        /// </summary>
        [Fact]
        public void MitelEasyPop_turns_the_pop_request_into_an_offered_then_connected_call_on_the_phone_controller()
        {
            // The controller is created and initialized before the handlers are attached.
            var controller = new MitelController();
            controller.Initialize();
            var calls = new List<string>();
            // The offered event carries the caller's number and the call id. The connected event
            // carries only the id.
            controller.CallOffered += (s, e) => calls.Add("offered " + e.CallDetails.PhoneNumber + " " + e.CallDetails.CallID);
            controller.CallConnected += (s, e) => calls.Add("connected " + e.CallID);

            // The service is never handed the controller, yet the events arrive on the one
            // initialized above.
            new MitelEasyPopSvc().Get("5551234", "Ann");

            // The call id is the number's string hash. String hashes can differ between processes
            // in .NET, so the expected id is computed here in the same process.
            var id = "5551234".GetHashCode();
            Assert.Equal(new[] { "offered 5551234 " + id, "connected " + id }, calls);
        }

        /// <summary>
        /// The configuration view model only reports validation errors when validation is enabled
        /// and an endpoint is set.
        /// </summary>
        [Fact]
        public void IvrTech_checks_a_company_only_once_it_has_an_endpoint_and_wants_the_broadcast_to_start_before_it_ends()
        {
            // The start time of 18:00 is later than the end time of 09:00 on the same day, which
            // trips the ordering rule.
            var configuration = new IvrTechConfiguration { EndpointUri = "https://ivr", StartTime = new DateTime(2026, 1, 1, 18, 0, 0), EndTime = new DateTime(2026, 1, 1, 9, 0, 0) };
            // The indexer returns the validation text for a named property once data annotation
            // validation is enabled.
            var company = new IvrTechConfigurationViewModel(configuration) { IsDataAnnotationValidationEnabled = true };

            Assert.Equal("Start time should be less than the end time.", company["StartTime"]);
            Assert.Equal("Please select the user to impersonate as.", company["ActAsUser"]);
            // A property that passes its checks gives an empty string, not null.
            Assert.Equal("", company["EndpointUri"]);

            var undefined = new IvrTechConfigurationViewModel(new IvrTechConfiguration()) { IsDataAnnotationValidationEnabled = true };
            // With no endpoint the indexer gives null: no checks run at all.
            Assert.Null(undefined["EndpointUri"]);
        }

        /// <summary>
        /// The report is built from a DataSet. Table 0 holds one refund per account, and table 1
        /// holds one summary row per check. Both tables have unnamed columns, so they are read by
        /// position.
        /// </summary>
        [Fact]
        public void BraraLin_lists_refunds_grouped_by_check_with_a_gap_between_checks_then_totals_and_the_check_summary()
        {
            var file = Path.GetTempFileName();
            try
            {
                // The refund table must come first and the check table second.
                var data = new DataSet();
                var refunds = data.Tables.Add();
                // Thirteen columns hold account, name, two address lines, city, "R", deposit,
                // applied, refund, two blanks, "BT" and check number.
                for (var c = 0; c < 13; c++) refunds.Columns.Add();
                foreach (var (account, deposit, applied, refund, check) in new[] { ("A1", 100, 20, 80, "C1"), ("A2", 50, 0, 50, "C1"), ("A3", 75, 5, 70, "C2") })
                    refunds.Rows.Add(account, "Name", "Addr 1", "Addr 2", "City", "R", deposit, applied, refund, "", "", "BT", check);
                var checks = data.Tables.Add();
                for (var c = 0; c < 4; c++) checks.Columns.Add();
                // The check rows hold check, deposit, applied and refund. C1 is the sum of A1 and
                // A2: 100+50=150, 20+0=20, 80+50=130.
                checks.Rows.Add("C1", 150, 20, 130);
                checks.Rows.Add("C2", 75, 5, 70);
                // ProcessDataSet reports through the Messages stub, so no dialog is needed.
                var controller = new BraraLinController(null, new ModuleRule.Messages(), null);
                // The date range is set for the report run.
                typeof(BraraLinController).GetProperty("ViewModel").SetValue(controller, new BraraLinViewModel { FromDate = new DateTime(2026, 1, 1), ToDate = new DateTime(2026, 1, 31) });

                // Run where no window message loop is expected, as the view model's start-up installs a Windows Forms context.
                Task.Run(() => (Task)ModuleRule.Run(controller, "ProcessDataSet", data, file)).Wait();

                // A plain comma split is enough because none of the values written here hold
                // commas.
                var rows = File.ReadAllLines(file).Select(l => l.Split(',')).ToArray();
                // The report title sits in the first cell of the first line.
                Assert.Equal("Finaled Accounts - Deposit Refunds", rows[0][0]);
                // The refund lines start at row 5 with the account in column 1. The empty entry
                // between A2 and A3 is the gap line written when the check changes from C1 to C2.
                Assert.Equal(new[] { "A1", "A2", "", "A3" }, rows.Skip(5).Take(4).Select(r => r[1]));
                // Totals two rows under the last refund, the check summary four rows under them, its totals right under it.
                Assert.Equal(new[] { "Totals", "225", "25", "200" }, new[] { 3, 7, 8, 9 }.Select(c => rows[10][c]));
                // The check summary lists one check per row, with the check number in column 3.
                Assert.Equal(new[] { "C1", "C2" }, new[] { rows[14][3], rows[15][3] });
                // Both totals rows add up the same amounts: deposits 100+50+75=225, applied
                // 20+0+5=25, refunds 80+50+70=200. So the summary agrees with the listing.
                Assert.Equal(new[] { "Totals", "225", "25", "200" }, new[] { 3, 7, 8, 9 }.Select(c => rows[16][c]));
            }
            finally
            {
                // The report file is removed even when an assertion fails.
                File.Delete(file);
            }
        }

        /// <summary>
        /// The contact type page allows moving on only when a type to create has been chosen.
        /// </summary>
        [Fact]
        public void OwnersToLocationContacts_goes_on_from_the_contact_type_page_only_with_a_type_to_create()
        {
            var page = new OwnersToLocationContactsContactTypePageViewModel();

            // A new page has no ContactTypeToCreate, so it refuses to move on.
            Assert.False((bool)ModuleRule.Run(page, "ValidateMoveNextCore"));
            page.ContactTypeToCreate = new ContactType();
            // Any ContactType instance is enough here, even an empty one.
            Assert.True((bool)ModuleRule.Run(page, "ValidateMoveNextCore"));
        }

        /// <summary>
        /// Each action string leads to a different path under the company on the service order
        /// site.
        /// </summary>
        [Fact]
        public void ServiceOrders_links_an_add_edit_or_delete_to_the_company_and_location_pages_of_the_service_order_site()
        {
            // The base URL already ends with a slash, and "#/companies/..." follows it directly.
            var configuration = new ServiceOrdersConfiguration { BaseUrl = "https://so/" };
            // A CustomerID of 0 is written as an empty customerID value, not as "0".
            var account = new Account { LocationID = 12, CustomerID = 0 };

            // The "u" and 1 arguments show up in none of the URLs checked here.
            Assert.Equal("https://so/#/companies/5/service-orders/new?locationID=12&customerID=", configuration.GetServiceOrderUrl("add", 5, account, "u", 1, 0));
            account.CustomerID = 7;
            Assert.Equal("https://so/#/companies/5/service-orders/new?locationID=12&customerID=7", configuration.GetServiceOrderUrl("add", 5, account, "u", 1, 0));
            // Edit and delete both take the order id from the last argument.
            Assert.Equal("https://so/#/companies/5/service-orders/42", configuration.GetServiceOrderUrl("edit", 5, account, "u", 1, 42));
            Assert.Equal("https://so/#/companies/5/service-orders/delete/42", configuration.GetServiceOrderUrl("delete", 5, account, "u", 1, 42));
            // An action other than add, edit or delete yields the base URL unchanged.
            Assert.Equal("https://so/", configuration.GetServiceOrderUrl("view", 5, account, "u", 1, 42));
        }

        /// <summary>
        /// The provider's settings are stored as XML in ProviderConfiguration and are cleaned up as
        /// they are read back.
        /// </summary>
        [Fact]
        public void Cityworks_reads_the_provider_settings_with_a_slash_after_the_site_and_fills_a_page_with_query_location_and_customer()
        {
            // The base URL has surrounding spaces and no trailing slash. Both are corrected on
            // reading.
            var provider = new WorkOrderProvider<object> { ProviderConfiguration = new CityworksConfiguration { BaseUrl = " https://cw/site ", ApiToken = "t" }.SerializeToXml() };

            // The provider comes through a delegate, so nothing is fetched until the configuration
            // is read.
            var configuration = CityworksUtils.GetCityworksConfiguration(() => provider);

            Assert.Equal("https://cw/site/", configuration.BaseUrl);
            // The id array goes into {0} as "[1,2]" in URL-encoded form. Location and customer ids
            // go into {1} and {2} as plain numbers.
            Assert.Equal("https://cw/site/requests?ids=%5b1%2c2%5d&location=12&customer=7",
                CityworksUtils.GetUrl(configuration.BaseUrl, "requests?ids={0}&location={1}&customer={2}", new Account { LocationID = 12, CustomerID = 7 }, new[] { 1, 2 }));
            // Settings with no site are refused with the string table's message.
            var error = Assert.Throws<Exception>(() => CityworksUtils.GetCityworksConfiguration(() =>
                new WorkOrderProvider<object> { ProviderConfiguration = new CityworksConfiguration { ApiToken = "t" }.SerializeToXml() }));
            Assert.Equal("BaseUrlNotFound", error.Message);
        }

        /// <summary>
        /// For a service request, the contract resolver maps the Cityworks field names onto the
        /// display model's own properties.
        /// </summary>
        [Fact]
        public void Cityworks_reads_a_service_request_s_id_and_address_from_the_request_s_own_field_names()
        {
            // The resolver is chosen per order type, so other order types can map other field
            // names onto the same model.
            var settings = new Newtonsoft.Json.JsonSerializerSettings
            {
                ContractResolver = new CityworksModelContractResolver(NORDABEX.UMS.Shared.Models.ServiceOrders.ServiceOrderType.ServiceRequest)
            };

            // RequestId fills Id and ProbAddress fills Address. The id stays a string.
            var request = Newtonsoft.Json.JsonConvert.DeserializeObject<CityworksDisplayModel>("{\"RequestId\":\"12\",\"ProbAddress\":\"1 Main St\"}", settings);

            Assert.Equal("12", request.Id);
            Assert.Equal("1 Main St", request.Address);
        }

        /// <summary>
        /// Which selections the batch process requires depends on its process type.
        /// </summary>
        [Fact]
        public void Adp_batch_process_wants_a_process_type_and_an_address_option_only_for_geocoding()
        {
            // An empty model with validation enabled, so every required choice starts out missing.
            var viewModel = new AdpBatchProcessViewModel(new AdpBatchProcessModel()) { IsDataAnnotationValidationEnabled = true };

            // Contains is used because the indexer text can hold more than one message.
            Assert.Contains("Please select a process type.", viewModel["ProcessType"]);
            viewModel.ProcessType = AdpBatchProcessType.GeoCodeAddresses;
            // Geocoding needs at least one address option, and the message is reported under
            // GeoCodeMailingAddresses while neither option is set.
            Assert.Contains("Please select an addressing option.", viewModel["GeoCodeMailingAddresses"]);
            // Choosing service addresses alone satisfies the address rule.
            viewModel.GeoCodeServiceAddresses = true;
            Assert.DoesNotContain("Please select", viewModel[""]);

            // A tax run takes its date range and no address option.
            viewModel.GeoCodeServiceAddresses = false;
            // After switching to PostTaxes with both address options off, no selection message
            // remains, because the address rule applies only to geocoding.
            viewModel.ProcessType = AdpBatchProcessType.PostTaxes;
            Assert.DoesNotContain("Please select", viewModel[""]);
            // The tax run offers the date range.
            Assert.True(viewModel.IsDateRangeAvailable);
        }

        /// <summary>
        /// The grid style is built for the Cartegraph order model and does not need any provider
        /// settings.
        /// </summary>
        [Fact]
        public void Cartegraph_grid_style_binds_each_column_to_a_property_of_the_service_orders_it_lists()
        {
            // An empty provider record is enough to build the style.
            var style = new CartegraphClientProvider().CreateTableStyle(new WorkOrderProvider<object>());

            // A DataGrid style matches a list by the list type's Name. For this generic collection
            // that is "ObservableCollection`1", whatever its element type.
            Assert.Equal(typeof(System.Collections.ObjectModel.ObservableCollection<CartegraphServiceOrderModel>).Name, style.MappingName);
            var properties = typeof(CartegraphServiceOrderModel).GetProperties().Select(p => p.Name).ToList();
            // Nine column styles are expected.
            Assert.Equal(9, style.GridColumnStyles.Count);
            // Every column's MappingName must be a public property of the model, or its cells
            // would bind to nothing.
            Assert.All(style.GridColumnStyles.Cast<System.Windows.Forms.DataGridColumnStyle>(), c => Assert.Contains(c.MappingName, properties));
        }

        /// <summary>
        /// Of the three device states, only connected and disconnected raise events, and the idle
        /// state is ignored.
        /// </summary>
        [Fact]
        public void ShoreTel_tells_a_connected_and_an_ended_call_and_passes_over_other_call_states()
        {
            // The state argument array is cast to object so it reaches OnCallStateEvent as one
            // argument instead of being spread out as separate arguments.
            var controller = new ShoreTelController();
            var calls = new List<string>();
            // Handlers record each event with the call id it carries.
            controller.CallConnected += (s, e) => calls.Add("connected " + e.CallID);
            controller.CallEnded += (s, e) => calls.Add("ended " + e.CallID);

            // The device's call states (its interop types stay inside the module): connected 256, idle 1, disconnected 16384.
            foreach (var state in new[] { 256, 1, 16384 })
                ModuleRule.Run(controller, "OnCallStateEvent", (object)new object[] { 5, 1, 42, state, 0, 0, 0 });

            // The call id 42 comes from the third element of the state array. Idle (1) adds
            // nothing between the two events.
            Assert.Equal(new[] { "connected 42", "ended 42" }, calls);
        }

        /// <summary>
        /// Without a ledger configuration file the export reports success and shows no prompt.
        /// </summary>
        [Fact]
        public void SageMIP_export_counts_as_done_without_asking_when_there_is_no_ledger_configuration()
        {
            // Precondition: no GLAppConfig.xml in the test's base directory, or the export would
            // read it and go another way.
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GLAppConfig.xml")));

            // The file name passed in does not matter on this path.
            Assert.True(new SageMIPExport().ExportGeneralLedger("ledger.txt"));
        }

        /// <summary>
        /// The extract quotes headers and text cells but writes numbers bare.
        /// </summary>
        [Fact]
        public void DataExtract_writes_the_extract_with_quoted_headers_and_text_and_plain_numbers()
        {
            var file = Path.GetTempFileName();
            try
            {
                var table = new DataTable();
                table.Columns.Add("Name");
                table.Columns.Add("Meters", typeof(int));
                // A value with both a quote and a comma, so both quoting rules are exercised.
                table.Rows.Add("Joe \"JJ\", Jr", 2);
                var page = new DataExtractProcessPageViewModel();

                // The call is synchronous: the file is complete when it returns.
                ModuleRule.Run(page, "ExportDataToCSV", table, file);

                // The quotes are doubled inside the quoted name, and the int 2 is not quoted.
                // Unlike the Garronix export, the line break here is Environment.NewLine.
                Assert.Equal("\"Name\",\"Meters\"" + Environment.NewLine + "\"Joe \"\"JJ\"\", Jr\",2" + Environment.NewLine, File.ReadAllText(file));
                // The page flags completion after writing.
                Assert.True(page.IsProcessingComplete);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// HasErrors decides whether processing may go on after a reply.
        /// </summary>
        [Fact]
        public void OUE_goes_on_with_a_response_that_has_no_error_or_frozen_file_and_stops_without_a_response()
        {
            // HasErrors is static, so the call has no target, and its first parameter is passed
            // null. Only the response text varies.
            bool HasErrors(string response) => (bool)ModuleRule.Run(typeof(OUEInterface), (object)null, "HasErrors", null, response);

            // A missing response counts as an error, so processing stops.
            Assert.True(HasErrors(null));
            // A page that is not XML (a report in HTML) passes through.
            Assert.False(HasErrors("<html><body>report</body"));
            // Well-formed XML with fileFrozen false and no error element passes.
            Assert.False(HasErrors("<response><fileFrozen>false</fileFrozen><decision>A</decision></response>"));
        }

        /// <summary>
        /// The form is filled from the stored settings when it is constructed.
        /// </summary>
        [Fact]
        public void TTech_form_starts_from_the_stored_settings_with_the_password_decrypted_and_an_empty_one_left_unset()
        {
            // The settings array holds user name, password encrypted with TripleDES as Base64, and
            // URL.
            var settings = new[] { "ann", new TripleDesCryptography().EncryptToBase64String("s3cret"), "https://tt" };
            // The server stub answers GetTTechSettings with this array until it is disposed.
            using (new ModuleRule.Server(("GetTTechSettings", settings)))
            {
                // The constructor reads the settings and decrypts the password back to "s3cret".
                var form = new TTechViewModel();
                Assert.Equal(("ann", "s3cret", "https://tt"), (form.Username, form.Password, form.Url));

                // Changing the array given to the stub means the next form reads an empty
                // password.
                settings[1] = "";
                // An empty stored password is left unset (null) instead of being decrypted.
                Assert.Null(new TTechViewModel().Password);
            }
        }

        /// <summary>
        /// Each property's validation attributes are checked one by one against set values.
        /// </summary>
        [Fact]
        public void MassIrrigationFactorUpdate_factors_must_be_above_zero_the_apartment_factor_under_a_million_and_a_tier_given_up_to_255()
        {
            // All three properties start at valid values, so each later change breaks exactly one
            // rule.
            var rate = new MassIrrigationFactorUpdateRateDetailViewModel(new MassIrrigationFactorUpdateRateDetail()) { JanuaryFactor = 1, ApartmentFactor = 1, TierNo = "1" };
            // The property's checks as the view model's data annotation support runs them (the product's message texts,
            // which it shows for a failed check, are not in the repository, so its error text stays empty here).
            bool Valid(string property)
            {
                // The attributes come from the property itself, so the rules checked are exactly
                // those declared on it.
                var info = rate.GetType().GetProperty(property);
                var value = info.GetValue(rate);
                // Attributes that implement IInstanceValidationAttribute also get the view model,
                // so they can look at other properties. The others see only the value.
                return Attribute.GetCustomAttributes(info, typeof(System.ComponentModel.DataAnnotations.ValidationAttribute)).Cast<System.ComponentModel.DataAnnotations.ValidationAttribute>()
                    .All(a => a is IInstanceValidationAttribute i ? i.IsValid(rate, value) : a.IsValid(value));
            }

            // The starting values pass every rule.
            Assert.True(Valid("JanuaryFactor") && Valid("ApartmentFactor") && Valid("TierNo"));
            // A factor of 0 is not above zero.
            rate.JanuaryFactor = 0;
            Assert.False(Valid("JanuaryFactor"));
            // 1,000,000 is not under a million.
            rate.ApartmentFactor = 1000000m;
            Assert.False(Valid("ApartmentFactor"));
            // An empty tier fails.
            rate.TierNo = "";
            Assert.False(Valid("TierNo"));
            // "256" is one past the 255 limit.
            rate.TierNo = "256";
            Assert.False(Valid("TierNo"));
        }

        /// <summary>
        /// The add-in's maps let a split result become a row, while the client's maps stay in
        /// place.
        /// </summary>
        [Fact]
        public void UsageSplitter_adds_its_result_maps_to_the_clients_as_it_loads_so_each_split_result_becomes_a_row()
        {
            // The client start registers its maps (the static Mapper is set up once per process, so a
            // test that sets it up again resets it first); the add-in, as it loads, adds its own.
            AutoMapper.Mapper.Reset();
            // The client's start-up maps are registered first.
            NORDABEX.UMS.Client.ViewModels.Mappings.Create();
            // Constructing the add-in adds its maps to the same static Mapper.
            new UsageSplitterClient.UsageSplitterAddin();

            // FromModel maps the result through the registered map.
            var row = UsageSplitterClient.UsageSplitterResultVM.FromModel(
                new UsageSplitterCommon.UsageSplitterResult { LocationNo = "L1", SerialNo = "M7", Result = "No reads" }, true);

            // Serial number and result are copied across by the add-in's map.
            Assert.Equal("M7", row.SerialNo);
            Assert.Equal("No reads", row.Result);
            // The client's own maps stay registered beside the add-in's.
            Assert.NotNull(AutoMapper.Mapper.Configuration.FindTypeMapFor<BackflowTestResult, NORDABEX.UMS.Client.ViewModels.Utility.BackflowTestResultVM>());
        }

        /// <summary>
        /// The Cityworks provider checks the service address first, then fetches the stored
        /// settings and asks for the location's orders.
        /// </summary>
        [Fact]
        public void Cityworks_lists_a_location_s_orders_with_the_stored_settings_and_asks_nothing_for_a_location_without_a_service_address()
        {
            // The provider class is created by its full name with nonPublic set to true, because
            // it is not reachable by type here.
            var provider = (IWorkOrderClientProvider)Activator.CreateInstance(
                typeof(CityworksConfigurationController).Assembly.GetType("NORDABEX.UMS.Cityworks.Client.CityworksClientProvider"), true);
            // The stored settings carry a base URL without a trailing slash.
            var settings = new WorkOrderProvider<object> { ProviderConfiguration = new CityworksConfiguration { BaseUrl = "https://cw", ApiToken = "t" }.SerializeToXml() };
            var orders = new List<CityworksDisplayModel> { new CityworksDisplayModel { Id = "R-1" } };
            // The location has an address with no street name.
            var account = new Account { Location = new Location { Address = new LocationAddress() } };
            // The stub answers both server calls and records each call's name and arguments.
            using (var server = new ModuleRule.Server(("GetThisActiveProviderForCompany", settings), ("ReadWorkOrdersListByCustomerLocationForCompany", orders)))
            {
                // With no street name the provider returns null before contacting the server.
                Assert.Null(provider.ReadWorkOrdersListByCustomerLocation(3, account));
                Assert.Empty(server.Calls);

                // A street name is enough to go on.
                account.Location.Address.StreetName = "Main";
                // The orders come back in a sortable binding list for the grid.
                var listed = (SortableBindingList<CityworksDisplayModel>)provider.ReadWorkOrdersListByCustomerLocation(3, account);

                Assert.Equal("R-1", listed.Single().Id);
                Assert.Equal(7, server.Arguments[0][1]);
                // The order list request carries the company id 3 that was passed in.
                Assert.Equal(3, server.Arguments[1][1]);
                // The settings sent with the request carry the base URL with the slash added on
                // reading.
                Assert.Equal("https://cw/", ObjectSerializer.DeserializeFromXml<CityworksConfiguration>((string)server.Arguments[1][3]).BaseUrl);
            }
        }

        /// <summary>
        /// Maximo fetches the company's active provider first, then lists the location's orders
        /// under that provider's configuration.
        /// </summary>
        [Fact]
        public void Maximo_lists_a_location_s_orders_under_the_configuration_of_the_company_s_active_provider()
        {
            var orders = new ObservableCollection<MaximoServiceOrderModel> { new MaximoServiceOrderModel() };
            using (var server = new ModuleRule.Server(("GetThisActiveProviderForCompany", new WorkOrderProvider<object> { ConfigurationID = 9 }), ("ReadWorkOrdersListByCustomerLocationForCompany", orders)))
            {
                // Company 4, with an empty account.
                var listed = new MaximoClientProvider().ReadWorkOrdersListByCustomerLocation(4, new Account());

                // The server's collection is returned as it is, not copied.
                Assert.Same(orders, listed);
                // The company id goes to the active provider lookup.
                Assert.Equal(4, server.Arguments[0][1]);
                // The order request uses the provider's ConfigurationID 9.
                Assert.Equal(9, server.Arguments[1][1]);
            }
        }

        /// <summary>
        /// The controller opens a stored configuration only when it is given a configuration id.
        /// </summary>
        [Fact]
        public void ServiceOrders_configuration_opens_the_stored_setup_with_its_user_selected_or_a_new_setup_without_asking_for_one()
        {
            // The stored setup names user 8, which appears in the user list below.
            var stored = new WorkOrderProvider<ServiceOrdersConfiguration> { ProviderID = 2, ServiceOrderProviderConfiguration = new ServiceOrdersConfiguration { BaseUrl = "https://so/", UserIDNo = 8 } };
            // The user selection is looked up among the active users by UserIDNo.
            var users = new ModelCollection<User> { new User { UserIDNo = 5 }, new User { UserIDNo = 8 } };
            using (var server = new ModuleRule.Server(("ListActiveUmsUsers", users), ("ReadConfiguration", stored)))
            {
                // The last constructor argument, 6, is the configuration to read.
                var controller = new ServiceOrderConfigurationController(new ModuleRule.View { Presenter = new Presenter() }, null, null, 2, 6);

                Assert.True(controller.Initialize());
                Assert.Equal("https://so/", controller.ViewModel.Configuration.BaseUrl);
                // The user is matched by UserIDNo 8 from the stored setup.
                Assert.Equal(8, controller.UserSelected.UserIDNo);
                // ReadConfiguration receives 6.
                Assert.Equal(6, server.Arguments[1][1]);

                // Without the configuration argument, the controller starts a new setup.
                controller = new ServiceOrderConfigurationController(new ModuleRule.View { Presenter = new Presenter() }, null, null, 2);

                Assert.True(controller.Initialize());
                // A new setup has no base URL.
                Assert.Null(controller.ViewModel.Configuration.BaseUrl);
                // ReadConfiguration was called only once, by the first controller.
                Assert.Single(server.Calls, c => c.Contains("ReadConfiguration"));
            }
        }

        /// <summary>
        /// A do-nothing presenter that gives the view something to hold: its events keep no
        /// handlers and unloading does nothing.
        /// </summary>
        private sealed class Presenter : NORDABEX.UMS.FWK.UI.Views.IUmsViewPresenter
        {
            /// <summary>
            /// The empty accessors drop every handler, so this stub never raises these events.
            /// </summary>
            public event EventHandler<System.ComponentModel.CancelEventArgs> PresenterUnloading { add { } remove { } }
            public event EventHandler<System.ComponentModel.CancelEventArgs> RequestRefresh { add { } remove { } }
            public void UnloadPresenter(bool? result) { }
            public string Text { get; set; }
        }
    }
}
