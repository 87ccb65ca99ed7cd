/*
 * Pairs a CompanyID with the account and location number lengths, the same two values
 * CompanyDetails holds. All three are plain ints with no checks.
 */
namespace NORDABEX.UMS.Shared.Models.Companies
{
    public class CompanyLimitDetails
    {
        [System.Runtime.Serialization.DataMember]
        public int CompanyID
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public int AccountNoLength
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public int LocationNoLength
        {
            get;
            set;
        }
    }
}
