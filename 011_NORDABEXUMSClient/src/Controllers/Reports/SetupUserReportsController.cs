/*
 * Drives the user reports setup list: it loads all user reports and offers add, edit and delete on
 * the selected one. Show passes ShowFormEx a single helper instance, which creates the presenter
 * and controller and disposes the presenter if Initialize fails. Add and edit open a report dialog
 * through UserReportController and reload the list when it returns a nonzero report ID. Editing or
 * deleting a report whose UserAltered differs from the current user first needs a full-maintain
 * access check on U06_44.
 */
using NORDABEX.UMS.Client.Controllers.Reports;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq;
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Controllers.Reports
{
	public class SetupUserReportsController : UmsCodeSetupControllerBase<SetupUserReportsViewModel>
	{
		private SetupUserReportsController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
		{
		}

		protected override UMSActivity Activity
		{
			get { return UMSActivity.U03; }
		}

		protected override void DoAddCore()
		{
			if (UserReportController.AddNewUserReport(View.Presenter as IWin32Window) != 0)
				Refresh();
		}

		protected override void DoEditCore()
		{
			// A report last altered by the current user is edited without a further check; for
			// anyone else's report GetAccess is asked, and a refusal does nothing.
			if (ViewModel.SelectedItem.UserAltered == AccessManager.User.UserIDNo)
			{
				if (UserReportController.EditUserReport(View.Presenter as IWin32Window, ViewModel.SelectedItem.UserReportID) != 0)
					Refresh();
			}
			else
			{
				if (NordabexUserCheck.GetAccess(AccessPermission.FULL_MAINTAIN_ACCESS, UMSActivity.U06_44, View.Presenter as IWin32Window))
				{
					if (UserReportController.EditUserReport(View.Presenter as IWin32Window, ViewModel.SelectedItem.UserReportID) != 0)
						Refresh();
				}
			}
		}

		protected override void DoDeleteCore()
		{
			if (ViewModel.SelectedItem.UserAltered == AccessManager.User.UserIDNo)
			{
				TryDelete();
			}
			else
			{
				if (NordabexUserCheck.GetAccess(AccessPermission.FULL_MAINTAIN_ACCESS, UMSActivity.U06_44, View.Presenter as IWin32Window))
				{
					TryDelete();
				}
			}
		}

		protected override bool CanAddCore()
		{
			// The cast compares enum values numerically, so any permission at or above
			// READ_ONLY_ACCESS allows adding.
			return (AccessPermission)AccessManager.GetPermission(Activity) >= AccessPermission.READ_ONLY_ACCESS;
		}

		protected override bool CanEditCore()
		{
			return CanEditOrDelete();
		}

		protected override bool CanDeleteCore()
		{
			return CanEditOrDelete();
		}

		protected void TryDelete()
		{
			try
			{
				// The selected row is converted back to a model for the delete call. The list
				// reloads only after the call returns; any failure is shown as an error message
				// without reloading.
				RemoteObjects.Invoke<ICommonUtils>(userReport => userReport.DeleteUserReport(ViewModel.SelectedItem.ToModel()));
				Refresh();
			}
			catch (FacadeException exc)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(exc));
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		public bool CanEditOrDelete()
		{
			// Edit and delete also need a selected row, because DoEditCore and DoDeleteCore read
			// SelectedItem directly.
			return (AccessPermission)AccessManager.GetPermission(Activity) >= AccessPermission.READ_ONLY_ACCESS && ViewModel.SelectedItem != null;
		}

		public override bool Refresh()
		{
			try
			{
				var UserReports = RemoteObjects.Invoke<ICommonUtils, ModelCollection<Shared.Models.UserReport>>(du => du.GetUserReports());

				// A new view model is built from the fetched list on each refresh, replacing the
				// previous one.
				ViewModel = new SetupUserReportsViewModel(UserReports.Select(p => UserReportViewModel.FromModel(p)));

				return true;
			}
			catch (FacadeException exc)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(exc));
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}

			return false;
		}

		public override bool Initialize()
		{
			try
			{
				// The view is bound and titled only after the first load succeeds; a false return
				// leaves it unbound and makes CreateInstance discard the presenter.
				if (Refresh())
				{
					View.DataContext = this;
					View.Presenter.Text = ResourceHolder.GetString("SetupUserReports");

					return true;
				}
			}
			catch (FacadeException exc)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(exc));
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}

			return false;
		}

		public static void Show()
		{
			AccessManager.CUSIMDI.ShowFormEx(SetupUserReportsPresenterHelper.Instance, UMSActivity.U03, ShowWindowStyle.ActivateIfAlreadyOpenedOrCreateNewInstance);
		}

		private class SetupUserReportsPresenterHelper : IFormInstanceController<SetupUserReportsPresenter>
		{
			private static SetupUserReportsPresenterHelper _instance = null;

			public static SetupUserReportsPresenterHelper Instance
			{
				get
				{
					// Created on first access and reused for every later Show.
					if (_instance == null)
						_instance = new SetupUserReportsPresenterHelper();
					return _instance;
				}
			}

			public string CustomName
			{
				get { return ResourceHolder.GetString("SetupUserReports"); }
			}

			public SetupUserReportsPresenter CreateInstance()
			{
				SetupUserReportsPresenter presenter = new SetupUserReportsPresenter();
				// If initialization fails, the presenter is disposed and null is returned.
				if (new SetupUserReportsController(presenter.View, new UmsMessageService(presenter), new UmsErrorService(presenter)).Initialize())
					return presenter;

				presenter.Dispose();
				return null;
			}
		}
	}
}
