/*
 * Describes one recipient of a communication and resolves template merge fields for it. Callers
 * set the channel flags, addresses, amounts and the linked Company and Account graph. Read-only
 * properties such as CompanyID, AccountNo and PropertyID derive their values from that graph on
 * every read. The integer indexer maps a merge field ID to text. It walks Account, Customer,
 * Location and Address with null-conditional access, so a missing link gives null instead of
 * throwing. An unknown ID gives an empty string. Money values are formatted as currency under the
 * current culture.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class CommunicationEntry
    {
        [DataMember]
        public bool ShouldGetEmail { get; set; }

        [DataMember]
        public bool ShouldGetSms { get; set; }

        [DataMember]
        public bool ShouldGetRobocall { get; set; }

        /// <summary>
        /// This is a delegate that builds attachments when it is invoked. It is not a stored list
        /// of attachments.
        /// </summary>
        [DataMember]
        public Func<IEnumerable<Attachment>> GenerateAttachments { get; set; }

        /// <summary>
        /// The integer indexer below never reads this dictionary. It uses only the typed
        /// properties.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> UiMergeFields { get; set; }

        [DataMember]
        public bool IsContact { get; set; }

        [DataMember]
        public NORDABEX.UMS.Shared.Models.Contact Contact { get; set; }

        [DataMember]
        public NORDABEX.UMS.Shared.Models.Account Account { get; set; }

        [DataMember]
        public NORDABEX.UMS.Shared.Models.Company Company { get; set; }

        /// <summary>
        /// Computed on each read from Company, giving 0 when Company is null. The empty private
        /// setter lets the data contract serializer accept the member, but any value assigned
        /// during deserialization is dropped.
        /// </summary>
        [DataMember] 
        public int CompanyID { get { return Company?.CompanyID ?? 0; } private set { } }
        /// <summary>
        /// Gives 0 when Account is null, like AccountNo, which uses ?.
        /// </summary>
        [DataMember] 
        public int CustomerID { get { return Account?.CustomerID ?? 0; } private set { } }
        /// <summary>
        /// Gives null when Account or its Customer is null.
        /// </summary>
        [DataMember] 
        public string AccountNo { get { return Account?.Customer?.AccountNo; } private set { } }
        /// <summary>
        /// Gives null when Account or its Customer is null. Merge field 26 reads this property.
        /// </summary>
        [DataMember] 
        public string CustomerName { get { return Account?.Customer?.CustomerName; } private set { } }
        /// <summary>
        /// Gives 0 when Account is null.
        /// </summary>
        [DataMember] 
        public int LocationID { get { return Account?.LocationID ?? 0; } private set { } }
        /// <summary>
        /// Gives null when Account or its Location is null. Merge fields 5, 50 and 60 read this
        /// property.
        /// </summary>
        [DataMember] 
        public string LocationNo { get { return Account?.Location?.LocationNo; } private set { } }
        /// <summary>
        /// Needs Account, Location and Property all set; any null among them gives 0.
        /// </summary>
        [DataMember] 
        public int PropertyID { get { return Account?.Location?.Property?.PropertyID ?? 0; } private set { } }

        /// <summary>
        /// Merge fields 18 and 55 return this value unchanged.
        /// </summary>
        [DataMember]
        public string EmailAdrs { get; set; }

        /// <summary>
        /// Merge field 44 falls back to SMSPhoneNumber only when this is null. An empty string is
        /// returned as it is.
        /// </summary>
        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string SMSPhoneNumber { get; set; }

        [DataMember]
        public int UserIDNo { get; set; }

        [DataMember]
        public bool CustomerCommunication { get; set; }

        [DataMember]
        public bool ContactCommunication { get; set; }

        [DataMember]
        public bool IsContactEmailBill { get; set; }

        [DataMember]
        public bool IsContactSmsBill { get; set; }

        [DataMember]
        public bool IsContactRoboCallBill { get; set; }

        [DataMember]
        public int EbillTypeID { get; set; }

        [DataMember]
        public int EbillPasswordTypeID { get; set; }

        /// <summary>
        /// Merge field 32 returns this text as it is.
        /// </summary>
        [DataMember]
        public string EbillPasswordType { get; set; }

        [DataMember]
        public decimal TotalDue { get; set; }

        [DataMember]
        public string ContactList { get; set; }

        [DataMember]
        public long MasterID { get; set; }

        [DataMember]
        public bool IsDeposit { get; set; }

        [DataMember]
        public string MasterType { get; set; }

        [DataMember]
        public int MasterTypeID { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public ModelCollection<PayTran> AccountsToNotify { get; set; }

        [DataMember]
        public string ShutOffRowsTemplate { get; set; }

        [DataMember]
        public ModelCollection<NORDABEX.UMS.Shared.Models.Transactions.PostTransactionEntry> Transactions { get; set; }

        [DataMember]
        public string Xml { get; set; }

        /// <summary>
        /// This is nullable, so it can be left unset. Merge fields 19 and 56 format a missing value
        /// as zero.
        /// </summary>
        [DataMember]
        public decimal? PastDue { get; set; }

        [DataMember]
        public decimal? AccountBalance { get; set; }

        [DataMember]
        public decimal? AmountDue { get; set; }

        [DataMember]
        public long StatementId { get; set; }

        /// <summary>
        /// Merge field 65 reads this value and formats it as currency, showing zero when it is
        /// null.
        /// </summary>
        [DataMember]
        public decimal? TotalAccountBalance { get; set; }

        /// <summary>
        /// Read-only lookup from a merge field ID to its text for this entry. Several IDs share a
        /// branch; for example, 1 and 46 both give the company name. The result is null when a
        /// needed link in the Company or Account chain is missing. It is an empty string for any ID
        /// not listed.
        /// </summary>
        public string this[int mergeFieldID]
        {
            get
            {
                switch (mergeFieldID)
                {
                    case 1: // CompanyName
                    case 46:

                        // Gives null when Company is null.
                        return Company?.CompanyName;

                    case 2: // AccountNo
                    case 47:
                    case 59:

                        // Goes through the AccountNo property, so a non-null Account with a null
                        // Customer gives null here.
                        return AccountNo;

                    case 3: // CustomerFirst
                    case 48:
                        
                        // Gives null when Account or its Customer is missing.
                        return Account?.Customer?.PersonFName;

                    case 4: // CustomerLast 
                    case 49:

                        return Account?.Customer?.PersonLName;

                    case 5: // LocationNo 
                    case 50:
                    case 60:

                        // Goes through LocationNo, which gives null when Account is set but Location
                        // is null.
                        return LocationNo;

                    case 9: // ServiceAddress 

                        // Reads Address1 of the service address. It gives null if Account,
                        // Location or Address is null.
                        return Account?.Location?.Address?.Address1;
                    
                    case 6: // StreetNo 
                    case 51:
                        
                        return Account?.Location?.Address?.StreetNo;

                    case 7: // StreetName 
                        
                        return Account?.Location?.Address?.StreetName;

                    case 43: // StreetSuffix
                        
                        return Account?.Location?.Address?.StreetSuffix;

                    case 8: // FormattedServiceAddress 
                        
                        // This is the only address case that coalesces to an empty string. A
                        // missing Account, Location, Address or formatted value therefore never
                        // gives null here.
                        return Account?.Location?.Address?.FormattedServiceAddress ?? string.Empty;

                    case 10: // BuildingNo 
                    case 52:

                        return Account?.Location?.Address?.BuildingNo;
                    
                    case 11: // UnitNo 
                    case 53:

                        return Account?.Location?.Address?.UnitNo;

                    case 12:
                    case 57: 

                        return Account?.Location?.Address?.Address2;

                    case 13:
                    case 58:

                        return Account?.Location?.Address?.Address3;

                    case 14: // City 
                        
                        return Account?.Location?.Address?.City;

                    case 15: // State 
                    case 54:

                        // Reads the abbreviation from the nested State object, so a null State
                        // also gives null.
                        return Account?.Location?.Address?.State?.StateAbv;

                    case 16: // ZIPCode 
                        
                        return Account?.Location?.Address?.ZIPCode;

                    case 17: // Country 
                        
                        // Reads the name from the nested Country object, so a null Country also
                        // gives null.
                        return Account?.Location?.Address?.Country?.CountryName;

                    case 18: // CustomerEmail 
                    case 55:
                        
                        return EmailAdrs;

                    case 44: // Phone1
                        
                        // If PhoneNumber is null and SMSPhoneNumber is set, the SMS number is
                        // returned. If both are null, the result is null.
                        return PhoneNumber ?? SMSPhoneNumber;

                    case 29: // CompanyBillURL 
                        
                        return Company?.CompanyBillURL;

                    case 19: // PastDueAmount 
                    case 56:
                        
                        // GetValueOrDefault turns a null PastDue into 0, and "c" formats it with
                        // the current culture's currency pattern. Under en-US, 125.5 gives
                        // "$125.50" and null gives "$0.00".
                        return PastDue.GetValueOrDefault().ToString("c");

                    case 20: // AccountBalance 
                        
                        return AccountBalance.GetValueOrDefault().ToString("c");

                    case 28: // Send PaymentAmountDue
                        
                        // Uses the same formatting as the past due case. Under en-US, an AmountDue
                        // of 40 gives "$40.00".
                        return AmountDue.GetValueOrDefault().ToString("c");

                    case 26: // Send CustomerName
                        
                        // Goes through CustomerName, which gives null when Account is set but Customer
                        // is null.
                        return CustomerName;

                    case 30: // Send CompanyEmail
                        
                        return Company?.CompanyEmail;

                    case 31: // CompanyPhone1 
                    case 61:
                        
                        return Company?.CompanyPhone;

                    case 32: // Send CompanyEbillPasswordType 
                        
                        return EbillPasswordType;

                    case 33: // Send CustomerFullNameFormal 
                        
                        return Account?.Customer?.CustomerNameTitleFirstMLastSuffix;

                    case 34: // Send CustomerFullNameFirstLast 
                        
                        return Account?.Customer?.CustomerNameFLast;

                    case 35: // Send CustomerFullNameFormalLastFirstM
                        
                        return Account?.Customer?.CustomerNameLastFirstMSuffix;

                    case 36: // CustomerFullNameFormalLastFirst
                        
                        return Account?.Customer?.CustomerNameLastFirst;

                    case 37: // CustomerFullNameFormalLastF
                        
                        return Account?.Customer?.CustomerNameLastF;

                    case 38: // CustomerFullNameFormalFirstLast
                        
                        return Account?.Customer?.CustomerNameFirstLast;

                    case 62: // Autopay

                        // Converts the customer's autopay value with ToString. If Account or
                        // Customer is missing, the whole expression is null instead.
                        return Account?.Customer?.IsAutoPayCustomer.ToString();

                    case 45: // Send Property Name
                        
                        return Account?.Location?.Property?.PropertyName;

                    case 63: // CustomerAgentID - The Alt Customer ID (if any) given to the customer
                        
                        // AltCustomerID is read through ?., so an absent value gives null, not an
                        // empty string.
                        return Account?.Customer?.AltCustomerID?.ToString();
                    
                    case 64: // LocationAgentID - The Alt Location ID (if any) given to a location
                        
                        // AltLocationID is read through ?., so an absent value gives null, as do a
                        // missing Account or Location.
                        return Account?.Location?.AltLocationID?.ToString();

                    case 65: // Send TotalAccountBalance 
                        // Turns null into 0 before currency formatting, so an unset total never
                        // gives null.
                        return TotalAccountBalance.GetValueOrDefault().ToString("c");

                    default:
                        // IDs with no case, such as 21 through 25, 0 or negatives, give an empty
                        // string rather than null.
                        return string.Empty;
                }
            }
        }
    }
}
