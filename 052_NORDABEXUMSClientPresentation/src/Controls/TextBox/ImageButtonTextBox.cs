/*
 * Extends the WPF TextBox with two dependency properties, a button style and a button location,
 * which styles and bindings can set. The static constructor registers both properties and
 * redirects the default style key to this type, so WPF looks for a theme style keyed by
 * ImageButtonTextBox instead of the one for TextBox.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.TextBox
{
    public class ImageButtonTextBox : System.Windows.Controls.TextBox
    {
        #region Fields

        public static readonly DependencyProperty ButtonStyleProperty;
        public static readonly DependencyProperty ButtonLocationProperty;

        #endregion

        #region Constructors

        static ImageButtonTextBox()
        {
            ButtonStyleProperty = DependencyProperty.Register("ButtonStyle",
                typeof(Style),
                typeof(ImageButtonTextBox),
                new UIPropertyMetadata(null));

            // Unless set, the location is Right.
            ButtonLocationProperty = DependencyProperty.Register("ButtonLocation",
                typeof(ButtonLocation),
                typeof(ImageButtonTextBox),
                new UIPropertyMetadata(ButtonLocation.Right));

            // Without this override, the control would fall back to the TextBox default style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButtonTextBox), new FrameworkPropertyMetadata(typeof(ImageButtonTextBox)));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the style of the button to display
        /// </summary>
        public Style ButtonStyle
        {
            get { return (Style)GetValue(ButtonStyleProperty); }
            set { SetValue(ButtonStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the location of the button
        /// </summary>
        public ButtonLocation ButtonLocation
        {
            // The cast matches the ButtonLocation type registered for this property.
            get { return (ButtonLocation)GetValue(ButtonLocationProperty); }
            set { SetValue(ButtonLocationProperty, value); }
        }

        #endregion
    }
}
