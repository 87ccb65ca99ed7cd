namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSTransactionStatus
	{
		Declined,
		Approved,
		Error,
		Voided,
		Processed,
		Collected,
		Awaiting_Capture,
		Awaiting_Approval,
		Suspended,
		In_Collection,
		In_Research,
		Disputed,
		Uncollected_NSF,
		Invalid__Closed_Account,
        Other_Check21_Returns,
        __NONE,
        Resolved,
        Unauthorized,
    }
}
