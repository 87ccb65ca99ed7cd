namespace NORDABEX.UMS.FWK.UI.Enumerations
{
	/// <summary>
	/// How a control with a custom look draws itself: Standard leaves the drawing to the
	/// control's usual style, Flat draws it with the control's own colors.
	/// </summary>
	public enum CustomView
	{
		Standard = 0,
		Flat = 1
	}
}
