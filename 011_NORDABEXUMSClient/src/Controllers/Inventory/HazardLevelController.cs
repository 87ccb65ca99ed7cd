/*
 * Drives a modal dialog for creating or editing one hazard level through remote IDeviceUtils
 * calls. ShowHazardLevel builds the window and controller, binds them, and runs Initialize to load
 * the record, or to start a blank one when no ID is given, before showing the dialog. PersistCore
 * saves the view model and keeps the ID the server returns, which ShowHazardLevel hands back only
 * when the dialog closes with a true result.
 */
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Views.Inventory;
using IDeviceUtils = NORDABEX.UMS.Interfaces.IDeviceUtils;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
	public class HazardLevelController : 
		UmsPersistController<HazardLevelViewModel>
	{
		/// <summary>
		/// Null means a new record; after a successful save it holds the ID returned by
		/// SaveHazardLevel.
		/// </summary>
		private int? hazardLevelID;
		private IUmsMessageService uMsgSvc;
	
		public HazardLevelController(IUmsView uView, 
			IUmsMessageService uMsgSvc, 
			IUmsErrorService uErrSvc,
			int? hazardLevelID) : 
			base(uView, uMsgSvc, uErrSvc)
		{
			this.hazardLevelID = hazardLevelID;
			this.uMsgSvc = uMsgSvc;
		}

		protected override bool PersistCore()
		{
			try
			{
				// Overwriting the field makes a newly added record's server-assigned ID the value
				// ShowHazardLevel returns.
				hazardLevelID = RemoteObjects.Invoke<IDeviceUtils, int>(objDeviceUtils =>
					objDeviceUtils.SaveHazardLevel(ViewModel.ToModel()));

				return true;
			}
			catch (ExceptionManager.FacadeException ex)
			{
				// Only facade failures are caught and shown as false; any other exception reaches
				// the caller.
				uMsgSvc.ShowError(ex.Message); return false;
			}
		}

		protected override bool RefreshCore()
		{
			HazardLevel hazardLevel = null;

			// Without an ID, refreshing resets the view to a blank model instead of fetching.
			if (!hazardLevelID.HasValue)
			{
				hazardLevel = new HazardLevel();
			}
			else
			{
				hazardLevel = RemoteObjects.Invoke<IDeviceUtils, HazardLevel>(objDeviceUtils =>
				objDeviceUtils.GetHazardLevel(hazardLevelID.Value));
			}
			
			ViewModel = HazardLevelViewModel.FromModel(hazardLevel);

			return true;

		}

		public override bool Initialize()
		{
			if (hazardLevelID.HasValue)
			{
				HazardLevel hazardLevel = RemoteObjects.Invoke<IDeviceUtils, HazardLevel>(objDeviceUtils =>
					objDeviceUtils.GetHazardLevel(hazardLevelID.Value));

				ViewModel = HazardLevelViewModel.FromModel(hazardLevel);
			}
			else
			{
				ViewModel = new HazardLevelViewModel();
			}

			this.ValidationEnabled = false;

			return true;
		}

		public static int? AddNewHazardLevel(IWin32Window owner)
		{
			return ShowHazardLevel(owner, null);
		}

		public static int? EditHazardLevel(IWin32Window owner, int? hazardLeveID)
		{
			return ShowHazardLevel(owner, hazardLeveID);
		}

		public static int? ShowHazardLevel(IWin32Window owner, int? hazardLevelID)
		{
			var hazardLevelWindow = new HazardLevelWindow();

			var hazardLevelController = new HazardLevelController(
				hazardLevelWindow.View,
				new UmsMessageService(hazardLevelWindow),
				new UmsErrorService(null),
				hazardLevelID);

			hazardLevelWindow.DataContext = hazardLevelController;
			hazardLevelWindow.OwnerForm = owner;

			hazardLevelController.Initialize();

			// A null dialog result counts as cancelled, so null is returned.
			if (hazardLevelWindow.ShowDialog().GetValueOrDefault())
			{
				return hazardLevelController.hazardLevelID;
			}

			return null;
		}
	}
}
