using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.Presentation.Controls.Label
{
    /// <summary>
    /// A label whose content is followed by a red asterisk, shown only while IsMandatory is true
    /// (the WPF counterpart of NORDABEX.UMS.FWK.UI.Label.NordabexMandatoryLabel).
    /// </summary>
    public class NordabexMandatoryLabel : System.Windows.Controls.Label
    {
        public static readonly DependencyProperty IsMandatoryProperty = DependencyProperty.Register("IsMandatory", typeof(bool), typeof(NordabexMandatoryLabel),
            new FrameworkPropertyMetadata(true));

        private static readonly DataTemplate MandatoryContentTemplate = CreateContentTemplate();

        static NordabexMandatoryLabel()
        {
            ContentTemplateProperty.OverrideMetadata(typeof(NordabexMandatoryLabel), new FrameworkPropertyMetadata(MandatoryContentTemplate));
            // The label is never a tab stop.
            FocusableProperty.OverrideMetadata(typeof(NordabexMandatoryLabel), new FrameworkPropertyMetadata(false));
        }

        public bool IsMandatory
        {
            get { return (bool)GetValue(IsMandatoryProperty); }
            set { SetValue(IsMandatoryProperty, value); }
        }

        /// <summary>
        /// The content, then the asterisk, side by side; the asterisk follows IsMandatory of the label.
        /// </summary>
        private static DataTemplate CreateContentTemplate()
        {
            var layout = new FrameworkElementFactory(typeof(StackPanel));
            layout.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetBinding(ContentPresenter.ContentProperty, new Binding());
            layout.AppendChild(content);

            var mark = new FrameworkElementFactory(typeof(TextBlock));
            mark.SetValue(TextBlock.TextProperty, "*");
            mark.SetValue(TextBlock.ForegroundProperty, Brushes.Red);
            mark.SetBinding(UIElement.VisibilityProperty, new Binding("IsMandatory")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(NordabexMandatoryLabel), 1),
                Converter = new BooleanToVisibilityConverter()
            });
            layout.AppendChild(mark);

            var template = new DataTemplate { VisualTree = layout };
            template.Seal();
            return template;
        }
    }
}
