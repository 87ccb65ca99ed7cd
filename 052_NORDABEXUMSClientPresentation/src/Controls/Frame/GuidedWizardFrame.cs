/*
 * Extends FrameBase with two more Style dependency properties, for a header and a navigator, that
 * its template can bind. Both default to null and have no change callbacks. The static constructor
 * keys the default theme style to GuidedWizardFrame instead of the base type.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.Frame
{
    public class GuidedWizardFrame : FrameBase
    {
        #region Dependency Properties
        /// <summary>
        /// Both registrations pass a null callback, so setting either style only stores the value;
        /// nothing here reacts to it.
        /// </summary>
        public static DependencyProperty FrameHeaderStyleProperty = DependencyProperty.Register("FrameHeaderStyle", typeof(Style), typeof(GuidedWizardFrame), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        public static DependencyProperty FrameNavigatorStyleProperty = DependencyProperty.Register("FrameNavigatorStyle", typeof(Style), typeof(GuidedWizardFrame), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        #endregion
        #region CLR Properties

        public Style FrameHeaderStyle
        {
            get { return (Style)GetValue(FrameHeaderStyleProperty); }
            set { SetValue(FrameHeaderStyleProperty, value); }
        }
        public Style FrameNavigatorStyle
        {
            get { return (Style)GetValue(FrameNavigatorStyleProperty); }
            set { SetValue(FrameNavigatorStyleProperty, value); }
        }
        #endregion
        #region Construction

        static GuidedWizardFrame()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GuidedWizardFrame), new FrameworkPropertyMetadata(typeof(GuidedWizardFrame)));
        }
        #endregion
    }
}
