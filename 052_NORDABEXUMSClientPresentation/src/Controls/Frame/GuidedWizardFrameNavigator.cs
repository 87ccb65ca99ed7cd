/*
 * A navigator control styled through a default style keyed by its own type. It exposes five Style
 * properties, for back, next, restart, finish and close buttons, that a template can bind to its
 * buttons. It holds no logic of its own, so it only carries these styles.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.Frame
{
    public class GuidedWizardFrameNavigator : UserControl
    {
        static GuidedWizardFrameNavigator()
        {
            // Overriding DefaultStyleKey makes WPF look up the default style for this exact type,
            // not the UserControl one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GuidedWizardFrameNavigator), new FrameworkPropertyMetadata(typeof(GuidedWizardFrameNavigator)));
        }

        /// <summary>
        /// Like the other four button style properties below, this is registered with a null
        /// default, so the button gets no style from here unless one is assigned.
        /// </summary>
        public static DependencyProperty BackButtonStyleProperty = DependencyProperty.Register("BackButtonStyle", typeof(Style), typeof(GuidedWizardFrameNavigator), new FrameworkPropertyMetadata(null));
        public Style BackButtonStyle
        {
            get { return (Style)GetValue(BackButtonStyleProperty); }
            set { SetValue(BackButtonStyleProperty, value); }
        }

        public static DependencyProperty NextButtonStyleProperty = DependencyProperty.Register("NextButtonStyle", typeof(Style), typeof(GuidedWizardFrameNavigator), new FrameworkPropertyMetadata(null));
        public Style NextButtonStyle
        {
            get { return (Style)GetValue(NextButtonStyleProperty); }
            set { SetValue(NextButtonStyleProperty, value); }
        }

        public static DependencyProperty RestartButtonStyleProperty = DependencyProperty.Register("RestartButtonStyle", typeof(Style), typeof(GuidedWizardFrameNavigator), new FrameworkPropertyMetadata(null));
        public Style RestartButtonStyle
        {
            get { return (Style)GetValue(RestartButtonStyleProperty); }
            set { SetValue(RestartButtonStyleProperty, value); }
        }

        public static DependencyProperty FinishButtonStyleProperty = DependencyProperty.Register("FinishButtonStyle", typeof(Style), typeof(GuidedWizardFrameNavigator), new FrameworkPropertyMetadata(null));
        public Style FinishButtonStyle
        {
            get { return (Style)GetValue(FinishButtonStyleProperty); }
            set { SetValue(FinishButtonStyleProperty, value); }
        }

        /// <summary>
        /// Registered on GuidedWizardFrameNavigator so it can be set in XAML or a style setter like
        /// the other button styles.
        /// </summary>
        public static DependencyProperty CloseButtonStyleProperty = DependencyProperty.Register("CloseButtonStyle", typeof(Style), typeof(GuidedWizardFrameNavigator), new FrameworkPropertyMetadata(null));
        public Style CloseButtonStyle
        {
            get { return (Style)GetValue(CloseButtonStyleProperty); }
            set { SetValue(CloseButtonStyleProperty, value); }
        }
    }
}
