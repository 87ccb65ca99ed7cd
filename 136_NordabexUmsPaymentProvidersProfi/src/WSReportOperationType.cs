namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSReportOperationType
	{
		Sale,
		Auth,
		Auth_Only,
		Credit,
		ACH_Eligible,
		Capture,
		Void,
		Refund,
		Force,
		Reversal,
		Resolve,
		Edit,
		Batch_Close,
		Batch_Reconcile,
        __NONE,
        SDCredit,
    }
}
