/*
 * Holds a gateway reply in the same field collection that requests use. It is filled either from
 * an error code and message or by parsing the reply's query-string text. Success, Error and
 * ErrorCode then interpret the error fields.
 */
using System;
using System.Web;
using Soltera.Data;

namespace Soltera.Web.Client
{
    public abstract class Response : Request
    {
        #region Constructors
        internal Response(int errorCode, String errorMessage)
		{
            Set(Request.ERROR, bool.TrueString);
            Set(Request.ERROR_CODE, errorCode.ToString());
            Set(ERROR_MESSAGE, errorMessage);
		}

        /// <summary>
        /// Null or empty text leaves no fields, which reads as success because Error is then false
        /// and ErrorCode is 0.
        /// </summary>
        internal Response(String responseString)
		{
			if ( !String.IsNullOrEmpty( responseString ) )
			{
                Set(HttpUtility.ParseQueryString(responseString));
			}
		}

        //for use by the sub-classes
        internal Response(Response toCopyFrom) : base(toCopyFrom) { }
		#endregion

        #region Request Status Methods
        /// <summary>
        /// A malformed error or error_code value makes the getter throw. That exception is caught
        /// here and reported as failure, so error_code=abc gives false.
        /// </summary>
        public bool Success()
        {
            bool result = true;
            try
            {
                result = (!Error) && (ErrorCode == 0);
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region Getters
        public bool Error
        {
            get { return AsBoolean(this.Lookup(ERROR)); }
        }

        public int ErrorCode
        {
            get
            {
                int result = 0;
                String strValue = this.Lookup(ERROR_CODE);
                if (!String.IsNullOrEmpty(strValue))
                {
                    result = Int32.Parse(strValue);
                }

                return result;
            }
        }

        public String ErrorMessage
        {
            get { return this.Lookup(ERROR_MESSAGE); }
        }

        #endregion
    }
}
