/*
 * Provides a base Windows Forms dialog that validates its input controls, tracks unsaved edits,
 * saves through an OK/Cancel button group and runs long server-side processes while showing
 * progress on a progress bar and on the taskbar. A process runs in one of two modes. In the timer
 * mode, a subclass overrides Process, GetTotalRecords and QueryStatus, and a 200 ms timer polls on
 * the UI thread. In the Ex mode, enabled by UpgradeToProcessEx, a BackgroundWorker polls a WCF
 * service by process Guid and marshals the results back through the captured
 * SynchronizationContext. Both modes disable the form's buttons while busy and report through the
 * virtual completion hooks. Validation walks the control tree and writes messages to one error
 * provider. It gathers the result in a shared validity flag and the control to focus in a shared
 * field.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Taskbar;
using NORDABEX.UMS.FWK.UI.DataGrid;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    /// <summary>
    /// Implements IValidator on top of the setup form. Subclasses fill in the virtual hooks
    /// (Process, Save, IsValidData, OnProcessStart and the completion hooks), and this class drives
    /// when each hook is called.
    /// </summary>
    public class NordabexBaseProcessForm : NordabexBaseSetupForm, IValidator
    {
        /// <summary>
        /// Lets the timer-mode completion be raised through Control.Invoke with the process id when
        /// the timer callback is not already on the UI thread.
        /// </summary>
        private delegate void ProcessCompleteDelegate(int intProcessID);
        #region Members
        /// <summary>
        /// Backing field of TotalRecords; its setter keeps pbrProcess.Maximum equal to this value.
        /// </summary>
        private int _totalRecords;
        protected NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider eprValidate;
        protected System.Windows.Forms.ProgressBar pbrProcess;
        /// <summary>
        /// Id returned by Process() in timer mode; it is passed to every QueryStatus poll and to
        /// OnProcessComplete.
        /// </summary>
        private int intProcessID;
        /// <summary>
        /// Its Enabled flag is one half of IsProcessing, so a running timer blocks closing and
        /// company changes.
        /// </summary>
        private System.Timers.Timer tmrProcess;
        private System.Data.DataSet dtsSource;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp ocgOKCancel;
        /// <summary>
        /// Held as Control so its Click event can be hooked. It may be the OK button of
        /// ocgOKCancel, in which case OK starts the process instead of saving and closing.
        /// </summary>
        private System.Windows.Forms.Control btnProcess;
        private bool blnUseOKCancel;
        /// <summary>
        /// Set by NotifyStateChange and cleared by ResetFormStatus. When set, the Closing handler
        /// runs its save-or-discard logic.
        /// </summary>
        private bool blnIsDirty;
        /// <summary>
        /// Shared result of a validation pass: each pass resets it to true, and IsControlDataValid
        /// sets it to false on any failure.
        /// </summary>
        private bool blnIsValid = true;
        /// <summary>
        /// Loaded from resources on Load. The cancel button shows this text while the form is dirty
        /// and strCloseText while it is clean.
        /// </summary>
        private string strCancelText;
        private string strCloseText;
        /// <summary>
        /// The invalid control with the lowest TabIndex found in the current validation pass;
        /// SetControlFocus moves focus to it.
        /// </summary>
        private System.Windows.Forms.Control ctlFocus;
        private System.ComponentModel.Container components;
        private bool blnWillValidate;
        private bool blnWillValidateOnProcess;
        private bool blnWillProcess;
        private bool blnIsProcessClicked;
        private ProcessCompleteDelegate dlgProcessComplete;
        /// <summary>
        /// Captured once in the constructor; the worker's progress and completion handlers Send
        /// their UI updates through it.
        /// </summary>
        private SynchronizationContext _syncContext;
        /// <summary>
        /// Non-generic view of the WCF process contract chosen in UpgradeToProcessEx; it is null in
        /// timer mode.
        /// </summary>
        private IProcessBaseWrapper _process;
        /// <summary>
        /// Guid of the running Ex-mode process, returned by the start callback. It is reset to
        /// Guid.Empty once the process is freed.
        /// </summary>
        private Guid _processGuid;
        private System.ComponentModel.BackgroundWorker _worker;
        /// <summary>
        /// Sleep between Ex-mode status polls. It is set to 2 seconds by UpgradeToProcessEx.
        /// </summary>
        private TimeSpan _timeout;
        private int _processedRecords;

        #endregion

        #region Constructor
        public NordabexBaseProcessForm()
        {
            InitializeComponent();

            // Read on the thread that constructs the form, so later Send calls from worker events
            // run their delegates on that thread.
            _syncContext = System.ComponentModel.AsyncOperationManager.SynchronizationContext;

            // Defaults: processes poll, and validation runs both on OK/close and before a process
            // starts.
            blnWillProcess = true;
            blnWillValidate = true;
            blnWillValidateOnProcess = true;
            blnIsProcessClicked = false;
        }

        #endregion

        #region Implemented Methods

        /// <summary>
        /// Releases the timer and the worker together with the designer components.
        /// InitializeComponent always creates components, so the inner branch depends only on
        /// disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                tmrProcess.Dispose();

                if (_worker != null)
                {
                    _worker.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Runs before the Closing event handlers. A busy form refuses to close, and an idle one
        /// first moves focus to the cancel or close button.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            //Close the Form if Form is not Busy
            if (!IsProcessing)
            {
                if (blnUseOKCancel)
                {
                    ocgOKCancel.NordabexCancelBtn.Focus();
                }
                else
                {
                    btnClose.Focus();
                }
            }
            else
            {
                // Cancelling here also makes NordabexBaseProcessForm_Closing skip its save prompt,
                // because that handler checks e.Cancel first.
                e.Cancel = true;
            }
            // base.OnClosing raises the Closing event, which invokes
            // NordabexBaseProcessForm_Closing after the focus change above.
            base.OnClosing(e);

        }
        #endregion

        #region Overrrided Methods

        /// <summary>
        /// Called when the user edits data. It switches the form to the dirty state: OK enabled,
        /// cancel button relabelled to cancel, process button enabled and blnIsDirty set.
        /// </summary>
        public override void NotifyStateChange()
        {
            if (blnUseOKCancel && !ocgOKCancel.OKBtnEnabled)
            {
                // With the OK button hidden (see SetButtonStatus) this return leaves the whole
                // method, so the process button and the dirty flag are not updated either.
                if (!ocgOKCancel.NordabexOKBtn.Visible) return;

                if (!ocgOKCancel.OKBtnEnabled)
                {
                    ocgOKCancel.OKBtnEnabled = true;
                    ocgOKCancel.CancelBtnText = strCancelText;
                    // Toggling Enabled and invalidating the bounds forces the button to repaint
                    // with its new text.
                    ocgOKCancel.CancelBtnEnabled = false;
                    ocgOKCancel.CancelBtnEnabled = true;
                    ocgOKCancel.NordabexCancelBtn.Invalidate(ocgOKCancel.NordabexCancelBtn.Bounds);
                }
                ocgOKCancel.OKBtnEnabled = true;
            }
            if (btnProcess != null && !btnProcess.Enabled) btnProcess.Enabled = true;

            if (!blnIsDirty) blnIsDirty = true;
        }

        /// <summary>
        /// Shows the sender's current error-provider text in the status bar, for example when the
        /// user moves onto an invalid control.
        /// </summary>
        public override void SetMessage(Control sender)
        {
            string errMessage = eprValidate.GetError(sender);
            SetStatusBarMessage(errMessage);
        }

        /// <summary>
        /// Merges incoming data into the bound DataSet without preserving local changes and ignores
        /// columns or tables the source does not have. Without a data source it does nothing, and
        /// merge errors are shown to the user rather than thrown.
        /// </summary>
        public override void MergeInfo(DataSet dtsMerge)
        {
            try
            {
                if (dtsSource == null) return;
                try
                {
                    dtsSource.Merge(dtsMerge, false, System.Data.MissingSchemaAction.Ignore);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the hidden progress bar, the 200 ms polling timer and the OK/Cancel group. The
        /// group is not added to Controls here; the UseOKCancel setter adds or removes it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pbrProcess = new ProgressBar();
            tmrProcess = new System.Timers.Timer(200);
            ocgOKCancel = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            eprValidate = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(16, 248);
            this.pbrProcess.Maximum = 1000;
            this.pbrProcess.Name = "pbrProcess";
            this.pbrProcess.Size = new System.Drawing.Size(128, 23);
            this.pbrProcess.Step = 1;
            this.pbrProcess.TabIndex = 0;
            this.pbrProcess.Visible = false;
            // 
            // eprValidate
            // 
            this.eprValidate.ContainerControl = this;
            // 
            // tmrProcess
            // 
            tmrProcess.Enabled = false;
            tmrProcess.SynchronizingObject = this;
            tmrProcess.Elapsed += new ElapsedEventHandler(this.tmrProcess_Elapsed);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnCausesValidation = true;
            this.ocgOKCancel.CancelBtnDialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ocgOKCancel.CancelBtnEnabled = true;
            this.ocgOKCancel.CancelBtnTag = "NordabexCancelBtn";
            this.ocgOKCancel.CancelBtnText = "Cancel";
            this.ocgOKCancel.Location = new System.Drawing.Point(121, 218);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.OKBtnCausesValidation = true;
            this.ocgOKCancel.OKBtnDialogResult = System.Windows.Forms.DialogResult.OK;
            this.ocgOKCancel.OKBtnEnabled = false;
            this.ocgOKCancel.OKBtnTag = "NordabexOKBtn";
            this.ocgOKCancel.OKBtnText = "OK";
            this.ocgOKCancel.Size = new System.Drawing.Size(155, 23);
            this.ocgOKCancel.TabIndex = 0;
            this.ocgOKCancel.Visible = false;
            this.ocgOKCancel.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgOKCancel_OKClicked);
            this.ocgOKCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.ocgOKCancel_CancelClicked);
            // 
            // NordabexBaseProcessForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.pbrProcess);
            this.Name = "NordabexBaseProcessForm";
            this.Text = "NordabexBaseProcessForm";
            this.Load += new System.EventHandler(this.NordabexBaseProcessForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NordabexBaseProcessForm_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        #region Propperties
        /// <summary>
        /// Replacing the button first unhooks the old button's Click, so each assigned button has
        /// one handler. A value that is not a Control becomes null.
        /// </summary>
        [Category("Behavior")]
        public System.Windows.Forms.IButtonControl ProcessButton
        {
            set
            {
                if (btnProcess != null)
                {
                    btnProcess.Click -= new System.EventHandler(this.btnProcess_Click);
                }

                btnProcess = value as Control;

                if (btnProcess != null)
                {
                    btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
                }

                // In OK/Cancel mode the OK button stays the AcceptButton, so Enter does not start
                // the process.
                if (!blnUseOKCancel)
                {
                    this.AcceptButton = btnProcess as IButtonControl;
                }
            }

            get
            {
                return btnProcess as IButtonControl;
            }
        }

        /// <summary>
        /// Switches between the plain close button and the OK/Cancel group, and rewires the form's
        /// AcceptButton and CancelButton to match.
        /// </summary>
        [Category("Behavior")]
        public bool UseOKCancel
        {

            set
            {

                blnUseOKCancel = value;

                if (!blnUseOKCancel)
                {
                    this.Controls.Remove(ocgOKCancel);
                    btnClose.Visible = true;
                    ocgOKCancel.Visible = false;
                    this.CancelButton = btnClose;
                    // Cleared first so that, with no process button, Enter triggers nothing;
                    // otherwise the process button becomes the default button.
                    this.AcceptButton = null;


                    if (btnProcess != null)
                    {
                        this.AcceptButton = btnProcess as IButtonControl;
                    }
                }
                else
                {
                    this.Controls.Add(ocgOKCancel);
                    btnClose.Visible = false;
                    ocgOKCancel.Visible = true;
                    this.CancelButton = ocgOKCancel.NordabexCancelBtn;
                    this.AcceptButton = ocgOKCancel.NordabexOKBtn;
                }

            }

            get
            {
                return blnUseOKCancel;
            }
        }

        /// <summary>
        /// Dirty flag read by the Closing handler; NotifyStateChange sets it and ResetFormStatus
        /// clears it.
        /// </summary>
        [Browsable(false)]
        public bool IsDirty
        {
            set
            {
                blnIsDirty = value;
            }

            get
            {
                return blnIsDirty;
            }
        }

        /// <summary>
        /// Result of the most recent validation pass; it may also be set directly by a subclass.
        /// </summary>
        [Browsable(false)]
        public bool IsValid
        {
            get
            {
                return blnIsValid;
            }
            set
            {
                blnIsValid = value;
            }
        }

        /// <summary>
        /// When false, OK and the Yes answer of the close prompt save without running the control
        /// or form-level validation.
        /// </summary>
        [Category("Validation")]
        public bool WillValidate
        {
            set
            {
                blnWillValidate = value;
            }

            get
            {
                return this.blnWillValidate;
            }
        }

        /// <summary>
        /// When false, a process starts without validation, and IsProcessDataValid then always
        /// returns true.
        /// </summary>
        [Category("Validation")]
        public bool WillValidateOnProcess
        {
            set
            {
                blnWillValidateOnProcess = value;
            }

            get
            {
                return this.blnWillValidateOnProcess;
            }
        }

        /// <summary>
        /// In timer mode, false means Process() still runs but no polling starts. OnProcess sets it
        /// to false when GetTotalRecords returns 0, and it stays false until set again. In Ex mode,
        /// false prevents the worker from starting.
        /// </summary>
        [Category("Behavior")]
        public bool WillProcess
        {
            set
            {
                blnWillProcess = value;
            }

            get
            {
                return blnWillProcess;
            }
        }

        /// <summary>
        /// True from a process-button click until the next ResetFormStatus.
        /// </summary>
        [Browsable(false)]
        public bool IsProcessClicked
        {
            get
            {
                return blnIsProcessClicked;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Stores the DataSet used by MergeInfo, GetXML and Commit; the DataSource property sets
        /// the same field.
        /// </summary>
        public virtual void SetDataSource(DataSet dtsDataSource)
        {
            this.dtsSource = dtsDataSource;
        }
        
        public DataSet DataSource
        {
            get
            {
                return this.dtsSource;
            }
            set
            {
                this.dtsSource = value;
            }
        }

        /// <summary>
        /// Returns the pending changes as XML, or null when there is no data source or nothing has
        /// changed. Added and modified rows come from one GetChanges copy and deleted rows from
        /// another. Example: 2 edited rows and 1 deleted row give XML with 3 rows.
        /// </summary>
        public string GetXML()
        {
            if (dtsSource == null) return null;

            DataSet dtsModified = dtsSource.GetChanges(System.Data.DataRowState.Added | System.Data.DataRowState.Modified);
            DataSet dtsDeleted = dtsSource.GetChanges(System.Data.DataRowState.Deleted);

            if (dtsDeleted != null)
            {
                foreach (DataTable table in dtsDeleted.Tables)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        // Acts only on the copy returned by GetChanges. It turns each deleted row
                        // back into an unchanged row with its original values, so the row's data
                        // can be written by GetXml.
                        row.RejectChanges();
                    }
                }

                if (dtsModified != null)
                {
                    dtsModified.Merge(dtsDeleted);
                }
                else
                {
                    dtsModified = dtsDeleted;
                }
            }

            if (dtsModified == null) return null;

            string strXML = dtsModified.GetXml();
            // Clears the temporary copy once the XML string has been taken.
            dtsModified.Tables.Clear();
            return strXML;
        }

        /// <summary>
        /// Ends any pending edits on every row so that Save and GetXML see values still being
        /// edited in bound controls. Changes are not accepted, so the row states stay Added,
        /// Modified or Deleted.
        /// </summary>
        public void Commit()
        {
            if (dtsSource == null) return;

            foreach (DataTable table in dtsSource.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Hides or shows the OK and process buttons together. Hiding also returns the form to its
        /// clean state, after which NotifyStateChange does nothing.
        /// </summary>
        public void SetButtonStatus(bool state)
        {
            ocgOKCancel.NordabexOKBtn.Visible = state;
            if (btnProcess != null)
            {
                btnProcess.Visible = state;
            }
            if (!state)
            {
                this.ResetFormStatus();
            }
        }

        /// <summary>
        /// Picks the window whose taskbar button shows the progress: the MDI parent first, then the
        /// application's main window from AccessManager, and otherwise the native owner of this
        /// form.
        /// </summary>
        protected IntPtr GetMainWindowHandle()
        {
            Form mdiParent = this.MdiParent;
            if (mdiParent != null)
            {
                return mdiParent.Handle;
            }

            ICUSIMDI mainWindow = AccessManager.CUSIMDI;
            if (mainWindow != null)
            {
                return mainWindow.Handle;
            }

            //Owner window of this form
            return NativeMethods.GetWindow(new HandleRef(this, this.Handle), 4);
        }
        #endregion

        #region Private Events

        /// <summary>
        /// Raised on the UI thread because SynchronizingObject is the form. The Enabled check drops
        /// ticks still queued after the timer was stopped.
        /// </summary>
        private void tmrProcess_Elapsed(System.Object sender, ElapsedEventArgs e)
        {
            if (!tmrProcess.Enabled) return;

            ProcessedRecords = QueryStatus(intProcessID);

            //Check the Status of the Process
            if (ProcessedRecords >= TotalRecords || ProcessedRecords == -1)
            {
                if (tmrProcess.Enabled)
                {
                    tmrProcess.Stop();
                    // Controls are re-enabled and the counters zeroed before the completion hook
                    // runs, so OnProcessComplete sees an idle form.
                    EnableFormControls(true);
                    ResetFormStatus();
                    ProcessedRecords = 0;
                    TotalRecords = 0;
                    //Invoke the OnProcessComplete Method
                    if (this.InvokeRequired)
                    {
                        this.Invoke(dlgProcessComplete, new object[] { intProcessID });
                    }
                    else
                    {
                        this.InnerOnProcessComplete(intProcessID);
                    }
                }
            }
        }

        /// <summary>
        /// Routes the click to the Ex-mode path when UpgradeToProcessEx has run, otherwise to the
        /// timer-mode OnProcess.
        /// </summary>
        private void btnProcess_Click(object sender, System.EventArgs e)
        {
            this.blnIsProcessClicked = true;
            if (this.IsProcessEx)
            {
                OnProcessExCore();
            }
            else
            {
                OnProcess();
            }
        }

        /// <summary>
        /// Skipped in the designer because resources are not loaded there. ResetFormStatus then
        /// shows the close caption and disables OK.
        /// </summary>
        private void NordabexBaseProcessForm_Load(object sender, System.EventArgs e)
        {
            if (!this.DesignMode)
            {
                strCancelText = ResourceHolder.GetString("NordabexCancelBtn");
                strCloseText = ResourceHolder.GetString("btnClose");
                ResetFormStatus();
            }
        }

        /// <summary>
        /// Handles closing a dirty form that OnClosing did not cancel. The user is asked only when
        /// OK/Cancel mode is on and OK is not the process button. In every other case res is Yes,
        /// and the Yes branch's condition is false, so the form closes without saving.
        /// </summary>
        private void NordabexBaseProcessForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!e.Cancel && blnIsDirty)
            {
                DialogResult res = DialogResult.None; 
                if (blnUseOKCancel && btnProcess != ocgOKCancel.NordabexOKBtn)
                {
                    res = MessageBox.Show(ResourceHolder.GetMessage("131"), this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }
                else
                {
                    res = DialogResult.Yes;
                }

                switch (res)
                {
                    case DialogResult.Yes:
                        if (blnUseOKCancel && btnProcess != ocgOKCancel.NordabexOKBtn)
                        {
                            // Starts from valid so that, with WillValidate off, the form is saved
                            // without checks.
                            blnIsValid = true;
                            if (blnWillValidate)
                            {
                                VaildateFormControls();
                            }
                            {
                                if (blnIsValid)
                                {
                                    this.Commit();
                                    // A failed Save keeps the form open so the changes are not
                                    // lost.
                                    if (!Save())
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    SetControlFocus();
                                    MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                                    e.Cancel = true;
                                }
                            }
                        }
                        break;
                    case DialogResult.No:
                        // No lets the close go ahead without saving, unless this condition holds.
                        if (!blnUseOKCancel || btnProcess == ocgOKCancel.NordabexOKBtn)
                        {
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// When OK is also the process button, clearing DialogResult stops the button's
        /// DialogResult.OK from closing the form; the process itself starts from the Click handler
        /// hooked in ProcessButton. Otherwise OK validates, commits and saves, and closes only on
        /// success.
        /// </summary>
        private void ocgOKCancel_OKClicked()
        {
            if (ocgOKCancel.NordabexOKBtn == btnProcess)
            {
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.blnIsValid = true;
                if (blnWillValidate)
                {
                    VaildateFormControls();
                }
                if (blnIsValid)
                {
                    this.Commit();
                    if (Save())
                    {
                        // Clearing the dirty flag before Close keeps the Closing handler from
                        // asking to save a second time.
                        ResetFormStatus();
                        this.Close();
                    }
                    else
                    {
                        this.DialogResult = DialogResult.None;
                    }
                }
                else
                {
                    SetControlFocus();
                    this.DialogResult = DialogResult.None;
                    MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Closes only when idle; OnClosing would cancel the close anyway while a process runs.
        /// </summary>
        private void ocgOKCancel_CancelClicked()
        {
            if (!IsProcessing)
            {
                Close();
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Returns the form to its clean state: OK disabled, the cancel button relabelled to the
        /// close text, and the dirty and process-clicked flags cleared.
        /// </summary>
        protected override void ResetFormStatus()
        {
            blnIsProcessClicked = false;
            if (blnUseOKCancel)
            {
                ocgOKCancel.OKBtnEnabled = false;
                ocgOKCancel.CancelBtnText = strCloseText;
                ocgOKCancel.CancelBtnEnabled = false;
                ocgOKCancel.CancelBtnEnabled = true;
                ocgOKCancel.NordabexCancelBtn.Invalidate(ocgOKCancel.NordabexCancelBtn.Bounds);
            }
            blnIsDirty = false;
        }

        /// <summary>
        /// With false, disables the buttons, shows the progress bar and lets the base class disable
        /// the other controls; true reverses all of this.
        /// </summary>
        private void EnableFormControls(bool state)
        {
            if (btnProcess != null)
            {
                btnProcess.Enabled = state;
            }
            btnClose.Enabled = state;
            pbrProcess.Visible = !state;
            if (blnUseOKCancel)
            {
                ocgOKCancel.Enabled = state;
            }

            EnableControl(state);
        }

        /// <summary>
        /// Two stages: per-control checks first, then the subclass's form-level IsValidData, which
        /// runs only if every control passed.
        /// </summary>
        private void VaildateFormControls()
        {
            ctlFocus = null;
            blnIsValid = true;
            ValidateData();
            if (blnIsValid)
            {
                if (!IsValidData()) blnIsValid = false;
            }
        }

        /// <summary>
        /// Timer-mode hook that starts the work and returns the id that polling uses; the default
        /// returns 0.
        /// </summary>
        public virtual int Process()
        {
            return 0;
        }

        /// <summary>
        /// Returning 0 means there is nothing to poll, and OnProcess stops there.
        /// </summary>
        protected virtual int GetTotalRecords(int processID)
        {
            return 0;
        }

        /// <summary>
        /// Returns the number of processed records for the id, or -1 to end polling. The default
        /// returns TotalRecords, so a default run completes on the first tick.
        /// </summary>
        protected virtual int QueryStatus(int processID)
        {
            return TotalRecords;
        }

        /// <summary>
        /// Persistence hook used by OK and the close prompt; returning false keeps the form open.
        /// </summary>
        protected virtual bool Save()
        {
            return true;
        }

        /// <summary>
        /// Clears the taskbar progress before the subclass's completion hook runs.
        /// </summary>
        private void InnerOnProcessComplete(int processID)
        {
            TaskbarUtils.SetProgressBarState(GetMainWindowHandle(), ProgressBarState.NoProgress);
            OnProcessComplete(processID);
        }


        protected virtual void OnProcessComplete(int processID)
        {
        }

        /// <summary>
        /// Order of the timer-mode run: validate, call Process(), read the total, then start
        /// polling and disable the form.
        /// </summary>
        protected virtual void OnProcess()
        {
            if (IsProcessDataValid())
            {
                intProcessID = this.Process();

                if (this.blnWillProcess)
                {
                    // Assigned before the timer starts, while IsProcessing is still false, so the
                    // setter sets Maximum here but does not change the bar style.
                    TotalRecords = GetTotalRecords(intProcessID);

                    if (TotalRecords == 0)
                    {
                        blnWillProcess = false;
                        return;
                    }

                    // The completion delegate is created once and reused by every later run.
                    if (this.dlgProcessComplete == null)
                    {
                        this.dlgProcessComplete = new ProcessCompleteDelegate(this.InnerOnProcessComplete);
                    }

                    tmrProcess.Start();
                    EnableFormControls(false);
                }
            }
        }

        /// <summary>
        /// Checks each top-level control, recursing into containers. Any exception is shown in a
        /// message box and not rethrown, so validation ends with whatever blnIsValid holds at that
        /// point.
        /// </summary>
        public void ValidateData()
        {
            try
            {
                ctlFocus = null;
                foreach (Control ctl in this.Controls)
                {
                    IsControlDataValid(ctl);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Form-level validation hook; VaildateFormControls runs it only after all controls pass.
        /// </summary>
        public virtual bool IsValidData()
        {
            return true;
        }

        /// <summary>
        /// Before focusing the first invalid control, walks up its parents and selects every
        /// TabPage that holds it, so that controls on hidden tabs become visible. The type checks
        /// match TabPage and TabControl or their direct subclasses.
        /// </summary>
        protected void SetControlFocus()
        {
            if (ctlFocus != null)
            {
                Control curCtl = ctlFocus.Parent;
                while (curCtl != null && curCtl != this)
                {
                    if (curCtl.GetType() == typeof(System.Windows.Forms.TabPage)
                        || curCtl.GetType().BaseType == typeof(System.Windows.Forms.TabPage))
                    {
                        System.Windows.Forms.TabPage tpage = (System.Windows.Forms.TabPage)curCtl;
                        if (tpage.Parent != null)
                        {
                            if (tpage.Parent.GetType() == typeof(System.Windows.Forms.TabControl)
                                 || tpage.Parent.GetType().BaseType == typeof(System.Windows.Forms.TabControl))
                            {
                                System.Windows.Forms.TabControl tc = (System.Windows.Forms.TabControl)tpage.Parent;
                                tc.SelectedTab = tpage;
                                // Continues from the TabControl, so a tab page nested inside an
                                // outer tab page is selected as well.
                                curCtl = tc;
                                continue;
                            }
                        }
                        curCtl = curCtl.Parent;
                        continue;

                    }
                    curCtl = curCtl.Parent;
                }
                ctlFocus.Select();
                ctlFocus.Focus();        
            }
        }
        /// <summary>
        /// Clears the control's old message, then validates it by exact type. Each editor and label
        /// group runs its own ValidateData, and a failure puts its MessageKey on the control.
        /// Controls with CausesValidation off are skipped together with all their children.
        /// Controls of any other type are searched recursively through their children.
        /// </summary>
        private void IsControlDataValid(Control ctl)
        {
            if (eprValidate.GetError(ctl) != "")
            {
                eprValidate.SetError(ctl, "");
            }

            if (!ctl.CausesValidation) return;

            // Exact type comparison: a subclass of a listed type does not match here and falls
            // through to the later branches or to the child recursion.
            if (ctl.GetType() == typeof(UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp))
            {
                FWK.UI.ComboBox.NordabexCombo cCmb = ((FWK.UI.NordabexBtnGrp.NordabexLblComboGrp)ctl).NordabexCombo;
                cCmb.ValidateData();

                if (!cCmb.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cCmb.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp))
            {
                FWK.UI.TextBox.CurrencyTextBox cCur = ((FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp)ctl).NordabexTextBox;
                cCur.ValidateData();

                if (!cCur.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cCur.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp))
            {
                FWK.UI.TextBox.DecimalTextBox cDec = ((FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp)ctl).NordabexTextBox;
                cDec.ValidateData();

                if (!cDec.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cDec.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp))
            {
                FWK.UI.TextBox.IntegerTextBox cInt = ((FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp)ctl).NordabexTextBox;
                cInt.ValidateData();

                if (!cInt.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cInt.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp))
            {
                FWK.UI.TextBox.PercentageTextBox cPrc = ((FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp)ctl).NordabexTextBox;
                cPrc.ValidateData();

                if (!cPrc.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cPrc.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp))
            {
                FWK.UI.TextBox.StringTextBox cStr = ((FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp)ctl).NordabexTextBox;
                cStr.ValidateData();

                if (!cStr.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cStr.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl))
            {
                FWK.UI.DateTimePicker.NordabexDatePicker cDtp = ((FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl)ctl).NordabexDatePicker;
                cDtp.ValidateData();

                if (!cDtp.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cDtp.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(FWK.UI.TextBox.CurrencyTextBox))
            {
                FWK.UI.TextBox.CurrencyTextBox cCur = (FWK.UI.TextBox.CurrencyTextBox)ctl;
                cCur.ValidateData();

                if (!cCur.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cCur.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(FWK.UI.TextBox.DecimalTextBox))
            {
                FWK.UI.TextBox.DecimalTextBox cDec = (FWK.UI.TextBox.DecimalTextBox)ctl;
                cDec.ValidateData();

                if (!cDec.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cDec.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(FWK.UI.TextBox.IntegerTextBox))
            {
                FWK.UI.TextBox.IntegerTextBox cInt = (FWK.UI.TextBox.IntegerTextBox)ctl;
                cInt.ValidateData();

                if (!cInt.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cInt.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(FWK.UI.TextBox.PercentageTextBox))
            {
                FWK.UI.TextBox.PercentageTextBox cPrc = (FWK.UI.TextBox.PercentageTextBox)ctl;
                cPrc.ValidateData();

                if (!cPrc.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cPrc.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(FWK.UI.TextBox.StringTextBox))
            {
                FWK.UI.TextBox.StringTextBox cStr = (FWK.UI.TextBox.StringTextBox)ctl;
                cStr.ValidateData();

                if (!cStr.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cStr.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(FWK.UI.ComboBox.NordabexCombo))
            {
                FWK.UI.ComboBox.NordabexCombo cCmb = (FWK.UI.ComboBox.NordabexCombo)ctl;
                cCmb.ValidateData();

                if (!cCmb.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cCmb.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(FWK.UI.DateTimePicker.NordabexDatePicker))
            {
                FWK.UI.DateTimePicker.NordabexDatePicker cDtp = (FWK.UI.DateTimePicker.NordabexDatePicker)ctl;
                cDtp.ValidateData();

                if (!cDtp.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, cDtp.MessageKey);
                }
                else
                {
                    SetError(ctl, "");
                }
            }
            else if (ctl.GetType() == typeof(NordabexOpenFileDialog))
            {
                NordabexOpenFileDialog cOFD = (NordabexOpenFileDialog)ctl;
                cOFD.ValidateData();

                if (!cOFD.IsValid)
                {
                    blnIsValid = false;
                    // Clears the text box's error first, because SetError appends and would
                    // otherwise keep an earlier message.
                    eprValidate.SetError(cOFD.NordabexFileNameTextBox, "");
                    SetError(cOFD.NordabexFileNameTextBox, cOFD.MessageKey);
                }
                else
                {
                    eprValidate.SetError(cOFD.NordabexFileNameTextBox, "");
                }
            }
            else if (ctl is NordabexDataGridBase)
            {
                var tNordabexDataGridBase = (NordabexDataGridBase)ctl;
                tNordabexDataGridBase.ValidateData();

                if (!tNordabexDataGridBase.IsValid)
                {
                    blnIsValid = false;
                }
            }
            else
            {
                foreach (Control childCtl in ctl.Controls)
                {
                    IsControlDataValid(childCtl);
                }
            }
        }

        /// <summary>
        /// Appends errMessage to the control's existing error text on a new line and skips messages
        /// already present. Because every string contains the empty string, SetError(ctl, "")
        /// returns at once without changes. Clearing is done by IsControlDataValid before it
        /// validates a control.
        /// </summary>
        public void SetError(Control ctl, string errMessage)
        {
            string strPrevMessage = eprValidate.GetError(ctl);
            StringBuilder sb = new StringBuilder(strPrevMessage);
            if (strPrevMessage.Contains(errMessage))
            {
                return;
            }

            if (strPrevMessage != null && strPrevMessage.Trim().Length > 0)
            {
                sb.AppendFormat("{0}{1}", Environment.NewLine, errMessage);
            }
            else
            {
                sb.Append(errMessage);
            }

            if (sb.ToString().Length > 0)
            {
                if (ctlFocus == null)
                {
                    ctlFocus = ctl;
                }
                else
                {
                    // Keeps the lowest TabIndex. Example: errors found first on TabIndex 5, then
                    // on TabIndex 2, leave ctlFocus on the control with TabIndex 2.
                    if (ctl.TabIndex < ctlFocus.TabIndex)
                    {
                        ctlFocus = ctl;
                    }
                }
            }
            eprValidate.SetError(ctl, sb.ToString());

        }

        /// <summary>
        /// Clears this form's error-provider message before the base class clears its own.
        /// </summary>
        public override void ClearError(Control ctl)
        {
            eprValidate.SetError(ctl, string.Empty);
            base.ClearError(ctl);
        }


        /// <summary>
        /// Stops a company change while a process is running by telling the user and returning
        /// false through isCloseForm.
        /// </summary>
        public override void CloseChildForms(ref bool isCloseForm)
        {
            if (this.WillProcess && IsProcessing)
            {
                MessageBoxEx.Show(this, "Cannot change company when a process is under progress", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, 10000);
                isCloseForm = false;
            }
            else
            {
                base.CloseChildForms(ref isCloseForm);
            }
        }
        #endregion

        #region Process Checker Methods

        /// <summary>
        /// Validation gate shared by both process modes. On failure it focuses the first invalid
        /// control and shows the error message.
        /// </summary>
        private bool IsProcessDataValid()
        {
            blnIsValid = true;

            if (blnWillValidateOnProcess)
            {
                VaildateFormControls();
            }

            if (!blnIsValid)
            {
                SetControlFocus();
                MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return blnIsValid;
        }
        #endregion

        #region Async Process

        /// <summary>Initializes tha async calls.</summary>
        /// <typeparam name="T">The type of the process.</typeparam>
        [System.Diagnostics.DebuggerStepThrough]
        protected void UpgradeToProcessEx<T>() where T : IProcessBase
        {
            // The wrapper fixes the WCF contract type T once, so the rest of the form can poll and
            // free processes without being generic.
            _process = new ProcessBaseWrapper<T>();
            IsProcessEx = true;
            // A new worker that reports progress and accepts cancellation; its three handlers
            // below do the polling, the updates and the cleanup.
            _worker = new System.ComponentModel.BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true,
            };

            _worker.DoWork += DoWork;
            _worker.ProgressChanged += OnProgressChanged;
            _worker.RunWorkerCompleted += OnRunWorkerCompleted;

            // Default poll interval; a subclass may change it afterwards through ProgressTimeout.
            _timeout = new TimeSpan(0, 0, 2);
        }

        /// <summary>
        /// Runs on the worker thread. It polls the service until the status is missing or no longer
        /// processing, or until cancellation is requested. Exceptions from the service call end the
        /// worker and reach OnRunWorkerCompleted as e.Error.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var processGuid = (Guid)e.Argument;
            var svc = _process;
            var worker = sender as System.ComponentModel.BackgroundWorker;

            do
            {
                var result = svc.QueryStatusEx(processGuid);

                if (result == null || !result.IsProcessing)
                {
                    break;
                }
                else if (result.TotalRecordsCount > 0)
                {
                    // The decimal cast avoids integer division. Example: 250 of 1000 records gives
                    // 0.25 × 100 = 25; with int division it would give 0.
                    worker.ReportProgress(Convert.ToInt32((decimal)result.ProcessedRecordCount / result.TotalRecordsCount * 100), result);
                }
                else
                {
                    // With no total known yet, reports 0; the full status still travels in
                    // UserState.
                    worker.ReportProgress(0, result);
                }

                if (worker.CancellationPending || result == null)
                {
                    e.Cancel = true;
                }

                e.Result = result;
                // Waits ProgressTimeout between polls.
                System.Threading.Thread.Sleep(ProgressTimeout);
            } while (!e.Cancel);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void OnProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Sends the status in UserState to the typed overload through the captured context;
            // Send blocks until the update has run.
            SyncContext.Send(s => OnProgressChanged(s as ProcessStatus), e.UserState);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void OnProgressChanged(ProcessStatus result)
        {
            // Setting the total while the worker is busy switches the bar style. A total of 0
            // gives the marquee style, and a positive total gives a continuous bar.
            TotalRecords = result.TotalRecordsCount;
            ProcessedRecords = result.ProcessedRecordCount;
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void OnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SyncContext.Send(s => OnRunWorkerCompleted(s as System.ComponentModel.RunWorkerCompletedEventArgs), e);
        }

        /// <summary>
        /// Final cleanup on the UI thread. It reads a last status, then frees the server process.
        /// Errors from either call are published, not thrown, so the form is still restored. It
        /// then re-enables the form, clears the taskbar, zeroes the counters and calls the hooks.
        /// OnProcessCompleted runs after the cancel and error hooks, and also when neither applies.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void OnRunWorkerCompleted(System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            ProcessStatus result = null;
            try
            {
                result = _process.QueryStatusEx(_processGuid);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }

            //Freeup the process
            try
            {
                _process.FreeProcessEx(_processGuid);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }
            _processGuid = Guid.Empty;

            EnableFormControls(true);
            ResetFormStatus();

            TaskbarUtils.SetProgressBarState(GetMainWindowHandle(), ProgressBarState.NoProgress);
            ProcessedRecords = 0;
            TotalRecords = 0;

            if (e.Cancelled)
            {
                OnProcessCancelled(result);
            }
            if (e.Error != null)
            {
                OnProcessError(e.Error, result);
            }

            OnProcessCompleted(result);
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual Guid OnProcessStart()
        {
            return Guid.Empty;
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnProcessCompleted(ProcessStatus status)
        {
            EnableFormControls(true);
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnProcessCancelled(ProcessStatus status)
        {
            EnableFormControls(true);
        }

        /// <summary>
        /// Default error handling publishes the exception and shows its message; the last status,
        /// which may be null, is passed for overrides.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnProcessError(Exception ex, ProcessStatus status)
        {
            var message = ex.Message;
            Publisher.Publish(ex);
            MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private ProcessStatus QueryStatus(Guid processGuid, IProcessBase process)
        {
            try
            {
                return process.QueryStatusEx(processGuid, null);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }

            return null;
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected void Downgrade()
        {
            if (IsProcessing)
            {
                throw new InvalidOperationException("Cannot downgrade when a process is under progress.");
            }

            _process = null;
            IsProcessEx = false;
            _worker.Dispose();
            _worker = null;
        }


        public SynchronizationContext SyncContext
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _syncContext;
            }
        }

        /// <summary>
        /// Busy while the polling timer runs or the Ex-mode worker is busy. Closing, cancel,
        /// company changes and Downgrade all check it.
        /// </summary>
        public bool IsProcessing
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return tmrProcess.Enabled || (_worker != null && _worker.IsBusy);
            }
        }

        /// <summary>
        /// Set by UpgradeToProcessEx and cleared by Downgrade; btnProcess_Click uses it to choose
        /// the process path.
        /// </summary>
        public bool IsProcessEx { get; private set; }

        #region Search

        [System.Diagnostics.DebuggerStepThrough]
        private void OnProcessExCore()
        {
            this.StartProcessEx(this.OnProcessStart);
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected void StartProcessEx(Func<Guid> callBack)
        {
            if (IsProcessDataValid())
            {
                this._processGuid = callBack();

                if (_processGuid != Guid.Empty && this.WillProcess)
                {
                    this._worker.RunWorkerAsync(_processGuid);
                    this.EnableFormControls(false);
                }
            }
        }

        #endregion


        public int TotalRecords
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _totalRecords;
            }
            [System.Diagnostics.DebuggerStepThrough]
            private set
            {
                // The style changes only while processing. A total of 0 or less means an unknown
                // size (marquee, indeterminate taskbar), and a positive total means a measurable
                // bar. Example: 0 then 1000 gives marquee, then continuous with Maximum 1000.
                if (IsProcessing && value <= 0 && pbrProcess.Style != ProgressBarStyle.Marquee)
                {
                    pbrProcess.Style = ProgressBarStyle.Marquee;
                    TaskbarUtils.SetProgressBarState(GetMainWindowHandle(), ProgressBarState.Indeterminate);
                }
                else if (IsProcessing && value > 0 && pbrProcess.Style != ProgressBarStyle.Continuous)
                {
                    pbrProcess.Style = ProgressBarStyle.Continuous;
                    TaskbarUtils.SetProgressBarState(GetMainWindowHandle(), ProgressBarState.Normal);
                }

                if (_totalRecords != value)
                {
                    _totalRecords = value;
                    pbrProcess.Maximum = _totalRecords;
                }
            }
        }

        public int ProcessedRecords
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _processedRecords;
            }
            [System.Diagnostics.DebuggerStepThrough]
            private set
            {
                if (_processedRecords != value)
                {
                    _processedRecords = value;
                    // Clamped into the bar's range. Example: Maximum 1000 and 1200 processed shows
                    // 1000; the -1 end signal of timer mode shows Minimum.
                    pbrProcess.Value = Math.Max(pbrProcess.Minimum, Math.Min(_processedRecords, pbrProcess.Maximum));

                    // Mirrors the bar's value onto the main window's taskbar button.
                    TaskbarUtils.SyncProgressBarState(pbrProcess, GetMainWindowHandle());
                }
            }
        }

        /// <summary>
        /// Sleep between Ex-mode polls in DoWork.
        /// </summary>
        public TimeSpan ProgressTimeout
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _timeout;
            }
            protected set
            {
                _timeout = value;
            }
        }


        /// <summary>
        /// Non-generic view of ProcessBaseWrapper&lt;T&gt;, so the _process field needs no type
        /// parameter.
        /// </summary>
        private interface IProcessBaseWrapper
        {
            void FreeProcessEx(Guid processGuid);
            ProcessStatus QueryStatusEx(Guid processGuid);
        }

        /// <summary>
        /// Sends each call through WcfFactoryController for contract T. QueryStatusEx passes null
        /// as the service's second argument.
        /// </summary>
        private class ProcessBaseWrapper<T> : IProcessBaseWrapper where T : IProcessBase
        {
            public void FreeProcessEx(Guid processGuid)
            {
                WcfFactoryController.Invoke<T>(p => p.FreeProcessEx(processGuid));
            }

            public ProcessStatus QueryStatusEx(Guid processGuid)
            {
                return WcfFactoryController.Invoke<T, ProcessStatus>(p => p.QueryStatusEx(processGuid, null));
            }
        }

        #endregion
    }
}
