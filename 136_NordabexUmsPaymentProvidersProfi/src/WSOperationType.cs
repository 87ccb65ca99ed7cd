namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSOperationType
	{
		Sale,
		Auth,
		Auth_Only,
		Credit,
        __NONE,
        Refund,
        SDCredit,
    }
}
