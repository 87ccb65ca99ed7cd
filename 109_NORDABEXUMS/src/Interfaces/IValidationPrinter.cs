namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// This interface supports the use of validation printers.
    /// </summary>
    public interface IValidationPrinter
    {
        /// <summary>
        /// Name of the printer used for validation.
        /// </summary>
        string PrinterName { get; set; }

        /// <summary>
        /// Prints the given text; the bool reports whether printing succeeded.
        /// </summary>
        bool PrintValidation(string strData);
    }
}
