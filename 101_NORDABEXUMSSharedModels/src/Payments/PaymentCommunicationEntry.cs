using System;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    /// Represents Payment entry to be added to communications
    /// </summary>
    public class PaymentCommunicationEntry
    {
        /// <summary>
        /// The Customer's CompanyID
        /// </summary>
        public int CompanyID { get { return Account.CompanyID;  } }

        /// <summary>
        /// The Customer's CustomerID
        /// </summary>
        public int CustomerID { get { return Account.CustomerID; } }

        /// <summary>
        /// The Customer's AccountNo
        /// </summary>
        public string AccountNo { get { return Account.Customer.AccountNo; } }

        /// <summary>
        /// The Customer's Name
        /// </summary>
        public string CustomerName { get { return Account.Customer.CustomerName; } }

        /// <summary>
        /// The Customer's LocationID
        /// </summary>
        public int LocationID { get { return Account.LocationID; } }

        /// <summary>
        /// The Customers LocationNo
        /// </summary>
        public string LocationNo { get { return Account.Location.LocationNo; } }

        /// <summary>
        /// The Customer's Property ID
        /// </summary>
        public int PropertyID { get { return Account.Location.Property.PropertyID; } }

        /// <summary>
        /// The Customer's Email address where the bill will be sent
        /// </summary>
        public string EmailAdrs { get; set; }

        /// <summary>
        /// The Customer's Phone number for communications
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// For recurring payments.
        /// </summary>
        public bool IsEmailBill { get; set; }

        /// <summary>
        /// For recurring payments.
        /// </summary>
        public bool IsSmsBill { get; set; }

        /// <summary>
        /// For recurring payments.
        /// </summary>
        public bool IsRoboCallBill { get; set; }

        /// <summary>
        /// Every computed property above dereferences Account and its Customer, Location or
        /// Property, so those must be populated before the properties are read.
        /// </summary>
        public Account Account { get; set; }
        public DateTime PaymentDate { get; set; }
        public decimal PaymentAmount { get; set; }
        public int UserIDNo { get; set; }
    }

    public static class PaymentCommunicationEntryEx
    {
        /// <summary>
        /// Account numbers and location numbers have leading zeros stripped, so "000123" becomes
        /// "123" and "000" becomes "". Account.Customer, Location, Address and Company must all be
        /// non-null.
        /// </summary>
        public static BroadcastDetail ToBroadcastDetail(this PaymentCommunicationEntry entry)
        {
            return new BroadcastDetail
            {
                AccountNumber = entry.Account.Customer.AccountNo.TrimStart('0'),
                LocationNumber = entry.Account.Location.LocationNo.TrimStart('0'),
                FirstName = entry.Account.Customer.PersonFName,
                LastName = entry.Account.Customer.PersonLName,
                StreetNumber = entry.Account.Location.Address.StreetNo,
                StreetName = entry.Account.Location.Address.StreetName,
                LocationAddress = entry.Account.Location.Address.Address1,
                UnitNumber = entry.Account.Location.Address.UnitNo,
                EmailAddress = entry.EmailAdrs,
                CompanyName = entry.Account.Company.CompanyName,
                CompanyID = entry.Account.CompanyID,
                PhoneNumber = entry.PhoneNumber,
                PaymentDate = entry.PaymentDate,
                PaymentAmount = entry.PaymentAmount
            };
        }

        /// <summary>
        /// Customer and Location are deliberately left null. Reading AccountNo, CustomerName,
        /// LocationNo or PropertyID on the result, or calling ToBroadcastDetail on it, throws until
        /// they are filled in. IsRoboCallBill is not copied and stays false.
        /// </summary>
        public static PaymentCommunicationEntry ToPaymentCommunicationEntry(this CreditCardPaymentEntry entry, DateTime paymentDate, int userId)
        {
            return new PaymentCommunicationEntry
                   {
                       Account = new Account { Customer = null, Location = null, CompanyID = entry.Company.CompanyID, CustomerID = entry.CustomerID, LocationID = entry.LocationID },
                       EmailAdrs = entry.EmailAddress,
                       PhoneNumber = entry.CustomerPhone,
                       IsEmailBill = entry.IsEmailBill,
                       IsSmsBill = entry.IsSmsBill,
                       PaymentAmount = entry.Amount,
                       PaymentDate = paymentDate,
                       UserIDNo = userId
                   };
        }
    }
}
