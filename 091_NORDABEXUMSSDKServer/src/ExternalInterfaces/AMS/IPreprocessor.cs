namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
	/// <summary>
	/// We are creating a preprocessor for scenarios where we have different implementations
	/// of our Notification texts.  This experience makes it held that it only supports basic
	/// text retrived from our english static text. 
	/// </summary>
	public interface IPreprocessor
	{
		/// <summary>
		/// Overloads add an active company and then arguments, narrowing how the input text is
		/// preprocessed.
		/// </summary>
		string Preprocess(string input);
		string Preprocess(string input, string activeCompany);
		string Preprocess(string input, string activeCompany, string arguments);
	}
}
