/*
 * Defines the messaging enumerations: which message service a record uses (AMSType), the outcome
 * of one call or text (BroadcastDetailStatus), the state of a whole broadcast (BroadcastStatus),
 * and the merge fields a message template can fill (MergeField). Every enum except MergeField
 * carries DataContract, and its members carry EnumMember. Values are explicit, and aliases reuse
 * existing numbers.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
	/// <summary>
	/// None is 0, so a default or unset AMSType reads as None.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum AMSType
	{
		[EnumMember]
		None = 0,

		[EnumMember]
		PhoneTree = 1,

		[EnumMember]
		AlertWorks = 2,

		[EnumMember]
		Email = 3,

		[EnumMember]
		Teleworks = 4,

		[EnumMember]
		IvrTech = 5,

		[EnumMember]
		TwilioSMS = 6,

		[EnumMember]
		TwilioVoice = 7,

		[EnumMember]
		PayByWeb = 8,

		[EnumMember]
		UMSVoip = 9,

		[EnumMember]
		Hosting = 10,

		[EnumMember]
		Export = 11
	}

	/// <summary>
	/// Failures are split into separate values: Error (7), SmsFailed (11), VoiceFailed (16) and
	/// Failure (20). A check for any failed attempt must test each of them.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum BroadcastDetailStatus
	{
		[EnumMember]
		Human = 0,

		[EnumMember]
		VoiceMail = 1,

		[EnumMember]
		Busy = 2,

		[EnumMember]
		RingNoAnswer = 3,

		[EnumMember]
		Fax = 4,

		[EnumMember]
		Modem = 5,

		[EnumMember]
		OperatorIntercept = 6,

		[EnumMember]
		Error = 7,

		[EnumMember]
		NotAttempted = 8,

		[EnumMember]
		SmsAccepted = 9,

		[EnumMember]
		SmsDelivered = 10,

		[EnumMember]
		SmsFailed = 11,

		[EnumMember]
		Initiated = 12, //Twilio

		[EnumMember]
		Ringing = 13, //Twilio

		[EnumMember]
		Answered = 14, //Twilio

		[EnumMember]
		Completed = 15, //Twilio

		[EnumMember]
		VoiceFailed = 16, //Twilio

		[EnumMember]
		InProgress = 17, //Twilio

		[EnumMember]
		Queued = 18, //Twilio

		[EnumMember]
		Success = 19, //Alert Works

		[EnumMember]
		Failure = 20 //Alert Works
	}

	/// <summary>
	/// The numbers do not follow a broadcast's lifecycle. Created is 9, which is above Complete (5)
	/// and Error (8), so ordering comparisons on these values give no lifecycle order.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum BroadcastStatus
	{
		[EnumMember]
		Starting = 0,

		[EnumMember]
		InProgress = 1,

		[EnumMember]
		Paused = 2,

		[EnumMember]
		Stopping = 3,

		[EnumMember]
		Stopped = 4,

		[EnumMember]
		Complete = 5,

		[EnumMember]
		Expiring = 6,

		[EnumMember]
		Expired = 7,

		[EnumMember]
		Error = 8,

		[EnumMember]
		Created = 9,
		// The entries above under the names their callers use.
		Completed = Complete,
		/// <summary>
		/// Aliases carry no EnumMember and have the same numbers as their targets. A switch with
		/// cases for both Progressing and InProgress does not compile, and Enum.ToString on 1 may
		/// give either name.
		/// </summary>
		Progressing = InProgress
	}
    /// <summary>
    /// Values start at 1 and there is no 0 member, so default(MergeField) names nothing. Pairs such
    /// as AccountNumber (2) and AccountNo (47) are separate values, not aliases, so code that
    /// handles one does not handle the other.
    /// </summary>
    public enum MergeField
    {
        CompanyName = 1,
        AccountNumber = 2,
        FirstName = 3,
        LastName = 4,
        LocationNumber = 5,
        StreetNumber = 6,
        StreetName = 7,
        ServiceAddress = 8,
        LocationAddress = 9,
        BuildingNumber = 10,
        UnitNumber = 11,
        LocationAddress2 = 12,
        LocationAddress3 = 13,
        City = 14,
        StateAbbreviation = 15,
        ZIPCode = 16,
        CountryName = 17,
        EmailAddress = 18,
        PastDue = 19,
        AccountBalance = 20,
        DueBeforeDate = 21,
        DisconnectDate = 22,
        StatementAmountDue = 23,
        PaymentAmount = 24,
        PaymentDate = 25,
        CustomerName = 26,
        DueDate = 27,
        AmountDue = 28,
        BillPaymentURL = 29,
        CustomerCareEmail = 30,
        CompanyPhoneNo = 31,
        PasswordFormat = 32,
        CustomerNameTitleFirstMLastSuffix = 33,
        CustomerNameFLast = 34,
        CustomerNameLastFirstMSuffix = 35,
        CustomerNameLastFirst = 36,
        CustomerNameLastF = 37,
        CustomerNameFirstLast = 38,
        AutoPayResult = 39,
        NsfFeeAmount = 40,
        DelinquencyFeeAmount = 41,
        AutoPayType = 42,
        StreetSuffix = 43,
        PhoneNumber = 44,
        CompanyPropertyName = 45,
        Company = 46,
        AccountNo = 47,
        PersonFName = 48,
        PersonLName = 49,
        LocationNo = 50,
        StreetNo = 51,
        BuildingNo = 52,
        UnitNo = 53,
        StateAbv = 54,
        EmailAdrs = 55,
        PastDueAmount = 56,
        LocationAdrs2 = 57,
        LocationAdrs3 = 58,
        /// <summary>
        /// The Description text holds a '#' spelling, which no C# identifier can contain. Reading
        /// the name gives AccountNoSymbol; reading the DescriptionAttribute gives Account#.
        /// </summary>
        [System.ComponentModel.Description("Account#")]
        AccountNoSymbol = 59,
        [System.ComponentModel.Description("Location#")]
        LocationNoSymbol = 60,
        [System.ComponentModel.Description("CompanyPhone#")]
        CompanyPhoneNoSymbol = 61,
        IsAutoPayCustomer = 62,
        AltCustomerID = 63,
        AltLocationID = 64,
        TotalAccountBalance = 65,
        ExceptionUsage = 66,
        StatementID = 67,
        // The invoice, assessment and tax totals that the customer contact wizard's robocall page leaves out of its menus.
        ARInvoiceID = 68,
        ARInvoiceTotal = 69,
        AssessmentsTotal = 70,
        TaxesDue = 71
    }
}
