using System;

namespace NORDABEX.UMS.Client.ViewModels.Interfaces
{
    /// <summary>
    /// Defines an interface that supplies a display name.
    /// </summary>
    public interface IDisplayName
    {
        /// <summary>
        /// Gets the Display Name.
        /// </summary>
        String DisplayName { get; }
    }
}
