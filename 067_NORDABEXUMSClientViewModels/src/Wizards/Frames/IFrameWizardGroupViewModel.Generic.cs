using System;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.Frames
{
	/// <summary>
	/// Defines the Generic Type Interface version (TPageType is an enumeration) of the Frame Wizard Group view model.
	/// </summary>
	/// <typeparam name="TPageType">Required. The Page generic enumeration type.</typeparam>
	/// <seealso cref="NORDABEX.UMS.Client.ViewModels.Wizards.Frames.IFrameWizardGroupViewModel" />
	public interface IFrameWizardGroupViewModel<TPageType> : IFrameWizardGroupViewModel where TPageType : struct, IConvertible, IComparable, IFormattable
    {
        /// <summary>
        /// Gets the default page type, which is used to determine if the current active page
        /// type is if the calling group is the active group.
        /// </summary>
        /// <returns></returns>
        TPageType GetDefaultPageType();
    }
}
