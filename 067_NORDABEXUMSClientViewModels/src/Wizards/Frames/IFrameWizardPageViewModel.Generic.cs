using System;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.Frames
{
    /// <summary>
    /// Defines the Generic Type Interface version (TPageType is an enumeration) of the Frame Wizard Page (group) view model.
    /// </summary>
    /// <typeparam name="TPageType">Required. The Page generic enumeration type.</typeparam>
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.Wizards.Frames.IFrameWizardPageViewModel" />
    public interface IFrameWizardPageViewModel<TPageType> : IFrameWizardPageViewModel where TPageType : struct, IConvertible, IComparable, IFormattable
    {
        /// <summary>
        /// Provides an override to enable implementers to handle the is page active 
        /// changed event.
        /// </summary>
        /// <param name="oldValue">The previous page type.</param>
        /// <param name="newValue">The new page type.</param>
        /// <param name="isActive">TRUE if the page is becoming active.</param>
        /// <returns></returns>
        bool OnSetPageActiveInternal(TPageType oldValue, TPageType newValue, bool isActive);

        /// <summary>
        /// Gets the Next Page type in the page publisher.
        /// </summary>
        TPageType GetNextPageType(); 

        /// <summary>
        /// Gets the Back page type in the page publisher.
        /// </summary>
        TPageType GetBackPageType();
    }
}
