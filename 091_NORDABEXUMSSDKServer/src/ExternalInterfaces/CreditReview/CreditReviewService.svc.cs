/*
 * WCF service, exported as "creditreview", that sends credit review calls to a provider and runs
 * export jobs on separate threads. GetServerObject resolves the provider: with filter type 1 the
 * ID is cast directly to a CreditReviewProvider, and otherwise a stored procedure looks it up; the
 * CreditReviewServiceManager singleton then returns the implementation. ProcessExport has the
 * provider build a file processor, registers it in a static hashtable under a random non-negative
 * ID, loads its records and starts it on a new thread, then returns that ID. Later calls look up
 * the processor by that ID to report progress, errors or file text, to stop it or to upload its
 * output, and ShutDownProcess removes it from the table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Wcf.Serialization;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations;
using NORDABEX.UMS.Server.Services.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.WcfExtensions;
using NORDABEX.UMS.Common.WcfServices.Interfaces;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.CreditReview
{
    [WcfServiceExport(typeof(ICreditReviewService), "creditreview")]
    [ExceptionMarshallingBehavior]
    [SerializationSurrogate]
    public class CreditReviewService : MarshalByRefObject, ICreditReviewService, IWcfService
    {
        /// <summary>
        /// Process ID to IFileProcessor map, shared by every service instance and client; an entry
        /// stays until ShutDownProcess removes it.
        /// </summary>
        private static System.Collections.Hashtable htProcess;
        private static Random rndProcess;
        /// <summary>
        /// Process IDs come from this cryptographic generator.
        /// </summary>
        private static readonly RandomNumberGenerator rngProcess = RandomNumberGenerator.Create();
        static CreditReviewService()
        {
            htProcess = new System.Collections.Hashtable();
            rndProcess = new Random();
        }
        private static int NextProcessID()
        {
            byte[] bytes = new byte[4];
            rngProcess.GetBytes(bytes);
            // The mask clears the sign bit, so IDs fall in 0..int.MaxValue; for example, bytes
            // that read as -5 (0xFFFFFFFB) give 0x7FFFFFFB, which is 2147483643.
            return BitConverter.ToInt32(bytes, 0) & int.MaxValue;
        }
        private ICreditReviewServiceProvider GetServerObject(int intCreditReviewFilterID, int intFilterType)
        {
            CreditReviewProvider CreditReviewProvider = CreditReviewProvider.None;
            // Filter type 1 treats the ID as the provider enum value and needs no database call;
            // callers below pass company IDs with type 2 and customer IDs with type 3.
            if (intFilterType == 1)
            {
                CreditReviewProvider = (CreditReviewProvider)intCreditReviewFilterID;
            }
            else
            {
                SqlParameter parCreditReviewFilterID = new SqlParameter("@i_CreditReviewFilterID", intCreditReviewFilterID);
                SqlParameter parFilterType = new SqlParameter("@i_FilterType", intFilterType);
                DataTable dtProvider = DBHelper.ExecuteDataTable("[dbo].[cusip_GetCreditReviewProviders_rd]", new SqlParameter[] { parCreditReviewFilterID, parFilterType });
                // When no row matches, the result is null, and each public caller turns that into
                // a null or 0 result.
                if (dtProvider == null || dtProvider.Rows.Count == 0) return null;
                // Only the first row's provider ID is used.
                CreditReviewProvider = (CreditReviewProvider)dtProvider.Rows[0].Field<int>("CreditReviewProviderID");
            }
            return GetServerObject(CreditReviewProvider);
        }
        private ICreditReviewServiceProvider GetServerObject(CreditReviewProvider provider)
        {
            return CreditReviewServiceManager.Instance.GetProvider(provider);
        }
        private void InitializeFileProcessor(IFileProcessor processor)
        {
            // The ID must be set before insertion because it is the table key; Hashtable.Add
            // throws ArgumentException if that key is already present.
            processor.ProcessID = NextProcessID();
            lock (htProcess.SyncRoot)
            {
                htProcess.Add(processor.ProcessID, processor);
            }
        }
        private void StartFileProcessThread(IFileProcessor processor)
        {
            // The thread runs processor.StartProcess, is named after the process ID and is a
            // foreground thread by default.
            System.Threading.ThreadStart thread = new System.Threading.ThreadStart(processor.StartProcess);
            System.Threading.Thread objThread = new System.Threading.Thread(thread);
            objThread.Name = processor.ProcessID.ToString();
            objThread.Start();  //开启线程
        }
        /// <summary>
        /// An unknown ID returns 0 because the Hashtable indexer yields null for a missing key.
        /// </summary>
        public int GetTotalRecords(int processID)
        {
            if (htProcess == null)
                return 0;
            IFileProcessor processor = htProcess[processID] as IFileProcessor;
            if (processor != null)
            {
                return processor.TotalRecords;
            }
            return 0;
        }

        /// <summary>
        /// This returns the count of processed records, so a client can compare it with
        /// GetTotalRecords, for example 250 of 1000 for 25%.
        /// </summary>
        public int QueryStatus(int processID)
        {
            if (htProcess == null)
                return 0;
            IFileProcessor processor = htProcess[processID] as IFileProcessor;
            if (processor != null)
            {
                return processor.ProcessedRecords;
            }
            return 0;
        }

        /// <summary>
        /// This only signals the processor; its entry stays in the table until ShutDownProcess.
        /// </summary>
        public void StopProcess(int processID)
        {
            if (htProcess == null)
                return ;
            IFileProcessor processor = htProcess[processID] as IFileProcessor;
            if (processor != null)
            {
                processor.StopProcess();
            }
        }

        public DataTable GetProcessErrorRecords(int processID)
        {
            if (htProcess == null)
                return null;
            IFileProcessor processor = htProcess[processID] as IFileProcessor;
            if (processor != null)
            {
                return processor.GetErrorRecords();
            }
            return null;
        }

        /// <summary>
        /// The credit application ID is used directly as the provider enum value (filter type 1).
        /// </summary>
        public void SaveSettings(int intCreditAppID, object inObj, int? intCompanyID)
        {
            ICreditReviewServiceProvider serverObject = GetServerObject(intCreditAppID, 1);
            if (serverObject == null)
                return;
            serverObject.SaveSettings(inObj, intCompanyID);
        }
        public object ReadSettings(int intCreditAppID, int? intCompanyID)
        {
            ICreditReviewServiceProvider serverObject = GetServerObject(intCreditAppID, 1);
            if (serverObject == null)
                return null;
            return serverObject.ReadSettings(intCompanyID);
        }
        /// <summary>
        /// The customer ID both selects the provider (type 3) and is passed on to it.
        /// </summary>
        public object ReviewCreditStatus(int intCustomerID)
        {
            ICreditReviewServiceProvider serverObject = GetServerObject(intCustomerID, 3);
            if (serverObject == null)
                return null;
            return serverObject.ReviewCreditStatus(intCustomerID);
        }
        public object ReviewCreditStatus2(int intCompanyID, object inObj)
        {
            ICreditReviewServiceProvider serverObject = GetServerObject(intCompanyID, 2);
            if (serverObject == null)
                return null;
            return serverObject.ReviewCreditStatus(intCompanyID, inObj);
        }

        /// <summary>
        /// Any exception, including one from the provider lookup, is rethrown as an SDKException
        /// that carries the original message.
        /// </summary>
        public object ProcessRequest(int intCompanyID, object inObj)
        {
            try
            {
                ICreditReviewServiceProvider serverObject = GetServerObject(intCompanyID, 2);
                if (serverObject == null)
                    return null;
                return serverObject.ProcessRequest(intCompanyID, inObj);
            }
            catch (Exception e)
            {
                throw new SDKException(e.Message, e);
            }
        }
        /// <summary>
        /// Registration comes first so the processor has its ID; records are then loaded on the
        /// caller's thread before the worker thread starts. When no provider is found, 0 is
        /// returned.
        /// </summary>
        public int ProcessExport(CreditReviewExportParameter param)
        {
            ICreditReviewServiceProvider serverObject = GetServerObject(param.Provider);
            if (serverObject == null)
                return 0;
            IFileProcessor processor = serverObject.CreateFileProcessor(param);
            InitializeFileProcessor(processor);
            processor.LoadProcessRecords(serverObject.LoadProcessData(param));
            StartFileProcessThread(processor);

            return processor.ProcessID;
        }
        public string GetFileText(int processID)
        {
            if (htProcess == null)
                return null;
            IFileProcessor processor = htProcess[processID] as IFileProcessor;
            if (processor != null)
            {
                return processor.FileText;
            }
            return null;
        }
        public bool CanUploadFile(int intCompanyID)
        {
            SqlParameter parCreditReviewFilterID = new SqlParameter("@i_CreditReviewFilterID", intCompanyID);
            SqlParameter parFilterType = new SqlParameter("@i_FilterType", 2);
            DataTable dtProvider = DBHelper.ExecuteDataTable("[dbo].[cusip_GetCreditReviewProviders_rd]", new SqlParameter[] { parCreditReviewFilterID, parFilterType });
            // Returns false when there is no row or no CanUpload column.
            if (!(dtProvider != null && dtProvider.Rows.Count != 0 && dtProvider.Columns.Contains("CanUpload")))
                return false;
            return (bool)dtProvider.Rows[0]["CanUpload"];
        }
        /// <summary>
        /// Upload works only for a processor that has reached Completed; its generated text is then
        /// handed to the provider chosen for the company.
        /// </summary>
        public object UploadFile(int intCompanyID, int processID, string fileType)
        {
            if (htProcess == null)
                return null;
            if (!htProcess.ContainsKey(processID))
                return null;
            IFileProcessor processor = htProcess[processID] as IFileProcessor;
            if (processor == null || processor.Status != FileProcessStatus.Completed)
                return null;
            string fileText = processor.FileText;
            ICreditReviewServiceProvider serverObject = GetServerObject(intCompanyID, 2);
            if (serverObject == null)
                return null;
            return serverObject.UploadFile(intCompanyID, fileText, fileType);
        }
        /// <summary>
        /// This removes the table entry under the lock, so later lookups for the ID return their
        /// defaults; it does not stop a running thread.
        /// </summary>
        public void ShutDownProcess(int processID)
        {
            if (htProcess == null)
                return;
            lock (htProcess.SyncRoot)
            {
                if (htProcess.ContainsKey(processID))
                    htProcess.Remove(processID);
            }
        }
        /// <summary>
        /// The provider enum goes straight to the manager, with no database lookup.
        /// </summary>
        public CreditReviewProviderCapabilities GetProviderCapabilities(CreditReviewProvider provider)
        {
            return GetServerObject(provider).GetProviderCapabilities(provider);
        }
    }
}
