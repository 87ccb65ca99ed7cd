namespace Nordabex.Ums.Deployment.Shared {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nordabex.Ums.Deployment.Shared.Resources", typeof(Resources).Assembly);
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

        /// <summary>
        ///   Looks up a localized string similar to UMS Client.
        /// </summary>
        public static string ProductShortName_Client {
            get {
                return ResourceManager.GetString("ProductShortName_Client", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An unexpected error occurred. Please see the installation log for details..
        /// </summary>
        public static string Text_GeneralError {
            get {
                return ResourceManager.GetString("Text_GeneralError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The installation failed. Please see the installation log for details..
        /// </summary>
        public static string Text_InstallationFailed {
            get {
                return ResourceManager.GetString("Text_InstallationFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid sender e-mail address..
        /// </summary>
        public static string Text_Validation_MailFrom {
            get {
                return ResourceManager.GetString("Text_Validation_MailFrom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter the mail server..
        /// </summary>
        public static string Text_Validation_MailServer {
            get {
                return ResourceManager.GetString("Text_Validation_MailServer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid mail server port..
        /// </summary>
        public static string Text_Validation_MailServerPort {
            get {
                return ResourceManager.GetString("Text_Validation_MailServerPort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid recipient e-mail address..
        /// </summary>
        public static string Text_Validation_MailTo {
            get {
                return ResourceManager.GetString("Text_Validation_MailTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter the password..
        /// </summary>
        public static string Text_Validation_Password {
            get {
                return ResourceManager.GetString("Text_Validation_Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This computer does not meet the requirements of the installation..
        /// </summary>
        public static string Text_Validation_System {
            get {
                return ResourceManager.GetString("Text_Validation_System", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter the user name..
        /// </summary>
        public static string Text_Validation_Username {
            get {
                return ResourceManager.GetString("Text_Validation_Username", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Installation Canceled.
        /// </summary>
        public static string Title_Canceled {
            get {
                return ResourceManager.GetString("Title_Canceled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Installation Complete.
        /// </summary>
        public static string Title_InstallationState_Applied_Install {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applied_Install", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modification Complete.
        /// </summary>
        public static string Title_InstallationState_Applied_Modify {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applied_Modify", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Repair Complete.
        /// </summary>
        public static string Title_InstallationState_Applied_Repair {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applied_Repair", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uninstall Complete.
        /// </summary>
        public static string Title_InstallationState_Applied_Uninstall {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applied_Uninstall", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update Complete.
        /// </summary>
        public static string Title_InstallationState_Applied_Update {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applied_Update", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Installing.
        /// </summary>
        public static string Title_InstallationState_Applying_Install {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applying_Install", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modifying.
        /// </summary>
        public static string Title_InstallationState_Applying_Modify {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applying_Modify", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Repairing.
        /// </summary>
        public static string Title_InstallationState_Applying_Repair {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applying_Repair", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uninstalling.
        /// </summary>
        public static string Title_InstallationState_Applying_Uninstall {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applying_Uninstall", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updating.
        /// </summary>
        public static string Title_InstallationState_Applying_Update {
            get {
                return ResourceManager.GetString("Title_InstallationState_Applying_Update", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ready To Install.
        /// </summary>
        public static string Title_InstallationState_DetectedAbsent {
            get {
                return ResourceManager.GetString("Title_InstallationState_DetectedAbsent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A Newer Version Is Installed.
        /// </summary>
        public static string Title_InstallationState_DetectedNewer {
            get {
                return ResourceManager.GetString("Title_InstallationState_DetectedNewer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Installed.
        /// </summary>
        public static string Title_InstallationState_DetectedPresent {
            get {
                return ResourceManager.GetString("Title_InstallationState_DetectedPresent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Installation Failed.
        /// </summary>
        public static string Title_InstallationState_Failed_Install {
            get {
                return ResourceManager.GetString("Title_InstallationState_Failed_Install", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modification Failed.
        /// </summary>
        public static string Title_InstallationState_Failed_Modify {
            get {
                return ResourceManager.GetString("Title_InstallationState_Failed_Modify", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Repair Failed.
        /// </summary>
        public static string Title_InstallationState_Failed_Repair {
            get {
                return ResourceManager.GetString("Title_InstallationState_Failed_Repair", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uninstall Failed.
        /// </summary>
        public static string Title_InstallationState_Failed_Uninstall {
            get {
                return ResourceManager.GetString("Title_InstallationState_Failed_Uninstall", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update Failed.
        /// </summary>
        public static string Title_InstallationState_Failed_Update {
            get {
                return ResourceManager.GetString("Title_InstallationState_Failed_Update", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initializing.
        /// </summary>
        public static string Title_InstallationState_Initializing {
            get {
                return ResourceManager.GetString("Title_InstallationState_Initializing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unexpected Action.
        /// </summary>
        public static string Title_UnexpectedAction {
            get {
                return ResourceManager.GetString("Title_UnexpectedAction", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unexpected Failure.
        /// </summary>
        public static string Title_UnexpectedFailure {
            get {
                return ResourceManager.GetString("Title_UnexpectedFailure", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown State.
        /// </summary>
        public static string Title_UnknownState {
            get {
                return ResourceManager.GetString("Title_UnknownState", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Install.
        /// </summary>
        public static string Ui_Label_Install {
            get {
                return ResourceManager.GetString("Ui_Label_Install", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string Ui_Label_Update {
            get {
                return ResourceManager.GetString("Ui_Label_Update", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to View {0} Log.
        /// </summary>
        public static string Ui_Label_ViewLogGeneric {
            get {
                return ResourceManager.GetString("Ui_Label_ViewLogGeneric", resourceCulture);
            }
        }
    }
}
