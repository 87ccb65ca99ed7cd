using System;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// This interface must be implemented by all View Models that implement the InitFormViewModelBase abstract base class. It describes a 
    /// basic View Model that can Initialize itself and can refresh itself based on a given set of parameters. The type of lifetime for an View
    /// Model implementing this interface is transient.
    /// </summary>
    public interface IInitFormViewModel : IUmsFormViewModel
    {
        /// <summary>
        /// Can be used to determined if this View Model is initializing or not.
        /// </summary>
        Boolean IsInitializing { get; }
        /// <summary>
        /// Can be used to determined if this View Model is refreshing or not.
        /// </summary>
        Boolean IsRefreshing { get; }
    }
}
