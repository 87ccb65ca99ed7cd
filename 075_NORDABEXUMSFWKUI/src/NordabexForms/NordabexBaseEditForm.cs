/*
 * Provides the base edit form that binds a data source to its controls, tracks unsaved edits,
 * validates input and saves it through an OK button, an optional Save button or a prompt shown at
 * close. Any DataTable or DataView passed as DataSource is turned into a DataSet held in
 * dtsDataSource. GetXML, Commit, CancelEdit, MergeInfo and AddToDataSource all work on that
 * DataSet, so a source should be bound or built first. An edit reported through NotifyStateChange
 * enables OK and Save and marks the form dirty, and ResetFormStatus returns it to the clean state.
 * Validation walks the control tree, records messages in eprValidate and clears blnIsValid, which
 * the save paths check before they call Commit and then Save. Most public methods catch their own
 * exceptions and show the message in a message box instead of rethrowing.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Resources;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Common;
using System.Text;

namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    public partial class NordabexBaseEditForm : NordabexBaseForm, IValidator
    {
        
        /// <summary>
        /// Raised by the IsDirty setter on every assignment, even when the value does not change.
        /// </summary>
        public event EventHandler IsDirtyChanged;
        /// <summary>
        /// Row index into dtbDataTable that SetDataBindings uses to read the primary key value; -1
        /// skips that lookup.
        /// </summary>
        private int intPosition = -1;
        /// <summary>
        /// Holds whatever was assigned to DataSource; SetDataBindings and BuildDataSource replace
        /// it with dtsDataSource once a table has been resolved.
        /// </summary>
        private object objDataSource;
        /// <summary>
        /// The DataSet that the change-handling methods work on. The constructor gives it an empty
        /// DataSet so that a table with no DataSet of its own can be added to it.
        /// </summary>
        private DataSet dtsDataSource;
        private string strDataMember;
        private string strPrimaryKey;
        private bool blnIsDirty;
        private bool blnIsSaveClicked;
        /// <summary>
        /// Starts true. Each save path sets it back to true before validating, and any failing
        /// control sets it to false; ValidateData never sets it to true.
        /// </summary>
        private bool blnIsValid = true;
        /// <summary>
        /// Set by SetButtonStatus(false); while true, NotifyStateChange ignores edits.
        /// </summary>
        private bool blnViewMode;
        private DataTable dtbDataTable;
        /// <summary>
        /// The control with an error that has the lowest TabIndex, kept by SetError; cleared before
        /// each validation pass.
        /// </summary>
        private Control ctlFocus;
        private System.Collections.ArrayList alChildForms;
     
        /// <summary>
        /// Optional extra save button wired up by the SaveButton setter.
        /// </summary>
        private INordabexButtonControl btnSave;
        private Control btnClear;
        /// <summary>
        /// Cancel button caption used once the form is dirty; strCloseText is the caption while it
        /// is clean. Both are loaded from resources in the Load handler.
        /// </summary>
        private string strCancelText;
        private string strCloseText;
        /// <summary>
        /// When true, a successful save started by OK also closes the form. Defaults to true in the
        /// constructor.
        /// </summary>
        private bool blnCloseOnOK;
        private bool blnOkClicked;
     
        
        static NordabexBaseEditForm()
        {
            int major = Environment.OSVersion.Version.Major;
            int minor = Environment.OSVersion.Version.Minor;
        }

        public NordabexBaseEditForm()
        {
            InitializeComponent();
            // Makes Enter and Escape trigger the group's OK and Cancel buttons.
            this.AcceptButton = ocgOKCancel.NordabexOKBtn;
            this.CancelButton = ocgOKCancel.NordabexCancelBtn;
            // Named after the form's Name as set by InitializeComponent above.
            dtsDataSource = new DataSet(this.Name);
            this.alChildForms = new System.Collections.ArrayList();
            CloseOnOK = true;
        }


        /// <summary>
        /// Setting this only stores the value, and SetDataBindings must be called to bind it.
        /// Dispose disposes whatever this getter returns if it is IDisposable, so the form owns the
        /// source given here.
        /// </summary>
        public virtual object DataSource
        {
            get { return objDataSource; }
            set { objDataSource = value; }
        }

        public bool CloseOnOK
        {
            get { return blnCloseOnOK; }
            set { blnCloseOnOK = value; }
        }

        public string DataMember
        {
            get { return strDataMember; }
            set { strDataMember = value; }
        }

        public int Position
        {
            get { return intPosition; }
            set { intPosition = value; }
        }

        /// <summary>
        /// ResetFormStatus sets this to false. NotifyStateChange sets it to true only when it is
        /// false, so the event fires once per change from clean to dirty.
        /// </summary>
        public bool IsDirty
        {
            get { return blnIsDirty; }
            set
            {
                blnIsDirty = value;
                global::NORDABEX.UMS.SDK.Common.Utils.Extensions.Events.RaiseEvent(this, this.IsDirtyChanged);
            }
        }

        public bool IsValid
        {
            get { return blnIsValid; }
            set { blnIsValid = value; }
        }

        public string PrimaryKey
        {
            get { return strPrimaryKey; }
            set { strPrimaryKey = value; }
        }

        /// <summary>
        /// Unhooks the old button's Click handler before hooking the new one, so each button is
        /// wired at most once. A new button starts disabled until the first edit. Null removes the
        /// button.
        /// </summary>
        public INordabexButtonControl SaveButton
        {
            get { return btnSave; }
            set
            {
                if (btnSave != null)
                    btnSave.Click -= new System.EventHandler(btnSave_Click);
                btnSave = value;
                if (btnSave != null)
                {
                    btnSave.Click += new System.EventHandler(btnSave_Click);
                    btnSave.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Stored as a Control, so a value that is not a Control is stored as null.
        /// </summary>
        public IButtonControl ClearButton
        {
            get { return btnClear as IButtonControl; }
            set { btnClear = value as Control; }

        }

        /// <summary>
        /// Set by a Save button click and cleared only by ResetFormStatus, so it stays true after a
        /// failed save.
        /// </summary>
        [Browsable(false)]
        public bool IsSaveClicked
        {
            get { return blnIsSaveClicked; }
        }

        /// <summary>
        /// Set by an OK click and cleared only after a successful save.
        /// </summary>
        [Browsable(false)]
        public bool IsOkClicked
        {
            get { return blnOkClicked; }
        }

        /// <summary>
        /// SetDataBindings calls DataBindingManager.SetDataBindings 
        /// See the syntax for DataBindingManager.SetDataBindings.
        /// </summary>
        public void SetDataBindings()
        {
            // Turns the source into a DataSet plus a table name, binds controls, then reads the
            // current key and adds a Mode column. Types are compared exactly, so a class derived
            // from DataSet, DataTable or DataView matches no branch and is bound as given.
            try
            {
                if (objDataSource == null)
                    return;

                // The table is looked up by DataMember. A name that does not exist gives a null
                // table, and the key and Mode steps below are then skipped.
                if (objDataSource.GetType() == typeof(DataSet) && strDataMember != null && strDataMember.Trim().Length > 0)
                {
                    dtsDataSource = (DataSet)objDataSource;
                    dtbDataTable = ((DataSet)objDataSource).Tables[strDataMember];
                }
                else if (objDataSource.GetType() == typeof(DataTable))
                {
                    dtbDataTable = (DataTable)objDataSource;
                    if (dtbDataTable.DataSet != null)
                        dtsDataSource = dtbDataTable.DataSet;
                    else
                        dtsDataSource.Tables.Add(dtbDataTable);
                    objDataSource = dtsDataSource;
                    strDataMember = dtbDataTable.TableName;
                }
                else if (objDataSource.GetType() == typeof(DataView))
                {
                    dtbDataTable = ((DataView)objDataSource).Table;
                    if (dtbDataTable.DataSet != null)
                        dtsDataSource = dtbDataTable.DataSet;
                    else
                        dtsDataSource.Tables.Add(dtbDataTable);
                    objDataSource = dtsDataSource;
                    strDataMember = dtbDataTable.TableName;
                }
                DataBindingManager.SetDataBindings(objDataSource, strDataMember, this, strPrimaryKey);

                // Example: Position 2 and PrimaryKey "Id" read Rows[2]["Id"] into objUniqueID. A
                // Position past the last row throws, and the catch reports it.
                if (dtbDataTable != null && dtbDataTable.Rows.Count > 0 && strPrimaryKey != null && strPrimaryKey.Trim().Length > 0 && intPosition > -1)
                {
                    objUniqueID = dtbDataTable.Rows[intPosition][strPrimaryKey];
                }

                // Adding a column with a DefaultValue fills existing rows with FormMode.
                // AcceptChanges then commits every pending change in the table, so those filled
                // values are not reported as modifications by GetXML.
                if (dtbDataTable != null && !dtbDataTable.Columns.Contains("Mode"))
                {
                    DataColumn col = new DataColumn("Mode", typeof(int));
                    col.DefaultValue = FormMode;
                    dtbDataTable.Columns.Add(col);
                    dtbDataTable.AcceptChanges();
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
       
        /// <summary>
        /// Builds a table named after the form from its controls and adopts its DataSet, or adds it
        /// to the form's DataSet. If the build throws, the previous dtbDataTable is returned.
        /// </summary>
        public DataTable BuildDataSource()
        {
            try
            {
                dtbDataTable = DataBindingManager.BuildDataSource(this, this.Name, strPrimaryKey);
                if (dtbDataTable.DataSet != null)
                    dtsDataSource = dtbDataTable.DataSet;
                else
                    dtsDataSource.Tables.Add(dtbDataTable);
                objDataSource = dtsDataSource;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            return dtbDataTable;
        }

		/// <param name="tableName">Name for the DataTable</param>
        public DataTable BuildDataSource(string tableName)
        {
            try
            {
                dtbDataTable = DataBindingManager.BuildDataSource(this, tableName, strPrimaryKey);
                if (dtbDataTable.DataSet != null)
                    dtsDataSource = dtbDataTable.DataSet;
                else
                    dtsDataSource.Tables.Add(dtbDataTable);
                objDataSource = dtsDataSource;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            return dtbDataTable;
        }
        
        /// <summary>
        /// Unlike the other overloads this has no try block, so any exception, including the one
        /// from a null argument at TableName, reaches the caller.
        /// </summary>
        public DataTable BuildDataSource(DataTable dtbDataSource)
        {
            dtbDataTable = DataBindingManager.BuildDataSource(this, dtbDataSource, dtbDataSource.TableName, strPrimaryKey, false);
            if (dtbDataTable.DataSet != null)
                dtsDataSource = dtbDataTable.DataSet;
            else
                dtsDataSource.Tables.Add(dtbDataTable);
            objDataSource = dtsDataSource;
            return dtbDataTable;
        }
       
        /// <summary>
        /// Returns the added, modified and deleted rows as XML, or null when there are no changes
        /// or on error. GetChanges returns copies, so the steps below leave the form's DataSet
        /// untouched.
        /// </summary>
        public string GetXML()
        {
            try
            {
                if (dtsDataSource == null)
                    return null;

                DataSet dsModifiedDataSet = dtsDataSource.GetChanges(DataRowState.Added | DataRowState.Modified);
                DataSet dsDeletedDataSet = dtsDataSource.GetChanges(DataRowState.Deleted);
                if (dsDeletedDataSet != null)
                {
                    // Deleted rows have no current values to write. Rejecting the deletion on the
                    // copy restores their original values so GetXml can emit them.
                    foreach (DataTable dt in dsDeletedDataSet.Tables)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr.RejectChanges();
                        }
                    }
                    if (dsModifiedDataSet != null)
                        dsModifiedDataSet.Merge(dsDeletedDataSet);
                    else
                        dsModifiedDataSet = dsDeletedDataSet;
                }
                if (dsModifiedDataSet == null)
                    return null;
                string strXML = dsModifiedDataSet.GetXml();
                // Clears the temporary copy after its XML has been taken.
                dsModifiedDataSet.Tables.Clear();
                return strXML;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Sets both the raw source and the working DataSet without binding. DataSource is virtual,
        /// so an override runs here.
        /// </summary>
        public void SetDataSource(DataSet dtsSource)
        {
            DataSource = dtsSource;
            dtsDataSource = dtsSource;
        }

        /// <summary>
        /// Reverts only rows that are in edit mode, which have a Proposed version. Edits that were
        /// already ended stay in the DataSet.
        /// </summary>
        public void CancelEdit()
        {
            try
            {
                if (dtsDataSource == null)
                    return;
                foreach (DataTable tbl in dtsDataSource.Tables)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        if (row.HasVersion(DataRowVersion.Proposed))
                            row.CancelEdit();
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        /// <summary>
        /// Ends edit mode on every row so proposed values become current before saving. A
        /// constraint error is caught and shown, and the save paths still call Save afterwards.
        /// </summary>
        public void Commit()
        {
            if (dtsDataSource == null)
                return;
            try
            {
                foreach (DataTable tbl in dtsDataSource.Tables)
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        row.EndEdit();
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
       
        /// <summary>
        /// Skipped in the designer, where the resources may not be available. The reset makes the
        /// Cancel button show the close caption.
        /// </summary>
        private void NordabexBaseEditForm_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                strCancelText = ResourceHolder.GetString("NordabexCancelBtn");
                strCloseText = ResourceHolder.GetString("btnClose");
                ResetFormStatus();
            }
        }

        /// <summary>
        /// Puts the form in its clean state: not dirty, OK and Save disabled, Cancel showing the
        /// close caption, and CloseForm cleared.
        /// </summary>
        protected override void ResetFormStatus()
        {
            blnIsSaveClicked = false;
            IsDirty = false;
            ocgOKCancel.OKBtnEnabled = false;
            ocgOKCancel.CancelBtnText = strCloseText;
            ocgOKCancel.CancelBtnEnabled = false;
            // Disabling and re-enabling the Cancel button, then invalidating its bounds, makes it
            // repaint with the new caption.
            ocgOKCancel.CancelBtnEnabled = true;
            ocgOKCancel.NordabexCancelBtn.Invalidate(ocgOKCancel.NordabexCancelBtn.Bounds);
            if (btnSave != null)
                btnSave.Enabled = false;
            CloseForm = false;
        }


        /// <summary>
        /// false enters view mode and resets the buttons. true only leaves view mode, so the
        /// buttons stay disabled until the next edit.
        /// </summary>
        public void SetButtonStatus(bool state)
        {
            blnViewMode = !state;
            if (state == false)
                ResetFormStatus();
        }

        /// <summary>
        /// Binds the error provider to the view's ErrorContext and rebinds it whenever the view's
        /// data context changes, so view errors show on the controls.
        /// </summary>
        public override bool PreLoadData()
        {
            if (!base.PreLoadData())
                return false;

            if (this.FormsView != null)
            {
                this.eprValidate.DataSource = this.FormsView.ErrorContext;
                this.FormsView.DataContextChanged += View_DataContextChanged;
            }

            return true;
        }

        private void View_DataContextChanged(object sender, EventArgs e)
        {
            this.eprValidate.DataSource = this.FormsView.ErrorContext;
        }

        /// <summary>
        /// Focusing Cancel, whose CausesValidation is true, makes the control being edited lose
        /// focus and validate before base.OnClosing raises Closing, where IsDirty is checked.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            ocgOKCancel.NordabexCancelBtn.Focus();
            base.OnClosing(e);
        }

        /// <summary>
        /// Runs only when the base allows the close and only for a top-level dirty form. Answering
        /// Yes validates, commits and saves, and a failure clears isCloseForm to keep the form
        /// open. Answering No closes without saving.
        /// </summary>
        public override void CloseChildForms(ref bool isCloseForm)
        {
            base.CloseChildForms(ref isCloseForm);
            if (!isCloseForm)
                return;
            if (IsDirty && FormParent == null)
            {
                if (MessageBox.Show(ResourceHolder.GetMessage("131"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    ctlFocus = null;
                    blnIsValid = true;
                    // The IsValidData hook runs only when every control has passed.
                    ValidateData();
                    if (blnIsValid && !IsValidData())
                        blnIsValid = false;
                    if (blnIsValid)
                    {
                        Commit();
                        if (!Save())
                        {
                            CloseForm = false;
                            isCloseForm = false;
                            DialogResult = DialogResult.None;
                        }
                    }
                    else
                    {
                        CloseForm = false;
                        isCloseForm = false;
                        SetControlFocus();
                        MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Asks whether to save a dirty form. When CloseForm is already set, only Yes and No are
        /// offered, so the user cannot cancel the close here.
        /// </summary>
        private void NordabexBaseEditForm_Closing(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
                return;
            if (IsDirty)
            {
                MessageBoxButtons buttons;
                if (CloseForm)
                    buttons = MessageBoxButtons.YesNo;
                else
                    buttons = MessageBoxButtons.YesNoCancel;
                DialogResult result = MessageBox.Show(this, ResourceHolder.GetMessage("131"), this.Text, buttons, MessageBoxIcon.Question);
                // Cleared before acting, so only a successful save sets OK and only No sets
                // Cancel.
                this.DialogResult = DialogResult.None;
                switch (result)
                {
                    case DialogResult.Yes:
                        this.Cursor = Cursors.WaitCursor;
                        ctlFocus = null;
                        blnIsValid = true;
                        ValidateData();
                        if (blnIsValid && !IsValidData())
                            blnIsValid = false;
                        if (blnIsValid)
                        {
                            Commit();
                            // A failed save cancels the close and clears CloseForm, leaving the
                            // edits in place.
                            if (!Save())
                            {
                                e.Cancel = true;
                                CloseForm = false;
                            }
                            else
                                DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            CloseForm = false;
                            SetControlFocus();
                            MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    case DialogResult.No:
                        // Discards pending row edits and clears the status bar, then lets the
                        // close go ahead.
                        CancelEdit();
                        SetStatusBarMessage("");
                        this.DialogResult = DialogResult.Cancel;
                        break;
                    default:
                        break;
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Validation, saving and any closing are decided in ValidateAndSaveChanges.
        /// </summary>
        private void ocgOKCancel_OKClicked()
        {
            blnOkClicked = true;
            ValidateAndSaveChanges();
        }

        private void ocgOKCancel_CancelClicked()
        {
            // Goes through the Closing handler, so a dirty form still asks whether to save.
            Close();
        }

        /// <summary>
        /// With no forms view there is nothing to persist and this reports success. Derived forms
        /// override it to save, and false keeps the form open.
        /// </summary>
        protected virtual bool Save()
        {
            return (this.FormsView == null || this.FormsView.Save());
        }

        /// <summary>
        /// Called when the user edits data. The first edit after a reset enables OK and Save and
        /// switches Cancel to the cancel caption. Later edits find OK already enabled and do
        /// nothing more.
        /// </summary>
        public override void NotifyStateChange()
        {
            if (blnViewMode)
                return;
            if (!ocgOKCancel.OKBtnEnabled)
            {
                ocgOKCancel.OKBtnEnabled = true;
                ocgOKCancel.CancelBtnText = strCancelText;
                ocgOKCancel.CancelBtnEnabled = false;
                ocgOKCancel.CancelBtnEnabled = true;
                ocgOKCancel.NordabexCancelBtn.Invalidate(ocgOKCancel.NordabexCancelBtn.Bounds);
            }
            if (btnSave != null && !btnSave.Enabled)
            {
                btnSave.Enabled = true;
            }
            
            if (!IsDirty)
                IsDirty = true;
        }

        public override void SetMessage(Control sender)
        {
            // Shows the error text recorded for the sender in the status bar.
            string strError = this.eprValidate.GetError(sender);
            SetStatusBarMessage(strError);
        }

        /// <summary>
        /// Appends a message to a control's existing error, records the control to focus and
        /// disables OK.
        /// </summary>
        public void SetError(Control ctl, string errMessage)
        {
            string strOldError = this.eprValidate.GetError(ctl);
            StringBuilder sbErr = new StringBuilder(strOldError);
            // A message already present is not added twice. Any string contains the empty string,
            // so a call with an empty message returns here and changes nothing.
            if (strOldError.Contains(errMessage))
                return;
            if (strOldError != null && strOldError.Trim().Length > 0)
            {
                // Example: an old error "Required" plus a new message "Too long" gives "Required",
                // a newline, then "Too long".
                sbErr.AppendFormat("{0}{1}", Environment.NewLine, errMessage);
            }
            else
                sbErr.Append(errMessage);
            if (sbErr.ToString().Length > 0)
            {
                // Keeps the error control with the lowest TabIndex: errors on TabIndex 5 and then
                // 2 leave the TabIndex 2 control.
                if (ctlFocus == null)
                    ctlFocus = ctl;
                else if (ctl.TabIndex < ctlFocus.TabIndex)
                    ctlFocus = ctl;
            }
            this.eprValidate.SetError(ctl, sbErr.ToString());
            this.ocgOKCancel.NordabexOKBtn.Enabled = false;
        }

        /// <summary>
        /// Merges with preserveChanges false, so incoming values replace local ones. Tables and
        /// columns missing from the form's DataSet are ignored. Errors are shown, not thrown. The
        /// other two overloads work the same way.
        /// </summary>
        public override void MergeInfo(DataSet dtsMerge)
        {
            try
            {
                if (dtsDataSource == null)
                    return;
                try
                {
                    dtsDataSource.Merge(dtsMerge, false, MissingSchemaAction.Ignore);
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        public override void MergeInfo(DataTable dtbMerge)
        {
            try
            {
                if (dtsDataSource == null)
                    return;
                try
                {
                    dtsDataSource.Merge(dtbMerge, false, MissingSchemaAction.Ignore);
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }

        }

        public override void MergeInfo(DataRow[] drs)
        {
            try
            {
                if (dtsDataSource == null)
                    return;
                try
                {
                    dtsDataSource.Merge(drs, false, MissingSchemaAction.Ignore);
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
     

        /// <summary>
        /// Adds a copy of each table, since a DataTable can belong to only one DataSet. A duplicate
        /// name stops the loop with a message, and tables copied before it stay added.
        /// </summary>
        public override void AddToDataSource(DataSet dtsNew)
        {
            if (dtsDataSource == null)
                return;
            try
            {
                foreach (DataTable tb in dtsNew.Tables)
                {
                    if (dtsDataSource.Tables[tb.TableName] != null)
                        throw new Exception("DataSource already Contains a Table with Table name " + tb.TableName);
                    dtsDataSource.Tables.Add(tb.Copy());
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Single-table form of the overload above: a duplicate name is reported and nothing is
        /// added.
        /// </summary>
        public override void AddToDataSource(DataTable dtbNew)
        {
            if (dtsDataSource == null)
                return;
            try
            {
                if (dtsDataSource.Tables[dtbNew.TableName] != null)
                    throw new Exception("DataSource already Contains a Table with Table name " + dtbNew.TableName);
                dtsDataSource.Tables.Add(dtbNew.Copy());
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Runs the per-control checks over the whole control tree, starting from the form's direct
        /// children. Failures clear blnIsValid, so callers set it to true first.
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
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Hook for checks across several fields. It runs after the control checks pass, or is
        /// skipped when a view is present in ValidateAndSaveChanges.
        /// </summary>
        public virtual bool IsValidData()
        {
            return true;
        }

        public override void ClearError(Control ctl)
        {
            if (ctl != null)
                this.eprValidate.SetError(ctl, "");
        }

        /// <summary>
        /// Moves focus through the error provider, which picks the first control that has an error.
        /// </summary>
        public void SetControlFocus()
        {
            eprValidate.FocusFirstErrorControl();
        }

        /// <summary>
        /// Clears the control's old error, then validates it by its exact type, attaching any
        /// failure message to the control that was checked. A control whose CausesValidation is
        /// false is skipped along with all its children.
        /// </summary>
        protected void IsControlDataValid(Control ctl)
        {
            // Clearing first means SetError starts from an empty text, so each pass shows only the
            // current messages instead of adding to the old ones.
            if (this.eprValidate.GetError(ctl) != "")
                this.eprValidate.SetError(ctl, "");
            if (!ctl.CausesValidation)
                return;
            // Group wrappers are matched before plain editors, and their error goes on the group
            // rather than on the inner editor. A subclass of any of these types does not match and
            // falls to the recursion at the end.
            if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp))
            {
                NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo ctlComboBox = ((NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp)ctl).NordabexCombo;
                ctlComboBox.ValidateData();
                if (!ctlComboBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlComboBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp))
            {
                NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox ctlTextBox = ((NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp)ctl).NordabexTextBox;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp))
            {
                NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox ctlTextBox = ((NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp)ctl).NordabexTextBox;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp))
            {
                NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox ctlTextBox = ((NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp)ctl).NordabexTextBox;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp))
            {
                NORDABEX.UMS.FWK.UI.TextBox.PercentageTextBox ctlTextBox = ((NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp)ctl).NordabexTextBox;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp))
            {
                NORDABEX.UMS.FWK.UI.TextBox.StringTextBox ctlTextBox = ((NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp)ctl).NordabexTextBox;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl))
            {
                NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker ctlDatePicker = ((NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl)ctl).NordabexDatePicker;
                ctlDatePicker.ValidateData();
                if (!ctlDatePicker.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlDatePicker.MessageKey);
                }
                else
                    SetError(ctl, "");
            }

            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox))
            {
                NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox ctlTextBox = (NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox)ctl;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox))
            {
                NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox ctlTextBox = (NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox)ctl;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox))
            {
                NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox ctlTextBox = (NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox)ctl;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.TextBox.PercentageTextBox))
            {
                NORDABEX.UMS.FWK.UI.TextBox.PercentageTextBox ctlTextBox = (NORDABEX.UMS.FWK.UI.TextBox.PercentageTextBox)ctl;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.TextBox.StringTextBox))
            {
                NORDABEX.UMS.FWK.UI.TextBox.StringTextBox ctlTextBox = (NORDABEX.UMS.FWK.UI.TextBox.StringTextBox)ctl;
                ctlTextBox.ValidateData();
                if (!ctlTextBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlTextBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo))
            {
                NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo ctlComboBox = (NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo)ctl;
                ctlComboBox.ValidateData();
                if (!ctlComboBox.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlComboBox.MessageKey);
                }
                else
                    SetError(ctl, "");
            }
            else if (ctl.GetType() == typeof(NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker))
            {
                NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker ctlDatePicker = (NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker)ctl;
                ctlDatePicker.ValidateData();
                if (!ctlDatePicker.IsValid)
                {
                    blnIsValid = false;
                    SetError(ctl, ctlDatePicker.MessageKey);
                }
                else
                    SetError(ctl, "");
            }

            else if (ctl.GetType() == typeof(NordabexOpenFileDialog))
            {
                NordabexOpenFileDialog ctlFileDialog = (NordabexOpenFileDialog)ctl;
                ctlFileDialog.ValidateData();
                if (!ctlFileDialog.IsValid)
                {
                    this.blnIsValid = false;
                    this.eprValidate.SetError(ctlFileDialog.NordabexFileNameTextBox, "");
                    SetError(ctlFileDialog.NordabexFileNameTextBox, ctlFileDialog.MessageKey);
                }
                else
                {
                    ClearError(ctlFileDialog.NordabexFileNameTextBox);
                    SetError(ctlFileDialog.NordabexFileNameTextBox, "");
                }
            }

            else if (ctl is NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBase)
            {
                NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBase ctlDataGrid = (NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBase)ctl;
                ctlDataGrid.ValidateData();
                if (!ctlDataGrid.IsValid)
                {
                    blnIsValid = false;
                    return;
                }
            }
            else
            {
                // Any other control is treated as a container, so panels and group boxes are
                // searched for editors.
                foreach (Control childctl in ctl.Controls)
                    IsControlDataValid(childctl);
            }
        }

        private void NordabexBaseEditForm_SizeChanged(object sender, EventArgs e)
        {
            // Repositions the group only when it sits directly on the form.
            if (ocgOKCancel.Parent != (Control)this)
                return;
            Size szClient = this.ClientSize;
            // Keeps the group 10 pixels from the right and 7 from the bottom. Example: a 292x273
            // client area and a 155x23 group give (127, 243), the designer location.
            ocgOKCancel.Location = new Point(szClient.Width - ocgOKCancel.Width - 10,
                                             szClient.Height - ocgOKCancel.Height - 7);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Marks the save as coming from the Save button, which lets ValidateAndSaveChanges
            // record PrevFormMode and move focus afterwards.
            blnIsSaveClicked = true;
            ValidateAndSaveChanges();
        }

        protected override void OnFormModeChange()
        {
            base.OnFormModeChange();
            // A mode change returns the form to the clean state.
            this.ResetFormStatus();
        }

        protected virtual void ResetFocusControl()
        {
            ctlFocus = null;
        }

        /// <summary>
        /// Shared by OK and Save: validates, commits, saves, then resets or closes. On failure it
        /// keeps the form open and shows message "123".
        /// </summary>
        private void ValidateAndSaveChanges()
        {
            ctlFocus = null;
            blnIsValid = true;

            // When a view is present, validation is left to FormsView.IsValidData, and the control
            // checks and the IsValidData hook are skipped.
            if (this.View != null)
            {
                blnIsValid = blnIsValid && FormsView.IsValidData();
            }
            else
            {
                ValidateData();
                if (blnIsValid && !this.IsValidData())
                    blnIsValid = false;
            }
            if (blnIsValid)
            {
                Commit();
                // Records the mode before Save for Save-button saves only.
                if (blnIsSaveClicked)
                    PrevFormMode = FormMode;
                if (Save())
                {
                    ResetFormStatus();
                    // blnIsSaveClicked is set only by btnSave_Click, so btnSave is not null here.
                    if (blnIsSaveClicked && btnSave.SelectNextWhenDisabled)
                        ocgOKCancel.Focus();
                    if (blnOkClicked && blnCloseOnOK)
                        Close();
                    // Cleared only after a successful save. After a failure the flag stays set
                    // until the next OK click.
                    blnOkClicked = false;
                }
                else if (blnOkClicked)
                {
                    // Setting None keeps a modal form from closing with the OK result that the OK
                    // button carries.
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                if (blnOkClicked)
                {
                    this.DialogResult = DialogResult.None;
                }
                SetControlFocus();
                MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// FormsView
        /// </summary>
        protected virtual NORDABEX.UMS.FWK.UI.Views.IUmsFormsView FormsView
        {
            // Null when there is no view or the view is not an IUmsFormsView. Save then reports
            // success and PreLoadData skips the error binding.
            get { return this.View as NORDABEX.UMS.FWK.UI.Views.IUmsFormsView; }
        }
    }
}
#pragma warning restore 1591
