using System;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.Contacts;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using NORDABEX.UMS.Client.Views.Contacts;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;

using System.Data;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    /// <summary>
    /// AWCustomerContacts.
    /// </summary>
    public  class AWCustomerContacts : WizardPage
    {
        #region Private Variables
        private System.ComponentModel.IContainer components = null;
        private NORDABEX.UMS.Client.Presentation.Forms.FormElementHost manageContactsHost;
        private ManageContactsView manageContactsView;

        /// <summary>
        /// attribute for holding locations selected service
        /// </summary>
        private DataTable dtbServices = new DataTable("LocServices");

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="AWCustomerContacts"/> class.
        /// </summary>
        public  AWCustomerContacts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the page title.
        /// </summary>
        /// <value>
        /// The page title.
        /// </value>
        public override string PageTitle
        {
            get
            {
                return "Add customer contacts";
            }
        }

        /// <summary>
        /// Gets the title to be displayed in the account wizard's check list.
        /// </summary>
        /// <value>
        /// The page check list title.
        /// </value>
        public override string PageCheckListTitle
        {
            get
            {
                return "Customer Contacts";
            }
        }

        /// <summary>
        /// Called when this page is activated in the wizard.
        /// </summary>
        public override bool OnSetActive()
        {
            // The contacts controller is created once, on first activation, and is marked by
            // DataContext still being null. Later activations reuse it.
            var contactsView = manageContactsHost.Child as ManageContactsView;
            ManageContactsController vmController;

            if (contactsView.DataContext == null)
            {
                contactsView.OwnerForm = Wizard;
                contactsView.Presenter = Wizard;

                var controller = new ManageContactsController(Wizard.CustomerID, Wizard.LocationID, contactsView,
                    new UmsMessageService(Wizard), new UmsErrorService(Wizard));

                contactsView.DataContext = controller;

                // Initialize has to come before Refresh so the controller is set up before it
                // loads contacts.
                controller.Initialize();
                controller.Refresh();
            }

            vmController = contactsView.DataContext as ManageContactsController;

            // If the wizard's customer changed since the controller was built, its contacts are
            // reloaded for the new customer.
            if (Wizard.CustomerID != vmController.CustomerID)
            {
                vmController.Refresh();
            }

            Wizard.SetWizardButtons(WizardButton.Finish | WizardButton.Next | WizardButton.Back);
            return true;
        }

        /// <summary>
        /// KIlls active.
        /// </summary>
        /// <returns></returns>
        protected internal override bool OnKillActive()
        {
            var viewController = (manageContactsHost.Child as ManageContactsView).DataContext as ManageContactsController;
            var parentWizard = Wizard as AccWizPage;

            // Annotation validation is switched on only when the user leaves the page, so errors
            // do not appear while contacts are still being typed.
            viewController.ViewModel.IsDataAnnotationValidationEnabled = true;

            if (viewController.ViewModel.IsValid)
            {
                // Only contacts with changes are handed to the wizard. The sequence is evaluated
                // lazily, so it reflects the collection's state when it is enumerated.
                parentWizard.Contacts = viewController.ViewModel.Contacts.Where(x => x.HasChanges);
                return true;
            }
            // Returning false keeps the user on this page while any contact is invalid.
            return false;
        }

        /// <summary>
        /// called when wizard is finished
        /// </summary>
        /// <returns></returns>
        public override string OnWizardPreFinish()
        {
            AccWizPage parentWizard = Wizard as AccWizPage;

            // Location services are loaded first when the wizard has none selected yet, so the
            // check below sees them; an existing selection is kept.
            bool loadServices = parentWizard.SelService == null || parentWizard.SelService.Rows.Count == 0;
            if (loadServices)
            {
                CreateLocServices();
            }
            if (loadServices && dtbServices.Rows.Count <= 0)
            {
                MessageBox.Show(ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.RequireService));
                return typeof(AWServices).Name;
            }
            else
            {
                // Loaded location services are stored only when the wizard has none selected yet, so an
                // existing selection is kept.
                if (loadServices)
                {
                    dtbServices.TableName = "LocServices";

                    //process to remove exisiting serv data from wizardsource
                    if (Wizard.WizardSource.Tables.Contains("LocServices"))
                    {
                        // Any earlier LocServices table is removed so that adding the new table
                        // under the same name does not fail.
                        Wizard.WizardSource.Tables.Remove("LocServices");
                        Wizard.WizardSource.AcceptChanges();
                    }
                    if (!Wizard.WizardSource.Tables.Contains("LocServices"))
                    {
                        // Accepting changes marks the fetched rows as unchanged before they join
                        // the wizard source.
                        dtbServices.AcceptChanges();
                        Wizard.WizardSource.Tables.Add(dtbServices);
                        Wizard.WizardSource.AcceptChanges();
                    }
                    //update datatable for detail info table
                    parentWizard.SelService = (DataTable)dtbServices;
                    parentWizard.ServiceExemptions = dtbServices;

                }
            }
            return typeof(AWConfirmation).Name;
        }

        /// <summary>
        /// creates datatable with location services
        /// </summary>
        private void CreateLocServices()
        {
            try
            {
                // get services linked to the Location
                dtbServices = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer =>
                    objCustomer.ListQuickCustomerUtilit(Wizard.LocationID));

                // These columns are added when the service result lacks them, because each
                // selected row is stamped with them below.
                if (!dtbServices.Columns.Contains("CustomerID"))
                {
                    dtbServices.Columns.Add("CustomerID", typeof(int));
                }
                if (!dtbServices.Columns.Contains("UtilityStatusID"))
                {
                    dtbServices.Columns.Add("UtilityStatusID", typeof(int));
                }
                if (!dtbServices.Columns.Contains("DateServiceOn"))
                {
                    dtbServices.Columns.Add("DateServiceOn", typeof(DateTime));
                }

                // Only rows flagged as selected get the customer, a status ID of 1 and today's
                // date as the service start.
                DataRow[] drTemp = dtbServices.Select("Selected = 1 ");
                if (drTemp.Length > 0)
                {
                    foreach (DataRow dr in drTemp)
                    {
                        dr["CustomerID"] = Wizard.CustomerID;
                        dr["UtilityStatusID"] = 1;
                        dr["DateServiceOn"] = DateTime.Today;
                    }
                }
            }
            catch (FacadeException fe)
            {
                // Errors are shown to the user and not rethrown, so the caller carries on with
                // whatever table dtbServices holds at that point.
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.manageContactsHost = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this.manageContactsView = new NORDABEX.UMS.Client.Views.Contacts.ManageContactsView();
            this.SuspendLayout();
            // 
            // manageContactsHost
            // 
            this.manageContactsHost.BackColorTransparent = true;
            this.manageContactsHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manageContactsHost.Location = new System.Drawing.Point(0, 0);
            this.manageContactsHost.Name = "manageContactsHost";
            this.manageContactsHost.Size = new System.Drawing.Size(420, 328);
            this.manageContactsHost.TabIndex = 0;
            this.manageContactsHost.Text = "manageContactsHost";
            this.manageContactsHost.Child = this.manageContactsView;
            // 
            // AWCustomerContacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.manageContactsHost);
            this.Name = "AWCustomerContacts";
            this.ResumeLayout(false);

        }
    }
}
