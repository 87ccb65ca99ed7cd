using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using NORDABEX.UMS.Client.Presentation.Controls.TextBox;

namespace NORDABEX.UMS.Client.Presentation.Controls.DataGrid
{
    /// <summary>
    /// Represents a DataGrid column that hosts string content (decimal representation).
    /// It is similar to the standard DataGridTextColumn, but it uses the DecimalTextBox as the editing control.
    /// </summary>
    public class DataGridDecimalTextBoxColumn : DataGridBoundColumn
    {
        private DecimalTextValidator _Validator;

        /// <summary>
        /// Reads typed text for this column; built on first use.
        /// </summary>
        protected DecimalTextValidator Validator
        {
            get { return _Validator ?? (_Validator = CreateDecimalTextValidator()); }
        }

        /// <summary>
        /// Supplies the validator for this column.
        /// </summary>
        protected virtual DecimalTextValidator CreateDecimalTextValidator()
        {
            return new DecimalTextValidator();
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var textBlock = new TextBlock();
            SyncProperties(textBlock);
            ApplyStyle(isEditing: false, defaultToElementStyle: false, e: textBlock);
            ApplyBinding(textBlock, TextBlock.TextProperty);
            return textBlock;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var textbox = new DecimalTextBox();
            SyncProperties(textbox);
            ApplyStyle(isEditing: true, defaultToElementStyle: false, e: textbox);
            ApplyBinding(textbox, System.Windows.Controls.TextBox.TextProperty);
            return textbox;
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            var textBox = editingElement as DecimalTextBox;
            if (textBox == null)
            {
                return null;
            }

            textBox.Focus();
            var originalContent = textBox.Text;
            var args = editingEventArgs as TextCompositionEventArgs;
            if (args != null)
            {
                var convertedText = ConvertTextForEdit(args.Text);
                textBox.Text = convertedText;
                textBox.Select(convertedText.Length, 0);
            }
            else if (!(editingEventArgs is MouseButtonEventArgs) || !PlaceCaretOnTextBox(textBox, Mouse.GetPosition(textBox)))
            {
                textBox.SelectAll();
            }

            return originalContent;
        }

        protected override void CancelCellEdit(FrameworkElement editingElement, object uneditedValue)
        {
            var textBox = editingElement as System.Windows.Controls.TextBox;
            if (textBox != null)
            {
                textBox.Text = uneditedValue as string;
            }
            base.CancelCellEdit(editingElement, uneditedValue);
        }

        /// <summary>
        /// The text that typing a character into a cell starts the edit with: the character when it
        /// can begin a number this column accepts, else nothing.
        /// </summary>
        protected string ConvertTextForEdit(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            var numberFormat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            if (text == numberFormat.NegativeSign || text == numberFormat.NumberDecimalSeparator || Validator.IsValidFormat(text))
            {
                return text;
            }
            return string.Empty;
        }

        /// <summary>
        /// Puts the caret at the character under the given point; false when the point is on no text.
        /// </summary>
        protected static bool PlaceCaretOnTextBox(System.Windows.Controls.TextBox textBox, Point position)
        {
            var characterIndex = textBox.GetCharacterIndexFromPoint(position, false);
            if (characterIndex < 0)
            {
                return false;
            }
            textBox.Select(characterIndex, 0);
            return true;
        }

        /// <summary>
        /// Hands the owning grid's font settings to the cell element.
        /// </summary>
        protected void SyncProperties(FrameworkElement e)
        {
            var dataGrid = DataGridOwner;
            if (dataGrid == null)
            {
                return;
            }
            e.SetValue(TextElement.FontFamilyProperty, dataGrid.FontFamily);
            e.SetValue(TextElement.FontSizeProperty, dataGrid.FontSize);
            e.SetValue(TextElement.FontStyleProperty, dataGrid.FontStyle);
            e.SetValue(TextElement.FontWeightProperty, dataGrid.FontWeight);
            e.SetValue(TextElement.ForegroundProperty, dataGrid.Foreground);
        }

        /// <summary>
        /// Applies EditingElementStyle when editing, else ElementStyle (or ElementStyle while editing
        /// when no editing style is set and defaultToElementStyle is true).
        /// </summary>
        protected void ApplyStyle(bool isEditing, bool defaultToElementStyle, FrameworkElement e)
        {
            var style = isEditing ? EditingElementStyle : ElementStyle;
            if (isEditing && style == null && defaultToElementStyle)
            {
                style = ElementStyle;
            }
            if (style != null)
            {
                e.Style = style;
            }
            else
            {
                e.ClearValue(FrameworkElement.StyleProperty);
            }
        }

        /// <summary>
        /// Binds the column's Binding to the given property of the cell element.
        /// </summary>
        protected void ApplyBinding(DependencyObject target, DependencyProperty property)
        {
            var binding = Binding;
            if (binding != null)
            {
                BindingOperations.SetBinding(target, property, binding);
            }
            else
            {
                BindingOperations.ClearBinding(target, property);
            }
        }
    }
}
