/*
 * Adds report options on top of the shared request fields. These are a CSV-only format enumeration
 * stored under the response format field, a persistence-mode flag and an output file name.
 * Validation runs the base checks first, then requires a file name whenever the file flag is set.
 */
using System;

namespace Soltera.Web.Client
{
    public class ReportFormat : Soltera.Data.SolteraEnumeration
    {
        public static readonly ReportFormat CSV = new ReportFormat("CSV");

        /// <summary>
        /// Returns CSV only on an exact match. Null, empty or any other string gives null, unlike
        /// CardBrand's lookup, which falls back to an instance.
        /// </summary>
        public static new ReportFormat Lookup(String value)
        {
            ReportFormat result = null;
            if (!String.IsNullOrEmpty(value))
            {
                if (CSV.Value.Equals(value))
                    result = CSV;
            }
            return result;
        }

        protected override String Key { get { return Request.RESPONSE_FORMAT; } }

        private ReportFormat(String value) : base(value) { }
    }

    public abstract class ReportRequest : Request
    {

        /// <summary>
        /// These are bit flags, so MEMORY | FILE (value 3) requests both; IsValid tests only the
        /// FILE bit.
        /// </summary>
        [Flags]
        public enum PersistModeOptions
        {
            MEMORY = 0x1,
            FILE = 0x2
        }

        #region Constructors
        protected ReportRequest() : base() { }
        protected ReportRequest(Soltera.Data.SolteraAccount account) : base(account) { }
        #endregion

        
        #region Properties

        private PersistModeOptions persistMode = PersistModeOptions.MEMORY;
        public ReportRequest.PersistModeOptions PersistMode
        {
            get { return this.persistMode; }
            set { this.persistMode = value; }
        }

        /// public
        /// <summary>
        /// Gets or sets the path for report persistence.
        /// </summary>
        /// <value>The output file path.</value>
        public String FileName { get; set; }

        /// public
        /// <summary>
        /// Gets or sets the report format and Content-Type of the file output.
        /// </summary>
        /// <value>The output file content type.</value>
        public ReportFormat ReportFormat
        {
            // Only the format's string value is stored, so reading rebuilds the instance. An unset
            // or unknown stored value reads back as null, and assigning null removes the field.
            get { return ReportFormat.Lookup(Lookup(Request.RESPONSE_FORMAT)); }
            set { this[Request.RESPONSE_FORMAT] = (value == null) ? null : value.Value; }
        }

        #endregion

        #region Request Validation
        public override bool IsValid(ref String errorMessage)
        {

            bool result = base.IsValid(ref errorMessage);
            if (!result)
            {
                return result;
            }

            // Example: PersistMode FILE or MEMORY | FILE with a null or empty FileName fails with
            // "API: FileName is missing". MEMORY alone never checks the name.
            if ((persistMode & PersistModeOptions.FILE) == PersistModeOptions.FILE && String.IsNullOrEmpty(FileName))
            {
                result = false;
                errorMessage = "API: FileName is missing";
            }

            return result;
        }
        #endregion
    }
}
