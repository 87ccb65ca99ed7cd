namespace NORDABEX.UMS.FWK.UI
{
    using System.ComponentModel;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// The event args for printing of control; inherits from CancelEventArgs class
    /// </summary>
    public class NordabexPrintEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Printer name
        /// </summary>
        private string strPrinterName;

        /// <summary>
        /// Document name
        /// </summary>
        private string strDocumentName;

        /// <summary>
        /// Initializes a new instance of the NordabexPrintEventArgs class
        /// </summary>
        public NordabexPrintEventArgs() : this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the NordabexPrintEventArgs class
        /// </summary>
        /// <param name="printer">Printer name</param>
        /// <param name="documentName">Document name</param>
        public NordabexPrintEventArgs(string printer, string documentName)
        {
            // Both names may be null when the parameterless constructor is used.
            this.strPrinterName = printer;
            this.strDocumentName = documentName;
            // Printing goes ahead unless a handler sets Cancel to true.
            this.Cancel = false;
        }

        /// <summary>
        /// Gets the document name
        /// </summary>
        public string DocumentName
        {
            get { return this.strDocumentName; }
        }

        /// <summary>
        /// Gets the printer name
        /// </summary>
        public string PrinterName
        {
            get { return this.strPrinterName; }
        }
    }
}
