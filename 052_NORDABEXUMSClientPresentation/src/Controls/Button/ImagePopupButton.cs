/*
 * A popup button that holds image, overlay-text and bottom-text settings as dependency properties
 * for its style template to bind to. All values live in the WPF property system behind plain CLR
 * wrappers. The only behavior is the BottomTextLabel change callback: it looks up a string through
 * ResourceHolder and, if the result is non-empty, writes it into BottomText. A caller can
 * therefore set BottomText directly or give BottomTextLabel as a lookup key, and whichever is set
 * last and yields text wins.
 */
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace NORDABEX.UMS.Client.Presentation.Controls.Button
{
    public class ImagePopupButton : PopupButton
    {
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(ImagePopupButton),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty ImageMarginProperty = DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(ImagePopupButton),
            new UIPropertyMetadata(new Thickness(0, 0, 0, 0)));

        /// <summary>
        /// PositiveInfinity means no upper limit, the same default WPF uses for MaxWidth, so the
        /// value bounds nothing until a number is set.
        /// </summary>
        public static readonly DependencyProperty ImageMaxWidthProperty = DependencyProperty.Register("ImageMaxWidth", typeof(double), typeof(ImagePopupButton),
            new UIPropertyMetadata(Double.PositiveInfinity));

        public static readonly DependencyProperty ImageMaxHeightProperty = DependencyProperty.Register("ImageMaxHeight", typeof(double), typeof(ImagePopupButton),
            new UIPropertyMetadata(Double.PositiveInfinity));

        public static readonly DependencyProperty ImageHorizontalAlignmentProperty = DependencyProperty.Register("ImageHorizontalAlignment", typeof(HorizontalAlignment), typeof(ImagePopupButton),
            new UIPropertyMetadata(HorizontalAlignment.Stretch));

        public static readonly DependencyProperty ImageVerticalAlignmentProperty = DependencyProperty.Register("ImageVerticalAlignment", typeof(VerticalAlignment), typeof(ImagePopupButton),
            new UIPropertyMetadata(VerticalAlignment.Stretch));

        public static readonly DependencyProperty MouseOverEffectProperty = DependencyProperty.Register("MouseOverEffect", typeof(BitmapEffect), typeof(ImagePopupButton),
            new UIPropertyMetadata(null));

        /// <summary>
        /// The default is one SystemColors brush object, shared by every instance that has not set
        /// its own value. The toggle button's property of the same name defaults to null instead.
        /// </summary>
        public static readonly DependencyProperty IsCheckedBackgroundProperty = DependencyProperty.Register("IsCheckedBackground", typeof(Brush), typeof(ImagePopupButton),
            new UIPropertyMetadata(System.Windows.SystemColors.ControlDarkBrush));

        //DependencyProperty for text overlay
        public static readonly DependencyProperty TextOverlayProperty = DependencyProperty.Register("TextOverlay", typeof(String), typeof(ImagePopupButton),
            new UIPropertyMetadata(null));

        // TextOverlayVisibility dependency property
        public static readonly DependencyProperty TextOverlayVisibilityProperty = DependencyProperty.Register("TextOverlayVisibility", typeof(Visibility), typeof(ImagePopupButton),
            new UIPropertyMetadata(Visibility.Collapsed));

        // TextOverlayHorizontalAlignment
        public static readonly DependencyProperty TextOverlayHorizontalAlignmentProperty = DependencyProperty.Register("TextOverlayHorizontalAlignment", typeof(HorizontalAlignment), typeof(ImagePopupButton),
            new UIPropertyMetadata(HorizontalAlignment.Center));

        /// <summary>
        /// Both overlay alignments default to Center. TextOverlayVisibility starts Collapsed and is
        /// a separate value, so setting TextOverlay alone does not change it to Visible.
        /// </summary>
        public static readonly DependencyProperty TextOverlayVerticalAlignmentProperty = DependencyProperty.Register("TextOverlayVerticalAlignment", typeof(VerticalAlignment), typeof(ImagePopupButton),
            new UIPropertyMetadata(VerticalAlignment.Center));

        /// <summary>
        /// Holds the bottom text itself. It can be set directly or filled in by the BottomTextLabel
        /// callback, and a later direct set overwrites what the callback wrote.
        /// </summary>
        public static readonly DependencyProperty BottomTextProperty = DependencyProperty.Register("BottomText", typeof(String), typeof(ImagePopupButton),
            new UIPropertyMetadata(null));

        /// <summary>
        /// WPF calls the change callback only when the effective value actually changes. Setting
        /// the same label twice therefore does not repeat the lookup, and the null default never
        /// triggers it.
        /// </summary>
        public static readonly DependencyProperty BottomTextLabelProperty = DependencyProperty.Register("BottomTextLabel", typeof(String), typeof(ImagePopupButton),
           new UIPropertyMetadata(null, BottomTextLabelProperty_PropertyChanged));

        // BottomTextVisibility dependency property
        public static readonly DependencyProperty BottomTextVisibilityProperty = DependencyProperty.Register("BottomTextVisibility", typeof(Visibility), typeof(ImagePopupButton),
            new UIPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// A uniform zero margin, equal to the Thickness(0, 0, 0, 0) used for ImageMargin.
        /// </summary>
        public static readonly DependencyProperty BottomTextMarginProperty = DependencyProperty.Register("BottomTextMargin", typeof(Thickness), typeof(ImagePopupButton),
            new UIPropertyMetadata(new Thickness(0.0)));

        // BottomTextHorizontalAlignment dependency property
        public static readonly DependencyProperty BottomTextHorizontalAlignmentProperty = DependencyProperty.Register("BottomTextHorizontalAlignment", typeof(HorizontalAlignment), typeof(ImagePopupButton),
            new UIPropertyMetadata(HorizontalAlignment.Center));

        /// <summary>
        /// Bottom text has its own visibility value, defaulting to Collapsed, which the label
        /// callback never changes.
        /// </summary>
        public static readonly DependencyProperty BottomTextVerticalAlignmentProperty = DependencyProperty.Register("BottomTextVerticalAlignment", typeof(VerticalAlignment), typeof(ImagePopupButton),
            new UIPropertyMetadata(VerticalAlignment.Center));

        static ImagePopupButton()
        {
            // Points WPF's default-style lookup at this type instead of PopupButton, so the theme
            // style keyed by ImagePopupButton is the one used.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImagePopupButton), new FrameworkPropertyMetadata(typeof(ImagePopupButton)));
        }
        // Call back function when BottomTextLabel property has been changed
        private static void BottomTextLabelProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast plus null check returns quietly for any object that is not an
            // ImagePopupButton; subclasses still pass.
            ImagePopupButton control = o as ImagePopupButton;

            if (control == null) return;

            // Convert.ToString turns a null new value into an empty string, so clearing the label
            // passes an empty key, not null, to ResourceHolder.GetString.
            String labelStr = ResourceHolder.GetString(Convert.ToString(e.NewValue));
            // Only a non-empty result is copied, so clearing the label, or a lookup that returns
            // nothing, leaves the previous BottomText in place. Example: label A resolves to X and
            // BottomText becomes X; setting the label to null afterwards leaves BottomText as X.
            if (!String.IsNullOrEmpty(labelStr))
            {
                // Goes through the CLR setter, which calls SetValue and stores a local value; in
                // WPF that replaces any one-way binding on BottomText.
                control.BottomText = labelStr;
            }
        }

        public ImageSource Image
        {
            // Each wrapper only forwards to GetValue or SetValue. XAML, bindings and styles set
            // the dependency property directly and bypass these accessors, so logic added here
            // would not always run.
            get { return (ImageSource)this.GetValue(ImageProperty); }
            set { this.SetValue(ImageProperty, value); }
        }

        public Thickness ImageMargin
        {
            get { return (Thickness)this.GetValue(ImageMarginProperty); }
            set { this.SetValue(ImageMarginProperty, value); }
        }

        public double ImageMaxWidth
        {
            get { return (double)this.GetValue(ImageMaxWidthProperty); }
            set { this.SetValue(ImageMaxWidthProperty, value); }
        }

        public double ImageMaxHeight
        {
            get { return (double)this.GetValue(ImageMaxHeightProperty); }
            set { this.SetValue(ImageMaxHeightProperty, value); }
        }

        public HorizontalAlignment ImageHorizontalAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(ImageHorizontalAlignmentProperty); }
            set { this.SetValue(ImageHorizontalAlignmentProperty, value); }
        }

        public VerticalAlignment ImageVerticalAlignment
        {
            get { return (VerticalAlignment)this.GetValue(ImageVerticalAlignmentProperty); }
            set { this.SetValue(ImageVerticalAlignmentProperty, value); }
        }

        public BitmapEffect MouseOverEffect
        {
            get { return (BitmapEffect)this.GetValue(MouseOverEffectProperty); }
            set { this.SetValue(MouseOverEffectProperty, value); }
        }

        public System.Windows.Media.Brush IsCheckedBackground
        {
            get { return (System.Windows.Media.Brush)this.GetValue(IsCheckedBackgroundProperty); }
            set { this.SetValue(IsCheckedBackgroundProperty, value); }
        }

        public String TextOverlay
        {
            get { return (String)this.GetValue(TextOverlayProperty); }
            set { this.SetValue(TextOverlayProperty, value); }
        }

        public Visibility TextOverlayVisibility
        {
            get { return (Visibility)this.GetValue(TextOverlayVisibilityProperty); }
            set { this.SetValue(TextOverlayVisibilityProperty, value); }
        }

        public HorizontalAlignment TextOverlayHorizontalAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(TextOverlayHorizontalAlignmentProperty); }
            set { this.SetValue(TextOverlayHorizontalAlignmentProperty, value); }
        }
        public VerticalAlignment TextOverlayVerticalAlignment
        {
            get { return (VerticalAlignment)this.GetValue(TextOverlayVerticalAlignmentProperty); }
            set { this.SetValue(TextOverlayVerticalAlignmentProperty, value); }
        }

        public String BottomText
        {
            get { return (String)this.GetValue(BottomTextProperty); }
            set { this.SetValue(BottomTextProperty, value); }
        }
        public String BottomTextLabel
        {
            // Returns the stored key, not the resolved text, which is kept in BottomText.
            get { return (String)this.GetValue(BottomTextLabelProperty); }
            set { this.SetValue(BottomTextLabelProperty, value); }
        }

        public Visibility BottomTextVisibility
        {
            get { return (Visibility)this.GetValue(BottomTextVisibilityProperty); }
            set { this.SetValue(BottomTextVisibilityProperty, value); }
        }

        public Thickness BottomTextMargin
        {
            get { return (Thickness)this.GetValue(BottomTextMarginProperty); }
            set { this.SetValue(BottomTextMarginProperty, value); }
        }

        public HorizontalAlignment BottomTextHorizontalAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(BottomTextHorizontalAlignmentProperty); }
            set { this.SetValue(BottomTextHorizontalAlignmentProperty, value); }
        }

        public VerticalAlignment BottomTextVerticalAlignment
        {
            get { return (VerticalAlignment)this.GetValue(BottomTextVerticalAlignmentProperty); }
            set { this.SetValue(BottomTextVerticalAlignmentProperty, value); }
        }
    }
}
