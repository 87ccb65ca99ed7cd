using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Licensing;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using NORDABEX.UMS.Interfaces;
using NLog;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI
{
    [DebuggerStepThrough()]
    public class LicensingManager : INotifyPropertyChanged
    {
        #region Members

        // constants
        const double REFRESHTIMER_INTERVAL = 60000D * 15D;  // 15 minutes
        /// <summary>
        /// Location capacity counts as critical when 100 or fewer locations remain available,
        /// including when none remain.
        /// </summary>
        const int LOCATIONCOUNT_CRITICAL = 100;

        // managers
        private static readonly LicensingManager _Instance;
        private readonly System.Timers.Timer RefreshTimer;

        /// <summary>
        /// The instance of the <see cref="LicensingManager"/>.
        /// </summary>
        public static LicensingManager Instance
        {
            get { return _Instance; }
        }

        // license results
        LicenseResult lrServerLicense;
        LicenseResult lrAccInterface;
        LicenseResult lrAMRInterface;
        LicenseResult lrNeptuneEcode;
        LicenseResult lrPropertyMgmt;
        LicenseResult lrDirectPayment;
        LicenseResult lrElectronicPayment;
        LicenseResult lrRealPageInterfaceLicense;
        LicenseResult lrCreditReview;
        LicenseResult lrWorkOrderInterface;
        LicenseResult lrSatoriCASSInterface;
        LicenseResult lrAMSInterface;
        LicenseResult lrWaterConservationInterface;
        LicenseResult lrTax;
        LicenseResult lrDocMgmtInterface;
        LicenseResult lrVOIPInterface;
        LicenseResult lrCallRecordingInterface;
        LicenseResult lrDocumentImagingInterface;
        LicenseResult lrChallengeQuestionsLicense;
        LicenseResult lrStockModuleLicense;
        LicenseResult lrDataExtractToolLicense;
        LicenseResult lrMobileMessagingServiceLicense;
        ServerVersion _ServerVersion;
        /// <summary>
        /// The counts are volatile because the timer thread writes them while UI code reads them,
        /// and these reads take no lock.
        /// </summary>
        volatile int _LocationCount = 0;
        volatile int _userCount = 0;
        volatile int _fieldServiceTechCount = 0;

        /// <summary>
        /// Gets whether the supplied <see cref="LicenseResult"/> is licensed.
        /// </summary>
        public static bool IsLicensed(LicenseResult lrApplication)
        {
            // A missing result counts as not licensed, so a module with no result from the server
            // stays off.
            if (lrApplication == null) return false;
            // A license must be granted and also not expired; either condition alone turns it off.
            return lrApplication.IsLicensed && !lrApplication.IsExpired;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Gets the UMS server version.
        /// </summary>
        public ServerVersion ServerVersion
        {
            get { return _ServerVersion; }
            private set
            {
                if (_ServerVersion == value) return;
                _ServerVersion = value;
                OnPropertyChanged(() => ServerVersion);
            }
        }

        /// <summary>
        /// Gets the UMS server license result.
        /// </summary>
        public LicenseResult UMSServerLicense
        {
            get { return lrServerLicense; }
            private set
            {
                // Compared by reference, so only a different object raises events; an equal copy
                // still counts as a change.
                if (lrServerLicense == value) return;
                lrServerLicense = value;
                OnPropertyChanged(() => UMSServerLicense);
                // Every value derived from the base license is announced here, because none of
                // them have setters of their own to raise the events.
                OnPropertyChanged(() => IsUMSServerLicensed);
                OnPropertyChanged(() => MaximumLocations);
                OnPropertyChanged(() => MaximumUsers);
                OnPropertyChanged(() => MaximumFieldServiceTechs);
                OnPropertyChanged(() => UserLimitExceeded);
                OnPropertyChanged(() => FieldServiceTechLimitExceeded);
                OnPropertyChanged(() => CurrentLocations);
                OnPropertyChanged(() => CurrentUsers);
                OnPropertyChanged(() => CurrentFieldServiceTechs);
                // Changing the limit also changes the available locations, so the derived location
                // events are raised too.
                RaiseAvailableLocationsEvents();
            }
        }

        public int MaximumLocations
        {
            // With no base license, every maximum is 0, so any nonzero count makes the remaining
            // value negative and the limit reads as exceeded.
            get { return UMSServerLicense?.Locations ?? 0; }
        }

        public int MaximumUsers
        {
            get { return UMSServerLicense?.Users ?? 0; }
        }

        public int MaximumFieldServiceTechs
        {
            get { return UMSServerLicense?.FieldServiceTechs ?? 0; }
        }

        /// <summary>
        /// Gets whether the current UMS server license is valid and enabled.
        /// </summary>
        public bool IsUMSServerLicensed
        {
            get { return IsLicensed(UMSServerLicense); }
        }

        /// <summary>
        /// Gets the number of locations.
        /// </summary>
        public int CurrentLocations
        {
            get { return _LocationCount; }
            private set
            {
                if (_LocationCount == value) return;
                _LocationCount = value;
                OnPropertyChanged(() => CurrentLocations);
                // Available, has-available, critical and exceeded all depend on this count, so
                // they are re-announced with it.
                RaiseAvailableLocationsEvents();
            }
        }

        /// <summary>
        /// Gets how many locations are available.
        /// </summary>
        public int AvailableLocations { get => Math.Max(RemainingLocations, 0); }

        /// <summary>
        /// Gets how many locations are remaining.
        /// </summary>
        public int RemainingLocations { get => MaximumLocations - CurrentLocations; }

        /// <summary>
        /// Gets how many users are remaining.
        /// </summary>
        public int RemainingUsers { get => MaximumUsers - CurrentUsers; }

        /// <summary>
        /// Gets how many field service techs are remaining.
        /// </summary>
        public int RemainingFieldServiceTechs { get => MaximumFieldServiceTechs - CurrentFieldServiceTechs; }

        /// <summary>
        /// Gets there are any locations available.
        /// </summary>
        public bool HasAvailableLocations { get => AvailableLocations > 0; }

        /// <summary>
        /// Gets whether location count is critical.
        /// </summary>
        public bool IsLocationCountCritical => AvailableLocations <= LOCATIONCOUNT_CRITICAL;

        /// <summary>
        /// Gets the AMR interface license result.
        /// </summary>
        public LicenseResult AMRInterface
        {
            get { return lrAMRInterface; }
            private set
            {
                if (lrAMRInterface == value) return;
                lrAMRInterface = value;
                OnPropertyChanged(() => AMRInterface);
                OnPropertyChanged(() => IsAMRInterfaceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the AMR interface is licensed.
        /// </summary>
        public bool IsAMRInterfaceLicensed
        {
            get { return IsLicensed(AMRInterface); }
        }

        /// <summary>
        /// Gets the Neptune ECoder license result.
        /// </summary>
        public LicenseResult NeptuneECoder
        {
            get { return lrNeptuneEcode; }
            private set
            {
                if (lrNeptuneEcode == value) return;
                lrNeptuneEcode = value;
                OnPropertyChanged(() => AMRInterface);
                OnPropertyChanged(() => IsNeptuneECoderLicensed);
            }
        }

        /// <summary>
        /// Gets whether the ECoder is licensed.
        /// </summary>
        public bool IsNeptuneECoderLicensed
        {
            get { return IsLicensed(NeptuneECoder); }
        }

        /// <summary>
        /// Gets the Accounting interface license result.
        /// </summary>
        public LicenseResult AccountingInterface
        {
            get { return lrAccInterface; }
            private set
            {
                if (lrAccInterface == value) return;
                lrAccInterface = value;
                OnPropertyChanged(() => AMRInterface);
                OnPropertyChanged(() => IsAccountingInterfaceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the accounting interface is licensed.
        /// </summary>
        public bool IsAccountingInterfaceLicensed
        {
            get { return IsLicensed(AccountingInterface); }
        }

        /// <summary>
        /// Gets the property management license result.
        /// </summary>
        public LicenseResult PropertyManagement
        {
            get { return lrPropertyMgmt; }
            private set
            {
                if (lrPropertyMgmt == value) return;
                lrPropertyMgmt = value;
                OnPropertyChanged(() => AMRInterface);
                OnPropertyChanged(() => IsPropertyManagementLicensed);
            }
        }

        /// <summary>
        /// Gets whether the property management interface is licensed.
        /// </summary>
        public bool IsPropertyManagementLicensed
        {
            get { return IsLicensed(PropertyManagement); }
        }

        /// <summary>
        /// Gets the Direct Payment license result.
        /// </summary>
        public LicenseResult DirectPayment
        {
            get { return lrDirectPayment; }
            private set
            {
                if (lrDirectPayment == value) return;
                lrDirectPayment = value;
                OnPropertyChanged(() => DirectPayment);
                OnPropertyChanged(() => IsDirectPaymentLicensed);
            }
        }

        /// <summary>
        /// Gets whether the Direct Payment interface is licensed.
        /// </summary>
        public bool IsDirectPaymentLicensed
        {
            get { return IsLicensed(DirectPayment); }
        }

        /// <summary>
        /// Gets the Electronic Payment license result.
        /// </summary>
        public LicenseResult ElectronicPayment
        {
            get { return lrElectronicPayment; }
            private set
            {
                if (lrElectronicPayment == value) return;
                lrElectronicPayment = value;
                OnPropertyChanged(() => ElectronicPayment);
                OnPropertyChanged(() => IsElectronicPaymentLicensed);
            }
        }

        /// <summary>
        /// Gets whether the Electronic Payment interface is licensed.
        /// </summary>
        public bool IsElectronicPaymentLicensed
        {
            get { return IsLicensed(ElectronicPayment); }
        }

        /// <summary>
        /// Gets the RealPage interface license result.
        /// </summary>
        public LicenseResult RealPageInterfaceLicense
        {
            get { return lrRealPageInterfaceLicense; }
            private set
            {
                if (lrRealPageInterfaceLicense == value) return;
                lrRealPageInterfaceLicense = value;
                OnPropertyChanged(() => RealPageInterfaceLicense);
                OnPropertyChanged(() => IsRealPageInterfaceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the RealPage interface is licensed.
        /// </summary>
        public bool IsRealPageInterfaceLicensed
        {
            get { return IsLicensed(RealPageInterfaceLicense); }
        }

        public LicenseResult CreditReviewLicense
        {
            get { return lrCreditReview; }
            private set
            {
                if (lrCreditReview == value) return;
                lrCreditReview = value;
                OnPropertyChanged(() => CreditReviewLicense);
                OnPropertyChanged(() => IsCreditReviewLicensed);
            }
        }

        /// <summary>
        /// Gets whether the credit review interface is licensed.
        /// </summary>
        public bool IsCreditReviewLicensed
        {
            get { return IsLicensed(CreditReviewLicense); }
        }

        public LicenseResult WorkOrderInterfaceLicense
        {
            get { return lrWorkOrderInterface; }
            private set
            {
                if (lrWorkOrderInterface == value) return;
                lrWorkOrderInterface = value;
                OnPropertyChanged(() => WorkOrderInterfaceLicense);
                OnPropertyChanged(() => IsWorkOrderInterfaceLicensed);
            }
        }

        public bool IsWorkOrderInterfaceLicensed
        {
            get { return IsLicensed(WorkOrderInterfaceLicense); }
        }

        /// <summary>
        /// Gets the Satori CASS interface license result.
        /// </summary>
        public LicenseResult SatoriCASSInterface
        {
            get { return lrSatoriCASSInterface; }
            private set
            {
                if (lrSatoriCASSInterface == value) return;
                lrSatoriCASSInterface = value;
                OnPropertyChanged(() => SatoriCASSInterface);
                OnPropertyChanged(() => IsSatoriCASSInterfaceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the Satori CASS interface is licensed.
        /// </summary>
        public bool IsSatoriCASSInterfaceLicensed
        {
            get { return IsLicensed(SatoriCASSInterface); }
        }

        /// <summary>
        /// Gets the AMS interface license result.
        /// </summary>
        public LicenseResult AMSInterface
        {
            get { return lrAMSInterface; }
            private set
            {
                if (lrAMSInterface == value) return;
                lrAMSInterface = value;
                OnPropertyChanged(() => AMSInterface);
                OnPropertyChanged(() => IsAMSInterfaceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the AMS interface is licensed.
        /// </summary>
        public bool IsAMSInterfaceLicensed
        {
            get { return IsLicensed(AMSInterface); }
        }

        /// <summary>
        /// Gets the Water Conservation interface license result.
        /// </summary>
        public LicenseResult WaterConservationLicense
        {
            get { return lrWaterConservationInterface; }
            private set
            {
                if (lrWaterConservationInterface == value) return;
                lrWaterConservationInterface = value;
                OnPropertyChanged(() => WaterConservationLicense);
                OnPropertyChanged(() => IsWaterConservationLicensed);
            }
        }

        /// <summary>
        /// Gets whether the Water Conservation interface is licensed.
        /// </summary>
        public bool IsWaterConservationLicensed
        {
            get { return IsLicensed(WaterConservationLicense); }
        }

        /// <summary>
        /// Gets the Tax interface license result.
        /// </summary>
        public LicenseResult TaxInterface
        {
            get { return lrTax; }
            private set
            {
                if (lrTax == value) return;
                lrTax = value;
                OnPropertyChanged(() => TaxInterface);
                OnPropertyChanged(() => IsTaxInterfaceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the tax interface is licensed.
        /// </summary>
        public bool IsTaxInterfaceLicensed
        {
            get { return IsLicensed(TaxInterface); }
        }

        /// <summary>
        /// Gets the Document Management interface license result.
        /// </summary>
        public LicenseResult DocMgmtInterface
        {
            get { return lrDocMgmtInterface; }
            private set
            {
                if (lrDocMgmtInterface == value) return;
                lrDocMgmtInterface = value;
                OnPropertyChanged(() => DocMgmtInterface);
                OnPropertyChanged(() => IsDocMgmtInterfaceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the Document Management interface is licensed.
        /// </summary>
        public bool IsDocMgmtInterfaceLicensed
        {
            get { return IsLicensed(DocMgmtInterface); }
        }

        /// <summary>
        /// Gets the VOIP interface license result.
        /// </summary>
        public LicenseResult VOIPInterface
        {
            get { return lrVOIPInterface; }
            private set
            {
                if (lrVOIPInterface == value) return;
                lrVOIPInterface = value;
                OnPropertyChanged(() => VOIPInterface);
                OnPropertyChanged(() => IsVOIPInterfaceLicensed);
            }
        }        

        /// <summary>
        /// Gets whether the VOIP interface is licensed.
        /// </summary>
        public bool IsVOIPInterfaceLicensed
        {
            get { return IsLicensed(VOIPInterface); }
        }

        /// <summary>
        /// Gets the CallRecording interface license result.
        /// </summary>
        public LicenseResult CallRecordingInterface
        {
            get { return lrCallRecordingInterface; }
            private set
            {
                if (lrCallRecordingInterface == value) return;
                lrCallRecordingInterface = value;
                OnPropertyChanged(() => CallRecordingInterface);
                OnPropertyChanged(() => IsCallRecordingInterfaceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the CallRecording interface is licensed.
        /// </summary>
        public bool IsCallRecordingInterfaceLicensed
        {
            get { return IsLicensed(CallRecordingInterface); }
        }

        /// <summary>
        /// Gets the Document Imaging interface license result.
        /// </summary>
        public LicenseResult DocumentImagingInterface
        {
            get { return lrDocumentImagingInterface; }
            private set
            {
                if (lrDocumentImagingInterface == value) return;
                lrDocumentImagingInterface = value;
                OnPropertyChanged(() => DocumentImagingInterface);
                OnPropertyChanged(() => IsDocumentImagingInterfaceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the Document Imaging interface is licensed.
        /// </summary>
        public bool IsDocumentImagingInterfaceLicensed
        {
            get { return IsLicensed(DocumentImagingInterface); }
        }

        /// <summary>
        /// Gets the ChallengeQuestions license result.
        /// </summary>
        public LicenseResult ChallengeQuestionsLicense
        {
            get { return lrChallengeQuestionsLicense; }
            private set
            {
                if (lrChallengeQuestionsLicense == value) return;
                lrChallengeQuestionsLicense = value;
                OnPropertyChanged(() => ChallengeQuestionsLicense);
                OnPropertyChanged(() => IsChallengeQuestionsLicensed);
            }
        }

        /// <summary>
        /// Gets whether the ChallengeQuestions interface is licensed.
        /// </summary>
        public bool IsChallengeQuestionsLicensed
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the StockModule license result.
        /// </summary>
        public LicenseResult StockModuleLicense
        {
            get { return lrStockModuleLicense; }
            private set
            {
                if (lrStockModuleLicense == value) return;
                lrStockModuleLicense = value;
                OnPropertyChanged(() => StockModuleLicense);
                OnPropertyChanged(() => IsStockModuleLicensed);
            }
        }

        /// <summary>
        /// Gets whether the StockModule is licensed.
        /// </summary>
        public bool IsStockModuleLicensed
        {
            get { return IsLicensed(StockModuleLicense); }
        }

        /// <summary>
        /// Gets the Data Extract Tool license result.
        /// </summary>
        public LicenseResult DataExtractToolLicense
        {
            get { return lrDataExtractToolLicense; }
            private set
            {
                if (lrDataExtractToolLicense == value)
                    return;

                lrDataExtractToolLicense = value;
                OnPropertyChanged(() => DataExtractToolLicense);
                OnPropertyChanged(() => IsDataExtractToolLicensed);
            }
        }

        /// <summary>
        /// Gets whether the Data Extract Tool is licensed.
        /// </summary>
        public bool IsDataExtractToolLicensed
        {
            get { return IsLicensed(DataExtractToolLicense); }
        }

        /// <summary>
        /// Gets the Mobile Messaging Service license result.
        /// </summary>
        public LicenseResult MobileMessagingServiceLicense
        {
            get { return lrMobileMessagingServiceLicense; }
            private set
            {
                if (lrMobileMessagingServiceLicense == value)
                    return;

                lrMobileMessagingServiceLicense = value;
                OnPropertyChanged(() => MobileMessagingServiceLicense);
                OnPropertyChanged(() => IsMobileMessagingServiceLicensed);
            }
        }

        /// <summary>
        /// Gets whether the Mobile Messaging Service is licensed.
        /// </summary>
        public bool IsMobileMessagingServiceLicensed
        {
            get { return IsLicensed(MobileMessagingServiceLicense); }
        }

        /// <summary>
        /// Gets whether the user limit has been exceeded.
        /// </summary>
        public bool UserLimitExceeded
        {
            // True only when usage is strictly above the limit. With a maximum of 25 and 25 users,
            // remaining is 0 and this is false.
            get { return RemainingUsers < 0; }
        }

        /// <summary>
        /// Gets whether the field service tech limit has been exceeded.
        /// </summary>
        public bool FieldServiceTechLimitExceeded
        {
            get { return RemainingFieldServiceTechs < 0; }
        }
        #endregion

        /// <summary>
        /// Uses the unclamped remainder. AvailableLocations cannot go below zero, so it cannot show
        /// an overage.
        /// </summary>
        public bool IsLocationLicenseExceeded => RemainingLocations < 0;

        /// <summary>
        /// Gets the number of users in the database.
        /// </summary>
        public int CurrentUsers
        {
            get { return _userCount; }
            private set
            {
                if (_userCount == value) return;
                _userCount = value;
                OnPropertyChanged(() => CurrentUsers);
                // Remaining users and the exceeded flag depend on this count, so they are raised
                // together.
                RaiseAvailableUsersEvents();
            }
        }

        /// <summary>
        /// Gets the number of field service techs in the database.
        /// </summary>
        public int CurrentFieldServiceTechs
        {
            get { return _fieldServiceTechCount; }
            private set
            {
                if (_fieldServiceTechCount == value) return;
                _fieldServiceTechCount = value;
                OnPropertyChanged(()=>CurrentFieldServiceTechs);
                // Raised with the count so the remaining and exceeded values stay in step with it.
                RaiseAvailableFieldServiceTechsEvents();
            }
        }

        #region Events

        /// <summary>
        /// Raised after a license refresh has been completed.
        /// </summary>
        public event EventHandler RefreshedLicenses;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="LicensingManager"/>.
        /// </summary>
        static LicensingManager()
        {
            
            
            // The static constructor runs once per AppDomain, so every caller shares this single
            // instance. The instance's timer is created here but not started.
            _Instance = new LicensingManager();
        }

        /// <summary>
        /// Initializes a new <see cref="LicensingManager"/> object.
        /// </summary>
        private LicensingManager()
        {
            // The timer does not run until StartRefreshTimer is called. AutoReset keeps its
            // default, so the timer fires repeatedly.
            RefreshTimer = new System.Timers.Timer();
            RefreshTimer.Interval = REFRESHTIMER_INTERVAL;
            // The handler expects the sender to be a System.Timers.Timer; any other sender is
            // ignored.
            RefreshTimer.Elapsed += RefreshTimer_Elapsed;
        }

        #endregion

        #region Methods

        [DebuggerStepThrough()]
        private void RefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so this handler runs off
            // the UI thread. Any PropertyChanged it raises also arrives on that thread.
            var tmr = sender as System.Timers.Timer;
            if (tmr == null) return;
            // An Elapsed call already queued can still arrive after StopRefreshTimer. This check
            // drops it, so a stopped timer does not trigger a refresh.
            if (!tmr.Enabled) return;

            // The timer is stopped while the refresh runs, so a slow server call cannot overlap
            // with the next tick. The finally block restarts the timer even if the refresh fails,
            // which means the next refresh comes one full interval after this one ends.
            tmr.Stop();
            try { RefreshLicenses(); }
            catch (Exception ex) { Publisher.Publish(ex); }
            finally { tmr.Start(); }
        }

        readonly object RefreshLock = new object();

        /// <summary>
        /// Starts the license refresh timer.
        /// </summary>
        public void StartRefreshTimer()
        {
            // No refresh happens when the timer starts. The first automatic refresh comes one
            // interval later, so callers needing data at once should call RefreshLicenses first.
            RefreshTimer.Start();
        }

        /// <summary>
        /// Stops the license refresh timer.
        /// </summary>
        public void StopRefreshTimer()
        {
            // Stopping the timer does not cancel a refresh that is already running. The Enabled
            // check in the handler only drops ticks that are still queued.
            RefreshTimer.Stop();
        }

        /// <summary>
        /// Refreshes the license results.
        /// </summary>
        public void RefreshLicenses()
        {
            // Holding the lock means a timer refresh and a manual refresh never write the fields
            // at the same time. It also means GetLicenseResults never clones a half-updated set of
            // results.
            lock (RefreshLock)
            {
                // If the service call throws, no field is changed and the previous results stay in
                // place. From the timer, the exception is published and the timer restarts.
                var lmd = WcfFactoryController.Invoke<IServerLicense, LicenseModules>(c => c.GetAllLicenses());
                
                // These results are written straight to the backing fields, not through the
                // property setters. So none of these assignments raises PropertyChanged.
                // Subscribers learn of new license results through RefreshedLicenses or through
                // the count and version setters below.
                lrServerLicense = lmd.BaseLicense;
                lrAccInterface = lmd.AccountingInterfaceLicense;
                lrAMRInterface = lmd.AMRInterfaceLicense;
                lrNeptuneEcode = lmd.NeptuneEcoderLicense;
                lrPropertyMgmt = lmd.PropertyManagerLicense;
                lrDirectPayment = lmd.DirectPaymentLicense;
                lrElectronicPayment = lmd.ElectronicPaymentLicense;
                lrRealPageInterfaceLicense = lmd.RealPageInterfaceLicense;
                lrCreditReview = lmd.CreditReviewInterfaceLicense;
                lrWorkOrderInterface = lmd.WorkOrderInterfaceLicense;
                lrSatoriCASSInterface = lmd.SatoriCASSInterfaceLicense;
                lrAMSInterface = lmd.AMSInterfaceLicense;
                lrWaterConservationInterface = lmd.WaterConservationInterfaceLicense;
                lrTax = lmd.TaxInterfaceLicense;
                lrDocMgmtInterface = lmd.DocMgmtInterfaceLicense;
                lrVOIPInterface = lmd.VOIPInterfaceLicense;
                lrCallRecordingInterface = lmd.CallRecordingInterfaceLicense;
                lrDocumentImagingInterface = lmd.DocumentImagingInterfaceLicense;
                lrChallengeQuestionsLicense = lmd.ChallengeQuestionsLicense;
                lrStockModuleLicense = lmd.StockModuleLicense;
                lrDataExtractToolLicense = lmd.DataExtractToolLicense;
                lrMobileMessagingServiceLicense = lmd.MobileMessagingServiceLicense;
                // Counts go through their setters, so a changed count raises its own change events
                // and the events for the values derived from it.
                CurrentLocations = lmd.LocationCount;
                CurrentUsers = lmd.UserCount;
                CurrentFieldServiceTechs = lmd.FieldServiceTechCount;

                // The server version is fetched in a second call after the licenses. If this call
                // fails, the new licenses and counts are already stored but RefreshedLicenses is
                // not raised.
                ServerVersion = WcfFactoryController.Invoke<IServerLicense, ServerVersion>(c => c.GetUMSServerVersion());
            }
            
            // Raised after the lock is released, so handlers can call back into this class (for
            // example GetLicenseResults) without waiting on the lock.
            this.RaiseEvent(RefreshedLicenses);
        }

        /// <summary>
        /// Gets a <see cref="List{T}"/> object containing all license results.
        /// </summary>
        public IEnumerable<LicenseResult> GetLicenseResults()
        {
            var retval = new List<LicenseResult>();

            lock (RefreshLock)
            {
                // Ordering by description gives callers a stable list, because a HashSet has no
                // defined order. Each entry is cloned inside the lock, so callers get a snapshot
                // that a later refresh cannot change.
                foreach (var lr in GetFeatures().OrderBy(lr => lr.ApplicationDescription))
                    retval.Add(lr.CloneEx());
            }

            // Wrapped read-only so callers cannot add to or remove from the snapshot.
            return retval.AsReadOnly();
        }
        private HashSet<LicenseResult> GetFeatures()
        {
            // A HashSet keeps only one copy of entries its equality treats as equal, so two fields
            // that hold the same result show up once. The challenge questions result and the base
            // server license are not in this set, so GetLicenseResults never returns them.
            return new HashSet<LicenseResult>
            {
                lrAccInterface,
                lrAMRInterface,
                lrNeptuneEcode,
                lrPropertyMgmt,
                lrDirectPayment,
                lrElectronicPayment,
                lrRealPageInterfaceLicense,
                lrCreditReview,
                lrWorkOrderInterface,
                lrSatoriCASSInterface,
                lrAMSInterface,
                lrWaterConservationInterface,
                lrDocMgmtInterface,
                lrVOIPInterface,
                lrCallRecordingInterface,
                lrDocumentImagingInterface,
                lrStockModuleLicense,
                lrDataExtractToolLicense,
                lrMobileMessagingServiceLicense
            };
        }

        /// <summary>
        /// Raises events that depend on the available locations have changed.
        /// </summary>
        private void RaiseAvailableLocationsEvents()
        {
            // Each of these values is computed on demand. Raising them here is the only way bound
            // controls learn that they changed.
            OnPropertyChanged(() => AvailableLocations);
            OnPropertyChanged(() => HasAvailableLocations);
            OnPropertyChanged(() => IsLocationCountCritical);
            OnPropertyChanged(() => IsLocationLicenseExceeded);
        }

        /// <summary>
        /// Raises events that depend on the available users have changed.
        /// </summary>
        private void RaiseAvailableUsersEvents()
        {
            OnPropertyChanged(() => RemainingUsers);
            OnPropertyChanged(() => UserLimitExceeded);
        }
        private void RaiseAvailableFieldServiceTechsEvents()
        {
            OnPropertyChanged(() => RemainingFieldServiceTechs);
            OnPropertyChanged(() => FieldServiceTechLimitExceeded);
        }
        #endregion

        #region INotifyChanges implementation

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> PropertyExpression)
        {
            // The property name comes from the lambda, so renaming a property keeps its events in
            // step without editing strings.
            OnPropertyChanged(NORDABEX.UMS.SDK.Common.Utils.Extensions.Reflections.GetPropertyName(PropertyExpression));
        }

        private void OnPropertyChanged(string PropertyName)
        {
            // Copied to a local first, so a subscriber removed on another thread between the null
            // check and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(PropertyName));
        }
        #endregion
    }
}
