/*
 * FileHelpers record layout for a comma-delimited test-result import of test date, serial number,
 * result and note, in that order. Blank lines are skipped, text fields are trimmed on both sides,
 * and the date accepts either yyyy-MM-dd or yyyyMMdd.
 */
using System;
using System.ComponentModel;
using FileHelpers;

namespace NORDABEX.UMS.SDK.Common.Utils.FileFormatMappers
{
    [DelimitedRecord(",")]
    [IgnoreEmptyLines()]
    public class TestResultImportWizardCsvFile
    {
        [FieldConverter(ConverterKind.DateMultiFormat, "yyyy-MM-dd", "yyyyMMdd")]
        [Description("Test Date")]
        public DateTime TestDate { get; set; }
        [FieldTrim(TrimMode.Both)]
        [Description("Serial No")]
        public string SerialNo { get; set; }
        [FieldTrim(TrimMode.Both)]
        [Description("Test Result")]
        public string TestResult { get; set; }
        [FieldTrim(TrimMode.Both)]
        [Description("Note")]
        public string Note { get; set; }
    }
}
