/*
 * Carries the output text and error table of a finished remote process.
 */
using System.Data;

namespace NORDABEX.UMS.Client.Common
{
    public class LegacyProcessResult
    {
        public string Result { get; set; }
        public DataTable Errors { get; set; }
    }
}
