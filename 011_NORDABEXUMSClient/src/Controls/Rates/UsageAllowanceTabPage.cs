/*
 * Hosts the WPF UsageAllowanceControl on a WinForms tab page and exposes it as an
 * IUsageAllowanceView, while a RateUsageAllowanceController does the work. The caller sets RateID
 * and CloneRateID, then calls Initialize, which builds the controller; IsValidData and GetXml both
 * dereference that controller, so they need Initialize first. DataContext passes straight through
 * to the hosted control and raises DataContextChanged only on a real change.
 */
using System;
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows.Forms;

using UMSModels = NORDABEX.UMS.Shared.Models;
using UMSViewModels = NORDABEX.UMS.Client.ViewModels.Rates;

using UMSInterfaceMethods = NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.SDK.Common.Utils;
using System.ComponentModel;
using NORDABEX.UMS.Client.Controllers.Rates;

namespace NORDABEX.UMS.Client.Controls.Rates
{
    /// <summary>
    /// UsageAllowance Tabpage control
    /// </summary>
    public partial class UsageAllowanceTabPage : UMSInterfaceMethods.NordabexTabPage, IUsageAllowanceView
    {
        #region Constructor/Fields
        private IContainer components;
        private RateUsageAllowanceController _controller;

        public UsageAllowanceTabPage()
        {
            this.InitializeComponent();
        }

        

        /// <summary>
        /// Passes the container to the base class before building the same child controls as the
        /// default constructor.
        /// </summary>
        public UsageAllowanceTabPage(System.ComponentModel.IContainer container) : base(container)
        {
            this.InitializeComponent();
        }

        #endregion

        #region Events and Event Handlers

        public object DataContext
        {
            get
            {
                return this._wpfControl.DataContext;
            }
            set
            {
                // On object, != compares references, so assigning a different but equal object
                // still counts as a change and raises the event.
                if (this._wpfControl.DataContext != value)
                {
                    this._wpfControl.DataContext = value;
                    this.OnDataContextChanged(System.EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Creates the controller and initializes it.
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            // FindForm returns null until the page sits inside a Form, so Initialize should run
            // after the page has been placed on one.
            this._controller = new Controllers.Rates.RateUsageAllowanceController(this,
                new UmsMessageService(this),
                new UmsErrorService(this.FindForm()),
                RateID,
                CloneRateID);

            return this._controller.Initialize();
        }

        /// <summary>
        /// This method will allow the calling class to
        /// validate the data on the form.
        /// </summary>
        /// <returns>TRUE if requirements have been met.</returns>
        public bool IsValidData()
        {
            // Validity is whatever the controller's CanSave reports, and calling this before
            // Initialize throws NullReferenceException.
            return this._controller.CanSave;

        }

        /// <summary>
        /// This page neither saves nor refreshes itself, and both calls throw
        /// NotSupportedException.
        /// </summary>
        public bool Save()
        {
            throw new System.NotSupportedException();
        }

        public event EventHandler DataContextChanged;
        public bool RefreshView()
        {
            throw new System.NotSupportedException();
        }

        public IWin32Window OwningWindow => throw new System.NotSupportedException();

        public object ErrorContext
        {
            // Returns the same object as DataContext.
            get => this._wpfControl.DataContext;
            set
            {
            }
        }

        public int RateID { get; set; }
        public int CloneRateID { get; set; }

        /// <summary>
        /// Raises the DataContextChanged event.
        /// </summary>
        /// <param name="e">Event to raise.</param>
        protected void OnDataContextChanged(System.EventArgs e)
        {
            // Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            var handler = this.DataContextChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Returns the XML for the UMS Model
        /// </summary>
        /// <returns>XML of UMS Model</returns>
        protected internal string GetXml()
        {
            // Stamps the live model, not a copy, with the current user just before serializing, so
            // the XML carries that user.
            this._controller.ViewModel.Model.UserAltered = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
            return ObjectSerializer.SerializeToXml(this._controller.ViewModel.Model);
        }

        #endregion

        #region Methods

        #endregion

        /// <summary>
        /// Model View Presenter
        /// </summary>
        public NORDABEX.UMS.FWK.UI.Views.IUmsViewPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// Disposes the components container only when disposing is true and it exists, then lets
        /// the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
