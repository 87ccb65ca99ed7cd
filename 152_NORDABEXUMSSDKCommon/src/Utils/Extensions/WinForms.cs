/*
 * Groups WinForms helper extensions: switching redraw off and on, running delegates on a control's
 * UI thread, adding bindings named by lambdas, sorting through a CurrencyManager's IBindingList,
 * sizing WPF elements in pixels, converting images to bytes, capturing windows into bitmaps, and
 * walking the control tree. SuspendDrawing must be paired with a later ResumeDrawing on the same
 * control. The shorter capture overloads fill in the source rectangle and pass it to the longest
 * overload of their family. GrabWindowBitmap uses GetNonClientArea to find where the client area
 * starts inside the window's DC.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using Size = System.Drawing.Size;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    public static class WinForms
    {
        #region WM_SETREDRAW

        /// <summary>
        /// With wParam 0 this message stops the window from redrawing, and with 1 it allows
        /// redrawing again.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// SendMessage is synchronous, so the redraw flag is already set when the call returns.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Suspends painting for the target control. Do NOT forget to call ResumeDrawing!!!
        /// </summary>
        /// <param name="target">Control to suspend</param>
        public static void SuspendDrawing(this Control target)
        {
            // Reading Handle creates the handle if it does not exist yet. Until ResumeDrawing
            // runs, invalidated areas are not painted, so the control stays stale on screen.
            SendMessage(target.Handle, WM_SETREDRAW, 0, 0);
        }

        /// <summary>
        /// Resumes painting for the target control. Intended to be called following a call to SuspendDrawing()
        /// </summary>
        /// <param name="target">Control to resume</param>
        public static void ResumeDrawing(this Control target)
        {
            // The single-argument form always forces a repaint.
            ResumeDrawing(target, true);
        }

        /// <summary>
        /// Resumes painting for the target control. Intended to be called following a call to SuspendDrawing()
        /// </summary>
        /// <param name="target">Control to resume</param>
        /// <param name="redraw">Force a redraw of the control</param>
        public static void ResumeDrawing(this Control target, bool redraw)
        {
            // Turning redraw back on does not repaint what was invalidated while it was off, so
            // Refresh is needed to show the changes.
            SendMessage(target.Handle, WM_SETREDRAW, 1, 0);

            if (redraw)
            {
                target.Refresh();
            }
        }

        #endregion

        #region Control Invocation

        public static void InvokeExpression(this Control control, MethodInvoker method)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));
            if (method == null) throw new ArgumentNullException(nameof(method));

            // InvokeRequired is true off the thread that owns the handle. Invoke blocks until the
            // delegate has run there; on the owning thread the delegate runs inline.
            if (control.InvokeRequired)
            {
                control.Invoke(method);
            }
            else
            {
                method.Invoke();
            }
        }

        public static T InvokeExpression<T>(this Control control, Func<T> function)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));
            if (function == null) throw new ArgumentNullException(nameof(function));

            // Control.Invoke returns object, so the result is cast back to T.
            return control.InvokeRequired ? (T) control.Invoke(function) : function.Invoke();
        }

        public static IAsyncResult BeginInvokeExpression(this Control control, MethodInvoker method)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));
            if (method == null) throw new ArgumentNullException(nameof(method));

            // This always posts to the message queue, even from the UI thread, and returns at
            // once. The result can be handed to EndInvoke to wait for completion.
            return control.BeginInvoke(method);
        }

        #endregion

        #region Control Bindings Collection

        /// <summary>
        /// Each overload turns both lambdas into name strings with Reflections.GetPropertyName and
        /// forwards them to the matching ControlBindingsCollection.Add overload. T and U only type
        /// the lambdas.
        /// </summary>
        public static Binding AddBinding<T, U>(this ControlBindingsCollection o, System.Linq.Expressions.Expression<Func<T>> propertyName,
            object dataSource, System.Linq.Expressions.Expression<Func<U>> dataMember)
        {
            return o.Add(Reflections.GetPropertyName(propertyName), dataSource, Reflections.GetPropertyName(dataMember));
        }

        public static Binding AddBinding<T, U>(this ControlBindingsCollection o, System.Linq.Expressions.Expression<Func<T>> propertyName,
            object dataSource, System.Linq.Expressions.Expression<Func<U>> dataMember, bool formattingEnabled)
        {
            return o.Add(Reflections.GetPropertyName(propertyName), dataSource, Reflections.GetPropertyName(dataMember), formattingEnabled);
        }

        public static Binding AddBinding<T, U>(this ControlBindingsCollection o, System.Linq.Expressions.Expression<Func<T>> propertyName,
            object dataSource, System.Linq.Expressions.Expression<Func<U>> dataMember, bool formattingEnabled, DataSourceUpdateMode updateMode)
        {
            return o.Add(Reflections.GetPropertyName(propertyName), dataSource, Reflections.GetPropertyName(dataMember), formattingEnabled,
                updateMode);
        }

        public static Binding AddBinding<T, U>(this ControlBindingsCollection o, System.Linq.Expressions.Expression<Func<T>> propertyName,
            object dataSource, System.Linq.Expressions.Expression<Func<U>> dataMember, bool formattingEnabled, DataSourceUpdateMode updateMode,
            object nullValue)
        {
            return o.Add(Reflections.GetPropertyName(propertyName), dataSource, Reflections.GetPropertyName(dataMember), formattingEnabled,
                updateMode, nullValue);
        }

        #endregion

        #region CurrencyManager

        /// <summary>
        /// Ascending is the fallback when there is no manager, its list is not an IBindingList, or
        /// the list cannot sort.
        /// </summary>
        public static ListSortDirection GetSortDirection(this CurrencyManager currencyManager)
        {
            if (currencyManager == null) return ListSortDirection.Ascending;

            var bindingList = currencyManager.List as IBindingList;
            if (bindingList == null || bindingList.SupportsSorting == false)
                return ListSortDirection.Ascending;

            return bindingList.SortDirection;
        }

        /// <summary>
        /// Returns null in the same cases where GetSortDirection falls back to Ascending.
        /// </summary>
        public static PropertyDescriptor GetSortProperty(this CurrencyManager currencyManager)
        {
            if (currencyManager == null) return null;

            var bindingList = currencyManager.List as IBindingList;
            if (bindingList == null || bindingList.SupportsSorting == false)
                return null;

            return bindingList.SortProperty;
        }

        /// <summary>
        /// Does nothing when sorting is unsupported; otherwise the IBindingList applies the sort
        /// itself.
        /// </summary>
        public static void SetSort(this CurrencyManager currencyManager, PropertyDescriptor property, ListSortDirection sortDirection)
        {
            if (currencyManager == null) return;

            var bindingList = currencyManager.List as IBindingList;
            if (bindingList == null || bindingList.SupportsSorting == false)
                return;

            bindingList.ApplySort(property, sortDirection);
        }

        #endregion

        #region UIElement

        /// <summary>
        /// Gives the element's desired size in device pixels. For example, at 150% scaling the
        /// matrix multiplies by 1.5, so 100 x 40.2 DIPs becomes 150 x 60.3, rounded up to 150 x 61.
        /// </summary>
        public static Size GetWinFormsSize(this UIElement e)
        {
            // Get a Matrix that transforms device independent units (1/96 of an inch) to device units
            // (pixels on the display)
            System.Windows.Media.Matrix transformToDevice;

            // FromVisual returns null when the element is not shown in any window. A temporary
            // HwndSource then supplies the display transform, and it is disposed as soon as the
            // matrix has been read.
            var source = PresentationSource.FromVisual(e);
            if (source != null)
            {
                transformToDevice = source.CompositionTarget.TransformToDevice;
            }
            else
            {
                using (var Source = new HwndSource(new HwndSourceParameters()))
                {
                    transformToDevice = Source.CompositionTarget.TransformToDevice;
                }
            }

            // DesiredSize stays zero until the element is measured, so it is measured with
            // unlimited space to get its natural size.
            if (e.DesiredSize == default) e.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));

            // Casting to Vector makes Transform apply only scale and rotation and ignore the
            // matrix offset, which is right for a size.
            var deviceSize = (System.Windows.Size) transformToDevice.Transform((Vector) e.DesiredSize);

            // Each dimension is clamped to int.MaxValue before the cast, so a huge value does not
            // overflow.
            return new Size(
                (int) Math.Min(int.MaxValue, Math.Ceiling(deviceSize.Width)),
                (int) Math.Min(int.MaxValue, Math.Ceiling(deviceSize.Height)));
        }

        public static System.Drawing.Image ToGDIImage(this byte[] imageBytes)
        {
            // Null or empty input gives null instead of an exception from Image.FromStream.
            if (imageBytes == null || imageBytes.Length == 0) return null;

            // GDI+ reads from the stream for the image's whole lifetime, so it is left open; a
            // MemoryStream holds no unmanaged resources.
            return Image.FromStream(new System.IO.MemoryStream(imageBytes));
        }

        public static byte[] FromGDIImage(this System.Drawing.Image image)
        {
            if (image == null) return null;

            return (byte[]) new ImageConverter().ConvertTo(image, typeof(byte[]));
        }

        #endregion

        #region IntPtr

        /// <summary>
        /// Returns the distance from the window's outer top-left corner to its client area's
        /// top-left corner: left border width, then top border plus caption height. Example: window
        /// at (100, 50) with client origin (108, 81) gives 8 x 31.
        /// </summary>
        public static Size GetNonClientArea(IntPtr hwnd)
        {
            var clientOrigin = new POINT(0, 0);
            NativeMethods.ClientToScreen(hwnd, ref clientOrigin);

            var rectClient = new RECT();
            NativeMethods.GetWindowRect(hwnd, ref rectClient);

            return new Size(clientOrigin.X - rectClient.left, clientOrigin.Y - rectClient.top);
        }

        /// <summary>
        /// Copies the window's client area into a bitmap of bitmapSize, stretching it to fit. The
        /// source starts at the bottom client row and has a negative height, so the copy is
        /// mirrored vertically. Example: client height 300 and top offset 31 start the source at
        /// row 330 and read upward. The caller owns the returned bitmap.
        /// </summary>
        public static Bitmap GrabWindowBitmap(IntPtr hwnd, Size bitmapSize)
        {
            IntPtr hDCwindow = IntPtr.Zero;

            try
            {
                // Get the client area size
                NativeMethods.GetClientSize(hwnd, out var hwndClientArea);

                // Get the window device context
                hDCwindow = NativeMethods.GetWindowDC(hwnd);

                var returnBitmap = new Bitmap(bitmapSize.Width, bitmapSize.Height);

                using (var graphicObject = Graphics.FromImage(returnBitmap))
                {
                    // While the HDC is held the Graphics cannot draw, so ReleaseHdc sits in
                    // finally.
                    var hDest = graphicObject.GetHdc();

                    try
                    {
                        // SRCCOPY | CAPTUREBLT
                        var rop = 0x40CC0020u;

                        // Window DC coordinates start at the outer corner, so this offset locates
                        // the client area inside that DC.
                        var nonClientArea = GetNonClientArea(hwnd);

                        NativeMethods.StretchBlt(
                            hDest,
                            0, 0,
                            returnBitmap.Width, returnBitmap.Height,
                            hDCwindow,
                            nonClientArea.Width, hwndClientArea.Height + nonClientArea.Height - 1,
                            hwndClientArea.Width, -hwndClientArea.Height,
                            rop
                        );
                    }
                    finally
                    {
                        graphicObject.ReleaseHdc();
                    }

                    return returnBitmap;
                }
            }
            finally
            {
                // A DC from GetWindowDC must go back through ReleaseDC, and only if it was
                // obtained.
                if (hDCwindow != IntPtr.Zero)
                {
                    NativeMethods.ReleaseDC(hwnd, hDCwindow);
                }
            }
        }

        #endregion

        #region IWin32Window

        #region Capture by StretchBlt

        /// <summary>
        /// Sets the source rectangle to the whole client area or the whole window, starting at 0,0,
        /// and lets the detailed overload stretch it into the destination rectangle.
        /// </summary>
        public static Bitmap CaptureStretchBlt(this Form form, bool captureWindowDC, int xOriginDest, int yOriginDest,
            int widthDest, int heightDest, CopyPixelOperation pixelOperation)
        {
            if (form == null) throw new ArgumentNullException("control");
            if (!form.IsHandleCreated) throw new ArgumentException("Control not created.", "control");
            if (form.IsDisposed) throw new ObjectDisposedException("control");

            int xOriginSrc, yOriginSrc, widthSrc, heightSrc;

            // ClientSize leaves out borders and caption. The outer size matches a window DC, which
            // starts at the window's outer corner.
            if (!captureWindowDC) // client
            {
                widthSrc = form.ClientSize.Width;
                heightSrc = form.ClientSize.Height;
            }
            else
            {
                widthSrc = form.Width;
                heightSrc = form.Height;
            }

            xOriginSrc = 0;
            yOriginSrc = 0;

            return form.CaptureStretchBlt(
                captureWindowDC,
                xOriginDest, yOriginDest, widthDest, heightDest,
                xOriginSrc, yOriginSrc, widthSrc, heightSrc,
                pixelOperation);
        }

        public static Bitmap CaptureStretchBlt(this Form form, bool captureWindowDC, int xOriginDest, int yOriginDest,
            int widthDest, int heightDest, int xOriginSrc, int yOriginSrc, int widthSrc, int heightSrc, CopyPixelOperation pixelOperation)
        {
            if (form == null) throw new ArgumentNullException("control");
            if (!form.IsHandleCreated) throw new ArgumentException("Control not created.", "control");
            if (form.IsDisposed) throw new ObjectDisposedException("control");

            Bitmap destBmp = null;
            Graphics destGrp = null;
            var hdcDest = IntPtr.Zero;

            Graphics srcGrp = null;
            var hdcSrc = IntPtr.Zero;

            try
            {
                // The window DC covers borders and caption. The client path takes its DC from
                // CreateGraphics instead and builds the bitmap from that Graphics, so the bitmap
                // takes its resolution.
                if (captureWindowDC)
                {
                    hdcSrc = NativeMethods.GetWindowDC(form.Handle);
                    destBmp = new Bitmap(widthDest, heightDest);
                }
                else // client
                {
                    srcGrp = form.CreateGraphics();
                    destBmp = new Bitmap(widthDest, heightDest, srcGrp);
                    hdcSrc = srcGrp.GetHdc();
                }

                // Both DCs must be held before the blit. Their release order in finally mirrors
                // how each was obtained.
                destGrp = Graphics.FromImage(destBmp);
                hdcDest = destGrp.GetHdc();

                if (NativeMethods.StretchBlt(
                        hdcDest, xOriginDest, yOriginDest, widthDest, heightDest,
                        hdcSrc, xOriginSrc, yOriginSrc, widthSrc, heightSrc, (UInt32)pixelOperation) == false)
                {
                    // The parameterless Win32Exception takes the last Win32 error code as its
                    // cause.
                    throw new Win32Exception();
                }
            }
            finally
            {
                // Each HDC is released before its Graphics is disposed. A window DC goes back
                // through ReleaseDC, a client DC back to the Graphics it came from.
                if (hdcDest != IntPtr.Zero) destGrp.ReleaseHdc(hdcDest);
                if (destGrp != null) destGrp.Dispose();

                if (hdcSrc != IntPtr.Zero)
                {
                    if (form != null && captureWindowDC)
                        NativeMethods.ReleaseDC(form.Handle, hdcSrc);
                    else
                        srcGrp.ReleaseHdc(hdcSrc);
                }

                if (srcGrp != null) srcGrp.Dispose();
            }

            return destBmp;
        }

        #endregion

        #region Capture by BitBlt

        /// <summary>
        /// Defaults to the control's full size, including a form's borders and caption, with a
        /// plain source copy.
        /// </summary>
        public static Bitmap CaptureBitBlt(this Control control)
        {
            return control.CaptureBitBlt(true, CopyPixelOperation.SourceCopy);
        }

        public static Bitmap CaptureBitBlt(this Control control, bool captureFormNonclientArea, CopyPixelOperation pixelOperation)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));
            if (!control.IsHandleCreated) throw new ArgumentException("Control not created.", nameof(control));
            if (control.IsDisposed) throw new ObjectDisposedException(nameof(control));

            int xDest, yDest, width, height, xSrc, ySrc;

            xDest = 0; 
            yDest = 0;

            // Only a form with captureFormNonclientArea false uses ClientSize. Every other
            // control, and a form asking for non-client capture, uses the outer Size.
            if (control is Form && captureFormNonclientArea == false) // client
            {
                width = control.ClientSize.Width;
                height = control.ClientSize.Height;
            }
            else
            {
                width = control.Size.Width;
                height = control.Size.Height;
            }

            xSrc = 0;
            ySrc = 0;

            return control.CaptureBitBlt(captureFormNonclientArea, xDest, yDest, width, height, xSrc, ySrc, pixelOperation);
        }

        public static Bitmap CaptureBitBlt(this Control control, bool captureFormNonclientArea,
            int xDest, int yDest, int width, int height, int xSrc, int ySrc, CopyPixelOperation pixelOperation)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));
            if (!control.IsHandleCreated) throw new ArgumentException("Control not created.", nameof(control));
            if (control.IsDisposed) throw new ObjectDisposedException(nameof(control));

            Bitmap bitmap = null;
            Graphics destGraphics = null;
            var hdcDest = IntPtr.Zero;

            Graphics srcGraphics = null;
            var hdcSrc = IntPtr.Zero;

            // A HandleRef keeps its owner object from being collected until the native call
            // returns.
            object hdcSrcContainer = null; // Form or WinForms Graphics

            try
            {
                // Only forms use the window DC. Other controls always take the client DC from
                // CreateGraphics, whatever the flag says.
                if (control is Form && captureFormNonclientArea)
                {
                    hdcSrc = NativeMethods.GetWindowDC(control.Handle);
                    bitmap = new Bitmap(width, height);
                    hdcSrcContainer = control;
                }
                else // client
                {
                    srcGraphics = control.CreateGraphics();
                    bitmap = new Bitmap(width, height, srcGraphics);
                    hdcSrc = srcGraphics.GetHdc();
                    hdcSrcContainer = srcGraphics;
                }

                destGraphics = Graphics.FromImage(bitmap);
                hdcDest = destGraphics.GetHdc();

                // BitBlt copies pixels one to one without scaling, so width and height apply to
                // both source and destination.
                bool retVal = NativeMethods.BitBlt(new HandleRef(destGraphics, hdcDest),
                    xDest, yDest, width, height, new HandleRef(hdcSrcContainer, hdcSrc),
                    xSrc, ySrc, (int)pixelOperation);
                if (retVal == false)
                {
                    throw new Win32Exception();
                }
            }
            finally
            {
                if (hdcDest != IntPtr.Zero) destGraphics.ReleaseHdc(hdcDest);
                if (destGraphics != null) destGraphics.Dispose();

                if (hdcSrc != IntPtr.Zero)
                {
                    if ((control is Form) == true && captureFormNonclientArea == true)
                        NativeMethods.ReleaseDC(control.Handle, hdcSrc);
                    else
                        srcGraphics.ReleaseHdc(hdcSrc);
                }

                if (srcGraphics != null) srcGraphics.Dispose();
            }

            return bitmap;
        }

        #endregion

        #region Get the ancestors of the specified control

        /// <summary>
        /// Gets the ancestors of the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        public static System.Collections.Generic.IEnumerable<Control> GetAncestors(this Control control)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));

            // The walk starts at Parent, so the control itself is not included; ancestors come
            // nearest first up to the top level. As an iterator, the null check runs on the first
            // MoveNext, not at the call.
            var Current = control.Parent;
            while (Current != null)
            {
                yield return Current;
                Current = Current.Parent;
            }
        }

        #endregion

        #region Get the descendants of the specified control

        /// <summary>
        /// Gets all the descendants of the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        public static System.Collections.Generic.IEnumerable<Control> GetDescendants(this Control control)
        {
            // A null predicate accepts every control, so the whole subtree comes back.
            return GetDescendants(control, null);
        }

        /// <summary>
        /// Gets the descendants of the specified control that satisfy the specified predicate. A control that does not satisfy
        /// the predicate is omitted together with its own descendants.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="recursePredicate">The predicate to test a control's descendants against.</param>
        /// <returns>All matching descendant controls.</returns>
        public static System.Collections.Generic.IEnumerable<Control> GetDescendants(this Control control,
            Func<Control, bool> recursePredicate)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));

            // Depth-first pre-order: each child is followed by its whole subtree before its next
            // sibling. Each level adds a nested iterator.
            foreach (Control Child in control.Controls)
            {
                // A rejected child is skipped together with everything below it.
                if (recursePredicate == null || recursePredicate(Child))
                {
                    yield return Child;

                    // Checking Count avoids creating an iterator for leaf controls.
                    if (Child.Controls.Count > 0)
                        foreach (var Descendant in GetDescendants(Child, recursePredicate))
                            yield return Descendant;
                }
            }
        }

        #endregion

        #region Determine whether a control is an ancestor of another

        public static bool IsAncestorOf(this Control control, Control child)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));
            if (child == null) throw new ArgumentNullException(nameof(child));

            // Walks child's parent chain upward, so a control is never its own ancestor.
            return child.GetAncestors().Any(o => o.Equals(control));
        }

        #endregion

        #region Determine whether a control is a descendent of another

        /// <summary>
        /// Returns true when child appears anywhere in control's subtree. In a tree that is the
        /// same answer as control.IsAncestorOf(child), found by searching down instead of walking
        /// up.
        /// </summary>
        public static bool IsDescendentOf(this Control control, Control child)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));
            if (child == null) throw new ArgumentNullException(nameof(child));

            return control.GetDescendants().Any(o => o.Equals(child));
        }

        #endregion

        #region Get the maximum tab index of the specified control's child controls (non-recursive)

        /// <summary>
        /// Checks direct children only. For tab indexes 2, 5 and 3 it returns 5. No children also
        /// gives 0, the same value as children whose highest index is 0.
        /// </summary>
        public static int GetMaxTabIndex(this Control control)
        {
            if (control == null) throw new ArgumentNullException(nameof(control));

            if (control.Controls.Count == 0) return 0;

            var maxIndex = control.Controls[0].TabIndex;
            for (var i = 1; i < control.Controls.Count; i++) maxIndex = Math.Max(maxIndex, control.Controls[i].TabIndex);

            return maxIndex;
        }
        #endregion

        #endregion
    }
}
