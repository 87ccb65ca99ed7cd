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
		Close,
		Jump,
		TabIndex,
		// Directions of their own that the customer contact wizard's pages tell apart from Next.
		First = 5,
		ForwardAtFirstTime = 6,

		// The same directions as the pages name them. The wizard deactivates a page with Close when
		// it shuts, so leaving without a direction (None), by Cancel or by Finish is Close.
		Forward = Next,
		MoveNext = Next,
		Foward = Next,
		Backward = Back,
		MoveBack = Back,
		Reverse = Back,
		None = Close,
		Cancel = Close,
		Finish = Close,
		Neutral = Close,
		Unknown = Close
	}
}
