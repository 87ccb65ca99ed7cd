/*
 * Records one Account with an error message and a HasErrors flag. The parameterless constructor
 * leaves every member at its default. The two-argument constructor sets only Account and
 * ErrorMessage, so HasErrors stays false until a caller sets it.
 */
using System;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.Shared.Models.Notifications
{
    /// <summary>
    /// Corresponds to the ImportAccountsToContactErrorRecord class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class ImportAccountsToContactErrorRecord
    {
        [DataMember]
        public Account Account { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public bool HasErrors { get; set; }

        public ImportAccountsToContactErrorRecord()
        { }

        public ImportAccountsToContactErrorRecord(Account item, string errorMessage)
        {
            this.Account = item;
            this.ErrorMessage = errorMessage;
        }
    }
}
