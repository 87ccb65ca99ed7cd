/*
 * Backs the dialog for adding or editing one user report, where a company, report type and report
 * are chosen. Initialize loads the company and report lists from the services and derives the
 * report types from the reports. It then builds the view model either from the stored report or as
 * a blank one for the current user. ShowUserReport runs the dialog modally and hands back the
 * report's ID, or 0 when the dialog isn't confirmed; callers use this to decide whether to reload.
 * Throughout, a userReportID of 0 means a new report.
 */
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.Views.Reports;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controllers.Reports
{
	internal class UserReportController : UmsPersistController<UserReportViewModel>
	{
		/// <summary>
		/// Zero for a new report; PersistCore replaces it with the ID the save returns, which
		/// ShowUserReport then passes back.
		/// </summary>
		private int userReportID;
		public IEnumerable<UserReport> UserReports { get; private set; }
		private ModelCollection<Company> _companyList;
		private ObservableCollection<ReportType> ReportTypes = new ObservableCollection<ReportType>();
		private ObservableCollection<ReportList> ReportLists;

		private bool _canEditReportType = true;

		public UserReportController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int userReportID) : base(uView, uMsgSvc, uErrSvc)
		{
			this.userReportID = userReportID;
		}

		protected override bool PersistCore()
		{
			try
			{
				// Only FacadeException is caught and shown by its message; any other exception
				// leaves this method.
				userReportID = RemoteObjects.Invoke<ICommonUtils, int>(objCommonUtils => objCommonUtils.SaveUserReport(ViewModel.ToModel()));
				return true;
			}
			catch (FacadeException exc)
			{
				MessageService.ShowError(exc.Message);
				return false;
			}
		}

		protected override bool RefreshCore()
		{
			UserReport userReport = null;

			if (userReportID == 0)
			{
				userReport = new UserReport();
			}
			else
			{
				// Builds the view model from the model alone; the company, type and report lists
				// that Initialize attaches are not set here.
				userReport = RemoteObjects.Invoke<ICommonUtils, UserReport>(objCommonUtils => objCommonUtils.GetUserReport(userReportID));
			}

			ViewModel = UserReportViewModel.FromModel(userReport);

			return true;
		}

		public ModelCollection<Company> CompanyList
		{
			get
			{
				return _companyList;
			}
			set
			{
				if (_companyList != value)
				{
					_companyList = value;
					OnPropertyChanged(() => CompanyList);
				}
			}
		}

		public bool CanEditReportType
		{
			get
			{
				return _canEditReportType;
			}
			set
			{
				if (_canEditReportType != value)
				{
					_canEditReportType = value;
					OnPropertyChanged(() => CanEditReportType);
				}
			}
		}

		public override bool Initialize()
		{
			CompanyList = RemoteObjects.Invoke<IAdministration, ModelCollection<Company>>(x => x.ListAllCompanies())
				.OrderBy(x => x.CompanyName)
				.ToModelCollection();

			// An entry named All Companies with CompanyID 0 is inserted after the name sort, so it
			// stays at the top.
			CompanyList.Insert(0, new Company() { CompanyID = 0, CompanyName = "All Companies" });
			
			ReportLists = WcfFactoryController.Invoke<IReport, ObservableCollection<ReportList>>(svc => svc.ListAllReports()
				.OrderBy(x => x.ReportListDesc)
				.ToObservableCollection());

			// Grouping by ReportTypeID and taking the first of each group yields one type per ID.
			// For example, reports with types 3, 3 and 5 give types 3 and 5, each copied into a
			// new ReportType before the list is sorted by description.
			foreach (var reportType in ReportLists
				.Select(x => x.ReportType).GroupBy(y => y.ReportTypeID).Distinct()
				.Select(z => z.First()))
			{
				ReportTypes.Add(new ReportType() { ReportTypeID = reportType.ReportTypeID, Description = reportType.Description });
			}

			ReportTypes = ReportTypes.OrderBy(x => x.Description).ToObservableCollection();
			if (userReportID != 0)
			{
				UserReport userReport = RemoteObjects.Invoke<ICommonUtils, UserReport>(objCommonUtils => objCommonUtils.GetUserReport(userReportID));

				ViewModel = UserReportViewModel.FromModel(userReport);
				ViewModel.CompanyList = CompanyList;
				ViewModel.ReportTypes = ReportTypes;
				ViewModel.ReportLists = ReportLists;
				// Only reports of the stored report's type are offered, and the type is locked
				// through CanEditReportType.
				ViewModel.FilteredList = ViewModel.ReportLists.Where(x => x.ReportType.ReportTypeID == ViewModel.ReportTypeID).ToList().ToObservableCollection();
				CanEditReportType = false;
			}
			else
			{
				ViewModel = new UserReportViewModel();
				ViewModel.CompanyList = CompanyList;
				ViewModel.ReportLists = ReportLists;
				ViewModel.ReportTypes = ReportTypes;
				ViewModel.FilteredList = ViewModel.ReportLists;
				ViewModel.UserIdNo = AccessManager.UserIDNo;
				// A new report starts with the first type in description order and lists every
				// report.
				ViewModel.ReportTypeID = ViewModel.ReportTypes.FirstOrDefault().ReportTypeID;
			}

			View.DataContext = this;

			string editOrNewString = ResourceHolder.GetString("EditUserReport");

			if (!string.IsNullOrEmpty(editOrNewString))
			{
				// The resource text holds the new-report title and the edit title separated by
				// '^'. For "A^B", an existing report gets B and a new one gets A; without '^' both
				// get the whole text, and an empty string leaves the title unchanged.
				var edits = editOrNewString.Split('^');
				if (edits.Length > 1)
				{
					if (userReportID > 0)
					{
						View.Presenter.Text = edits[1];
					}
					else
					{
						View.Presenter.Text = edits[0];
					}
				}
				else
				{
					View.Presenter.Text = edits[0];
				}
			}

			ValidationEnabled = false;
			return true;
		}

		public static int AddNewUserReport(IWin32Window owner)
		{
			return ShowUserReport(owner, 0);
		}

		public static int EditUserReport(IWin32Window owner, int userReportID)
		{
			return ShowUserReport(owner, userReportID);
		}

		public static int ShowUserReport(IWin32Window owner, int userReportID)
		{
			UserReportWindow window = new UserReportWindow();
			UserReportController controller = new UserReportController(window.View, new UmsMessageService(window), new UmsErrorService(null), userReportID);
			window.OwnerForm = owner;

			controller.Initialize();
			var dialogResult = window.ShowDialog();

			// A null or false dialog result gives 0; a true result returns the current
			// userReportID, which after a save is the ID PersistCore stored.
			return dialogResult == true ? controller.userReportID : 0;
		}
	}
}
