namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// The ids the multiple fixed item and consumption rate form names through this class; the
	/// minimum and consumption rate form uses the same numbers as literals.
	/// </summary>
	internal static class NORDABEXEnumeration
	{
		// The options PrepopulateMultipleFixedItemConsumptionRate / PrepopulateMinimumConsumptionRate take (1, 2, 4).
		internal enum FormPrePopulationType
		{
			PopulateCombos = 1
		}

		internal enum RateBase
		{
			Usage = 2
		}

		internal enum UsageType
		{
			Standard = 4
		}

		// A rate's FormMode: the client's form modes.
		internal enum RateFormMode
		{
			Add = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.Add,
			Change = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.Edit,
			View = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.View
		}

		internal enum Client
		{
			ViewOnlyPermissions = (int)NORDABEX.UMS.FWK.UI.AccessPermission.View
		}

		// A rate's three phases (PhaseID 1 to 3).
		internal enum Phase
		{
			Phase1 = 1,
			Phase2 = 2,
			Phase3 = 3
		}
	}

	/// <summary>
	/// The FormMode a rate's detail rows, fees and taxes are saved with: a new (or cloned) record
	/// is added, a stored one is modified.
	/// </summary>
	internal enum SaveMode
	{
		CloneRecord = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.Add,
		ModifyRecord = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.Edit
	}

	/// <summary>
	/// The RDTypeID of a rate's detail rows: consumption tiers and multiple fixed items.
	/// </summary>
	internal enum ItemType
	{
		Usage = (int)NORDABEX.UMS.Client.Utils.Enumerations.RDType.Consumption,
		MultipleFixedItem = (int)NORDABEX.UMS.Client.Utils.Enumerations.RDType.MFI
	}

	/// <summary>
	/// The message the rate forms show when the last remaining row is to be removed.
	/// </summary>
	internal enum Messages
	{
		DeleteLastDbRecord = (int)NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.OneTierLeftIsRequired
	}
}
