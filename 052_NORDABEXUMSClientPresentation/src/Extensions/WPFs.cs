using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// WPF helpers shared by the client's views: keyboard focus, visual tree searches, commands and
    /// GDI+ to WPF conversions.
    /// </summary>
    public static class WPFs
    {
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        #region Focus

        /// <summary>
        /// Moves keyboard focus onto the element, or into it when it cannot take focus itself.
        /// </summary>
        public static bool SetElementFocus(this UIElement element)
        {
            return SetElementFocus(element, null, false);
        }

        /// <summary>
        /// Moves keyboard focus onto the descendant named specificElementName; a null or empty name,
        /// or a name that is not found, focuses the element itself.
        /// </summary>
        public static bool SetElementFocus(this UIElement element, string specificElementName)
        {
            return SetElementFocus(element, specificElementName, false);
        }

        /// <summary>
        /// Moves keyboard focus onto the descendant named specificElementName (or the element
        /// itself); with focusSelected, a selector's selected item container takes the focus.
        /// </summary>
        public static bool SetElementFocus(this UIElement element, string specificElementName, bool focusSelected)
        {
            if (element == null)
                return false;

            UIElement target = element;

            if (!string.IsNullOrEmpty(specificElementName))
            {
                var named = element.FindVisualChildEx<FrameworkElement>(o => o.Name == specificElementName);
                if (named != null)
                    target = named;
            }

            if (focusSelected && target is Selector selector && selector.SelectedItem != null)
            {
                var container = selector.ItemContainerGenerator.ContainerFromItem(selector.SelectedItem) as UIElement;
                if (container != null)
                    target = container;
            }

            if (target.Focusable)
            {
                target.Focus();
                return Equals(Keyboard.Focus(target), target) || target.IsKeyboardFocusWithin;
            }

            return target.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }

        #endregion

        #region Visual tree

        /// <summary>
        /// The first descendant of type T, searched depth first; null when there is none.
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            return FindVisualChildEx<T>(parent, null);
        }

        /// <summary>
        /// The first descendant of type T that the predicate accepts, searched depth first; null when
        /// there is none. A null predicate accepts every T.
        /// </summary>
        public static T FindVisualChildEx<T>(this DependencyObject parent, Func<T, bool> predicate) where T : DependencyObject
        {
            foreach (var child in FindVisualChildren<T>(parent))
            {
                if (predicate == null || predicate(child))
                    return child;
            }

            return null;
        }

        /// <summary>
        /// Every descendant of type T, depth first.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                yield break;

            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                if (child is T found)
                    yield return found;

                foreach (var descendant in FindVisualChildren<T>(child))
                    yield return descendant;
            }
        }


        /// <summary>
        /// The nearest ancestor of type T in the visual tree; null when there is none.
        /// </summary>
        public static T FindVisualParent<T>(this DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = child == null ? null : VisualTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as T;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Runs the command without a parameter when it can execute; a null command does nothing.
        /// </summary>
        public static void Execute(this ICommand command)
        {
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }

        /// <summary>
        /// Whether the command can execute without a parameter, as the parameterless Execute runs it.
        /// </summary>
        public static bool CanExecute(this ICommand command)
        {
            return command.CanExecute(null);
        }

        #endregion

        #region GDI+

        /// <summary>
        /// A WPF copy of the bitmap.
        /// </summary>
        public static BitmapSource ToBitmapSource(this System.Drawing.Bitmap bitmap)
        {
            if (bitmap == null)
                return null;

            IntPtr hBitmap = bitmap.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hBitmap);
            }
        }

        /// <summary>
        /// The WPF colour with the same alpha, red, green and blue.
        /// </summary>
        public static Color ToMediaColor(this System.Drawing.Color color)
        {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        #endregion
    }
}
