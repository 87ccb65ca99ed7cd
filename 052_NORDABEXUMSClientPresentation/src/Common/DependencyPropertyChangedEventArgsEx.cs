using System;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Common
{
    /// <summary>
    /// This is a class deriving from EventArgs, unlike WPF's DependencyPropertyChangedEventArgs
    /// struct. All three values are fixed at construction.
    /// </summary>
    public class DependencyPropertyChangedEventArgsEx : EventArgs
    {
        /// <summary> Constructor </summary>
        public DependencyPropertyChangedEventArgsEx(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property;
            NewValue = newValue;
            OldValue = oldValue;
        }

        #region Properties

        /// <summary> New value of the property after the change. </summary>
        public object NewValue { get; }

        /// <summary> Old value of the property before the change. </summary>
        public object OldValue { get; }

        /// <summary> The property that changed. </summary>
        public DependencyProperty Property { get; }

        #endregion
    }
}
