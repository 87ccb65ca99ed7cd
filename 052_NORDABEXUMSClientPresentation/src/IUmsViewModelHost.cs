using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Presentation
{
    /// <summary>
    /// Gives a view access to its IUmsViewModel so it can get or replace it.
    /// </summary>
    public interface IUmsViewModelHost
    {
        /// <summary>
        /// This is where the data is coming from.
        /// </summary>
        IUmsViewModel ViewModel { get; set; }
    }
}
