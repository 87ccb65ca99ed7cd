using System.Globalization;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.Controls.TextBox
{
    /// <summary>
    /// A text box for a whole number: typing that would leave text that does not read as an integer
    /// is refused; a lone negative sign is let through as the start of a number.
    /// </summary>
    public class IntegerTextBox : NordabexTextBoxBase
    {
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            var proposed = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.Text);
            if (proposed != CultureInfo.CurrentCulture.NumberFormat.NegativeSign
                && !long.TryParse(proposed, NumberStyles.AllowLeadingSign, CultureInfo.CurrentCulture, out _))
            {
                e.Handled = true;
            }
            base.OnPreviewTextInput(e);
        }
    }
}
