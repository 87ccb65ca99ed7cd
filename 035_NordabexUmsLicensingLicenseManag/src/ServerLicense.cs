using Desaware.MachineLicense40;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Nordabex.Ums.Licensing.LicenseManager
{
    /// <summary>
    /// Provides license information for the UMS features. 
    /// </summary>
    public static class ServerLicense
    {
        /// <summary>
        /// RefreshServerLicense replaces this object as a whole. Readers receive the reference
        /// under the lock, not a copy.
        /// </summary>
        static LicenseResult lrUmsLicense;
        static readonly object LicenseLock;

        /// <summary>
        /// Get UMS license name.
        /// </summary>        
        static string LicenseName { get { return "UMSLICENSE"; } }
        /// <summary>
        /// Initializes the <see cref="ServerLicense"/> class.
        /// </summary>                
        static ServerLicense()
        {
            // The lock object must exist before RefreshServerLicense runs, because that method
            // locks on it.
            LicenseLock = new object();
            // The licence is verified when the type is initialized. VerifyLicense catches failures
            // and puts them in Status, so a bad file does not break type initialization.
            RefreshServerLicense();
        }
        /// <summary>
        /// Forces to refresh the license information.
        /// </summary>
        public static void RefreshServerLicense()
        {

            lock (LicenseLock)
            {
                // Readers and the refresh share one lock, and the file check runs while the lock
                // is held. Readers therefore wait until the refresh finishes.
                CreateLicenseResult(LicenseName, out lrUmsLicense);
            }

        }

        private static void CreateLicenseResult(string LicenseName, out LicenseResult Result)
        {
            Result = LicenseManagerService.VerifyLicense(LicenseName);
        }

        /// <summary>
        /// Indicates if the license for a UMS component is valid and is not expired
        /// </summary>
        /// <param name="lrApplication">Result from verifying UMS license.</param>
        /// <returns></returns>
        public static bool IsLicensed(LicenseResult lrApplication)
        {
            // Requires both the licensed flag and the not-expired flag. IsVerified is not
            // consulted.
            return lrApplication.IsLicensed && !lrApplication.IsExpired;
        }

        /// <summary>
        /// Gets the UMS license for all features in the file.
        /// </summary>
        public static LicenseResult UmsLicense
        {
            get
            {
                // Returns the shared instance. Callers keep seeing that same object until the next
                // refresh replaces it.
                lock (LicenseLock)
                {
                    return lrUmsLicense;
                }
            }
        }

        /// <summary>
        /// Gets the property manager license.
        /// </summary>
        public static LicenseResult PropertyManagerLicense
        {
            get
            {
                lock (LicenseLock)
                {
                    // Each feature property builds a new LicenseResult from the current licence on
                    // every call. Changes to the returned object do not affect the stored licence.
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.CommunityManagement);
                }
            }
        }


        /// <summary>
        /// Gets the accounting interface license.
        /// </summary>
        public static LicenseResult AccountingInterfaceLicense
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.AccountingInterface);
                }
            }
        }

        /// <summary>
        /// Gets the AMR interface license.
        /// </summary>
        public static LicenseResult AMRInterfaceLicense
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.AMRInterface);
                }
            }
        }

        /// <summary>
        /// Gets the Neptune ecoder license.
        /// </summary>
        public static LicenseResult NeptuneEcoderLicense
        {
            get
            {
                lock (LicenseLock)
                {
                    // Reads the LeakDetection feature entry.
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.LeakDetection);
                }
            }
        }

        /// <summary>
        /// Gets the direct payment license.
        /// </summary>
        public static LicenseResult DirectPaymentLicense
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.DirectPayment);
                }
            }
        }
        /// <summary>
        /// Gets the electroinc payment license.
        /// </summary>
        public static LicenseResult ElectronicPaymentLicense
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.ElectronicPayment);
                }
            }
        }

        /// <summary>
        /// Gets the Realpage interface license.
        /// </summary>
        public static LicenseResult RealPageInterfaceLicense
        {
            get
            {
                lock (LicenseLock)
                {
                    // Reads the ConvergentBilling feature entry.
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.ConvergentBilling);
                }
            }
        }

        /// <summary>
        /// Gets the Credit Review Interface license.
        /// </summary>
        public static LicenseResult CreditReviewInterface
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.CreditReview);
                }
            }
        }

        /// <summary>
        /// Gets the Service Order Interface license.
        /// </summary>
        public static LicenseResult WorkOrderInterface
        {
            get
            {
                lock (LicenseLock)
                {
                    // Reads the ServiceOrderInterface feature entry.
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.ServiceOrderInterface);
                }
            }
        }

        /// <summary>
        /// Gets the address correction CASS Interface license.
        /// </summary>
        public static LicenseResult SatoriCASSInterface
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.AddressCorrection);
                }
            }
        }


        /// <summary>
        /// Gets the AMS license.
        /// </summary>
        public static LicenseResult AMSInterface
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.AutomatedMessagingSystem);
                }

            }
        }

        /// <summary>
        /// Gets the water conservation license.
        /// </summary>
        public static LicenseResult WaterConservationInterface
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.WaterConservation);
                }
            }
        }

        /// <summary>
        /// Gets the DocMgmt license.
        /// </summary>
        public static LicenseResult DocMgmtInterface
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.DocumentManagement);
                }
            }
        }

        /// <summary>
        /// Gets the VOIP license.
        /// </summary>
        public static LicenseResult VOIPInterface
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.VoiceOverIP);
                }
            }
        }

        /// <summary>
        /// Gets the Call Recording license.
        /// </summary>
        public static LicenseResult CallRecordingInterface
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.CallRecording);
                }
            }
        }

        /// <summary>
        /// Gets the document imaging license.
        /// </summary>
        public static LicenseResult DocumentImagingInterface
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.DocumentImaging);
                }
            }
        }

        /// <summary>
        /// Gets the UMS server version.
        /// </summary>
        public static string UMSServerVersion
        {
            get
            {
                // Takes the version of the file that contains this assembly, not the hosting
                // program.
                return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            }
        }

        /// <summary>
        /// Gets the Challenge Questions module license.
        /// </summary>
        public static LicenseResult ChallengeQuestionsModule
        {
            get
            {
                lock (LicenseLock)
                {
                    // Returns the whole UMS licence rather than a feature entry, so its IsLicensed
                    // is the overall licence flag.
                    return lrUmsLicense;
                }
            }
        }

        /// <summary>
        /// Gets the Stock Module license.
        /// </summary>
        public static LicenseResult StockModule
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.Stocks);
                }
            }
        }

        /// <summary>
        /// Gets the Data Extract License.
        /// </summary>
        public static LicenseResult DataExtractTool
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.DataExtraction);
                }
            }
        }

        /// <summary>
        /// Gets the Mobile message Service license.
        /// </summary>
        public static LicenseResult MobileMessagingService
        {
            get
            {
                lock (LicenseLock)
                {
                    return lrUmsLicense.GetFeatureAsLicenseResult(Feature.MobileMessagingService);
                }
            }
        }
    }
}
