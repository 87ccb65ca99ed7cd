namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// The form modes, permission level and row values the service dependent rate form compares
	/// against by name. The modes are the client's FormMode numbers (Add 1, Edit 2, Delete 3,
	/// View 4, the read-only mode the base form sets for view rights).
	/// </summary>
	internal static class AppConstants
	{
		internal const int MODE_ADD = (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Add;
		internal const int MODE_EDIT = (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Edit;
		internal const int MODE_DELETE = (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.Delete;
		internal const int MODE_READ_ONLY = (int)NORDABEX.UMS.Client.Utils.Enumerations.FormMode.View;

		// Full rights on the form: add, edit and delete.
		internal const int CREATE_UPDATE_DELETE_UNDELTE = (int)NORDABEX.UMS.FWK.UI.AccessPermission.Delete;

		internal const int VALUE_ZERO = 0;
		internal const int VALUE_ONE = 1;
		// The round direction entry that means no rounding; the increment is then 1.
		internal const int VALUE_FOUR = 4;
		// The "All" entry at index zero of the service lists.
		internal const int VALUE_ALL = -1;

		// The ServicedependentTypeID of a surcharge row: a base service or a consumption service.
		internal const int SERVICE_DEPENDENT_BASE = 1;
		internal const int SERVICE_DEPENDENT_CONSUMP = 2;

		// A rate's GL codes are charge GL codes, as on the other rate forms.
		internal const int GLTYPE_SERVICEDEPENDENT = (int)NORDABEX.UMS.Shared.Models.GLCodeTypeType.ChargeRelated;
	}
}
