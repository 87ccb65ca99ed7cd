namespace Nordabex.Ums.BrilaTix.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nordabex.Ums.BrilaTix.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Btn_Close {
            get {
                return ResourceManager.GetString("Btn_Close", resourceCulture);
            }
        }
        
        public static string Btn_OpenLog {
            get {
                return ResourceManager.GetString("Btn_OpenLog", resourceCulture);
            }
        }
        
        public static string Btn_Retry {
            get {
                return ResourceManager.GetString("Btn_Retry", resourceCulture);
            }
        }
        
        public static string Error_NoVersion {
            get {
                return ResourceManager.GetString("Error_NoVersion", resourceCulture);
            }
        }
        
        public static string Error_ServiceConnection {
            get {
                return ResourceManager.GetString("Error_ServiceConnection", resourceCulture);
            }
        }
        
        public static string Error_ServiceError {
            get {
                return ResourceManager.GetString("Error_ServiceError", resourceCulture);
            }
        }
        
        public static string Error_ServiceRestart {
            get {
                return ResourceManager.GetString("Error_ServiceRestart", resourceCulture);
            }
        }
        
        public static string Lbl_Current {
            get {
                return ResourceManager.GetString("Lbl_Current", resourceCulture);
            }
        }
        
        public static string Lbl_BrilaTix {
            get {
                return ResourceManager.GetString("Lbl_BrilaTix", resourceCulture);
            }
        }
        
        public static string Lbl_Installing {
            get {
                return ResourceManager.GetString("Lbl_Installing", resourceCulture);
            }
        }
        
        public static string Status_AutoClose {
            get {
                return ResourceManager.GetString("Status_AutoClose", resourceCulture);
            }
        }
        
        public static string Status_CleaningUp {
            get {
                return ResourceManager.GetString("Status_CleaningUp", resourceCulture);
            }
        }
        
        public static string Status_Complete {
            get {
                return ResourceManager.GetString("Status_Complete", resourceCulture);
            }
        }
        
        public static string Status_Initializing {
            get {
                return ResourceManager.GetString("Status_Initializing", resourceCulture);
            }
        }
        
        public static string Status_Installing {
            get {
                return ResourceManager.GetString("Status_Installing", resourceCulture);
            }
        }
        
        public static string Status_Pending {
            get {
                return ResourceManager.GetString("Status_Pending", resourceCulture);
            }
        }
        
        public static string Status_Processing {
            get {
                return ResourceManager.GetString("Status_Processing", resourceCulture);
            }
        }
        
        public static string Status_Resuming {
            get {
                return ResourceManager.GetString("Status_Resuming", resourceCulture);
            }
        }
        
        public static string Status_StopUpdate {
            get {
                return ResourceManager.GetString("Status_StopUpdate", resourceCulture);
            }
        }
        
        public static string Status_WaitServiceRestart {
            get {
                return ResourceManager.GetString("Status_WaitServiceRestart", resourceCulture);
            }
        }
    }
}
