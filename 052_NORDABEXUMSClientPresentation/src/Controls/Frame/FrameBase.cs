/*
 * Provides an abstract UserControl base for frames. It contributes one Style-typed dependency
 * property for the template to consume. Its static constructor sets the default style key to
 * FrameBase. Each subclass shown here overrides that key again with its own type, so every frame
 * gets a separately keyed theme style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NORDABEX.UMS.Client.Presentation.Controls.Frame
{
    public abstract class FrameBase : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Unset by default (null), and no change callback, so assigning a style only stores it for
        /// template bindings.
        /// </summary>
        public static DependencyProperty ImageRadioButtonItemsControlStyleProperty = DependencyProperty.Register("ImageRadioButtonItemsControlStyle", typeof(Style), typeof(FrameBase), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        #endregion
        #region CLR Properties

        public Style ImageRadioButtonItemsControlStyle
        {
            get { return (Style)GetValue(ImageRadioButtonItemsControlStyleProperty); }
            set { SetValue(ImageRadioButtonItemsControlStyleProperty, value); }
        }
        #endregion
        #region Construction

        static FrameBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FrameBase), new FrameworkPropertyMetadata(typeof(FrameBase)));
        }
        #endregion

    }
}
