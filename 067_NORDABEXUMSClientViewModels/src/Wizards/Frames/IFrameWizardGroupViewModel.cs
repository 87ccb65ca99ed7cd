namespace NORDABEX.UMS.Client.ViewModels.Wizards.Frames
{
    /// <summary>
    /// Defines an abstract Wizard View Model, based on the Frame Scenario, which are
    /// views that transition from one group and one page, to the next page and group, and so on.
    /// This base class provides basic membership has a part of the top level wizard view model.
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.IUmsFormViewModel" />
    public interface IFrameWizardGroupViewModel : IInitFormViewModel
    {
        /// <summary>
        /// Gets the flag that determines if the wizard group is active.
        /// </summary>
        bool IsGroupActive { get; }

        /// <summary>
        /// Internal use only, gets/sets if the group is active.
        /// </summary>
        bool IsGroupActiveInternal { get; set; }

        /// <summary>
        /// Gets the Frame Wizard Form View Model.
        /// </summary>
        /// <returns></returns>
        IFrameWizardFormViewModel FrameWizardFormViewModel { get; }

        /// <summary>
        /// Internal Use only. Gets/sets the Validate Wizard Form View Model from
        /// the memberhsip collection.
        /// </summary>
        IFrameWizardFormViewModel FrameWizardFormViewModelInternal { get; set; }

        /// <summary>
        /// Provides an override to enable group implemennters to handle the is group active 
        /// changed event.
        /// </summary>
        /// <param name="isActive">TRUE if the group is becoming active.</param>
        /// <returns></returns>
        bool OnSetGroupActiveInternal(bool isActive);
    }
}
