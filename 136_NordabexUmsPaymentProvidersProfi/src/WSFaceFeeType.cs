namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSFaceFeeType
	{
		__None,
		Face,
		Bill_Convenience_Face,
		Custom1,
		Custom2,
		Custom3,
		NSF_Fee,
		Convenience_Fee,
		Late_Fee,
        Bill_Convenience_Fee,
    }
}
