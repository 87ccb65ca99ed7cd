/*
 * Lists eleven control kinds, from text, currency, decimal and integer boxes to combo boxes, date
 * pickers, password boxes and labels.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.Groups
{
    public enum ControlGroupType
    {
        TextBox,
        CurrencyTextBox,
        DecimalTextBox,
        ComboBox,
        DatePicker,
        IntegerUpDown,
        CheckedListBoxEx,
        PasswordBox,
        ShortcutKeyTextBox,
        Label,
        IntegerTextBox
    }
}
