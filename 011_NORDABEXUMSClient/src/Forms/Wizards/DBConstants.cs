namespace NORDABEX.UMS.Common.Constants
{
    /// <summary>
    /// Ids of the database's code tables that the account wizard compares with.
    /// </summary>
    public static class DBConstants
    {
        /// <summary>
        /// CustomerType ids: 1 is a person (first, middle and last name), the others are businesses.
        /// </summary>
        public enum CustomerType
        {
            Person = 1
        }

        /// <summary>
        /// UtilityStatus ids: 1 is a service that is on (current).
        /// </summary>
        public enum UtilityStatus
        {
            InService = 1
        }
    }
}
