namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSTransactionEvent
	{
		Declined,
		Approved,
		Processing_Error,
		Voided,
		Captured,
		Refunded,
		Reversed,
		Edited,
		Processed,
		Cleared,
		Collected,
		Collection_Failed,
		Originated,
		Settled,
		Represented,
		Held_For_Approval,
		Suspended,
		Sent_To_Collection,
		Research_Complete,
		Research_Failed,
		Disputed,
		Returned_NSF,
		Returned_Bad_Account,
		Other_Check21_Returns,
        __NONE,
        Notice_Of_Change,
        Resolved,
        Unauthorized,
        Originated_SDACH,
        Settled_SDACH,
    }
}
