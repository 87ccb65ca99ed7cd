using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.UsageImport.ViewModels
{
    /// <summary>
    /// Wizard page containing welcome information for usage import.
    /// </summary>
    public class UsageImportStartViewModel : WizardPageViewModel
    {


        /// <summary>
        /// Initializes a new instance of the UsageImportStartViewModel class.
        /// </summary>
        public UsageImportStartViewModel()
        {
            Name = "Welcome to the Usage Import Wizard";
            Description = "Click 'Next' to begin.";
        }

        /// <summary>
        /// Gets the model for this view.
        /// </summary>
        public UsageImportViewModel FormModel
        {
            get { return base.FormModel as UsageImportViewModel; }
        }

        #region Overrides of WizardPageViewModel

        /// <summary>
        /// Gets a value indicating whether the CanMoveNext property.
        /// </summary>
        /// <returns>A value indicating whether the CanMoveNext property.</returns>
        protected override bool GetCanMoveNextCore()
        {
            // As the first page, it can only go forward or cancel; Back and Finish are disabled.
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the CanMoveBack property.
        /// </summary>
        /// <returns>A value indicating whether the CanMoveBack property.</returns>
        protected override bool GetCanMoveBackCore()
        {
            // There is no earlier page to return to.
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the CanFinish property.
        /// </summary>
        /// <returns>A value indicating whether the CanFinish property.</returns>
        protected override bool GetCanFinishCore()
        {
            // Finish is unavailable until the user has gone through the later pages.
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the CanCancel property.
        /// </summary>
        /// <returns>A value indicating whether the CanCancel property.</returns>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Perfoms the actions related to a wizard page getting control (being activated).
        /// </summary>
        /// <param name="direction">The method by which the page had control provided.</param>
        protected override void OnActivated(MoveDirection direction)
        {
        }

        /// <summary>
        /// Perfoms the actions related to a wizard page losing control (being deactivated).
        /// </summary>
        /// <param name="direction">The method by which the page had control surrendered.</param>
        protected override void OnDeactivated(MoveDirection direction)
        {

        }

        /// <summary>
        /// Validate the move to the next page.
        /// </summary>
        /// <returns>
        /// A value indicating whether the move is validated.
        /// </returns>
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Validate the move to the previous page.
        /// </summary>
        /// <returns>
        /// A value indicating whether the move is validated.
        /// </returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
        #endregion
    }
}
