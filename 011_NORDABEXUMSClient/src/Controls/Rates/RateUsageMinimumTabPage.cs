using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows.Forms;

using UMSModels = NORDABEX.UMS.Shared.Models.Rates;
using UMSViewModels = NORDABEX.UMS.Client.ViewModels.Rates;

using UMSInterfaceMethods = NORDABEX.UMS.FWK.UI.TabPage;
using System.ComponentModel;
using NORDABEX.UMS.Client.Presentation;
using System.Collections.ObjectModel;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.Services;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Controls.Rates
{
    /// <summary>
    /// Class to display rate window for setting usage minimum as form.
    /// </summary>
    public partial class RateUsageMinimumTabPage : UMSInterfaceMethods.NordabexTabPage, IRateUsageMinimumView
    {
        #region Constructor/Fields
        
        private RateUsageMinimumController _controller;
        private IContainer components;
             
        /// <summary>
        /// Default constructor
        /// </summary>
        public RateUsageMinimumTabPage()
        {
            this.InitializeComponent();
        }
        public int RateID
        {
            get;
            set;
        }
        public int CloneRateID
        {
            get;
            set;
        }
        #endregion

        #region Events and Event Handlers
        /// <summary>
        /// Creates the controller and initializes it.
        /// </summary>
        /// <returns></returns>
        public bool Initialize() {
            // The controller gets RateID and CloneRateID as they are at this moment, so both must
            // be set before Initialize is called.
            this._controller = new RateUsageMinimumController(this,
                new UmsMessageService(this),
                new UmsErrorService(this.FindForm()),
                RateID,
                CloneRateID
                );
            return this._controller.Initialize();
        }

        /// <summary>
        /// This method will allow the calling class to
        /// validate the data on the form.
        /// </summary>
        /// <returns>TRUE if requirements have been met.</returns>
        public bool IsValidData() {
            // Only valid after Initialize; before that the controller is null.
            return this._controller.CanSave;
        }

        public bool Save() {
            throw new System.NotSupportedException();
        }

        public bool RefreshView() {
            throw new System.NotSupportedException();
        }

        public System.Windows.Forms.IWin32Window OwningWindow => throw new System.NotSupportedException();

        /// <summary>
        /// Errors are reported against the hosted WPF control's DataContext; assigned values are
        /// ignored.
        /// </summary>
        public object ErrorContext { get => this._wpfControl.DataContext;
            set
            {
            }
        }

        public event System.EventHandler DataContextChanged;
        public object DataContext {
            get {
                return this._wpfControl.DataContext;
            }
            set
            {
                // The event is raised only when the reference actually changes, so assigning the
                // same object again does not trigger handlers twice.
                if (this._wpfControl.DataContext != value)
                {
                    this._wpfControl.DataContext = value;
                    this.OnDataContextChanged(System.EventArgs.Empty);
                }
            }
        }

        public NORDABEX.UMS.FWK.UI.Views.IUmsViewPresenter Presenter { get; set; }
        /// <summary>
        /// Raises the DataContextChanged event.
        /// </summary>
        /// <param name="e">Event to raise.</param>
        protected void OnDataContextChanged(System.EventArgs e)
        {
            // The delegate is copied first so a handler removed between the check and the call
            // cannot cause a null reference.
            var handler = this.DataContextChanged;

            if (handler != null) handler(this, e);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Function for returning the RateUsageMinimum model from the Wpf controller.
        /// </summary>
        /// <returns>RateUsageMinimum model</returns>
        protected internal UMSModels.RateUsageMinimum GetRateUsageMinimum()
        {
            // The current user id is stamped on the model each time it is read, so whoever fetches
            // the model last is recorded as the editor.
            this._controller.ViewModel.Model.UserAltered = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
            return this._controller.ViewModel.Model;
        }
        /// <summary>
        /// Method to push measurement types in Wpf layer from windows layer.
        /// </summary>
        /// <param name="list">List of :ReadMeasurementTypeViewModel items to push.</param>
        protected internal void ApplyMeasurementTypes(ObservableCollection<ReadMeasurementTypeViewModel> list)
        {
            // Measurement types come from the Windows Forms side and must be pushed after
            // Initialize, since the controller is created there.
            this._controller.MeasurementTypes = list;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
