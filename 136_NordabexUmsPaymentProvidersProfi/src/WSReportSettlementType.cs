namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSReportSettlementType
	{
		None,
		ACH,
		Paper_Draft,
		Image_Replacement_Document,
		Wire_Transfer,
		Card_Transfer,
		Image_Exchange,
		Third_Party,
        __NONE,
    }
}
