namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public enum AccountLookupType
    {
        /// <summary>
        /// None is zero, so a default or unset value means no lookup type is chosen.
        /// </summary>
        None = 0,
        Account,
        Location,
        BillGroup,
        PhoneNumber,
        AccountOnly,
        LocationOnly,
        AccountNumber,
        LocationNumber,
        BillGroupNumber,
        StartLocationNumber,
        EndLocationNumber,
        CustomerDisplayNo,
        LocationDisplayNo,
        ByAccountNumber = AccountNumber,
        ByLocationNumber = LocationNumber
    }
    
}
