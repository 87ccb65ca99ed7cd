/*
 * Defines a grid text cell that stores a currency amount as a string and edits it with
 * DataGridViewCurrencyControl. The grid asks EditType which editor to host. On commit,
 * ParseFormattedValue reads the typed text as a currency amount in the current culture, turns it
 * into a plain decimal string, and passes that to the base conversion into the string ValueType.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
    public class DataGridViewCurrencyCell : System.Windows.Forms.DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get
            {
                // Return the type of the editing contol that DataGridViewCurrencyCell uses. 
                return typeof(DataGridViewCurrencyControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                // The default new row value for a currency cell is an empty string. 
                return string.Empty;
            }
        }

        public DataGridViewCurrencyCell()
            : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex,
            object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }

        public override object ParseFormattedValue(object formattedValue,
        DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter,
        TypeConverter valueTypeConverter)
        {

            // Falls back to zero, so null or text that does not parse as a currency amount commits
            // as "0" instead of keeping the typed text.
            object returnValue = 0;
            Decimal parsedValue;
            if (formattedValue != null &&
                decimal.TryParse(formattedValue.ToString(), NumberStyles.Currency,
               CultureInfo.CurrentCulture, out parsedValue))
            {
                returnValue = parsedValue;
            }
            // Example: under a culture whose currency symbol is $, "$1,234.50" parses to 1234.50
            // and reaches the base as "1234.50", without the symbol or the group separator.
            return base.ParseFormattedValue(returnValue.ToString(), cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

    }
}
