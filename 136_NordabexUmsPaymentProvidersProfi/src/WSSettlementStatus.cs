namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSSettlementStatus
	{
		No_Settlement_Needed,
		To_Be_Originated,
		Originating,
		Originated_Settlement_Pending,
		Settling,
		Settled,
		Charged_Back,
        __NONE,
        Originated_SDACH,
        Settled_SDACH,
    }
}
