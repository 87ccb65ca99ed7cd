using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// The "Mode" of a seasonal rate row as the edit rate form sets it: a new season is added, a
	/// stored one is set up again (updated) or deleted. The values are those of UpdateMode, which
	/// RateBase writes into the same column.
	/// </summary>
	public enum RateSeasonSelectMode
	{
		Add = Enumerations.UpdateMode.Add,
		Setup = Enumerations.UpdateMode.Edit,
		Delete = Enumerations.UpdateMode.Remove
	}
}
