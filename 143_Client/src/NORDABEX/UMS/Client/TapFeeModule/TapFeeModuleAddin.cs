/*
 * Registers a tap fee menu in the host client and opens the forms behind it. Its menu items open
 * the edit form and the summary report form, one instance of each at a time. OnActivated stores
 * the interface manager and builds a "Tap Fee" popup with two submenu entries. Each entry's click
 * handler either creates, wires and shows its MDI form, or shows the instance it already holds.
 * The form's FormClosed handler disposes it and clears the reference, so the next click builds a
 * new one. A failure while creating a form clears the reference and reports the error in a message
 * box owned by the interface manager.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.ViewModels.TapFee;
using NORDABEX.UMS.Client.Forms.TapFee;
using static NORDABEX.UMS.Addin.AddinEnumerations;

namespace NORDABEX.UMS.Client.TapFeeModule
{
    /// <summary>
    /// The export attributes make this class an IUMSClientAddin part with a Shared creation policy,
    /// and the constructor reads the GuidAttribute value here to build AddinID.
    /// </summary>
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Guid("A17187DE-CE6A-4c19-B3AC-A31341BCD073")]
    public class TapFeeModuleAddin : IUMSClientAddin
    {
        /// <summary>
        /// Set once in the constructor and passed to every menu registration in OnActivated.
        /// </summary>
        private readonly System.Guid _AddinID;
        /// <summary>
        /// Assigned by OnActivated; both click handlers use it to show forms and as the owner of
        /// error boxes, so activation has to happen before any menu click.
        /// </summary>
        private IInterfaceManager InterfaceManager;

        /// <summary>
        /// Parent of both submenu entries, and the only item OnDeactivated passes to
        /// RemoveMenuItem.
        /// </summary>
        private IMenuItem TapFeePopupItem;
        private IMenuItem EditTapFeeItem;
        private IMenuItem ReportTapFeeItem;

        #region ACTIVE FORMS
        /// <summary>
        /// Null means no edit form is open, so the next click creates one; it is reset when the
        /// form closes or when creating it fails.
        /// </summary>
        private EditTapFee ActiveEditTapForm { get; set; }
        private TapFeeReport ActiveTapFeeReportForm { get; set; }
        #endregion ACTIVE FORMS

        #region CTOR
        public TapFeeModuleAddin()
        {
            // GetType() returns the runtime type; if that type has no GuidAttribute, the as-cast
            // yields null and reading Value throws, so construction fails.
            _AddinID = new Guid((Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute)) as GuidAttribute).Value);
        }
        #endregion // CTOR

        #region IUMSClientAddin Implementation
        /*
         * Inherited Properties
         */
        public string DisplayName { get { return "Tap Fee Module"; } }
        public Guid AddinID { get { return _AddinID; } }


        public void OnActivated(IInterfaceManager InterfaceManager)
        {
            // Assigning the parameter to the field needs the explicit this, because the parameter
            // has the same name.
            this.InterfaceManager = InterfaceManager;

            /*
             * Tap Fee Menu
             */
            this.TapFeePopupItem = this.InterfaceManager.AddPopupMenuItem(this.AddinID, "Tap Fee", "mnuTapFeePopup", 0);

            /*
             * Tap Fee
             *  -> Edit Tap Fee
             *  -> Tap Fee Summary
             */
            this.EditTapFeeItem = this.InterfaceManager.AddSubMenuItem(this.TapFeePopupItem, 
                MenuItemType.ToolFormItem, this.AddinID, "Edit Tap Fee" ,"mnuTapFee", this.OnEditTapFeeMenuClick, 0);

            // Uses the same popup parent; the trailing argument is 1 here and 0 for the edit
            // entry, and the callback is the report handler.
            this.ReportTapFeeItem = this.InterfaceManager.AddSubMenuItem(this.TapFeePopupItem, 
                MenuItemType.ToolFormItem, this.AddinID, "Tap Fee Summary", "mnuTapFeeSummaryReport", this.OnTapFeeReportMenuClick, 1);
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Client Addin Deactivation
        /// </summary>
        /// <param name="InterfaceManager">The interface ot the base UMS client</param>
        public void OnDeactivated(IInterfaceManager InterfaceManager)
        {
            // Only the popup item is removed, and only the popup field is cleared afterwards; the
            // submenu fields keep their references.
            InterfaceManager.RemoveMenuItem(this.TapFeePopupItem);

            InterfaceManager = null;
            this.TapFeePopupItem = null;
        }
        #endregion

        #region IWCFClient Implementation

        //----------------------------------------------------------------------
        //      Returns a List of All WCF Client Assemblies
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // The list holds one entry, the assembly that contains this add-in class.
            return new Assembly[] { typeof(TapFeeModuleAddin).Assembly };
        }
        #endregion

        #region EVENTS
        /*
         * Tap Fee Report Menu Event Handlers
         */

        //----------------------------------------------------------------------
        /// <summary>
        /// Event handler for the tap fee report menu item
        /// </summary>
        private void OnTapFeeReportMenuClick()
        {
            // This check makes the report form a single instance per add-in.
            if (this.ActiveTapFeeReportForm == null)
            {
                // Construction, the handler hookup and ShowMDI all sit inside the try, so a throw
                // from any of them drops the half-built form.
                try
                {   //Create the form if it dosen't exist
                    this.ActiveTapFeeReportForm = new TapFeeReport();

                    //Attach the FormClosed Handler
                    this.ActiveTapFeeReportForm.FormClosed += OnTapFeeReportClosed;

                    // Shows the new form through the host rather than calling Show directly.
                    this.InterfaceManager.ShowMDI(this.ActiveTapFeeReportForm);
                }
                catch (FacadeException fex)
                {   //Dump the form that just errroed
                    // With the field cleared, the next click tries to create the form again
                    // instead of showing a broken instance.
                    this.ActiveTapFeeReportForm = null;

                    // A FacadeException shows its own message text, while any other exception is
                    // passed through CustomMessage.Get as Critical.
                    MessageBox.Show(
                            this.InterfaceManager, fex.Message, "Tap Fee Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (System.Exception ex)
                {   //Dump the form that just errored
                    this.ActiveTapFeeReportForm = null;

                    MessageBox.Show(
                        this.InterfaceManager, CustomMessage.Get(ex, ErrorType.Critical), "Tap Fee Report", 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {   //Activate Exiting Form
                // The open form is passed to ShowMDI again rather than creating a second one.
                this.InterfaceManager.ShowMDI(this.ActiveTapFeeReportForm);
            }

        }

        /// <summary>
        /// Runs when the report form closes; it disposes the sender and clears the field, so a
        /// later click starts with a new form.
        /// </summary>
        private void OnTapFeeReportClosed(Object sender, FormClosedEventArgs e)
        {
            // If the field is already null, the handler does nothing, so the sender is not
            // disposed either.
            if (this.ActiveTapFeeReportForm != null)
            {
                var Form = sender as TapFeeReport;
                if (Form != null)
                {
                    // The as-cast guards the Dispose call when the sender is not a TapFeeReport,
                    // but the field is cleared either way.
                    Form.Dispose();
                }

                //Dump the form
                this.ActiveTapFeeReportForm = null;
            }
        }

        /*
         * Edit Tap Fee Menu EVent Handlers
         */

        private void OnEditTapFeeMenuClick()
        {
            if (this.ActiveEditTapForm == null)
            {
                try
                {
                    // The view model is built before the form, so if its constructor throws, no
                    // form exists and the field stays null.
                    EditTapFeeViewModel vm = new EditTapFeeViewModel();

                    /*
                     * Create a new form and attach the view model
                     */
                    this.ActiveEditTapForm = new EditTapFee();

                    //Attach the FormClosed Handler
                    this.ActiveEditTapForm.FormClosed += OnEditTapFeeClosed;

                    // The FormClosed handler is attached before the view model is assigned and the
                    // form is shown, so a form that opens always has its cleanup wired.
                    this.ActiveEditTapForm.ViewModel = vm;

                    this.InterfaceManager.ShowMDI(this.ActiveEditTapForm);
                }
                catch (FacadeException fex)
                {   //Dump the form that just errroed
                    // The form object may already exist with its handler attached when this runs;
                    // only the reference is dropped.
                    this.ActiveEditTapForm = null;

                    MessageBox.Show(
                            this.InterfaceManager, fex.Message, "Edit Tap Fee", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (System.Exception ex)
                {   //Dump the form that just errored
                    this.ActiveEditTapForm = null;

                    MessageBox.Show(
                        this.InterfaceManager, CustomMessage.Get(ex, ErrorType.Critical), "Edit Tap Fee", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {   //Activate Exiting Form
                // Reuses the open edit form, keeping its view model and any unsaved edits.
                this.InterfaceManager.ShowMDI(this.ActiveEditTapForm);
            }
        }

        /// <summary>
        /// Teardown order is: detach this handler, take the view model off the form, dispose the
        /// view model, dispose the form, then clear the field.
        /// </summary>
        private void OnEditTapFeeClosed(Object sender, FormClosedEventArgs e)
        {
            if (this.ActiveEditTapForm != null)
            {
                var Form = sender as EditTapFee;
                //Detach the handler
                Form.FormClosed -= OnEditTapFeeClosed;

                //De-attach the view model
                var vm = Form.ViewModel;
                // ViewModel is set to null before the view model is disposed, so the form never
                // points at a disposed view model.
                if (vm != null)
                {
                    Form.ViewModel = null;
                    //Dispose the view model
                    vm.Dispose(); vm = null;
                }

                // The form is disposed after its view model has been released.
                Form.Dispose();


                //Dump the form
                this.ActiveEditTapForm = null;
            }
        }
        #endregion EVENTS
    }
}
