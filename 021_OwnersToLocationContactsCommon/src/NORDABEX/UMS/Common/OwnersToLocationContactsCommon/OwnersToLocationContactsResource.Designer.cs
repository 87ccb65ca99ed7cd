namespace NORDABEX.UMS.Common.OwnersToLocationContactsCommon {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class OwnersToLocationContactsResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OwnersToLocationContactsResource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NORDABEX.UMS.Common.OwnersToLocationContactsCommon.OwnersToLocationContactsRe" +
                            "source", typeof(OwnersToLocationContactsResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddOrCreateNew {
            get {
                return ResourceManager.GetString("AddOrCreateNew", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderAccountNumber {
            get {
                return ResourceManager.GetString("ColumnHeaderAccountNumber", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderAddress {
            get {
                return ResourceManager.GetString("ColumnHeaderAddress", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderEmail {
            get {
                return ResourceManager.GetString("ColumnHeaderEmail", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderErrorMessage {
            get {
                return ResourceManager.GetString("ColumnHeaderErrorMessage", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderLocationAddress {
            get {
                return ResourceManager.GetString("ColumnHeaderLocationAddress", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderLocationNumber {
            get {
                return ResourceManager.GetString("ColumnHeaderLocationNumber", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderOwnerName {
            get {
                return ResourceManager.GetString("ColumnHeaderOwnerName", resourceCulture);
            }
        }
        
        internal static string ColumnHeaderPhoneNumber {
            get {
                return ResourceManager.GetString("ColumnHeaderPhoneNumber", resourceCulture);
            }
        }
        
        internal static string ContactTypeDescription {
            get {
                return ResourceManager.GetString("ContactTypeDescription", resourceCulture);
            }
        }
        
        internal static string CreateXContactConfirm {
            get {
                return ResourceManager.GetString("CreateXContactConfirm", resourceCulture);
            }
        }
        
        internal static string ErrorReport {
            get {
                return ResourceManager.GetString("ErrorReport", resourceCulture);
            }
        }
        
        internal static string FormTitle {
            get {
                return ResourceManager.GetString("FormTitle", resourceCulture);
            }
        }
        
        internal static string MenuName {
            get {
                return ResourceManager.GetString("MenuName", resourceCulture);
            }
        }
        
        internal static string mnuOwnersToLocationContacts {
            get {
                return ResourceManager.GetString("mnuOwnersToLocationContacts", resourceCulture);
            }
        }
        
        internal static string NoOwnersFound {
            get {
                return ResourceManager.GetString("NoOwnersFound", resourceCulture);
            }
        }
        
        internal static string PrintErrorReport {
            get {
                return ResourceManager.GetString("PrintErrorReport", resourceCulture);
            }
        }
        
        internal static string ReviewErrorResults {
            get {
                return ResourceManager.GetString("ReviewErrorResults", resourceCulture);
            }
        }
        
        internal static string ReviewOwnersDescription {
            get {
                return ResourceManager.GetString("ReviewOwnersDescription", resourceCulture);
            }
        }
        
        internal static string StopOrContinue {
            get {
                return ResourceManager.GetString("StopOrContinue", resourceCulture);
            }
        }
        
        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        internal static string UnableCreateXContacts {
            get {
                return ResourceManager.GetString("UnableCreateXContacts", resourceCulture);
            }
        }
        
        internal static string WizardDescription {
            get {
                return ResourceManager.GetString("WizardDescription", resourceCulture);
            }
        }
    }
}
