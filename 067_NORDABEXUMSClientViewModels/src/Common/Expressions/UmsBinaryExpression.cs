namespace NORDABEX.UMS.Client.ViewModels.Common.Expressions
{
	/// <summary>
	/// A binary node is read from exactly two children, Children[0] and Children[1].
	/// </summary>
	public class UmsBinaryExpression : UmsExpression
	{
        /// <summary>
        /// The operator used between the two expressions
        /// </summary>
        private UmsOperator _operator;

        #region Public Properties
        /// <summary>
        /// Gets or sets the <see cref="UmsOperator"/> used.
        /// </summary>
        /// <value>The operator.</value>
        public UmsOperator Operator 
        {
            get { return _operator; }
            set
            {
                if (_operator != value)
                {
                    _operator = value;
                    OnPropertyChanged(() => Operator);
                    // The display name is built from the operator, so it is refreshed here and up
                    // through every parent.
                    RefreshDisplayName();
                }
            }
        }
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
                // Throws if fewer than two children exist; any children after the second are
                // ignored. For example, children "a" and "b" with Add give "(a + b)".
                return string.Format("({0} {1} {2})", Children[0].DisplayName, Operator.ToUmsOperatorString(), Children[1].DisplayName);
            }
        }
		#endregion
	}
}
