using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Provides generic extension methods for WinForms classes.
    /// </summary>
    public static class WinFormsEx
    {
        /// <summary>
        /// Strongly-typed alternative to the ControlBindingCollection's Add method, which takes in delegates for the PropertyName and DataMember,
        /// because we all know how handy it is to be able to misspell a property name (honk if you've been bitten by this problem)...
        /// <example>
        /// Wow!  Look how simple this is!  Plus you can never misspell a property name ever again!
        /// txtDocumentsSearchedFor.DataBindings.Add( ()=>txtDocumentsSearchedFor.Text, AppInfo, ()=>AppInfo.DocumentsSearchedFor);
        /// </example>
        /// </summary>
        /// <typeparam name="T">Type of the object being bound (the "powerful" inferred type variable).</typeparam>
        /// <typeparam name="U">Type of the member on the specific object to bind to (the otheralso "powerful" inferred type variable).</typeparam>
        /// <param name="o"></param>
        /// <param name="propertyName">Property on the UI object to bind to.</param>
        /// <param name="dataSource">Instance of the object to bind to (the DataSource property on the underlying Binding object)</param>
        /// <param name="dataMember">Property on the object to bind to.</param>
        /// <returns>The new Binding instance.</returns>
        [System.Diagnostics.DebuggerStepThrough()]
        public static Binding Add<T, U>(this ControlBindingsCollection o, System.Linq.Expressions.Expression<Func<T>> propertyName, Object dataSource, System.Linq.Expressions.Expression<Func<U>> dataMember)
        {
            // The Expression parameters are passed through uncompiled; WinForms.AddBinding turns
            // them into the property name and data member.
            return WinForms.AddBinding<T, U>(o, propertyName, dataSource, dataMember);
        }

        /// <summary>
        /// Strongly-typed alternative to the ControlBindingCollection's Add method, with formatting switched on or off.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static Binding Add<T, U>(this ControlBindingsCollection o, System.Linq.Expressions.Expression<Func<T>> propertyName, Object dataSource, System.Linq.Expressions.Expression<Func<U>> dataMember, bool formattingEnabled)
        {
            return WinForms.AddBinding<T, U>(o, propertyName, dataSource, dataMember, formattingEnabled);
        }

        /// <summary>
        /// Strongly-typed alternative to the ControlBindingCollection's Add method, which takes in delegates for the PropertyName and DataMember,
        /// because we all know how handy it is to be able to misspell a property name (honk if you've been bitten by this problem)...
        /// </summary>
        /// <typeparam name="T">Type of the object being bound (the "powerful" inferred type variable).</typeparam>
        /// <typeparam name="U">Type of the member on the specific object to bind to (the otheralso "powerful" inferred type variable).</typeparam>
        /// <param name="o"></param>
        /// <param name="propertyName">Property on the UI object to bind to.</param>
        /// <param name="dataSource">Instance of the object to bind to.</param>
        /// <param name="dataMember">Property on the object to bind to.</param>
        /// <param name="formattingEnabled"> A value indicating whether to format the displayed value.</param>
        /// <param name="updateMode">A value indicating when changes to the data source are propagated back to the data source. </param>
        /// <returns>The new <see cref="Binding"/> instance.</returns>
        [System.Diagnostics.DebuggerStepThrough()]
        public static Binding Add<T, U>(this ControlBindingsCollection o, System.Linq.Expressions.Expression<Func<T>> propertyName, Object dataSource, System.Linq.Expressions.Expression<Func<U>> dataMember, bool formattingEnabled, DataSourceUpdateMode updateMode)
        {
            return WinForms.AddBinding<T, U>(o, propertyName, dataSource, dataMember, formattingEnabled, updateMode);
        }

        /// <summary>
        /// Strongly-typed alternative to the ControlBindingCollection's Add method, which takes in delegates for the PropertyName and DataMember,
        /// because we all know how handy it is to be able to misspell a property name (honk if you've been bitten by this problem)...
        /// </summary>
        /// <typeparam name="T">Type of the object being bound (the "powerful" inferred type variable).</typeparam>
        /// <typeparam name="U">Type of the member on the specific object to bind to (the otheralso "powerful" inferred type variable).</typeparam>
        /// <param name="o"></param>
        /// <param name="propertyName">Property on the UI object to bind to.</param>
        /// <param name="dataSource">Instance of the object to bind to.</param>
        /// <param name="dataMember">Property on the object to bind to.</param>
        /// <param name="formattingEnabled"> A value indicating whether to format the displayed value.</param>
        /// <param name="updateMode">A value indicating when changes to the data source are propagated back to the data source. </param>
        /// <param name="nullValue"> The value to be used for display in place of <see cref="DBNull"/>. </param>
        /// <returns>The new <see cref="Binding"/> instance.</returns>
        [System.Diagnostics.DebuggerStepThrough()]
        public static Binding Add<T, U>(this ControlBindingsCollection o, System.Linq.Expressions.Expression<Func<T>> propertyName, Object dataSource, System.Linq.Expressions.Expression<Func<U>> dataMember, bool formattingEnabled, DataSourceUpdateMode updateMode, Object nullValue)
        {
            return WinForms.AddBinding<T, U>(o, propertyName, dataSource, dataMember, formattingEnabled, updateMode, nullValue);
        }

        /// <summary>
        /// Finds the ancestors parent form for any given WinForms control, or null if one could not be found.
        /// </summary>
        /// <param name="Control">A WinForms control.</param>
        /// <returns>A form, or null.</returns>
        public static Form FindFormEx(this Control Control)
        {
            if (Control == null) return null;
            // The standard WinForms parent chain is tried first. The WPF route is used only when
            // the control is not parented to a form.
            Form result = Control.FindForm();
            // get the easy one up front to save time...
            if (result != null) return result;
            // allow interoperative WPF support
            if (Control is IWPFChildAware) {
                System.Windows.UIElement myParentElement = ((IWPFChildAware)Control).ParentElement;
                if (myParentElement != null)
                    return FindFormEx(myParentElement);
            }
            return null;
        }
        /// <summary>
        /// Finds the parent form of WPF UIElement or null if one could not be found.
        /// </summary>
        public static Form FindFormEx(this System.Windows.UIElement frameworkElement) {
            if (frameworkElement == null) return null;
            // The visual must already be connected to an HWND-based presentation source, so an
            // element not yet shown returns null.
            System.Windows.Interop.HwndSource hwnd = System.Windows.PresentationSource.FromVisual(frameworkElement) as System.Windows.Interop.HwndSource;
            if (hwnd == null) return null;
            // This reaches a form only when the WPF content is hosted by an ElementHost. The
            // search then recurses, and a WinForms control hosted deeper inside WPF climbs again.
            System.Windows.Forms.Integration.ElementHost host = (System.Windows.Forms.Control.FromChildHandle(hwnd.Handle) as System.Windows.Forms.Integration.ElementHost);
            if (host == null) return null;
            return FindFormEx(host);
        }
        /// <summary>
        /// Gets the commands for the instance's parent element keybindings.
        /// </summary>
        public static IEnumerable<KeyValuePair<System.Windows.Input.ICommand, Object>> GetKeyBindingCommands(this IWPFChildAware WPFChildAware, System.Windows.Forms.Keys keyData)
        {
            // This check runs only when enumeration starts, not at the call, because the method is
            // an iterator that uses yield.
            if (WPFChildAware == null) throw new ArgumentNullException("WPFChildAware");
            if (WPFChildAware.ParentElement != null) {
                // Bindings without a command are skipped. A binding with a null CommandParameter
                // is still returned.
                foreach (var binding in WPFChildAware.ParentElement.FindKeyBindings().Where(o => (o.Command != null) && (o.IsKeyBindingCombination(keyData)))) {
                    yield return new KeyValuePair<System.Windows.Input.ICommand, Object>(binding.Command, binding.CommandParameter);
                }
            }
        }

    }
}
