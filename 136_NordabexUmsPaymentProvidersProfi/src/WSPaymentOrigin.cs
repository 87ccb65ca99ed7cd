namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSPaymentOrigin
	{
		Internet,
		Telephone_IVR,
		Telephone_Operator,
		Mailed_In,
		Drop_Box,
		Signature_Faxed,
		Signature_Original,
		Bounced_Check,
		Back_Office,
        Retail__POS,
        __NONE,
        Represented_Check,
        Corporate_Trade_Exchange,
    }
}
