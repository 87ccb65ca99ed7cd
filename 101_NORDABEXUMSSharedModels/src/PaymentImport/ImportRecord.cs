/*
 * Base for parsed import lines. It keeps the raw text and maps each field name to an
 * ImportErrorType flag value. Flags combine bitwise, so one field can carry several at once.
 * SetError ORs new flags in by default, RemoveError clears single flags, and HasError checks
 * whether any field holds a value other than None. Record-level errors use the empty string as the
 * field name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.PaymentImport
{
    [Serializable]
    [DataContract]
    public abstract class ImportRecord
    {
        string _RecordText;
        Dictionary<string, ImportErrorType> _FieldErrors;

        [DataMember]
        public string RecordText
        {
            get { return _RecordText; }
            set { _RecordText = value; }
        }

        [DataMember]
        public Dictionary<string, ImportErrorType> FieldErrors
        {
            get { return _FieldErrors; }
            set { _FieldErrors = value; }
        }

        public bool HasError
        {
            get
            {
                return this.GetAllErrors().Count() > 0;
            }
        }

        protected ImportRecord(string RecordText)
        {
            _RecordText = RecordText;
            
            // Field names match regardless of case, so SetError("Amount", e) and
            // GetError("AMOUNT") reach the same entry.
            _FieldErrors = new Dictionary<string,ImportErrorType>(StringComparer.InvariantCultureIgnoreCase);
        }

        public ImportErrorType GetError(String FieldName)
        {
            ImportErrorType error;

            if (_FieldErrors.TryGetValue(FieldName, out error)) return error;
            else return ImportErrorType.None;
        }

        public IEnumerable<KeyValuePair<String, ImportErrorType>> GetAllErrors()
        {
            return _FieldErrors.Where(pair => pair.Value != ImportErrorType.None).Select(pair => new KeyValuePair<string, ImportErrorType>(pair.Key, pair.Value));
        }

        public bool HasFieldError(String Fieldname, ImportErrorType Error)
        {
            // True only when every bit of Error is set on the field. If Error is None the mask is
            // zero, so the result is always true.
            return (GetError(Fieldname) & Error) == Error;
        }

        public void SetError(ImportErrorType Error)
        {
            SetError(string.Empty, Error);
        }
        public void SetError(String FieldName, ImportErrorType Error)
        {
            SetError(FieldName, Error, true);
        }
        public void SetError(String FieldName, ImportErrorType Error, bool ORValue)
        {
            if (!_FieldErrors.ContainsKey(FieldName))
                _FieldErrors.Add(FieldName, Error);
            else
            {
                // OR wanted
                if (ORValue)
                    _FieldErrors[FieldName] |= Error;
                // set wanted
                else
                    _FieldErrors[FieldName] = Error;
            }
        }

        public void RemoveError(ImportErrorType Error)
        {
            RemoveError(string.Empty, Error);
        }
        public void RemoveError(String FieldName, ImportErrorType Error)
        {
            ImportErrorType fieldError;
            // Requires all bits of Error to be present before the XOR, because XOR on a missing
            // bit would set it instead of clearing it. A field cleared to None stays in the map,
            // but GetAllErrors skips it.
            if (_FieldErrors.TryGetValue(FieldName, out fieldError) && (fieldError & Error) == Error)
                _FieldErrors[FieldName] ^= Error;
        }

    }
}
