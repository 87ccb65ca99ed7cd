namespace NORDABEX.UMS.Shared.Models.ACH
{
    /// <summary>
    /// One override of a single field in one record type of the exported direct-debit file.
    /// </summary>
    public class ACHExportOverrideParameter
    {
        /// <summary>
        /// The record type that you want to override the value of.
        /// </summary>
        public ACHSection Section { get; set; }

        /// <summary>
        /// The field that you want to override the value of.
        /// </summary>
        public ACHField Field { get; set; }

        /// <summary>
        /// Value written in place of the generated one for the given section and field.
        /// </summary>
        public string OverrideValue { get; set; }
    }
}
