namespace NORDABEX.UMS.FWK.UI.TableStyle
{
    #region enum TableHighLightType
    /// <summary>
    /// Specifies the HighLight type of the cells.
    /// </summary>
    public enum TableHighLightType
    {
    	/// <summary>
 		/// for the current row HighLight
 		/// </summary>
        Row = 1,

		/// <summary>
		/// for the Cell only HighLight
		/// </summary>
        Cell = 2,

		// Row highlights named by how the value is matched
        EqualsStr = Row,
        Integer = Row,

        /// <summary>
        /// for the cell text (fore color) HighLight
        /// </summary>
        Forecolor = 3
    }
    #endregion
}
