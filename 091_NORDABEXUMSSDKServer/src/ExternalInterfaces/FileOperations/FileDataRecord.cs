/*
 * Holds one parsed record as a node in a tree: field values keyed by mapping name, child records
 * nested beneath it and an optional trailer record. FileReader builds these trees line by line and
 * stamps each record with the line it started on.
 */
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
    public class FileDataRecord
    {
        private IDictionary<string, object> _attributes;
        private IList<FileDataRecord> _children;
        private FileDataRecord _trailer;

        public FileDataRecord()
        {
            _attributes = new Dictionary<string, object>();
            _children = new List<FileDataRecord>();
        }

        /// <summary>
        /// Reading a missing key returns null instead of throwing, and writing adds the key or
        /// replaces its existing value.
        /// </summary>
        public object this[string key]
        {
            get
            {
                object value = null;
                _attributes.TryGetValue(key, out value);
                return value;
            }
            set
            {
                _attributes[key] = value;
            }
        }

        public IDictionary<string, object> Attributes
        {
            get { return _attributes; }
            private set { _attributes = value; }
        }

        public IList<FileDataRecord> Children
        {
            get { return _children; }
            private set { _children = value; }
        }

        public FileDataRecord Trailer
        {
            get { return _trailer; }
            set { _trailer = value; }
        }

        public long LineNumber { get; set; }
    }
}
