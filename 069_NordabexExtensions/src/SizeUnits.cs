namespace Nordabex.Extensions
{
	/// <summary>
	/// Enumeration of supported size units in ascending order.
	/// </summary>
	public enum SizeUnits
	{
		/// <summary>
		/// Byte.
		/// </summary>
		B = 0,
		/// <summary>
		/// Kilo Byte.
		/// </summary>
		KB,
		/// <summary>
		/// Mega Byte.
		/// </summary>
		MB
	}
}
