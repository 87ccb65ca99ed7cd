/*
 * Runs a leak adjustment screen for one customer location. Show builds the host form and its WPF
 * view, binds this controller as the view's data context and opens the form as an MDI child. After
 * the user picks an account and a date range, DoSearch validates the range, fetches monthly usage
 * from the ILeakAdjustment service, and BuildDataGrid fills two grouped grids and enlarges the
 * form. Processing sends the total adjustment after a minimum check and a confirmation, and
 * OnProcessCompleted then shows either an error report or a success message that closes the form.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Server.LeakAdjustment.Common;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Server.LeakAdjustment.Client
{
    public class LeakAdjustmentController : UmsProcessLimitsController<LeakAdjustmentViewModel, ILeakAdjustment>
    {
        /// <summary>
        /// Account lookup bound by the view; its selection gates both searching and processing, and
        /// clearing it resets the screen.
        /// </summary>
        public CustomerLocationLookupViewModel AccountLookupViewModel { get; set; }
        /// <summary>
        /// Set only by SetHost and null until then, so BuildDataGrid and the lookup's Cleared
        /// handler need SetHost to have run first.
        /// </summary>
        private LeakAdjustmentHost _host { get; set; }
        public LeakAdjustmentController(FWK.UI.Views.IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
        }

        /// <summary>
        /// The view is the ElementHost child created in LeakAdjustmentHost's constructor;
        /// Initialize runs before SetHost, and both run before the form is shown, so _host is set
        /// before the user can search or clear.
        /// </summary>
        public static void Show(NORDABEX.UMS.Addin.Client.IInterfaceManager interfaceManager)
        {
            LeakAdjustmentHost form = new LeakAdjustmentHost();

            FWK.UI.Views.IUmsView view = form.ElementHost.Child as FWK.UI.Views.IUmsView;
            LeakAdjustmentController controller = new LeakAdjustmentController(view, new UmsMessageService(form), new UmsErrorService(form));
            view.DataContext = controller;
            view.Presenter = form;

            controller.Initialize();
            LeakAdjustmentHost host = controller.SetHost(form);
            interfaceManager.ShowMDI(host);
            // Starts at the collapsed 625x375 size used before any results; BuildDataGrid grows it
            // to 625x675.
            host.ClientSize = new System.Drawing.Size(625, 375);
        }

        public LeakAdjustmentHost SetHost(LeakAdjustmentHost host)
        {
            _host = host;
            // Replaces the designer's Sizable border, so the user cannot drag the form away from
            // its two set sizes.
            _host.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            return _host;
        }

        public override bool Initialize()
        {
            ViewModel = new LeakAdjustmentViewModel();
            TotalRecords = 100;
            AccountLookupViewModel = new CustomerLocationLookupViewModel();
            // Searching is enabled only while CanDoSearch finds a selected account.
            _SearchCommand = new DelegateCommand(DoSearch, CanDoSearch);
            // A new selection changes what ShowGrids and IsProcessEnabled return, so the view is
            // told to re-read both.
            AccountLookupViewModel.SelectedAccountChanged += (s, e) =>
            {
                OnPropertyChanged("IsProcessEnabled");
                OnPropertyChanged("ShowGrids");
            };
            AccountLookupViewModel.Cleared += (s, e) =>
            {
                OnPropertyChanged("IsProcessEnabled");
                OnPropertyChanged("ShowGrids");
                // Clearing the account shrinks the form back and drops earlier results by
                // replacing the whole view model.
                _host.ClientSize = new System.Drawing.Size(625, 375);
                ViewModel = new LeakAdjustmentViewModel();
            };
            // Show sets this controller as the view's data context before Initialize, so the view
            // is told of the lookup and the search command made here.
            OnPropertyChanged("AccountLookupViewModel");
            OnPropertyChanged("SearchCommand");
            return true;
        }

        private DelegateCommand _SearchCommand;
        public ICommand SearchCommand
        {
            get { return _SearchCommand; }
        }

        public bool IsProcessEnabled
        {
            // Processing is allowed exactly when the grids show: an account is selected and a
            // search has set CurrentCollection.
            get { return ShowGrids; }
        }

        public bool CanDoSearch()
        {
            return AccountLookupViewModel != null && AccountLookupViewModel.SelectedAccount != null;
        }

        public bool ShowGrids
        {
            get
            {
                return AccountLookupViewModel != null && AccountLookupViewModel.SelectedAccount != null && ViewModel.CurrentCollection != null;
            }
        }

        protected void DoSearch()
        {
            try
            {
                // Equal dates pass; only a start later than the end is rejected.
                if (ViewModel.FromDate > ViewModel.ToDate)
                {
                    MessageBox.Show("From date must be less than to date.", "Date Issue", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // Allows at most three months: from 15 Jan, an end of 15 Apr passes and 16 Apr is
                // rejected. AddMonths clamps to month end, so from 30 Nov the limit is 28 or 29
                // Feb.
                if (ViewModel.FromDate.AddMonths(3) < ViewModel.ToDate)
                {
                    MessageBox.Show("This date range contains more than 3 billing periods. Please refine your date range and try again.", "Billing Periods", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                var results = RemoteObjects.Invoke<ILeakAdjustment, LeakAdjustmentResponse>((svc) =>
                {
                    return svc.GetData(new LeakAdjustmentParameters()
                    {
                        CustomerID = AccountLookupViewModel.SelectedAccount.CustomerID,
                        LocationID = AccountLookupViewModel.SelectedAccount.LocationID,
                        FromDate = ViewModel.FromDate,
                        ToDate = ViewModel.ToDate,
                        UserAltered = AccessManager.UserIDNo
                    });
                });
                BuildDataGrid(results);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void BuildDataGrid(LeakAdjustmentResponse results)
        {
            var resultsList = results.Results;

            // A service-reported error returns before anything changes, so the previous grids and
            // form size remain.
            if (results.Error != null)
            {
                MessageBox.Show(string.Format(results.Error.ErrorMsg + " \nStatus: {0} \nBalance: {1}", results.Error.Status, results.Error.Balance), _host.Text, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // A null result list with no error leaves the screen as it was.
            if (resultsList != null)
            {
                _host.ClientSize = new System.Drawing.Size(625, 675);
                // Takes the rate code of the first row that has one, or an empty string;
                // OnProcessStart sends this value back.
                ViewModel.RateCode = resultsList.FirstOrDefault(x => x.RateCode != null)?.RateCode ?? "";

                ModelCollection<LeakAdjustmentYear> currentYearModels = new ModelCollection<LeakAdjustmentYear>();
                ModelCollection<LeakAdjustmentYear> previousYearModels = new ModelCollection<LeakAdjustmentYear>();

                int year1 = ViewModel.FromDate.Year;

                int year2 = ViewModel.ToDate.Year;

                // Rows are split by IsCurrent, each part sorted newest year first, then by month
                // ascending.
                var current = resultsList.Where(x => x.IsCurrent).OrderByDescending(x => x.Year).ThenBy(x => x.Month).ToList(); //current year
                var previous = resultsList.Where(x => !x.IsCurrent).OrderByDescending(x => x.Year).ThenBy(x => x.Month).ToList(); //previous year

                // For 2023-11 to 2024-01 the years differ, so previousYearModels becomes 2024,
                // 2023 and currentYearModels 2023, 2022, 2021, 2020; for a range inside 2024 they
                // become 2024 and 2023, 2022, 2021.
                if (year1 != year2)
                {
                    previousYearModels.Add(new LeakAdjustmentYear() { Year = year2.ToString() });
                    currentYearModels.Add(new LeakAdjustmentYear() { Year = year1.ToString() });
                }

                previousYearModels.Add(new LeakAdjustmentYear() { Year = year1.ToString() });
                year1--;

                currentYearModels.Add(new LeakAdjustmentYear() { Year = (year1).ToString() });
                year1--;
                currentYearModels.Add(new LeakAdjustmentYear() { Year = (year1).ToString() });
                year1--;
                currentYearModels.Add(new LeakAdjustmentYear() { Year = (year1).ToString() });


                System.Collections.ObjectModel.ObservableCollection<LeakAdjustmentUsageViewModel> viewModels = new System.Collections.ObjectModel.ObservableCollection<LeakAdjustmentUsageViewModel>();
                // Amounts are rounded to two decimals with Math.Round's default midpoint-to-even
                // rule.
                foreach (var m in current)
                {
                    viewModels.Add(new LeakAdjustmentUsageViewModel()
                    {
                        Amount = Math.Round(m.Amount, 2),
                        MonthName = m.MonthName,
                        IgnoreAmount = m.IgnoreAmount
                    });
                }

                var viewModelsPrevious = new System.Collections.ObjectModel.ObservableCollection<LeakAdjustmentUsageViewModel>();

                foreach (var m in previous)

                {
                    var vm = new LeakAdjustmentUsageViewModel()
                    {
                        Amount = Math.Round(m.Amount, 2),
                        MonthName = m.MonthName,
                        IgnoreAmount = m.IgnoreAmount

                    };
                    viewModelsPrevious.Add(vm);
                }

                // The lists cross over: currentYearModels fills PreviousYears, and
                // previousYearModels fills CurrentYears.
                ViewModel.PreviousYears = currentYearModels;
                ViewModel.PreviousUsages = new DeepObservableCollection<LeakAdjustmentUsageViewModel>(viewModelsPrevious);
                ViewModel.PreviousUsages.CollectionOrItemChanged += ViewModel.LeakAdjustmentViewModel_CollectionOrItemChanged;

                // Groups each grid's rows by month name.
                ViewModel.PreviousCollection.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription("MonthName"));

                ViewModel.CurrentYears = previousYearModels;
                ViewModel.CurrentUsages = new DeepObservableCollection<LeakAdjustmentUsageViewModel>(viewModels);
                ViewModel.CurrentUsages.CollectionOrItemChanged += ViewModel.LeakAdjustmentViewModel_CollectionOrItemChanged;

                ViewModel.CurrentCollection.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription("MonthName"));

                // Change tracking is reset only after all data is loaded. The controller then
                // raises its own two properties itself, since ShowGrids depends on the
                // CurrentCollection just set.
                ViewModel.ResetHasChanges();
                ViewModel.NotifyAllPropertiesChanged();
                OnPropertyChanged("IsProcessEnabled");
                OnPropertyChanged("ShowGrids");
            }
        }

        protected override Guid OnProcessStart()
        {
            // Totals under 100 are refused: 99.99 stops here, 100 passes.
            if (ViewModel.TotalAdjustment < 100)
            {
                MessageBox.Show("An adjustment cannot be offered or made for less than $100.", "Leak Adjustment", MessageBoxButton.OK, MessageBoxImage.Hand);
                return Guid.Empty;
            }

            // The total is shown as currency in the current culture.
            MessageBoxResult messageResult = MessageBox.Show(string.Format("You are about to apply an adjustment of {0} to this account. Would you like to continue?", ViewModel.TotalAdjustment.ToString("C", System.Globalization.CultureInfo.CurrentCulture)), "Leak Adjustment", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

            // Declining returns Guid.Empty without calling the service, as the minimum check does.
            if (messageResult == MessageBoxResult.No)
            {
                return Guid.Empty;
            }

            // Unlike the search, this call also sends CompanyID, the rate code found by
            // BuildDataGrid and the total adjustment.
            return RemoteObjects.Invoke<ILeakAdjustment, Guid>((svc) =>
            {
                return svc.ProcessData(new LeakAdjustmentParameters()
                {
                    CompanyID = AccessManager.CompanyID,
                    CustomerID = AccountLookupViewModel.SelectedAccount.CustomerID,
                    LocationID = AccountLookupViewModel.SelectedAccount.LocationID,
                    FromDate = ViewModel.FromDate,
                    ToDate = ViewModel.ToDate,
                    RateCode = ViewModel.RateCode,
                    TotalAdjustment = ViewModel.TotalAdjustment,
                    UserAltered = AccessManager.UserIDNo
                });
            });
        }
        protected override void OnProcessCompleted(NORDABEX.UMS.Interfaces.ProcessStatus status)
        {
            // Anything but a non-empty ModelCollection of LeakAdjustmentError, including a null
            // status or result, is treated as success.
            var data = status?.Result as ModelCollection<LeakAdjustmentError>;
            if (data?.Count > 0)
            {
                // Errors leave the form open and show the report instead.
                ShowErrorResults(data);
                return;
            }

            MessageService.ShowInformation(Globalization.GetMessage(Constants.MSG_PROCESS_COMPLETE_SUCCESS));
            _host.Close();
        }

        private void ShowErrorResults(System.Collections.Generic.IEnumerable<LeakAdjustmentError> data)
        {
            // Each error becomes one report row of message, balance text and status.
            var errors = data.Select(t => new ThreeStrings(t.ErrorMsg, t.Balance.ToString(), t.Status));
            var reportTitle = ResourceHolder.GetReportColumns("lblAnnualOverageErrorReport");

            var columnHeader1 = ResourceHolder.GetReportColumns("lblErrorMsg");      //ErrorMessage
            var columnHeader2 = ResourceHolder.GetReportColumns("lblBalance");       //Balance
            var columnHeader3 = ResourceHolder.GetReportColumns("lblErrorCode");     //Status

            // Columns are passed in the order message, balance, status, matching the field order
            // in ThreeStrings.
            ReportingUtils.ShowGenericThreeColumnReport(reportTitle, columnHeader1, columnHeader2, columnHeader3, errors, Owner);
        }
    }
}
