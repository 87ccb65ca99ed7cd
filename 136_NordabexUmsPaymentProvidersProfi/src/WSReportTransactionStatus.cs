namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSReportTransactionStatus
	{
		Declined,
		Approved,
		Error,
		Voided,
		__Queued,
		__Batched,
		Processed,
		Collected,
		Awaiting_Capture,
		Awaiting_Approval,
		Suspended,
		In_Collection,
		In_Research,
		__CHARGEBACKS,
		Disputed,	
		Uncollected_NSF,
		Invalid__Closed_Account,
		Resolved,
        Other_Check21_Returns,
        __NONE,
        Unauthorized,
    }
}
