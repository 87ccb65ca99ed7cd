/*
 * Carries an error code, a message, optional problem records and a hashtable of column names or
 * per-column messages, and logs itself through Publisher.Publish from every constructor except the
 * serialization one. Message returns strMessage when it is non-empty and otherwise the text given
 * to the base constructor. Message text comes either from the caller or from the server-message
 * resource, keyed by the code's decimal text. GetObjectData and the serialization constructor
 * carry the four fields across serialization under matching keys.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections;




namespace NORDABEX.UMS.ExceptionManager
{
    /// <summary>
    /// Created for handling Database Constraint broken Error Types.
    /// </summary>
    [Serializable]
    public class FacadeException : ApplicationException
    {
        private string strErrorFieldName;
        private int intErrorCode;
        private DataTable dtbProblemRecords;
        ///<summary>
        /// Used To set Message which assigned by developer otherwise it will pick from Resx File
        ///</summary>
        private string strMessage;
        private Hashtable htColCollection;

        #region FacadeException Public Properties

        public string ErrorFieldName
        {
            get { return this.strErrorFieldName; }
            set { this.strErrorFieldName = value; }
        }

        public int ErrorCode
        {
            get { return this.intErrorCode; }
            set
            {
                this.intErrorCode = value;

            }
        }
        /// <summary>
        /// Letting Message be overridden means constructors can replace the text after base
        /// construction has run; a null or empty strMessage falls back to base.Message.
        /// </summary>
        public override string Message
        {
            get
            {
                if (!string.IsNullOrEmpty(strMessage))
                {
                    return this.strMessage;
                }
                else
                {
                    return base.Message;
                }
            }
        }

        public Hashtable ListColumns
        {
            get { return htColCollection; }
            set { this.htColCollection = value; }
        }

        public DataTable ProblemRecords
        {
            get
            {
                return this.dtbProblemRecords;
            }
        }
        #endregion

        #region FacadeException Public Member Functions

        public FacadeException() : base()
        {
            Publisher.Publish(this);
        }
        public FacadeException(string message) : base(message)
        {
            Publisher.Publish(this);
        }

        public FacadeException(string message, Exception inner) : base(message, inner)
        {
            Publisher.Publish(this);
        }

        /// <summary>
        /// Publish runs first, so the error code is still zero when the event is logged. The
        /// message is read as a comma-separated list of column names: "Name,Code" gives {1:"Name",
        /// 2:"Code"}.
        /// </summary>
        public FacadeException(int errorCode, string message, Exception inner) : base(message, inner)
        {
            Publisher.Publish(this);
            this.intErrorCode = errorCode;

            htColCollection = GetColumns(this.Message);
            Hashtable htColsNameValues = new Hashtable();
            string strColValue = "";
            string strVotedMessage = "";
            int colCount = 0;

            // For any other code the hashtable keeps the split column names and no override
            // message is set.
            if (errorCode == ExceptionConstants.INT_InformationIsAlreadyPresent)
            {
                String strServerMessage = ExceptionResourceReader.GetServerMessage(errorCode.ToString());

                colCount = htColCollection.Count;

                // Keys are 1-based, as GetColumns produces them. When a label is found,
                // GetValidMessage puts it into each %%FIELD%% of the server message, strips its
                // colons and appends a period if the result has none.
                for (int i = 1; i < colCount + 1; i++)
                {
                    // Each pass looks up the current column name as a label.
                    strColValue = ExceptionResourceReader.GetString((string)htColCollection[i]);
                    if (!string.IsNullOrEmpty(strColValue))
                    {
                        strVotedMessage = ExceptionResourceReader.GetValidMessage(strServerMessage, ExceptionConstants.FIELD_REPLACE_PATTERN, strColValue);
                    }
                    else if (message.Trim().Length > 0)
                    {
                        // With no label, FormatMessage fills the placeholders in order with the
                        // tokens of the whole message. If the message is blank, strVotedMessage
                        // keeps its previous value, which is empty on the first pass.
                        strVotedMessage = FormatMessage(ExceptionResourceReader.GetServerMessage(errorCode.ToString()), message);
                    }

                    // Hashtable.Add throws ArgumentException on a repeated key, so a message that
                    // names the same column twice fails here once both passes are reached.
                    htColsNameValues.Add(htColCollection[i], strVotedMessage);

                    // The loop stops after the first column that has no label, so later columns
                    // get no entry.
                    if (string.IsNullOrEmpty(strColValue))
                    {
                        break;
                    }
                }

                //If You want to change the Message for FacadeException, Do it here

                strMessage = ExceptionResourceReader.GetMessage(ExceptionConstants.VALIDATION_FAIL_ERRORCODE);
                // The hashtable now maps each processed column name to its message and replaces
                // the index-to-name map. Message returns the text for key "123" when that text is
                // non-empty.
                htColCollection = htColsNameValues;
            }
        }

        /// <summary>
        /// The base message is the server resource text for the code, so 99999 looks up key
        /// "99999". Here the code is set before Publish runs.
        /// </summary>
        public FacadeException(int errorCode, Exception exInner) : base(ExceptionResourceReader.GetServerMessage(errorCode.ToString()), exInner)
        {
            this.intErrorCode = errorCode;

            Publisher.Publish(this);
        }

        public FacadeException(int errorCode, string message, DataTable problemRecords) : base(message)
        {
            this.intErrorCode = errorCode;
            this.dtbProblemRecords = problemRecords;


            Publisher.Publish(this);
        }

        public FacadeException(int errorCode, string message, DataTable problemRecords, Exception inner) : base(message, inner)
        {
            this.intErrorCode = errorCode;
            this.dtbProblemRecords = problemRecords;

            Publisher.Publish(this);
        }

        public FacadeException(int errorCode, string message) : base(message)
        {
            this.intErrorCode = errorCode;
            // A null or whitespace message makes Message return the server resource text for the
            // code, while base.Message still holds the caller's text.
            if (message == null || message.Trim().Length == 0)
            {
                this.strMessage = ExceptionResourceReader.GetServerMessage(errorCode.ToString());
            }

            Publisher.Publish(this);
        }

        public FacadeException(int errorCode) : base(ExceptionResourceReader.GetServerMessage(errorCode.ToString()))
        {
            this.intErrorCode = errorCode;

            Publisher.Publish(this);
        }

        //Implementing Serialization
        public FacadeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // These keys must match the ones GetObjectData writes. Deserializing does not call
            // Publish.
            this.intErrorCode = info.GetInt32("ERROR_CODE");
            this.dtbProblemRecords = (DataTable)info.GetValue("PROBLEM_RECORDS", typeof(DataTable));
            this.htColCollection = (Hashtable)info.GetValue("ServerMessages", typeof(Hashtable));
            this.strMessage = info.GetString("ServerSetMessage");

        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("ERROR_CODE", this.intErrorCode);
            info.AddValue("PROBLEM_RECORDS", this.dtbProblemRecords);
            info.AddValue("ServerMessages", this.htColCollection, typeof(Hashtable));
            info.AddValue("ServerSetMessage", this.strMessage, typeof(string));
        }

        #endregion

        #region FacadeException Private Memmber Functions
        /// <summary>
        /// Also stores the map in htColCollection as a side effect. Split always returns at least
        /// one entry, so "" gives {1:""}.
        /// </summary>
        private Hashtable GetColumns(string strMessage)
        {
            string[] strColumns = strMessage.Split(ExceptionConstants.FIELD_SEPERATOR);
            htColCollection = new Hashtable();
            int colCounter = 0;

            foreach (string s in strColumns)
            {
                colCounter++;
                htColCollection.Add(colCounter, s);
            }

            return htColCollection;
        }

        /// <summary>
        /// Advances one character past each match start, so overlapping matches are counted: "%%%"
        /// with "%%" matches at 0, then "%%" matches again at 0, then nothing is found, giving 2.
        /// </summary>
        private int CharCount(string strSource, string strToCount)
        {
            int noCount = 0;

            while (strSource.IndexOf(strToCount) != -1)
            {
                noCount = noCount + 1;
                strSource = strSource.Substring(strSource.IndexOf(strToCount) + 1);
            }

            return noCount;
        }

        /// <summary>
        /// Each token replaces the first remaining %%FIELD%%, so "X %%FIELD%% and %%FIELD%%" with
        /// "A,B" gives "X A and B". Extra tokens are ignored and extra placeholders are left in
        /// place; null input returns an empty string.
        /// </summary>
        private String FormatMessage(string message, string fieldInfo)
        {
            if (message == null || fieldInfo == null)
            {
                return "";
            }

            string theSearch = ExceptionConstants.FIELD_REPLACE_PATTERN;
            string[] strTokenInfo = fieldInfo.Split(ExceptionConstants.FIELD_SEPERATOR);

            int intExc = 0;
            foreach (string token in strTokenInfo)
            {
                intExc = message.IndexOf(theSearch);
                if (intExc > -1)
                {
                    message = message.Remove(intExc, theSearch.Length);
                    message = message.Insert(intExc, token);
                }
            }
            return message;
        }
        #endregion
    }
}
