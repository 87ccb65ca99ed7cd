namespace NORDABEX.UMS.Client.Forms.Location
{
    /// <summary>
    /// Address types the location address form hands to the ZIP code lookup
    /// (ICustomerUtils.GetZipCodeInfo). The numbers are those of Enumerations.AddressType.
    /// </summary>
    public static class FieldEnumerations
    {
        public enum AddrsType
        {
            /// <summary> A service location's address (AddressType.Location). </summary>
            GenericServiceForCommunity = 2,

            /// <summary> An address entered with collections sold data (AddressType.CollectionCompany). </summary>
            SoldAddress = 7
        }
    }
}
