using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// Attached settings of a text box that the behaviours' listeners read.
    /// </summary>
    public static class TextBoxExtensions
    {
        /// <summary>
        /// When true, Escape empties the text box (see ClearTextOnEscapeEventListener); off by default.
        /// </summary>
        public static readonly DependencyProperty ClearTextOnEscapeProperty = DependencyProperty.RegisterAttached("ClearTextOnEscape", typeof(bool), typeof(TextBoxExtensions),
            new FrameworkPropertyMetadata(false));

        public static bool GetClearTextOnEscape(this TextBox textBox)
        {
            return (bool)textBox.GetValue(ClearTextOnEscapeProperty);
        }
    }
}
