using System;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// Marks a stateful view model whose property changes are tracked; AllProperties set means
    /// every property counts, not only the ones named on the model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class TrackPropertyChangesAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets whether all properties of the view model are tracked.
        /// </summary>
        public bool AllProperties { get; set; }
    }
}
