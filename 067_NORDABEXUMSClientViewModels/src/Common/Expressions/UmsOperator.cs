using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Common.Expressions
{
	/// <summary>
	/// Enumerates the possible operators for a Nordabex expression.
	/// </summary>
	public enum UmsOperator
	{
		[Description("+")]
		Add,
		[Description("-")]
		Subtract,
		[Description("x")]
		Multiply,
		[Description("/")]
		Divide,
		/// <summary>
		/// This Description is not used by ToUmsOperatorString, which gives Concatenate an empty
		/// string.
		/// </summary>
		[Description("とと")]
		Concatenate,		
		/// <summary>
		/// Don't use any operator.
		/// </summary>
		None
	}
}
