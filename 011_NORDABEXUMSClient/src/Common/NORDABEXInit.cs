/*
 * Gives the client one static place to read session, user, company-option and license values. Most
 * properties pass through to AccessManager, CompanyOptions.Instance or LicensingManager.Instance
 * on every read, with no caching. A few static fields hold shared client state: the session and
 * search ids, the account and location edit markers, and the application font. The static
 * constructor subscribes to company, user, machine, permission and command-compatibility changes.
 * It rebuilds a SessionContext that is stored both in the CallContext and on
 * SessionContextController. Auto-generate-number and command-compatibility changes are re-raised
 * as parameterless static events. All of this state is process-wide and shared by every form that
 * uses it.
 */
namespace NORDABEX.UMS.Client.Common
{
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Licensing;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// Parameterless delegates, so subscribers learn only that a setting changed and must read the
    /// new value from the matching property.
    /// </summary>
    public delegate void AutoGenerateAccountNoChangedHandler();

    public delegate void AutoGenerateLocationNoChangedHandler();

    public delegate void ServiceOrderProviderChangedHandler();

    /// <summary>
    /// Every member is static, so values set through one form are seen by all others.
    /// </summary>
    public class NORDABEXInit
    {
        /// <summary>
        /// Static events hold their subscribers for the life of the process unless the subscribers
        /// detach.
        /// </summary>
        public static event AutoGenerateAccountNoChangedHandler AutoGenerateAccountNoChanged;

        public static event AutoGenerateLocationNoChangedHandler AutoGenerateLocationNoChanged;

        public static event ServiceOrderProviderChangedHandler ServiceOrderProviderChanged;

        #region InstanceVariables

        /// <summary>
        /// Serializes SetCallContext, so concurrent change events cannot interleave while building
        /// and publishing the SessionContext.
        /// </summary>
        private static readonly object SessionContextLock = new object();

        /// <summary>
        /// Backing field of SessionID; reads and writes of it do not take SessionContextLock.
        /// </summary>
        private static int intSessionID;

        #region AccountInfo
        /// <summary>
        /// Edit markers and pending numbers for an account or location; only the properties below
        /// set them, and nothing in this class resets them.
        /// </summary>
        private static bool blnAccountNoEdited = false;
        private static bool blnLocationNoEdited = false;
        private static string strAccountNoNew;
        private static int intEditedCustomerID;

        #region LocationInfo
        private static string strLocationNoNew;
        private static int intEditedLocationID;
        #endregion
        #endregion AccountInfo

        #region References

        /// <summary>
        /// Backing fields for AppFont and AppFontFamily; this class only stores the references and
        /// does not dispose them.
        /// </summary>
        private static Font fntAppFont;
        private static FontFamily ffyAppFly;

        #endregion

        #endregion

        #region Static Constructors

        /// <summary>
        /// The handlers are attached when the class is first touched, so the call context does not
        /// refresh on company, user, machine or permission changes until some member of
        /// NORDABEXInit has been used.
        /// </summary>
        static NORDABEXInit()
        {
            //Wire up event handler to property CompanyIDChanged
            CompanyOptions.CompanyIDChanged += Options_CallContextChanged;

            //Wire up event handler to CompanyOptions.AutoGenerateAccountNoChanged event
            CompanyOptions.AutoGenerateAccountNoChanged += CompanyOptions_AutoGenerateAccountNoChanged;

            //Wire up event handler to CompanyOptions.AutoGenerateLocationNoChanged event
            CompanyOptions.AutoGenerateLocationNoChanged += CompanyOptions_AutoGenerateLocationNoChanged;

            // User and machine changes use the same handler as company changes, so each of them
            // rebuilds the whole call context.
            AccessManager.UserChanged += Options_CallContextChanged;
            AccessManager.MachineNameChanged += Options_CallContextChanged;
            // Permission and command-compatibility changes have their own handlers because their
            // event signatures differ from the others.
            AccessManager.PermissionsChanged += AccessManager_PermissionsChanged;
            AccessManager.CommandCompatabilityChanged += AccessManager_CommandCompatabilityChanged;
        }

        /// <summary>
        /// Refreshes the call context when the company, user or machine changes.
        /// </summary>
        private static void Options_CallContextChanged(object sender, EventArgs e)
        {
            // The event arguments are ignored; the context is rebuilt from the current
            // AccessManager and CompanyOptions values.
            SetCallContext();
        }

        /// <summary>
        /// Companies the options_ auto generate account no changed.
        /// </summary>
        private static void CompanyOptions_AutoGenerateAccountNoChanged(object sender, EventArgs e)
        {
            // Re-raises the company option change as this class's parameterless static event,
            // dropping sender and arguments.
            OnAutoGenerateAccountNoChanged();
        }

        /// <summary>
        /// Companies the options_ auto generate location no changed.
        /// </summary>
        private static void CompanyOptions_AutoGenerateLocationNoChanged(object sender, EventArgs e)
        {
            // Same pattern for the location number setting.
            OnAutoGenerateLocationNoChanged();
        }

        /// <summary>
        /// Handles the PermissionsChanged event of the AccessManager control.
        /// </summary>
        private static void AccessManager_PermissionsChanged(object sender, SDK.Common.ChangingEventArgs<DataTable> e)
        {
            // The DataTable carried by the arguments is not used; SetCallContext reads
            // AccessManager directly.
            SetCallContext();
        }


        /// <summary>
        /// Handles the CommandCompatabilityChanged event of the AccessManager control.
        /// </summary>
        private static void AccessManager_CommandCompatabilityChanged(object sender, EventArgs e)
        {
            // A command compatibility change is announced to listeners as a service order provider
            // change.
            OnServiceOrderProviderChanged();
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Process-wide search state, shared by all forms, with no validation.
        /// </summary>
        public static int SearchID { get; set; }

        public static string SearchText { get; set; }

        /// <summary>
        /// Only stores and returns the value; nothing in this class assigns it.
        /// </summary>
        public static int SessionID
        {
            get 
            {
                return intSessionID;
            }

            set
            {
                intSessionID = value;
              }
        }

        /// <summary>
        /// Read through to AccessManager on each access, so the value always reflects the current
        /// user or machine.
        /// </summary>
        public static string MachineName
        {
            get { return AccessManager.MachineName; }
        }

        public static int UserIDNo
        {
            get { return AccessManager.UserIDNo; }
        }

        public static bool IsAssociateCommunityLocation
        {
            // Company option pass-throughs read CompanyOptions.Instance on each access, so a
            // company change is visible immediately.
            get { return CompanyOptions.Instance.IsAssociateCommunityLocation; }
        }

        public static string UserID
        {
            get { return AccessManager.UserID; }
        }

        public static int CompanyID
        {
            get { return CompanyOptions.Instance.CompanyID; }
        }

        public static string Company
        {
            get { return CompanyOptions.Instance.CompanyName; }
        }

        public static string UserNameFirst
        {
            get { return AccessManager.UserNameFirst; }
        }

        public static string UserMI
        {
            get { return AccessManager.UserMI; }
        }

        public static string UserNameLast
        {
            get { return AccessManager.UserNameLast; }
        }

        public static bool IsActive
        {
            get { return AccessManager.IsActive; }
        }

        public static bool IsAdmin
        {
            get { return AccessManager.IsAdmin; }
        }

        public static bool IsActiveDirectory
        {
            // Unlike the other AccessManager pass-throughs here, this one is writable and writes
            // straight through to AccessManager.
            get { return NORDABEX.UMS.FWK.UI.AccessManager.IsActiveDirectory; }
            set { NORDABEX.UMS.FWK.UI.AccessManager.IsActiveDirectory = value; }
        }

        public static DataTable Permissions
        {
            get { return AccessManager.Permissions; }
        }

        #region CompanyOptionsInfo
        public static bool WillCalcCityTax
        {
            // Tax and charge flags come straight from the current company's options; none is
            // cached here.
            get { return CompanyOptions.Instance.WillCalcCityTax; }
        }

        public static bool WillCalcCountyTax
        {
            get { return CompanyOptions.Instance.WillCalcCountyTax; }
        }

        public static bool WillCalcDiscount
        {
            get { return CompanyOptions.Instance.WillCalcDiscount; }
        }

        public static bool WillCalcFedTax
        {
            get { return CompanyOptions.Instance.WillCalcFedTax; }
        }

        public static bool WillCalcInterest
        {
            get { return CompanyOptions.Instance.WillCalcInterest; }
        }

        public static bool WillCalcInterestDaily
        {
            get { return CompanyOptions.Instance.WillCalcInterestDaily; }
        }

        public static bool WillCalcLien
        {
            get { return CompanyOptions.Instance.WillCalcLien; }
        }

        public static bool WillCalcOtherTax
        {
            get { return CompanyOptions.Instance.WillCalcOtherTax; }
        }

        public static bool WillCalcPenalty
        {
            get { return CompanyOptions.Instance.WillCalcPenalty; }
        }

        public static bool WillCalcShutOff
        {
            get { return CompanyOptions.Instance.WillCalcShutOff; }
        }

        public static bool WillCalcStateTax
        {
            get { return CompanyOptions.Instance.WillCalcStateTax; }
        }

        public static bool WillCalcSurcharge
        {
            get { return CompanyOptions.Instance.WillCalcSurcharge; }
        }

        public static bool WillAllowBillSuppression
        {
            get { return CompanyOptions.Instance.WillAllowBillSuppression; }
        }

        public static bool EnableCreditCardProcessing
        {
            get { return CompanyOptions.Instance.EnableCreditCardProcessing; }
        }

        public static bool AutoGenerateAccountNo
        {
            // Changes to this setting are announced through AutoGenerateAccountNoChanged.
            get { return CompanyOptions.Instance.AutoGenerateAccountNo; }
        }

        public static bool WillPopulateAddr
        {
            get { return CompanyOptions.Instance.WillPopulateAddr; }
        }

        public static bool AutoGenerateLocationNo
        {
            // Changes to this setting are announced through AutoGenerateLocationNoChanged.
            get { return CompanyOptions.Instance.AutoGenerateLocationNo; }
        }

        public static bool MakeUtilityInactive
        {
            get { return CompanyOptions.Instance.MakeUtilityInactive; }
        }

        public static bool WillCreateExcessAsOpenCredit
        {
            get { return CompanyOptions.Instance.WillCreateExcessAsOpenCredit; }
        }

        public static bool IsTextUpperCase
        {
            get { return CompanyOptions.Instance.IsTextUpperCase; }
        }

        public static int CountryID
        {
            get { return CompanyOptions.Instance.CountryID; }
        }

        public static int StateID
        {
            get { return CompanyOptions.Instance.StateID; }
        }

        public static int CountyID
        {
            get { return CompanyOptions.Instance.CountyID; }
        }

        public static string City
        {
            get { return CompanyOptions.Instance.City; }
        }

        public static string ZipCode
        {
            get { return CompanyOptions.Instance.ZipCode; }
        }

        public static bool RemoveRecurringPaymentDetailsOnFinalBill
        {
            get { return CompanyOptions.Instance.RemoveRecurringPaymentDetailsOnFinalBill; }
        }

        public static bool HideOldRateTiers
        {
            get { return CompanyOptions.Instance.HideOldRateTiers; }
        }

        #endregion CompanyOptionsInfo

        #region AccountInfo

        /// <summary>
        /// Gets or sets a value indicating whether [is account no edited].
        /// </summary>
        public static bool IsAccountNoEdited
        {
            // Plain static flag; it stays set until some caller clears it.
            get { return blnAccountNoEdited; }
            set { blnAccountNoEdited = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is location no edited].
        /// </summary>
        public static bool IsLocationNoEdited
        {
            get { return blnLocationNoEdited; }
            set { blnLocationNoEdited = value; }
        }

        /// <summary>
        /// Gets or sets the new account no.
        /// </summary>
        public static string NewAccountNo
        {
            get
            {
                // Holds the pending account number as given; no length or format check against
                // AccountNoLength is made here.
                return strAccountNoNew;
            }
            set
            {
                strAccountNoNew = value;
            }
        }

        /// <summary>
        /// Gets or sets the new location no.
        /// </summary>
        public static string NewLocationNo
        {
            get
            {
                return strLocationNoNew;
            }
            set
            {
                strLocationNoNew = value;
            }
        }

        /// <summary>
        /// Gets or sets the edited location ID.
        /// </summary>
        public static int EditedLocationID
        {
            get
            {
                // Zero until a caller assigns an id.
                return intEditedLocationID;
            }
            set
            {
                intEditedLocationID = value;
            }
        }

        /// <summary>
        /// Gets or sets the edited customer ID.
        /// </summary>        
        public static int EditedCustomerID
        {
            get
            {
                return intEditedCustomerID;
            }
            set
            {
                intEditedCustomerID = value;
            }
        }


        /// <summary>
        /// Gets or sets the app font.
        /// </summary>
        public static Font AppFont
        {
            get
            {
                // May be null until a caller assigns a font.
                return fntAppFont;
            }
            set
            {
                fntAppFont = value;
            }
        }

        /// <summary>
        /// Gets or sets the app font family.
        /// </summary>
        public static FontFamily AppFontFamily
        {
            get
            {
                return ffyAppFly;
            }
            set
            {
                ffyAppFly = value;
            }
        }



        #endregion

        #endregion

        #region Licensing
        public static LicenseResult UMSServerLicense
        {
            get
            {
                // License values are fetched from LicensingManager.Instance on every read.
                return NORDABEX.UMS.FWK.UI.LicensingManager.Instance.UMSServerLicense;
            }
        }

        public static LicenseResult AMRInterface
        {
            get
            {
                return NORDABEX.UMS.FWK.UI.LicensingManager.Instance.AMRInterface;
            }
        }
       
        public static LicenseResult NeptuneECoder
        {
            get
            {
                return NORDABEX.UMS.FWK.UI.LicensingManager.Instance.NeptuneECoder;
            }
        }

        public static LicenseResult AccountingInterface
        {
            get
            {
                return LicensingManager.Instance.AccountingInterface;
            }
        }

        public static LicenseResult PropertyManagement
        {
            get
            {
                return LicensingManager.Instance.PropertyManagement;
            }
        }

        public static LicenseResult DirectPayment
        {
            get
            {
                return LicensingManager.Instance.DirectPayment;
            }
        }

        public static LicenseResult ElectronicPayment
        {
            get
            {
                return LicensingManager.Instance.ElectronicPayment;
            }
        }

        public static LicenseResult RealPageInterfaceLicense
        {
            get
            {
                return LicensingManager.Instance.RealPageInterfaceLicense;
            }
        }

        public static LicenseResult CreditReviewLicense
        {
            get
            {
                return LicensingManager.Instance.CreditReviewLicense;
            }
        }

        public static LicenseResult WorkOrderInterfaceLicense
        {
            get
            {
                return LicensingManager.Instance.WorkOrderInterfaceLicense;
            }
        }

        public static LicenseResult SatoriCASSInterface
        {
            get
            {
                return LicensingManager.Instance.SatoriCASSInterface;
            }
        }


        public static LicenseResult AMSInterface
        {
            get
            {
                return LicensingManager.Instance.AMSInterface;
            }
        }

        public static LicenseResult MobileMessagingService
        {
            get
            {
                // Maps to the manager's MobileMessagingServiceLicense member.
                return LicensingManager.Instance.MobileMessagingServiceLicense;
            }
        }

        public static LicenseResult WaterConservationLicense
        {
            get
            {
                return LicensingManager.Instance.WaterConservationLicense;
            }
        }

        public static LicenseResult TaxInterface
        {
            get
            {
                return LicensingManager.Instance.TaxInterface;
            }
        }
        
        public static LicenseResult DocMgmtInterface
        {
            get
            {
                return LicensingManager.Instance.DocMgmtInterface;
            }
        }

        public static bool IsDocMgmtInterfaceLicensed
        {
            get
            {
                // Requires both the licensed flag and a non-expired DocMgmtInterface; for example,
                // a licensed but expired interface yields false.
                return LicensingManager.Instance.IsDocMgmtInterfaceLicensed && !LicensingManager.Instance.DocMgmtInterface.IsExpired;
            }
        }
        #endregion

        public static bool WillRequireGLToPost
        {
            get
            {
                return CompanyOptions.Instance.WillRequireGLToPost;
            }
        }

        public static int AccountNoLength
        {
            get
            {
                // Configured length for account numbers, read from the current company options on
                // each access.
                return CompanyOptions.Instance.AccountNoLength;
            }
        }

        public static int LocationNoLength
        {
            get
            {
                return CompanyOptions.Instance.LocationNoLength;
            }
        }

        public static DateTime DateRangeInitial
        {
            get
            {
                return CompanyOptions.Instance.DateRangeInitial;
            }
        }

        public static DateTime DateRangeFinal
        {
            get
            {
                return CompanyOptions.Instance.DateRangeFinal;
            }
        }

        public static UserTypeType UserType
        {
            get
            {
                // Also feeds UserTypeID, as an int, in the SessionContext built below.
                return NORDABEX.UMS.FWK.UI.AccessManager.UserType;
            }
        }

        public static DataTable AdditionalInfo
        {
            get
            {
                return NORDABEX.UMS.FWK.UI.AccessManager.AdditionalInfo;
            }
        }

        public static bool IsPaymentArrangementEnabled
        {
            get
            {
                return CompanyOptions.Instance.IsPaymentArrangementEnabled;
            }
        }

        /// <summary>
        /// Sets the call context.
        /// </summary>
        private static void SetCallContext()
        {
            // Builds a fresh SessionContext from the current user, company, user type, extra info
            // and machine name.
            lock (SessionContextLock)
            {
                //Assign Session context to call context
                SessionContext sesContext = new SessionContext
                {
                    UserAltered = AccessManager.UserIDNo,
                    CompanyID = CompanyOptions.Instance.CompanyID,
                    UserTypeID = (int)AccessManager.UserType,
                    AdditionalInfo = AccessManager.AdditionalInfo,
                    MachineName = AccessManager.MachineName
                };

                // CallContext data is bound to the thread that runs this call, so the context is
                // set on whichever thread raised the triggering event.
                CallContext.SetData("UserAltered", sesContext);


                // The same SessionContext instance is also published on the controller as the
                // client-wide context.
                NORDABEX.UMS.Common.Services.Controllers.SessionContextController.ClientSessionContext = sesContext;
            }
        }

        public static bool IsLicensed(LicenseResult lrApplication)
        {
            // Delegates to LicensingManager.IsLicensed.
            return LicensingManager.IsLicensed(lrApplication);
        }

        /// <summary>
        /// Called when [auto generate location no changed].
        /// </summary>
        private static void OnAutoGenerateLocationNoChanged()
        {
            // The null-conditional invoke makes a raise with no subscribers do nothing.
            AutoGenerateLocationNoChanged?.Invoke();
        }

        /// <summary>
        /// Called when [auto generate account no changed].
        /// </summary>
        private static void OnAutoGenerateAccountNoChanged()
        {
            AutoGenerateAccountNoChanged?.Invoke();
        }

        /// <summary>
        /// Public, so code outside this class can also raise ServiceOrderProviderChanged.
        /// </summary>
        public static void OnServiceOrderProviderChanged()
        {
            ServiceOrderProviderChanged?.Invoke();
        }

        public static void ChangeCurrentSkin(string skinname)
        {
        }

        public static void LoadCurrentSkin()
        {
            ChangeCurrentSkin("Windows default");
        }

        public static int AvailableLocations
        {
            get
            {
                // Location capacity comes from the licensing manager; CanCreateLocation uses its
                // HasAvailableLocations flag rather than comparing a count here.
                return LicensingManager.Instance.AvailableLocations;
            }
        }

        public static bool CanCreateLocation
        {
            get
            {
                return LicensingManager.Instance.HasAvailableLocations;
            }
        }
        public static bool IsLocationDescRequired
        {
            get
            {
                // Company option read on each access.
                return CompanyOptions.Instance.IsLocationDescRequired;
            }
        }

        public static bool RequireBatchForPayments
        {
            get
            {
                return CompanyOptions.Instance.RequireBatchForPayments;
            }
        }

        /// <summary>
        /// Static auto-property; this class never assigns it, so it stays null until a caller does.
        /// </summary>
        public static DocMgmtProviderCredential CurrentDocMgmtProviderCredential { get; set; }
    }
}
