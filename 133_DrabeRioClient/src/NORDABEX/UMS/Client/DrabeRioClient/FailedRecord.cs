/*
 * Holds the account, location and error message of one failed record.
 */
namespace NORDABEX.UMS.Client.DrabeRioClient
{
    internal class FailedRecord
    {
        internal string AccountNo { get; set; }
        internal string LocationNo { get; set; }
        internal string ErrorMessage { get; set; }
    }
}
