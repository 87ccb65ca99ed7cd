using Soltera.Data;
using System;
using System.Collections.Generic;
using System.Text;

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

        /// <summary>
        /// Reads the report body into Details: a CSV report has a header row, and each later row
        /// gives one transaction whose id is in the transaction_id column.
        /// </summary>
        /// <param name="content">the report body</param>
        /// <param name="format">the report format</param>
        internal void FetchDetails(string content, ReportFormat format)
        {
            details = new List<Transaction>();
            if (string.IsNullOrEmpty(content) || !ReportFormat.CSV.Equals(format))
            {
                return;
            }

            string[] lines = content.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
            {
                return;
            }

            int idColumn = Array.FindIndex(SplitCsvLine(lines[0]), h => string.Equals(h, Request.TRANSACTION_ID, StringComparison.OrdinalIgnoreCase));
            if (idColumn < 0)
            {
                return;
            }

            for (int i = 1; i < lines.Length; i++)
            {
                string[] values = SplitCsvLine(lines[i]);
                if (idColumn < values.Length)
                {
                    details.Add(new Transaction { TransactionID = values[idColumn] });
                }
            }
        }

        private static string[] SplitCsvLine(string line)
        {
            List<string> values = new List<string>();
            StringBuilder value = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"')
                {
                    if (quoted && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        value.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = !quoted;
                    }
                }
                else if (c == ',' && !quoted)
                {
                    values.Add(value.ToString().Trim());
                    value.Clear();
                }
                else
                {
                    value.Append(c);
                }
            }
            values.Add(value.ToString().Trim());
            return values.ToArray();
        }
    }
}
