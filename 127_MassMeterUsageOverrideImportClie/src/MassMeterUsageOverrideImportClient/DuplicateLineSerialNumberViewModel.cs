/*
 * Read-only wrapper that builds a DuplicateLineSerialNumber from a line number string and a serial
 * number and exposes its values as rows for the duplicate-entry report.
 */
namespace MassMeterUsageOverrideImportClient
{
    public class DuplicateLineSerialNumberViewModel
    {
        private DuplicateLineSerialNumber model;

        public DuplicateLineSerialNumberViewModel(string lineNo, string serialNo)
        {
            this.model = new DuplicateLineSerialNumber();

            this.model.LineNumber = lineNo;
            this.model.SerialNumber = serialNo;
            // The message is fixed and the same for every row; only the line number and serial
            // number vary.
            this.model.ErrorMsg = "Duplicate entry. Please remove the duplicate and try again.";
        }

        public string LineNumber
        {
            get
            {
                return this.model.LineNumber;
            }
        }

        public string SerialNumber
        {
            get
            {
                return this.model.SerialNumber;
            }
        }

        public string ErrorMsg
        {
            get
            {
                return this.model.ErrorMsg;
            }
        }
    }
}
