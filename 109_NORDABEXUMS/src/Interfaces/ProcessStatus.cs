/*
 * Transferable snapshot of a job's progress: total and processed record counts, whether work is
 * still going, and an untyped result. It is marked for both binary serialization, which copies the
 * private fields, and WCF data contracts, which copy only the four DataMember properties.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// ProcessStatus
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProcessStatus
    {
        private int _totalRecordsCount;
        private int _processedRecordCount;
        private bool _isProcessing;
        /// <summary>
        /// Typed as object, so whatever is stored here must itself be serializable by whichever
        /// serializer carries the status.
        /// </summary>
        private object _result;
        [DataMember]
        public int TotalRecordsCount
        {
            get { return _totalRecordsCount; }
            set { _totalRecordsCount = value; }
        }

        [DataMember]
        public int ProcessedRecordCount
        {
            get { return _processedRecordCount; }
            set { _processedRecordCount = value; }
        }
        [DataMember]
        public bool IsProcessing
        {
            get { return _isProcessing; }
            set { _isProcessing = value; }
        }
        [DataMember]
        public object Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Constructor of process status class.
        /// </summary>
        /// <param name="totalRecordsCount"></param>
        /// <param name="processedRecordCount"></param>
        /// <param name="isProcessing"></param>
        /// <param name="result"></param>
        public ProcessStatus(int totalRecordsCount, int processedRecordCount, bool isProcessing, object result)
        {
            TotalRecordsCount = totalRecordsCount;
            ProcessedRecordCount = processedRecordCount;
            IsProcessing = isProcessing;
            Result = result;
        }
        /// <summary>
        /// Leaves all values at their defaults: 0, 0, false and null.
        /// </summary>
        public ProcessStatus()
        {
            
        }
    }
}
