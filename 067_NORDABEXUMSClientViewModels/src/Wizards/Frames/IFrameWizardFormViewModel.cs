namespace NORDABEX.UMS.Client.ViewModels.Wizards.Frames
{
    /// <summary>
    /// Defines an abstract Wizard View Model, based on the Frame Scenario, which are
    /// views that transition from one group and one page, to the next page and group, and so on.
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.IUmsFormViewModel" />
    public interface IFrameWizardFormViewModel : IInitFormViewModel
    {
        /// <summary>
        /// Gets the Active Group View Model.
        /// </summary>
        /// <returns></returns>
        IUmsFormViewModel ActiveGroupViewModel { get; }
    }
}
