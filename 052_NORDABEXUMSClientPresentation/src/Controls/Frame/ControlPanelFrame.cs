/*
 * Declares a FrameBase subclass with no members of its own; its static constructor keys the
 * default style to this type, so the theme supplies a ControlPanelFrame style.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Controls.Frame
{
    public class ControlPanelFrame : FrameBase
    {
        public ControlPanelFrame()
        {
        }

        static ControlPanelFrame()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ControlPanelFrame), new FrameworkPropertyMetadata(typeof(ControlPanelFrame)));
        }
    }
}
