namespace Nordabex.Ums.Adp.Shared.Utils
{
  /// <summary>
  /// This class contains the constants shared by the services layer and the client
  /// </summary>
  public static class AdpUtils
  {
    /// <summary>
    /// The name of the provider.  This constant should be used to identify the provided
    /// in the database or for configuration purposes.  This name must match the name
    /// indicated in the AdpProfileProvider.
    /// <![CDATA[
    ///    <clientProfile applicationName ="TERP600B" plugInProvider="TERP600BPlugInProvider"/>
    /// ]]> 
    /// </summary>
    public const string ProviderName="ADPSUTWS";
  }
}
