using System;

namespace NORDABEX.UMS.Client.ViewModels.Interfaces
{
    /// <summary>
    /// An interface that provides a Sort Index value.
    /// </summary>
    public interface ISortIndex
    {
        /// <summary>
        /// Gets the Sort Index.
        /// </summary>
        /// <returns></returns>
        int SortIndex { get; set; }
    }

}
