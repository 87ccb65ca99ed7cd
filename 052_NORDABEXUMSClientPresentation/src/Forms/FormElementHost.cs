/*
 * A Windows Forms ElementHost for WPF content that starts with a transparent background and adds
 * its own Tab key handling. Both ProcessCmdKey and ProcessDialogKey first pass the key to
 * PreProcessTabKey. That method tries three things in turn: WPF focus traversal, the next control
 * in the enclosing form's tab order, and tabbing back into the hosted content. When the hosted
 * child is replaced or the host is disposed, CleanupChild detaches a size-change handler from the
 * outgoing child and disposes the child if it is disposable.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Interop;

namespace NORDABEX.UMS.Client.Presentation.Forms
{
    public class FormElementHost : ElementHost
    {
        /// <summary>
        /// Matches the value set in the constructor, so the designer treats true as the default.
        /// </summary>
        [DefaultValue(true)]
        public new bool BackColorTransparent
        {
            get
            {
                return base.BackColorTransparent;
            }
            set
            {
                base.BackColorTransparent = value;
            }
        }

        public FormElementHost()
        {
            BackColorTransparent = true;

            ChildChanged += FormElementHost_ChildChanged;
        }

        /// <summary>
        /// PreProcessTabKey uses this sink to test whether focus is inside the WPF content and to
        /// tab back into it.
        /// </summary>
        protected IKeyboardInputSink Sink
        {
            get
            {
                return ((IKeyboardInputSite)HostContainer).Sink;
            }
        }
        private bool PreProcessTabKey(Keys keyData)
        {
            bool success = false;
            // Only a plain Tab while focus is inside the hosted content is handled here; any other
            // key returns false and goes to base processing.
            if (keyData == Keys.Tab && Sink.HasFocusWithin())
            {
                bool forward = !keyData.HasFlag(Keys.Shift);
                UIElement focusedElement = Keyboard.FocusedElement as UIElement;
                if (focusedElement != null)
                    success = focusedElement.MoveFocus(new TraversalRequest(forward ? FocusNavigationDirection.Next : FocusNavigationDirection.Previous) { Wrapped = true });

                if (!success)
                {
                    // without workaround - cannot tab back into from a form with a single element.
                    Control form = this;
                    // Walks up to the nearest Form, or to the topmost parent if none is a Form.
                    // SelectNextControl then moves to the control after this host, wrapping at the
                    // end.
                    while (!(form is Form) && form.Parent != null)
                        form = form.Parent;

                    success = form.SelectNextControl(this, forward, true, true, true);
                }

                // Last fallback: re-enter the WPF content at its first or last element.
                if (!success)
                    success = Sink.TabInto(new TraversalRequest(forward ? FocusNavigationDirection.First : FocusNavigationDirection.Last) { Wrapped = true });
            }
            return success;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool handled = PreProcessTabKey(keyData);
            if (!handled)
            {
                try
                {
                    // Any exception from the base handling is swallowed and the key is reported as
                    // unhandled.
                    handled = base.ProcessCmdKey(ref msg, keyData);
                }
                catch (Exception)
                { }
            }
            return handled;
        }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return PreProcessTabKey(keyData) || base.ProcessDialogKey(keyData);
        }

        private void FormElementHost_ChildChanged(object sender, System.Windows.Forms.Integration.ChildChangedEventArgs e)
        {
            CleanupChild(e.PreviousChild);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The ChildChanged handler is removed before Child is set to null, so the same
                // child is not cleaned up a second time.
                CleanupChild(Child);
                ChildChanged -= FormElementHost_ChildChanged;
                Child = null;
            }
            base.Dispose(disposing);
            Parent = null;
        }

        private void CleanupChild(object child)
        {
            FrameworkElement childFrameworkElement = child as FrameworkElement;
            if (childFrameworkElement != null)
            {
                // The delegate is built by name on this instance so it matches the handler
                // attached earlier and can be removed.
                SizeChangedEventHandler sizeChangeEventHandler = (SizeChangedEventHandler)Delegate.CreateDelegate(typeof(SizeChangedEventHandler), this, "childFrameworkElement_SizeChanged");
                childFrameworkElement.SizeChanged -= sizeChangeEventHandler;
            }
            IDisposable childDisposable = child as IDisposable;
            if (childDisposable != null)
                childDisposable.Dispose();
        }
    }
}
