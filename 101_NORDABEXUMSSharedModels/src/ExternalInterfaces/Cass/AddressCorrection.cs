/*
 * Carries an address correction request or reply for one account or contact, and the overall
 * outcome of a batch of them. Each AddressCorrection holds the name, account, location, company
 * and Address, plus its own ReturnCode and Message. AddressCorrectionResult wraps a batch with one
 * overall Code and Message and splits the records into corrected addresses and errors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.ExternalInterfaces.Cass
{
    [Serializable]
    [DataContract]
    /// <summary>
    /// Class that encapsulates information for address correction
    /// </summary>
    public class AddressCorrection : ModelBase
    {
        /// <summary>
        /// Maps onto the inherited ModelID rather than storing a separate value.
        /// </summary>
        [DataMember]
        public int Id
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string LocationNo { get; set; }
        [DataMember]
        public int CompanyID { get; set; }
        [DataMember]
        public bool IsContact { get; set; }
        [DataMember]
        public Address Address { get; set; }
        /// <summary>
        /// A per-record code and message, so each record can report its own outcome apart from the
        /// batch-level Code.
        /// </summary>
        [DataMember]
        public int ReturnCode { get; set; }
        [DataMember]
        public string Message { get; set; }


    }

    /// <summary>
    /// Has no base class and no ID. Both lists stay null until they are assigned.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AddressCorrectionResult
    {
        [DataMember]
        public int Code { get; set; }
        [DataMember]
        public string Message { get; set; }
        /// <summary>
        /// The corrected and failed records arrive in separate lists of the same type, so a caller
        /// reads each record's ReturnCode and Message to see why it landed where it did.
        /// </summary>
        [DataMember]
        public List<AddressCorrection> CorrectedAddresses { get; set; }
        [DataMember]
        public List<AddressCorrection> Errors { get; set; }
    }
}
