namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSPaymentType
	{
		__NONE,
		Checking,
		Savings,
		Treasury_Check,
		Money_Order,
		Travelers_Check,
		Convenience_Check,
		Cashiers_Check,
		CC_Checking,
		CC_Savings,
		CC_GL,
		Visa,
		MasterCard,
		Discover__Novus,
		American_Express,
		Diners__Carte_Blanche,
		enRoute,
		JCB,
		Bank_Card,
		Gift_Card,
		On_Us_Card,
        Payroll_Card,
        Pay_Pal,
        Cash,
    }
}
