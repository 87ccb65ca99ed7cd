/*
 * FileHelpers record for one comma-delimited line of a miscellaneous transaction file; fields map
 * in declaration order, blank lines are skipped, and text fields are trimmed on both sides.
 */
using System;
using System.ComponentModel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using FileHelpers;

namespace NORDABEX.UMS.SDK.Common.Utils.FileFormatMappers
{
    [DelimitedRecord(",")]
    [IgnoreEmptyLines()]
    public class MiscTranCsvFileEntry
    {
        [FieldTrim(TrimMode.Both)]
        [Description("Account No")]
        public string AccountNo { get; set; }
        [FieldTrim(TrimMode.Both)]
        [Description("Location No")]
        public string LocationNo { get; set; }
        /// <summary>
        /// Parsed as decimal with "." as the decimal separator, as in 12.50.
        /// </summary>
        [FieldConverter(ConverterKind.Decimal, ".")]
        [Description("Amount")]
        public decimal Amount { get; set; }
        /// <summary>
        /// Accepts either the dashed yyyy-MM-dd form or the eight-digit yyyyMMdd form.
        /// </summary>
        [FieldConverter(ConverterKind.DateMultiFormat, "yyyy-MM-dd", "yyyyMMdd")]
        [Description("Transaction Date")]
        public DateTime TransactionDate { get; set; }
        [FieldTrim(TrimMode.Both)]
        [Description("Service")]
        public string Service { get; set; }
        [FieldTrim(TrimMode.Both)]
        [Description("Misc Code")]
        public string MiscCode { get; set; }
        /// <summary>
        /// As an optional trailing array, this receives every field left after MiscCode, so a
        /// comment that contains commas arrives split into several segments.
        /// </summary>
        [FieldOptional()]
        [Description("Comment")]
        public string[] CommentSegments { get; set; }

        /// <summary>
        /// FieldHidden keeps this computed property out of the record layout.
        /// </summary>
        [FieldHidden()]
        public string Comment
        {
            get
            {
                if (CommentSegments == null)
                {
                    return string.Empty;
                }
                else
                {
                    // Rejoins the segments with the commas the split removed, so "late fee" and
                    // "waived" become "late fee,waived", then trims the text and passes it through
                    // Truncate(0, 200).
                    return string.Join(",", CommentSegments).Trim().Truncate(0, 200);
                }
            }
        }
    }
}
