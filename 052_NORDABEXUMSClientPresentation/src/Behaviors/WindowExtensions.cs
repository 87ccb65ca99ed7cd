/*
 * Adds two attached behaviours for windows. Setting RealignMDILocation to true on a NordabexWindow
 * hooks SourceInitialized once. The handler then centres a CenterOwner window over its Windows
 * Forms owner and shifts it by the MDI client area's screen position when that applies. It keeps
 * the result inside the owner screen's working area and unhooks itself afterwards.
 * RegisterCloseWindowCommand adds or removes a CommandBinding for
 * SystemCommands.CloseWindowCommand, which closes the Window passed as the command parameter. That
 * binding is shared per thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    public static class WindowExtensions
    {
        public static readonly DependencyProperty RealignMDILocationProperty =
            DependencyProperty.RegisterAttached(
                "RealignMDILocation",
                typeof(bool),
                typeof(WindowExtensions),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    RealignMDILocation_PropertyChanged));

        public static bool GetRealignMDILocation(NordabexWindow Window)
        {
            return (bool)Window.GetValue(RealignMDILocationProperty);
        }

        public static void SetRealignMDILocation(NordabexWindow Window, bool Value)
        {
            Window.SetValue(RealignMDILocationProperty, Value);
        }

        private static void RealignMDILocation_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexWindow window = o as NordabexWindow;
            if (window == null)
            {
                return;
            }
            // Only a change to true subscribes. The handler detaches itself in its finally block,
            // so it positions the window once per subscription.
            if ((bool)e.NewValue)
            {
                window.SourceInitialized += new EventHandler(RealignMDILocation_Window_SourceInitialized);
            }
        }

        private static void RealignMDILocation_Window_SourceInitialized(object sender, EventArgs e)
        {
            NordabexWindow window = sender as NordabexWindow;
            if (window == null)
            {
                throw new ArgumentException("Type mismatch", "o");
            }
            try
            {
                // Windows with any other startup location keep the position WPF gives them.
                if (window.WindowStartupLocation != WindowStartupLocation.CenterOwner)
                {
                    return;
                }
                if (window.OwnerForm == null)
                {
                    return;
                }
                // The owner handle may belong to a child control rather than a Form. In that case
                // FindFormEx is called on that control to reach a Form; without one the window is
                // left where it is.
                System.Windows.Forms.Form owner = System.Windows.Forms.Control.FromHandle(window.OwnerForm.Handle) as System.Windows.Forms.Form;
                if (owner == null)
                {
                    var ctrl = System.Windows.Forms.Control.FromHandle(window.OwnerForm.Handle);
                    if (ctrl == null)
                    {
                        return;
                    }
                    owner = ctrl.FindFormEx();
                    if (owner == null)
                    {
                        return;
                    }
                }
                System.Windows.Forms.Screen owsn = null;
                // Any exception from Screen.FromControl is swallowed, which leaves owsn null and
                // ends positioning early.
                try
                {
                    owsn = System.Windows.Forms.Screen.FromControl(owner);
                }
                catch
                {

                }
                if (owsn == null)
                {
                    return;
                }

                System.Drawing.Point location;
                // The offset is (0,0) when the owner is the MDI main application itself, when
                // there is no main application or MDI client, or when the owner is modal.
                // Otherwise it is the MDI client's top-left corner in screen coordinates.
                var mainapp = NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI;
                if (mainapp != null && owner.Equals(mainapp))
                {
                    location = new System.Drawing.Point(0, 0);
                }
                else if (mainapp != null && mainapp.MdiClient != null && !owner.Modal)
                {
                    location = mainapp.PointToScreen(mainapp.MdiClient.Location);
                }
                else
                {
                    location = new System.Drawing.Point(0, 0);
                }

                // This centres on the owner's midpoint. For example, with offset (0,0), owner Left
                // 100 and Right 900, and ActualWidth 400, left is (100+900-400)/2 = 300. The top
                // is computed the same way.
                int left = location.X + (owner.Left + owner.Right - (int)window.ActualWidth) / 2;
                int top = location.Y + (owner.Top + owner.Bottom - (int)window.ActualHeight) / 2;

                // First the top-left corner is clamped so it does not start above or left of the
                // working area.
                if (left < owsn.WorkingArea.Left)
                {
                    left = owsn.WorkingArea.Left;
                }
                if (top < owsn.WorkingArea.Top)
                {
                    top = owsn.WorkingArea.Top;
                }

                // The bottom-right corner is computed from Width and Height, whereas centring used
                // ActualWidth and ActualHeight.
                var right = left + (int)window.Width;
                var bottom = top + (int)window.Height;
                if (!owsn.WorkingArea.Contains(right, bottom))
                {
                    // The window is moved up by the overflow only if that keeps it below the
                    // working area's top. For example, bottom 1100 against a working-area bottom
                    // of 1040 gives diff 60, so top 700 becomes 640. The horizontal case works the
                    // same way.
                    var diff = Math.Max(0, bottom - owsn.WorkingArea.Bottom);
                    if (top - diff >= (owsn.WorkingArea.Top))
                    {
                        top = top - diff;
                    }
                    var diffX = Math.Max(0, right - owsn.WorkingArea.Right);
                    if (left - diffX >= owsn.WorkingArea.Left)
                    {
                        left = left - diffX;
                    }
                }

                window.Left = left;
                window.Top = top;

            }
            finally
            {
                // Runs on every exit path, including the early returns, so the handler never fires
                // twice for one subscription.
                window.SourceInitialized -= new EventHandler(RealignMDILocation_Window_SourceInitialized);
            }
        }

        public static readonly DependencyProperty RegisterCloseWindowCommandProperty = DependencyProperty.RegisterAttached("RegisterCloseWindowCommand",
            typeof(bool), typeof(WindowExtensions), new PropertyMetadata(false, new PropertyChangedCallback(OnRegisterCloseWindowCommandChanged)));

        public static bool GetRegisterCloseWindowCommand(System.Windows.Window obj)
        {
            return (bool)obj.GetValue(RegisterCloseWindowCommandProperty);
        }


        public static void SetRegisterCloseWindowCommand(System.Windows.Window obj, bool value)
        {
            obj.SetValue(RegisterCloseWindowCommandProperty, value);
        }

        /// <summary>
        /// Uses the single binding instance from the helper. The Contains checks make repeated true
        /// or false values harmless and prevent duplicate bindings.
        /// </summary>
        private static void OnRegisterCloseWindowCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Window w = d as Window;
            if (w == null)
            {
                return;
            }
            bool registerCommand = ((bool)e.NewValue);
            if (!registerCommand)
            {
                if (w.CommandBindings.Contains(SystemCommandsHelper.Instance.CloseWindowCommandBinding))
                {
                    w.CommandBindings.Remove(SystemCommandsHelper.Instance.CloseWindowCommandBinding);
                }
            }
            else
            {
                if (!w.CommandBindings.Contains(SystemCommandsHelper.Instance.CloseWindowCommandBinding))
                {
                    w.CommandBindings.Add(SystemCommandsHelper.Instance.CloseWindowCommandBinding);
                }
            }
        }

        /// <summary>
        /// Holds the one CommandBinding that every window on a thread shares.
        /// </summary>
        private class SystemCommandsHelper
        {
            /// <summary>
            /// ThreadStatic gives each thread its own instance. It is created lazily in the getter
            /// because a field initializer would run on only the first thread.
            /// </summary>
            [ThreadStatic]
            private static SystemCommandsHelper _singleton;
            private CommandBinding _closeWindowCommandBinding;
            public static SystemCommandsHelper Instance
            {
                get
                {
                    if (_singleton == null)
                    {
                        _singleton = new SystemCommandsHelper();
                    }
                    return _singleton;
                }
            }

            private SystemCommandsHelper()
            {
                _closeWindowCommandBinding = new CommandBinding(SystemCommands.CloseWindowCommand,
                    new ExecutedRoutedEventHandler(CloseWindow), new CanExecuteRoutedEventHandler(CanCloseWindow));
            }
            private void CanCloseWindow(object sender, CanExecuteRoutedEventArgs e)
            {
                // The command is only enabled when its parameter is a Window, so callers must pass
                // the window as CommandParameter.
                e.CanExecute = e.Parameter is Window;
            }

            private void CloseWindow(object sender, ExecutedRoutedEventArgs e)
            {
                Window w = e.Parameter as Window;
                if (w != null)
                {
                    // Closes the window given as the parameter, not the element that raised the
                    // command.
                    SystemCommands.CloseWindow(w);
                }
            }

            public CommandBinding CloseWindowCommandBinding
            {
                get
                {
                    return _closeWindowCommandBinding;
                }
            }
        }
    }
}
