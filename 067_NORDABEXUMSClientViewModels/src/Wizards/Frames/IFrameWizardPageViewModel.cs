using System;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.Frames
{
    /// <summary>
    /// Defines an abstract Wizard View Model, based on the Group Scenario, which are
    /// views that transition from one page to the next page, and have one or more
    /// object structures and groups. This page provides the base unit for the visual transition.
    /// This base class provides basic membership has a part of an enclosing wizard view model.
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.Wizards.Frames.IFrameWizardGroupViewModel" />
    public interface IFrameWizardPageViewModel : IInitFormViewModel
    {
        /// <summary>
        /// Gets the flag that determines if the wizard page is active.
        /// </summary>
        bool IsPageActive { get; }

        /// <summary>
        /// Internal use only, gets/sets if the page is active.
        /// </summary>
        bool IsPageActiveInternal { get; set; }

        /// <summary>
        /// Gets the Frame Wizard Group View Model.
        /// </summary>
        /// <returns></returns>
        IFrameWizardGroupViewModel FrameWizardGroupViewModel { get; }

        /// <summary>
        /// Internal Use only. Gets/sets the Validate Frame Wizard Group View Model from
        /// the memberhsip collection.
        /// </summary>
        IFrameWizardGroupViewModel FrameWizardGroupViewModelInternal { get; set; } 

        /// <summary>
        /// Raised when the user requests to go 'Back'.
        /// </summary>
        event EventHandler RequestBack;
        /// <summary>
        /// Raised when the user requested to go to the 'Next' screen.
        /// </summary>
        event EventHandler RequestNext;
        /// <summary>
        /// Raised when the user request to restart the wizard.
        /// </summary>
        event EventHandler RequestRestart;
    }
}
