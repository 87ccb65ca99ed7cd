namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
	public enum WSDisplayFields
	{
		Transaction_DateTime,
		Transaction_Status_Name,
		Payment_Type_Name,
		Name_On_Account,
		Transaction_Number,
		Reference_Number,
		Customer_Number,
		Operation_Type_Name,
        Location_Display_Name,
        Total_Amount,
        Auth_Response_Type_Name,
        Payment_Origin_Name,
        Settlement_Status_Name,
        Display_Account_Number,
        Check_Number,
        Cust_Field_1,
        Cust_Field_2,
        Cust_Field_3,
        Field_1,
        Field_2,
        Field_3,
        Third_Party_Reference_Number,
        Audit_User_Name,
        Event_DateTime,
        Event_Type_Name,
        Event_Datastring,
        __NONE,
        OwnerApplication,
        ReceivingApplication,
        OwnerAppReferenceId,
        ReturnCode,
        Notice_Of_Change,
        SequenceId,
        BatchNumber,
        OriginatedAs,
        IsDuplicate,
        EffectiveDate,
        FaceFeeType,
    }
}
