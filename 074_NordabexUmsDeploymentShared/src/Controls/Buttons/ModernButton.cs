/*
 * Provides a Button subclass that stores twelve extra dependency properties for a template to bind
 * to: an image, text, their visibilities and alignments, a stretch mode, a mouse-over effect and
 * background, and a text-overlay flag. The class has no layout or drawing logic of its own. The
 * static constructor registers every property once for the type and moves the default style key to
 * ModernButton, so WPF looks up the default style by this type rather than by Button. Each CLR
 * property is only a wrapper over GetValue and SetValue on its registered field.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Nordabex.Ums.Deployment.Shared.Controls.Buttons
{
    public class ModernButton : Button
    {
        /// <summary>
        /// These static fields are assigned in the static constructor, which runs before any
        /// instance exists, so every instance and every XAML reference sees an already registered
        /// property.
        /// </summary>
        public static readonly DependencyProperty ImageProperty;
        public static readonly DependencyProperty MouseOverEffectProperty;
        public static readonly DependencyProperty TextProperty;
        public static readonly DependencyProperty TextVisibilityProperty;
        public static readonly DependencyProperty ImageVisibilityProperty;
        public static readonly DependencyProperty HorizontalTextAlignmentProperty;
        public static readonly DependencyProperty VerticalTextAlignmentProperty;
        public static readonly DependencyProperty HorizontalImageAlignmentProperty;
        public static readonly DependencyProperty VerticalImageAlignmentProperty;
        public static readonly DependencyProperty StretchProperty;
        public static readonly DependencyProperty MouseOverBackgroundProperty;
        public static readonly DependencyProperty IsTextOverlayProperty;

        /// <summary>
        /// Registration must happen exactly once per owner type, because registering the same name
        /// twice for ModernButton throws; a static constructor guarantees that single run.
        /// </summary>
        static ModernButton()
        {
            // A null default means no image is shown until one is set or bound.
            ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(ModernButton), new UIPropertyMetadata(null));
            MouseOverEffectProperty = DependencyProperty.Register("MouseOverEffect", typeof(BitmapEffect), typeof(ModernButton), new UIPropertyMetadata(null));
            TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ModernButton), new UIPropertyMetadata(null));
            TextVisibilityProperty = DependencyProperty.Register("TextVisibility", typeof(Visibility), typeof(ModernButton), new UIPropertyMetadata(Visibility.Visible));
            ImageVisibilityProperty = DependencyProperty.Register("ImageVisibility", typeof(Visibility), typeof(ModernButton), new UIPropertyMetadata(Visibility.Visible));
            // With the defaults, text is aligned left and bottom while the image is centred both
            // ways; a template that binds these alignments gets that arrangement unless an
            // instance overrides it.
            HorizontalTextAlignmentProperty = DependencyProperty.Register("HorizontalTextAlignment", typeof(HorizontalAlignment), typeof(ModernButton),
                new UIPropertyMetadata(HorizontalAlignment.Left));
            VerticalTextAlignmentProperty = DependencyProperty.Register("VerticalTextAlignment", typeof(VerticalAlignment), typeof(ModernButton),
                new UIPropertyMetadata(VerticalAlignment.Bottom));
            HorizontalImageAlignmentProperty = DependencyProperty.Register("HorizontalImageAlignment", typeof(HorizontalAlignment), typeof(ModernButton),
                new UIPropertyMetadata(HorizontalAlignment.Center));
            VerticalImageAlignmentProperty = DependencyProperty.Register("VerticalImageAlignment", typeof(VerticalAlignment), typeof(ModernButton), new UIPropertyMetadata(VerticalAlignment.Center));
            StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(ModernButton), new UIPropertyMetadata(Stretch.Uniform));
            // Color.FromArgb takes alpha, red, green and blue, so an alpha of 240 out of 255 makes
            // the default nearly opaque. This one brush instance is the default value for every
            // ModernButton that sets no background of its own.
            MouseOverBackgroundProperty =
                DependencyProperty.Register("MouseOverBackground", typeof(Brush), typeof(ModernButton), new UIPropertyMetadata(new SolidColorBrush(Color.FromArgb(240, 50, 0, 240))));
            IsTextOverlayProperty = DependencyProperty.Register("IsTextOverlay", typeof(bool), typeof(ModernButton), new UIPropertyMetadata(false));
            // Without this override the control would keep Button's default style key and pick up
            // the plain Button style instead of one keyed by ModernButton.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ModernButton), new FrameworkPropertyMetadata(typeof(ModernButton)));
        }

        /// <summary>
        /// Bindings, styles and animations call SetValue on the dependency property directly, so
        /// any logic added to these setters would not run for values set that way.
        /// </summary>
        public ImageSource Image
        {
            get => (ImageSource)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public BitmapEffect MouseOverEffect
        {
            get => (BitmapEffect)GetValue(MouseOverEffectProperty);
            set => SetValue(MouseOverEffectProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Visibility TextVisibility
        {
            get => (Visibility)GetValue(TextVisibilityProperty);
            set => SetValue(TextVisibilityProperty, value);
        }

        public Visibility ImageVisibility
        {
            get => (Visibility)GetValue(ImageVisibilityProperty);
            set => SetValue(ImageVisibilityProperty, value);
        }

        public HorizontalAlignment HorizontalTextAlignment
        {
            get => (HorizontalAlignment)GetValue(HorizontalTextAlignmentProperty);
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }

        public VerticalAlignment VerticalTextAlignment
        {
            get => (VerticalAlignment)GetValue(VerticalTextAlignmentProperty);
            set => SetValue(VerticalTextAlignmentProperty, value);
        }

        public HorizontalAlignment HorizontalImageAlignment
        {
            get => (HorizontalAlignment)GetValue(HorizontalImageAlignmentProperty);
            set => SetValue(HorizontalImageAlignmentProperty, value);
        }

        public VerticalAlignment VerticalImageAlignment
        {
            get => (VerticalAlignment)GetValue(VerticalImageAlignmentProperty);
            set => SetValue(VerticalImageAlignmentProperty, value);
        }

        public Stretch Stretch
        {
            get => (Stretch)GetValue(StretchProperty);
            set => SetValue(StretchProperty, value);
        }

        public Brush MouseOverBackground
        {
            get => (Brush)GetValue(MouseOverBackgroundProperty);
            set => SetValue(MouseOverBackgroundProperty, value);
        }

        /// <summary>
        /// Defaults to false; nothing in this class reads the flag, so its visual effect comes
        /// entirely from whatever template binds it.
        /// </summary>
        public bool IsTextOverlay
        {
            get => (bool)GetValue(IsTextOverlayProperty);
            set => SetValue(IsTextOverlayProperty, value);
        }
    }
}
