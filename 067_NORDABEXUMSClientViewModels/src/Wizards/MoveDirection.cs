namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
	/// <summary>
	/// Enumeration of Move Directions.
	/// </summary>
	public enum MoveDirection
	{
		/// <summary>
		/// Next is the zero value, so a default direction moves forward.
		/// </summary>
		Next,
		Back,
		Close, Cancel = Close, Jump, TabIndex
	}
}
