/*
 * Names the kinds of account lookup, and gives further names for several of them that share the
 * same underlying values.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public enum AccountLookupType
    {
        /// <summary>
        /// None is zero, the default for an unassigned field.
        /// </summary>
        None = 0,
        Account,
        Location,
        BillGroup,
        PhoneNumber,
        AccountOnly,
        LocationOnly,
        StartLocationNumber,
        EndLocationNumber,
        CustomerDisplayNo,
        LocationDisplayNo,
        // Second names the lookup view models give the lookups above.
        AccountNumber = Account,
        /// <summary>
        /// Each alias equals its target's value, so ToString on such a value may return either
        /// name, and a switch cannot list both.
        /// </summary>
        AccountNo = Account,
        ByAccountNumber = Account,
        LocationNumber = Location,
        LocationNo = Location,
        ByLocationNumber = Location,
        BillGroupNumber = BillGroup,
        SelectAccount = Account,
        CustomerAccountNumber = Account,
        LocationAccountNumber = Location
    }
    
}
