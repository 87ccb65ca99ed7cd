namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS
{
	/// <summary>
	/// Constants used for processing inside client handlers.
	/// </summary>
	public class AMSConstants
	{
		//used for XML serialization
		public const string XML_DOCAMSROOT = "<AMS></AMS>";
		/// <summary>
		/// Element names used when building the AMS request XML under the root above.
		/// </summary>
		public const string NOD_REQUESTYPE = "RequestType";
		public const string NOD_LIMITOPTIONS = "LimitOptions";
		public const string NOD_AMSEXPORTTYPEID = "AMSExportTypeID";

		//used to see what type of work the AMS handler should do.
		public const string RT_PRELOADDATA = "PreLoadData";
		/// <summary>
		/// Request types telling the AMS handler which job to run.
		/// </summary>
		public const string RT_AMSPROCESS = "AMSProcess";
		public const string RT_AMSBROADCAST = "AMSBroadcast";

		/// <summary>
		/// Column names read from provider and message template data.
		/// </summary>
		public const string COL_APPLICATIONNAME = "ApplicationName";
		public const string COL_CONFIGFILEPATH = "ConfigFilePath";
		public const string GETMESSAGETEMPLATES = "GetMessageTemplates";
		public const string GETMESSAGETEMPLATEMODELS = "GetMessageTemplateModels";
		public const string COL_MESSAGE_TEMPLATE_ID = "MessageTemplateID";
		public const string COL_MESSAGE_TEMPLATE_DESCRIPTION = "MessageTemplateDescription";
	}
}
