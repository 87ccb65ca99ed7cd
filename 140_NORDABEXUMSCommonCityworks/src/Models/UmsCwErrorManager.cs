/*
 * Collects UmsClosingRequest objects and reports their number; ErrorCount is recomputed from the
 * list on every read, and Errors never returns null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable()]
    [DataContract]
    public class UmsCwErrorManager
    {
        private List<UmsClosingRequest> _errors;
        private int _errorCount;

        public UmsCwErrorManager()
        {
            _errors = new List<UmsClosingRequest>();
        }

        [DataMember]
        public int ErrorCount
        {
            get
            {
                if (_errors == null)
                { _errorCount = 0; }
                else
                { _errorCount = _errors.Count; }
                return _errorCount;
            }
            // The private setter lets deserialization assign a value, but the next read overwrites
            // it from the list.
            private set
            {
                _errorCount = value;
            }
        }

        [DataMember]
        public List<UmsClosingRequest> Errors
        {
            get
            {
                // A null _errors yields a new empty list that is not stored, so items added to it
                // are lost and ErrorCount stays 0.
                if (_errors == null)
                { return new List<UmsClosingRequest>(); }
                else
                { return _errors; }
            }

            set
            {
                _errors = value;
            }
        }
    }
}
