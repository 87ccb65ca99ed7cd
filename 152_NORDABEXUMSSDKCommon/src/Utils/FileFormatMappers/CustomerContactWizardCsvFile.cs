/*
 * FileHelpers record layout for a comma-delimited file of company ID, account number and location
 * number, in that order; blank lines are skipped, the ID is parsed as Int32, and the text fields
 * are trimmed on both sides.
 */
using System;
using System.ComponentModel;
using FileHelpers;

namespace NORDABEX.UMS.SDK.Common.Utils.FileFormatMappers
{
    [DelimitedRecord(",")]
    [IgnoreEmptyLines()]
    public class CustomerContactWizardCsvFile
    {
        [FieldConverter(ConverterKind.Int32)]
        [Description("Company ID")]
        public Int32 CompanyID { get; set; }
        [FieldTrim(TrimMode.Both)]
        [Description("Account No")]
        public string AccountNo { get; set; }
        [FieldTrim(TrimMode.Both)]
        [Description("Location No")]
        public string LocationNo { get; set; }
    }
}
