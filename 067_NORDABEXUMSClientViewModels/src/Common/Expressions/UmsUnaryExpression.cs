using System;

namespace NORDABEX.UMS.Client.ViewModels.Common.Expressions
{
    [Serializable]
	public class UmsUnaryExpression : UmsExpression
	{
		#region Public Properties
		/// <summary>
		/// Gets or sets the operator.
		/// </summary>
		/// <value>The operator.</value>
		public UmsOperator Operator { get; set; }
		#endregion

		#region UmsExpression Members
		/// <summary>
		/// Gets the name of the display.
		/// </summary>
		/// <value>The name of the display.</value>
		public override string DisplayName
		{
			get
			{
				// For example, Subtract with the name "a" gives "(-a)"; None gives "(a)".
				return string.Format("({0}{1})", Operator.ToUmsOperatorString(), base.DisplayName);
			}
		}

		#endregion
	}
}
