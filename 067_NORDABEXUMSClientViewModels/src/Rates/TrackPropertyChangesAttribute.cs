using System;

namespace NORDABEX.UMS.SDK.Common.ViewModels
{
    /// <summary>
    /// Marks a view model whose property changes are tracked; AllProperties takes in every
    /// property of the class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class TrackPropertyChangesAttribute : Attribute
    {
        /// <summary>
        /// Tracks changes to every property of the marked class.
        /// </summary>
        public bool AllProperties { get; set; }
    }
}
