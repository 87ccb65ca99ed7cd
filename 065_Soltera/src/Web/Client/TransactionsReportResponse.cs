using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Defines response to an Transactions report request.
    /// </summary>
    public class TransactionsReportResponse : ReportResponse<Transaction>
    {
        /// <summary>
        /// Build a succesful response.
        /// </summary>
        /// <param name="quiryString">the response text</param>
        internal TransactionsReportResponse(string quiryString) : base(quiryString)
        {
        }

        /// <summary>
        /// Build an unsuccessful request using the error code and message.
        /// </summary>
        /// <param name="errorCode">the error code</param>
        /// <param name="errorMessage">the error message</param>
        internal TransactionsReportResponse(int errorCode, string errorMessage) : base(errorCode,errorMessage)
        {
        }
    }
}
