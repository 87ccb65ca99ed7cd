using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Controls.Wizards
{
    /// <summary>
    /// Represents a UI visualization for a page of wizard.
    /// </summary>
    public class WizardPageControl : NordabexUserControl
    {
        #region Fields

        private WizardPageViewModel _ViewModel;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="WizardPageControl"/> class.
        /// </summary>
        protected WizardPageControl()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the data contex for this view.
        /// </summary>
        public WizardPageViewModel ViewModel
        {
            // Replacing the model unbinds the old one before binding the new one, so a page never
            // listens to two models.
            get
            {
                return _ViewModel;
            }
            set
            {
                if (_ViewModel != null)
                    ClearDataBindings(_ViewModel);

                SetViewModelCore(value);

                if (value != null)
                    SetDataBindings(value);
            }
        }

        /// <summary>
        /// Specifies the vertical-spreading panel while rendering.
        /// This control should be the only one in docking <see cref="DockStyle.Fill"/>.
        /// </summary>
        public Control SpringPanelControl { get; set; }

        #endregion

        #region Methods

        #region Events

        /// <summary>
        /// Reacts only to IsVisible and UseWaitCursor; other property names are ignored.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(WizardPageViewModel.IsVisible):
                    Visible = ViewModel.IsVisible;
                    // Focus is taken only when the page becomes visible and the model asks for it.
                    if (ViewModel.AutoFocus && ViewModel.IsVisible)
                        Focus();
                    break;
                case nameof(WizardPageViewModel.UseWaitCursor):
                    if (ViewModel.UseWaitCursor)
                        Cursor = Cursors.WaitCursor;
                    else
                        Cursor = Cursors.Default;
                    break;
            }
        }

        #endregion

        #region Cool stuff

        /// <summary>
        /// Sets the new view model to this UI for binding.
        /// </summary>
        /// <param name="PageModel">
        /// The new valid view model.
        /// </param>
        protected virtual void SetViewModelCore(WizardPageViewModel PageModel)
        {
            _ViewModel = PageModel;
        }

        /// <summary>
        /// Sets the data bindings between data context and UI widgets.
        /// A view model is guaranteed to be not <c>null</c>.
        /// </summary>
        /// <param name="PageModel">
        /// The valid view model to bind with UI.
        /// </param>
        protected virtual void SetDataBindings(WizardPageViewModel PageModel)
        {
            // Owner is set before subscribing, so a handler raised later can reach the page
            // through it.
            PageModel.Owner = this;
            PageModel.PropertyChanged += ViewModel_PropertyChanged;
            Visible = PageModel.IsVisible;
        }

        /// <summary>
        /// Clears all bindings established before.
        /// A view model is guaranteed to be not <c>null</c>.
        /// </summary>
        /// <param name="PageModel">
        /// The same model used as parameter in <see cref="SetDataBindings"/> method.
        /// </param>
        protected virtual void ClearDataBindings(WizardPageViewModel PageModel)
        {
            // The page takes the old model's visibility before unbinding, since no further changes
            // will reach it.
            Visible = PageModel.IsVisible;
            PageModel.PropertyChanged -= ViewModel_PropertyChanged;
            PageModel.Owner = null;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="WizardPageControl"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Setting the model to null runs ClearDataBindings, which unsubscribes the
                    // handler and clears Owner.
                    ViewModel = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
