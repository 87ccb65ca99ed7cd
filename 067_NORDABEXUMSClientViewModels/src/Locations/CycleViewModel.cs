/*
 * Read-only wrapper around a Cycle model that exposes its ID, code, description and active flag.
 * Each property reads the model at the time of access and raises no change notifications.
 */
namespace NORDABEX.UMS.Client.ViewModels.Locations
{
	using System;
	using NORDABEX.UMS.Shared.Models;

	public class CycleViewModel : ViewModelBase<Cycle>
	{
		#region Properties
		#region CycleID
		public Int32 CycleID { get { return Model.CycleID; } }
		#endregion

		#region CycleCode
		public String CycleCode { get { return Model.CycleCode; } }
		#endregion

		#region CycleDesc
		public String CycleDesc { get { return Model.CycleDesc; } }
		#endregion

		#region IsActive
		public Boolean IsActive { get { return Model.IsActive; } }
		#endregion
		#endregion

		public CycleViewModel(Cycle Cycle)
			: base(Cycle) { }
	}
}
