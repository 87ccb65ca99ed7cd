namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Message ids that the data-table grids show (their MessageID, the delete confirmation).
    /// </summary>
    public static class DataTableInitializer
    {
        public enum TableMessages
        {
            // The documents grids' delete confirmation (as the customer and notes document grids ask it).
            SetupDocuments = 132
        }
    }
}
