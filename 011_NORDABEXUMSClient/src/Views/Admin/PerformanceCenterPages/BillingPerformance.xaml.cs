/*
 * Shows how fast billing process runs handle accounts and utilities, month by month. When the page
 * loads, Load runs on a worker thread, fetches the company's process bill logs, keeps finished
 * runs, works out each run's rates and groups them by completion month into summaries, newest
 * month first. Page_Loaded turns the summaries into two LiveCharts line series plotted against
 * months since epoch and binds them to the summary grid; selecting summary rows fills the details
 * grid with those months' runs. Load returns a deferred query, so its projection and grouping run
 * again on the UI thread each time the result is enumerated.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Wpf;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Admin.PerformanceCenterPages
{
    /// <summary>
    /// Interaction logic for BillingPerformance.xaml
    /// </summary>
    public partial class BillingPerformance : Page
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Origin of the chart's x axis; the mapper and the label formatter both count months from
        /// it, so they must share this value.
        /// </summary>
        private DateTime epoch = new DateTime(1970, 1, 1);

        public BillingPerformance()
        {
            logger.Debug("Contructing {className}", nameof(BillingPerformance));
            InitializeComponent();
        }

        private async void Page_Loaded(object sender, RoutedEventArgs e)
        {
            logger.Debug("Begin {className}.{methodName}", nameof(BillingPerformance), nameof(Page_Loaded));

            // The spinner replaces the tabs while loading; the finally block swaps them back
            // whether or not loading fails.
            loadingIndicator.Visibility = Visibility.Visible;
            tabControl.Visibility = Visibility.Hidden;

            try
            {
                IOrderedEnumerable<YearMonthPerfData> result = await Task.Run(() => Load());

                // Each summary's "yyyy-MM" key is parsed back to the first day of that month, and
                // its rate is rounded to two places as a chart point.
                var accountDates = result
                    .Select(x => new ChartDateModel(DateTime.ParseExact(x.YearMonth, "yyyy-MM", CultureInfo.InvariantCulture), (double)Math.Round(x.AccountsPerSecond, 2)));

                var utilityDates = result
                    .Select(x => new ChartDateModel(DateTime.ParseExact(x.YearMonth, "yyyy-MM", CultureInfo.InvariantCulture), (double)Math.Round(x.UtilitiesPerSecond, 2)));

                var ourDayConfig = Mappers
                    .Xy<ChartDateModel>()
                    .X(x => GetMonthDifference(epoch, x.DateCreated))
                    .Y(x => x.OperationsPerSecond);

                chart.Series = new SeriesCollection(ourDayConfig)
                    {
                        new LineSeries
                        {
                            Values = new ChartValues<ChartDateModel>(accountDates),
                            Title = "Accounts"
                        },
                        new LineSeries
                        {
                            Values = new ChartValues<ChartDateModel>(utilityDates),
                            Title = "Utilities"
                        }
                    };

                //We don't want a continuous axis and we want a custom format for date values
                dateAxis.LabelFormatter = value => epoch.AddMonths((int)value).ToString("MMM yyyy");

                summariesDataGrid.ItemsSource = result;

                // Selecting the first, newest month raises SelectionChanged, which fills the
                // details grid; an empty result leaves both grids empty.
                if (result.Any())
                {
                    summariesDataGrid.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                loadingIndicator.Visibility = Visibility.Hidden;
                tabControl.Visibility = Visibility.Visible;
            }

            logger.Debug("End {className}.{methodName}", nameof(BillingPerformance), nameof(Page_Loaded));
        }

        /// <summary>
        /// Absolute whole-month distance, ignoring days; e.g. from 1970-01 to 2021-03 it is
        /// |12*(1970-2021)+1-3| = 614, and the axis formatter turns 614 back into "Mar 2021".
        /// </summary>
        public static int GetMonthDifference(DateTime startDate, DateTime endDate)
        {
            int monthsApart = Math.Abs(12 * (startDate.Year - endDate.Year) + startDate.Month - endDate.Month);
            return monthsApart;
        }

        private IOrderedEnumerable<YearMonthPerfData> Load()
        {
            logger.Debug("Calling {serverMethodName}", nameof(IAdministration.ListProcessBillLogs));

            ModelCollection<ProcessBillLog> dbLogs = RemoteObjects.Invoke<IAdministration, ModelCollection<ProcessBillLog>>(s => s.ListProcessBillLogs(AccessManager.CompanyID));

            logger.Debug("Got {recordCount} records back from calling {serverMethodName}", dbLogs.Count, nameof(IAdministration.ListProcessBillLogs));

            // Logs without DateCompleted are dropped before any rate is computed; since "yyyy-MM"
            // keys sort as text in date order, the descending order puts the latest month first.
            var yearMonthPerfData = dbLogs
                .Where(x => x.DateCompleted.HasValue)
                .Select(x =>
                {
                    // The extra second makes a run completed in the same second it was created
                    // count as 1 s instead of zero, so the rate division has a nonzero divisor;
                    // e.g. created 10:00:00, completed 10:00:04, 500 accounts gives 5 s and 100
                    // per second.
                    TimeSpan runtime = x.DateCompleted.Value.AddSeconds(1) - x.DateCreated;
                    // The counts are read with .Value, so a finished log without them throws when
                    // the query is enumerated; the line-break copy of LimitParameters turns "A=1,
                    // B=2;" into two lines "A=1" and "B=2".
                    return new EnhancedProcessBillLog
                    {
                        YearMonth = x.DateCompleted.Value.ToString("yyyy-MM"),
                        Runtime = runtime,
                        IncludedAccountsCount = x.IncludedAccountsCount.Value,
                        IncludedUtilitiesCount = x.IncludedUtilitiesCount.Value,
                        DateCreated = x.DateCreated,
                        DateCompleted = x.DateCompleted.Value,
                        AccountsPerSecond = x.IncludedAccountsCount.Value / (decimal)runtime.TotalSeconds,
                        UtilitiesPerSecond = x.IncludedUtilitiesCount.Value / (decimal)runtime.TotalSeconds,
                        LimitParameters = x.LimitParameters,
                        LimitParametersWithLineBreaks = x.LimitParameters.Replace(", ", Environment.NewLine).TrimEnd(';').TrimEnd(Environment.NewLine.ToCharArray())
                    };
                })
                .GroupBy(x => x.YearMonth,
                        x => x,
                        (key, g) =>
                        {
                            int sumAccounts = g.Select(x => x.IncludedAccountsCount).Sum();
                            int sumUtilities = g.Select(x => x.IncludedUtilitiesCount).Sum();

                            // Month rates divide summed counts by summed runtime rather than
                            // averaging run rates: 100 accounts in 10 s plus 100 in 90 s gives 2
                            // per second, not about 5.6.
                            TimeSpan totalRuntime = new TimeSpan(g.Select(x => x.Runtime.Ticks).Sum());
                            YearMonthPerfData summary = new YearMonthPerfData
                            {
                                YearMonth = key,
                                AccountsPerSecond = sumAccounts / (decimal)totalRuntime.TotalSeconds,
                                UtilitiesPerSecond = sumUtilities / (decimal)totalRuntime.TotalSeconds,
                                Details = g.OrderByDescending(x => x.DateCreated)
                            };

                            return summary;
                        })
                .OrderByDescending(x => x.YearMonth);

            // Count() enumerates the query once here, on the worker thread.
            logger.Debug("Grouped logs into {groupCount} groups", yearMonthPerfData.Count());

            return yearMonthPerfData;
        }

        /// <summary>
        /// With several months selected, their runs are merged into one list, newest created first.
        /// </summary>
        private void SummariesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            logger.Debug("Begin {methodName}", nameof(SummariesDataGrid_SelectionChanged));
            detailsDataGrid.ItemsSource = summariesDataGrid.SelectedItems
                .Cast<YearMonthPerfData>()
                .SelectMany(x => x.Details)
                .OrderByDescending(x => x.DateCreated);

            logger.Debug("End {methodName}", nameof(SummariesDataGrid_SelectionChanged));
        }
    }

    /// <summary>
    /// One chart point: a month and a rate per second, mapped to x and y by the page's mapper.
    /// </summary>
    public class ChartDateModel
    {
        public DateTime DateCreated { get; set; }

        public double OperationsPerSecond { get; set; }

        public ChartDateModel(DateTime dateCreated, double operationsPerSecond)
        {
            DateCreated = dateCreated;
            OperationsPerSecond = operationsPerSecond;
        }
    }

    /// <summary>
    /// One month's summary row: the "yyyy-MM" key, its overall rates, and its runs ordered newest
    /// created first.
    /// </summary>
    public class YearMonthPerfData
    {
        public string YearMonth { get; set; }

        public decimal AccountsPerSecond { get; set; }

        public decimal UtilitiesPerSecond { get; set; }

        public IEnumerable<EnhancedProcessBillLog> Details { get; set; }
    }

    /// <summary>
    /// One finished run with its runtime and per-run rates derived in Load.
    /// </summary>
    public class EnhancedProcessBillLog
    {
        public long ProcessBillLogId { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime DateCompleted { get; set; }

        public string LimitParameters { get; set; }

        public string LimitParametersWithLineBreaks { get; set; }

        public int IncludedAccountsCount { get; set; }

        public int IncludedUtilitiesCount { get; set; }

        public decimal AccountsPerSecond { get; set; }

        public decimal UtilitiesPerSecond { get; set; }

        public string YearMonth { get; set; }

        public TimeSpan Runtime { get; set; }
    }
}
