using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NORDABEX.UMS.Client.Presentation.Controls.TextBox;

namespace NORDABEX.UMS.Client.Presentation.Controls.DataGrid
{
    /// <summary>
    /// Represents a DataGrid column that hosts string content (decimal representation).
    /// It is similar to the standard DataGridTextColumn, but it uses the CurrencyTextBox as the editing control.
    /// </summary>
    public class DataGridCurrencyTextBoxColumn : DataGridDecimalTextBoxColumn
    {
        #region Default style keys

        /// <summary>
        /// Built on first access and shared by every instance of this column type.
        /// </summary>
        private static Style _defaultEditingElementStyle;
        private static Style _defaultElementStyle;

        /// <summary> 
        /// Static constructor
        /// </summary> 
        static DataGridCurrencyTextBoxColumn()
        {
            // Reading the getters here builds both styles when the type is initialized. The
            // overrides make them the defaults for ElementStyle and EditingElementStyle on this
            // column type only; other column types keep theirs.
            ElementStyleProperty.OverrideMetadata(typeof(DataGridCurrencyTextBoxColumn), new FrameworkPropertyMetadata(DefaultElementStyle));
            EditingElementStyleProperty.OverrideMetadata(typeof(DataGridCurrencyTextBoxColumn), new FrameworkPropertyMetadata(DefaultEditingElementStyle));
        }

        /// <summary> 
        /// Default style key for EditingElement of DataGridCurrencyTextBoxColumn
        /// </summary> 
        public static Style DefaultEditingElementStyle
        {
            get
            {
                if (_defaultEditingElementStyle == null)
                {
                    var style = new Style(typeof(CurrencyTextBox));
                    // Zero border and padding so the editor draws no frame or inset of its own
                    // inside the cell.
                    style.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(0)));
                    style.Setters.Add(new Setter(Control.PaddingProperty, new Thickness(0)));

                    // A sealed style can no longer be changed, which a single style handed to
                    // every column as a metadata default needs. Adding setters after this throws.
                    style.Seal();
                    _defaultEditingElementStyle = style;
                }

                return _defaultEditingElementStyle;
            }
        }

        /// <summary> 
        /// Default style key for the element that corresponds to a cell in a Currency TextBox column 
        /// </summary> 
        public static Style DefaultElementStyle
        {
            get
            {
                if (_defaultElementStyle == null)
                {
                    var style = new Style(typeof(TextBlock));
                    // Keeps the displayed amount 2 pixels from the left and right cell edges.
                    style.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(2, 0, 2, 0)));

                    style.Seal();
                    _defaultElementStyle = style;
                }

                return _defaultElementStyle;
            }
        }

        #endregion

        /// <summary>
        /// Supplies the validator for this column; the currency variant replaces the plain decimal
        /// one.
        /// </summary>
        protected override DecimalTextValidator CreateDecimalTextValidator()
        {
            return new CurrencyTextValidator();
        }

        /// <summary> 
        /// Called when generating the element that will contain the unedited value of the cell 
        /// </summary> 
        /// <param name="cell"></param> 
        /// <param name="dataItem"></param> 
        /// <returns></returns> 
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var textBlock = new TextBlock();
            SyncProperties(textBlock);
            // The display element takes ElementStyle only.
            ApplyStyle(isEditing: false, defaultToElementStyle: false, e: textBlock);
            ApplyBinding(textBlock, TextBlock.TextProperty);
            return textBlock;
        }

        /// <summary> 
        /// Called when generating the element that will contain the editing Currency TextBox 
        /// </summary> 
        /// <param name="cell"></param> 
        /// <param name="dataItem"></param> 
        /// <returns></returns> 
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var textbox = new CurrencyTextBox();

            SyncProperties(textbox);

            // With defaultToElementStyle false, ElementStyle, whose target is TextBlock, is never
            // applied to the CurrencyTextBox.
            ApplyStyle(isEditing: true, defaultToElementStyle: false, e: textbox);
            ApplyBinding(textbox, System.Windows.Controls.TextBox.TextProperty);

            return textbox;
        }

        /// <summary> 
        /// Called when a cell in editing mode need to be prepared 
        /// </summary> 
        /// <param name="editingElement"></param> 
        /// <param name="editingEventArgs"></param> 
        /// <returns></returns> 
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            // Accepts any DecimalTextBox. Any other element returns null as the unedited value.
            var textBox = editingElement as DecimalTextBox;

            // validate if necessary
            if (textBox == null)
            {
                return null;
            }

            // focus the textbox
            textBox.Focus();

            // Captured before typed input replaces the content. If a cell shows 12.00 and the user
            // types a digit, the box holds only the converted digit, and cancelling the edit
            // restores 12.00 from the returned value.
            var originalContent = textBox.Text;

            // enter edit mode in various scenarios
            var args = editingEventArgs as TextCompositionEventArgs;

            // case 1: if preview text input
            if (args != null)
            {
                // convert the text
                string convertedText = ConvertTextForEdit(args.Text);

                // append the character to the cell
                textBox.Text = convertedText;

                // set textbox text caret index and selection
                // note: select start index should be such the caret appears after the appeded character
                textBox.Select(convertedText.Length, 0);
            }
            // case 2: selecting all
            else if (editingEventArgs is MouseButtonEventArgs)
            {
                // select the text only if the mouse didn't click the textblock, focus and selectall
                if (PlaceCaretOnTextBox(textBox, Mouse.GetPosition(textBox)) == false)
                {
                    // Reached only when a click did not place the caret inside the text.
                    textBox.SelectAll();
                }
            }
            else
            {
                // if this column generates the EditingElement and the editingEventArgs are not
                // MouseButtonEventArgs or TextCompositionEventArgs, select all the content
                textBox.SelectAll();
            }

            return originalContent;
        }
    }
}
