/*
 * Read-only wrapper that builds a DetailedErrorMessage from a serial number and a column name and
 * exposes its three values as rows for the error report.
 */
namespace MassMeterUsageOverrideImportClient
{
    public class DetailedErrorMessageViewModel
    {
        private DetailedErrorMessage model;

        public DetailedErrorMessageViewModel(string serialNo, string errorCol)
        {
            this.model = new DetailedErrorMessage();

            this.model.ErrorColumn = errorCol;
            this.model.SerialNumber = serialNo;
            // Every instance gets the same fixed message fragment, with a leading and trailing
            // space, whatever the input.
            this.model.ErrorMsg = " has bad data for import column ";
        }

        public string ErrorColumn
        {
            get
            {
                return this.model.ErrorColumn;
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
