using System;
using System.Data;

namespace NORDABEX.UMS.FCL.DAL
{
    /// <summary> IDataReader that adds the ability to aid with peeking.</summary>
    public sealed class PeekDataReader : IPeekDataReader
    {

        #region Fields

        /// <summary>
        /// Every member except Peek and Read forwards to this reader, so its position and state are
        /// the only record state this class holds.
        /// </summary>
        private IDataReader idrReader;
        /// <summary>
        /// True only between a Peek and the next Read or NextResult; while true, blnResult holds
        /// the value that Read must return.
        /// </summary>
        private bool blnIsPeeked;
        /// <summary>
        /// Meaningful only while blnIsPeeked is true; it is overwritten on every real advance of
        /// the wrapped reader.
        /// </summary>
        private bool blnResult;

        #endregion

        #region Constructor

        /// <summary>
        /// PeekDataReader module constructor
        /// </summary>
        /// <param name="reader">IDataReader: the reader to wrap</param>
        internal PeekDataReader(IDataReader reader)
        {

            // The reader is stored as given with no null check, so a null argument only fails on
            // the first forwarded call.
            idrReader = reader;
            // A new wrapper starts with no pending peek, so the first Read or Peek always advances
            // the wrapped reader.
            blnIsPeeked = false;
        }


        #endregion

        #region Peek

        /// <summary>
        /// Method set to peek a data read
        /// </summary>
        /// <returns>boolean</returns>
        public bool Peek()
        {
            // Peek takes the same path as Read with the peeking flag set, so both share one cache
            // and one advance of the wrapped reader.
            return Read(true);
        }

        /// <summary>
        /// Attribute to get whether peeking has occurred
        /// </summary>
        /// <value>boolean</value>
        public bool IsPeeked
        {
            get
            {
                return blnIsPeeked;
            }
            // Only the read path and NextResult change the flag; callers can observe a pending
            // peek but not clear or set it.
            private set
            {
                blnIsPeeked = value;
            }
        }

        /// <summary>
        /// Method to perform a data read
        /// </summary>
        /// <param name="peeking">boolean: determine whether reading or peeking</param>
        /// <returns>boolean</returns>
        private bool Read(bool peeking)
        {

            // A pending peek is consumed before touching the wrapped reader, so Peek then Read
            // yields one underlying advance, not two. A peek followed by another peek returns the
            // same cached result and still leaves the flag set, so any number of peeks before a
            // Read cost only one advance.
            if (IsPeeked)
            {
                if (!peeking)
                    IsPeeked = false;

                // A cached false is returned just as a cached true is: peeking past the last row
                // makes the next Read report the end without calling the wrapped reader again.
                return blnResult;
            }

            // The wrapped reader is advanced in both modes; a peek cannot look ahead without
            // moving it, which is why the result is cached in blnResult for the following Read.
            // After a peek the wrapped reader already sits on the next row, so field getters
            // called between Peek and Read return values from that row rather than the one last
            // returned by Read.
            blnResult = idrReader.Read();

            // A peek marks the advance as not yet handed to the caller; a plain Read leaves the
            // flag false so the next call advances again.
            IsPeeked = peeking;

            return blnResult;

        }
        #endregion

        #region IDataReader Members

        /// <summary>
        /// Method to Close a data read
        /// </summary>
        public void Close()
        {
            // Closing does not clear a pending peek; a Read after Close returns the cached result
            // without touching the closed reader.
            idrReader.Close();
        }

        /// <summary>
        /// Attribute to get the depth
        /// </summary>
        /// <value>int: depth of the data read result</value>
        public int Depth
        {
            get { return idrReader.Depth; }
        }

        /// <summary>
        /// Method to get schema of a data read
        /// </summary>
        /// <returns>DataTable: schema as datatable</returns>
        public DataTable GetSchemaTable()
        {
            return idrReader.GetSchemaTable();
        }

        /// <summary>
        /// Attribute to determine whether data read is closed
        /// </summary>
        /// <value>boolean</value>
        public bool IsClosed
        {
            get { return idrReader.IsClosed; }
        }

        /// <summary>
        /// Method to get the next result of the data read
        /// </summary>
        /// <returns>boolean</returns>
        public bool NextResult()
        {
            // A cached peek result belongs to the current result set, so it is dropped before
            // moving on; otherwise the first Read of the next set would return the stale value and
            // skip that set's first row.
            IsPeeked = false;
            return idrReader.NextResult();
        }

        /// <summary>
        /// Method to read the data read
        /// </summary>
        /// <returns>boolean</returns>
        public bool Read()
        {
            // The public Read goes through the shared path so that a pending peek is consumed
            // instead of advancing past an extra row.
            return Read(false);
        }

        /// <summary>
        /// Attribute to get records affected
        /// </summary>
        /// <value>int: records affected by the query executed </value>
        public int RecordsAffected
        {
            // Forwarded unchanged; peeking does not alter the affected-row count the wrapped
            // reader reports.
            get { return idrReader.RecordsAffected; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Method to dispose the data read
        /// </summary>
        public void Dispose()
        {
            // Disposal passes to the wrapped reader, so this wrapper owns it and it should not be
            // disposed separately.
            idrReader.Dispose();
        }

        #endregion

        #region IDataRecord Members

        /// <summary>
        /// Attribute to get count of the fields
        /// </summary>
        /// <value>int: number of fields</value>
        public int FieldCount
        {
            get { return idrReader.FieldCount; }
        }

        /// <summary>
        /// Method to get boolean value
        /// </summary>
        /// <param name="i">int: value index</param>
        /// <returns>boolean</returns>
        public bool GetBoolean(int i)
        {
            return idrReader.GetBoolean(i);
        }
        /// <summary>
        /// Method to get byte value
        /// </summary>
        /// <param name="i">int: value index</param>
        /// <returns>byte</returns>
        public byte GetByte(int i)
        {
            return idrReader.GetByte(i);
        }

        /// <summary>
        /// Method to get bytes from a byte[]
        /// </summary>
        /// <param name="i">int: index</param>
        /// <param name="fieldOffset">long: offset</param>
        /// <param name="buffer">byte[]: buffer to fill</param>
        /// <param name="bufferoffset">int: index</param>
        /// <param name="length">length</param>
        /// <returns>long: number of bytes</returns>
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return idrReader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        }

        /// <summary>
        /// Method to get char
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>char</returns>
        public char GetChar(int i)
        {
            return idrReader.GetChar(i);
        }

        /// <summary>
        /// Method to get no of chars (length) from a char[]
        /// </summary>
        /// <param name="i">int: index</param>
        /// <param name="fieldoffset">long: field offset</param>
        /// <param name="buffer">char[]: buffer to fill</param>
        /// <param name="bufferoffset">int: index</param>
        /// <param name="length">int: number of chars (length) to get</param>
        /// <returns>long: number of chars</returns>
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return idrReader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        }

        /// <summary>
        /// Method to get a data
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>IDataReader: data</returns>
        public global::System.Data.IDataReader GetData(int i)
        {
            return idrReader.GetData(i);
        }

        /// <summary>
        /// Method to get data type name
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>string: data type name of the field</returns>
        public string GetDataTypeName(int i)
        {
            return idrReader.GetDataTypeName(i);
        }

        /// <summary>
        /// Method to get date and time
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>DateTime: date and time value of the field</returns>
        public DateTime GetDateTime(int i)
        {
            return idrReader.GetDateTime(i);
        }

        /// <summary>
        /// Method to get decimal
        /// </summary>
        /// <param name="i">int : index</param>
        /// <returns>decimal</returns>
        public decimal GetDecimal(int i)
        {
            return idrReader.GetDecimal(i);
        }

        /// <summary>
        /// Method to get double
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>double</returns>
        public double GetDouble(int i)
        {
            return idrReader.GetDouble(i);
        }

        /// <summary>
        /// Method to get field type
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>Type: type of the field</returns>
        public Type GetFieldType(int i)
        {
            return idrReader.GetFieldType(i);
        }

        /// <summary>
        /// Method to get float
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>float</returns>
        public float GetFloat(int i)
        {
            return idrReader.GetFloat(i);
        }

        /// <summary>
        /// Method to get a guid
        /// </summary>
        /// <param name="i">int : index</param>
        /// <returns>Guid: guid value of the field</returns>
        public Guid GetGuid(int i)
        {
            return idrReader.GetGuid(i);
        }

        /// <summary>
        /// Method to get short integer(Int16)
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>short: 16 bit integer </returns>
        public short GetInt16(int i)
        {
            return idrReader.GetInt16(i);
        }

        /// <summary>
        /// Method to get 32 bit integer (Int32)
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>int: 32 bit iteger data type</returns>
        public int GetInt32(int i)
        {
            return idrReader.GetInt32(i);
        }

        /// <summary>
        /// Method to get 64 bit integer (Int64)
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>long: 64 bit integer data type</returns>
        public long GetInt64(int i)
        {
            return idrReader.GetInt64(i);
        }

        /// <summary>
        /// Method to get name of the field
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>string: name of the field</returns>
        public string GetName(int i)
        {
            return idrReader.GetName(i);
        }

        /// <summary>
        /// Method to get ordinal
        /// </summary>
        /// <param name="name">string: column name</param>
        /// <returns>int: index</returns>
        public int GetOrdinal(string name)
        {
            return idrReader.GetOrdinal(name);
        }

        /// <summary>
        /// Method to get a string
        /// </summary>
        /// <param name="i">int : index</param>
        /// <returns>string</returns>
        public string GetString(int i)
        {
            return idrReader.GetString(i);
        }
        /// <summary>
        /// Method to get a value
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>object: value of the field</returns>
        public object GetValue(int i)
        {
            return idrReader.GetValue(i);
        }

        /// <summary>
        /// Method to fill an array with the field values
        /// </summary>
        /// <param name="values">object[]: array to fill</param>
        /// <returns>int: number of values copied into the array</returns>
        public int GetValues(object[] values)
        {
            // Fills from the wrapped reader's current row, which after a pending peek is the
            // peeked row rather than the one last returned by Read.
            return idrReader.GetValues(values);
        }

        /// <summary>
        /// Method to whether the specified object value is a DBNull
        /// </summary>
        /// <param name="i">int index</param>
        /// <returns>boolean: true if the object is DBNull</returns>
        public bool IsDBNull(int i)
        {
            return idrReader.IsDBNull(i);
        }

        /// <summary>
        /// Indexer to get a field value by column name
        /// </summary>
        /// <param name="name">string: column name</param>
        /// <returns>object: value of the field</returns>
        public object this[string name]
        {
            get { return idrReader[name]; }
        }

        /// <summary>
        /// Indexer to get a field value by index
        /// </summary>
        /// <param name="i">int: index</param>
        /// <returns>object: value of the field</returns>
        public object this[int i]
        {
            get { return idrReader[i]; }
        }

        #endregion
    }
}
