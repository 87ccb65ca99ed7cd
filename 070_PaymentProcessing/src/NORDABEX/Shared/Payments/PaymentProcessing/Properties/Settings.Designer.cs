namespace NORDABEX.Shared.Payments.PaymentProcessing.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        // The USAePay web reference's address; CCardUtils replaces it with the endpoint from
        // remote settings.
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://secure.usaepay.com/soap/gate/")]
        public string NORDABEX_Shared_Payments_PaymentProcessing_com_usaepay_secure_usaepayService {
            get {
                return ((string)(this["NORDABEX_Shared_Payments_PaymentProcessing_com_usaepay_secure_usaepayService"]));
            }
        }
    }
}
