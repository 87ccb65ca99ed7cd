/*
 * Serves as the base window for the application's forms: it tracks the form mode, turns permission
 * changes into mode notifications, and keeps lists of the child forms it opens. The Open methods
 * put a child into Add, Edit or Clone mode and bind it to a grid row or table. A non-modal child
 * is registered in one of two lists and shown under the nearest MDI container, and the Closing
 * handlers drop it again; dialogs are shown modally and not tracked. The form's own close is
 * cancelled while tracked children remain or a modal owned form is open. Load and ReloadForms both
 * run PreLoadData, FormLoad, AccessManager.GetPermission and PostFormLoad in that order. Skin
 * changes from SkinEngine set colours, background image and custom painting, and Print Screen or
 * Ctrl+P start a screen capture.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.SDK.Common.Exceptions;
using CrystalDecisions.Shared;
using MessageBox = System.Windows.Forms.MessageBox;
using Cursors = System.Windows.Forms.Cursors;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
	/// <summary>
	/// Summary description for BaseForm.
	/// </summary>
	public class NordabexBaseForm : Form, IStateController, IResourceLabel, ISkinnable, IPrintable, IUmsViewPresenter, IFormModeOwner
	{
        #region Class Member Declarations
        /// <summary>
        /// Created inside the components container, so it is disposed along with it in Dispose;
        /// SetToolTip uses it for every control it is given.
        /// </summary>
        public System.Windows.Forms.ToolTip ttpCellInfo;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds a FormMode enum value as an int; writes go through the FormMode property, which
		/// calls OnFormModeChange only when the value really differs.
		/// </summary>
		private int intFormMode;
		private int intPrevFormMode;
		/// <summary>
		/// Default form id handed to children when the grid's FormId or the given id is 0, and the
		/// fallback id in IsOpenForEdit and GetOpenForm when the caller passes 0 or less.
		/// </summary>
		private int intFormID;
		private int intPermissionID;

		/// <summary>
		/// True only while Load or ReloadForms runs its load sequence; OnFormModeChange skips its
		/// own permission call then, because that sequence calls AccessManager.GetPermission itself
		/// after FormLoad.
		/// </summary>
		private bool blnIsFormLoad;

		/// <summary>
		/// Non-modal edit-form children from OpenEdit and the edit-form OpenAdd overloads;
		/// IsFormExists, IsOpenForEdit, GetOpenForm, ClearForm and CloseChildForms cast every entry
		/// to the edit-form type, so nothing else may be added here.
		/// </summary>
		private ArrayList alChildForms;
		/// <summary>
		/// Children opened by OpenAdd(base form); they count toward ChildCount and the closing
		/// checks, but are never searched for duplicates or open records.
		/// </summary>
		private ArrayList alBaseChildForms;

		/// <summary>
		/// Set by every Open method to the form that opened this one.
		/// </summary>
		private NordabexBaseForm cbfFormParent;

		/// <summary>
		/// Compared through ToString() in IsFormExists and IsOpenForEdit to tell whether a record
		/// is already open; a null id never matches anything.
		/// </summary>
		protected object objUniqueID;

		/// <summary>
		/// CloseChildForms copies the caller's flag here, and reads each child's copy after Close
		/// to learn whether that child agreed to close.
		/// </summary>
		private bool blnCloseForm;
		/// <summary>
		/// Set when PreLoadData refuses the form, so OnVisibleChanged keeps it hidden while it is
		/// being closed.
		/// </summary>
		private bool blnClosing;
		/// <summary>
		/// Makes the first Activated event move focus to the first tab-stop control; cleared right
		/// after.
		/// </summary>
		private bool blnInitialFocus;

		/// <summary>
		/// Exposed through ClosingChildFirst; IsOpenChildExists sets it to true when it finds open
		/// children and false otherwise.
		/// </summary>
		private bool blnClosingChildFirst;

		/// <summary>
		/// Backing store for this class's MdiParent property, which is separate from
		/// Form.MdiParent; Load copies it into the real MDI parent or fills it from that.
		/// </summary>
		private Form frmMdiParent;
		/// <summary>
		/// F6 focuses this box and F8 the location box, but only when both boxes have been
		/// assigned.
		/// </summary>
		private INordabexTextBoxBase txtAccountNo;
		private INordabexTextBoxBase txtLocationNo;
		/// <summary>
		/// Variables for Skin-Support
		/// </summary>
		private IFormSkin skin;
		/// <summary>
		/// Disposed in Dispose and when ApplySkin runs with no skin.
		/// </summary>
		private Bitmap background;


		/// <summary>
		/// Variables for Label
		/// </summary>
		private bool blnIsLabelFromResource;

		/// <summary>
		/// Windows message that asks a window for its size limits; WndProc uses it to push
		/// non-modal forms back out of the maximized state.
		/// </summary>
		private readonly int WM_GETMINMAXINFO = 0x0024;
		/// <summary>
		/// Key-release message; ProcessKeyPreview looks for the Print Screen key in it.
		/// </summary>
		private readonly int WM_KEYUP = 0x0101;
		#endregion

		#region Constructor
		/// <summary>
		/// InitializeComponent runs first so the designer-set Closing, Enter and Load handlers are
		/// attached before the per-instance state is set up.
		/// </summary>
		public NordabexBaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            _UseCustomPaint = true;
			// A BindingContext of its own gives this form currency managers that are separate from
			// its parent's, so moving position here does not move bindings on the parent.
			BindingContext = new BindingContext();
			alChildForms = new ArrayList();
			alBaseChildForms = new ArrayList();
			blnCloseForm = false;
			blnClosing = false;
			blnInitialFocus = true;
			DoubleBuffered=true;

			blnIsLabelFromResource = true;

			// The FormClosed handler unhooks the static SkinEngine.SkinChanged handler added in
			// Load; without it the static event would keep the closed form reachable and keep
			// reskinning it.
			FormClosed += NordabexBaseForm_FormClosed;
			// ResizeEnd repaints either the whole MDI container or just this form.
			ResizeEnd += NordabexBaseForm_ResizeEnd;
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed members are only touched on the disposing path; the finalizer path goes
			// straight to the base class.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}

				// Once these are null, ChildCount, IsOpenChildExists and the two child Closing
				// handlers test for null before using the lists.
				cbfFormParent = null;

				alChildForms = null;
				alBaseChildForms = null;

				frmMdiParent = null;

				// The bitmap is disposed here but the field keeps its reference.
				if(background != null)
				{
					background.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ttpCellInfo = new System.Windows.Forms.ToolTip(this.components);
			this.ttpCellInfo.AutomaticDelay = 150;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NordabexBaseForm";
			this.ShowInTaskbar = false;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.NordabexBaseForm_Closing);
			this.Enter += new System.EventHandler(this.NordabexBaseForm_Enter);
			this.Load += new System.EventHandler(this.NordabexBaseForm_Load);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "NordabexBaseForm";

		}
		#endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether the form is closed
        /// </summary>
        public bool IsFormClosed { get; private set; }

        /// <summary>
        /// Backing field for UseCustomPaint; the constructor sets it to true so OnPaintBackground
        /// defers to the skin by default.
        /// </summary>
        bool _UseCustomPaint;
        /// <summary>
        /// Gets a value indicating whether the form paints its own background.
        /// </summary>
        protected bool UseCustomPaint
        {
          get { return _UseCustomPaint; }
          set
          {
            // Invalidate runs only once the window handle exists (Created), so setting this during
            // construction triggers no repaint.
            _UseCustomPaint = value;
            if (Created)
              Invalidate();
          }
        }

        /// <summary>
        /// Gets the current skin for the control.
        /// </summary>
        protected IFormSkin CurrentSkin { get { return skin; } }

        /// <summary>
        /// Backing field for IsActivated, set true in OnActivated and false in OnDeactivate.
        /// </summary>
        bool _IsActivated;
        /// <summary>
        /// Gets a value indicating whether the form is in the activated state.
        /// </summary>
        protected virtual bool IsActivated
        {
          get { return _IsActivated; }
          set
          {
            // OnActivated and OnDeactivate set the value on every event, so this check stops a
            // repeated activation from raising IsActivatedChanged twice.
            if (_IsActivated != value)
            {
              _IsActivated = value;
              // Passes this form and the IsActivatedChanged handler to the shared event helper
              // once the new value is stored, so handlers read the updated state.
              global::NORDABEX.UMS.SDK.Common.Utils.Extensions.Events.RaiseEvent(this, IsActivatedChanged);
            }
          }
        }

        /// <summary>
        /// Specify FormMode View,Add or Edit
        /// </summary>
        public int FormMode
        {
            get { return intFormMode; }
            set
            {
                // Assigning the same mode again does nothing; a new value is stored before
                // OnFormModeChange runs, so overrides see the new mode.
                if (value != this.intFormMode)
                {
                    this.intFormMode = value;
                    OnFormModeChange();
                }
            }
        }

        /// <summary>
        /// The modes of FormMode as the int values it holds, under the names the forms use
        /// (each is the matching NORDABEX.UMS.FWK.UI.FormMode value).
        /// </summary>
        public class FormModes
        {
            public const int None = (int)NORDABEX.UMS.FWK.UI.FormMode.NoMode;
            public const int Add = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
            /// <summary>
            /// Every one of these aliases holds the same value as Add, so two of them cannot be
            /// used as separate case labels in one switch.
            /// </summary>
            public const int Insert = Add;
            public const int ADD = Add;
            public const int AddMode = Add;
            public const int AddNew = Add;
            public const int New = Add;
            public const int NEW = Add;
            public const int Create = Add;
            public const int ADDED = Add;
            public const int FormModeAdd = Add;
            // The customer tab's mode for a code (state) added from its lookup button.
            public const int CODE_ADD = Add;
            public const int ADD_MODE = Add;
            public const int AdjustAddMode = Add;
            /// <summary>
            /// The Edit aliases likewise all share one value.
            /// </summary>
            public const int Edit = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;
            public const int EDIT = Edit;
            public const int EDIT_MODE = Edit;
            public const int EditMode = Edit;
            public const int EditRecord = Edit;
            public const int Modify = Edit;
            public const int Amend = Edit;
            public const int Update = Edit;
            public const int UpdateMode = Edit;
            public const int FormModeEdit = Edit;
            // The inventory note attachment dialog's names.
            public const int NewMode = Add;
            public const int ModifyMode = Edit;
            /// <summary>
            /// Delete and View each take their own FormMode value.
            /// </summary>
            public const int Delete = (int)NORDABEX.UMS.FWK.UI.FormMode.Delete;
            public const int View = (int)NORDABEX.UMS.FWK.UI.FormMode.View;
            public const int VIEW = View;
            // A copy of an existing record is added as a clone.
            public const int Duplicate = (int)NORDABEX.UMS.FWK.UI.FormMode.Clone;
            // A code-list entry added from a lookup button (the final bill wizard's address page).
            public const int EditAdd = Add;
            // No particular mode: the misc fee form passes it as the report view (0, the layout's default view).
            public const int OTHERS = None;
        }

        /// <summary>
        /// The same FormMode values under the name the code-library forms use.
        /// </summary>
        public class Mode : FormModes
        {
        }

        /// <summary>
        /// The same FormMode values under the name the company form's state and county lookups
        /// use. A lookup opens the dialog on a new entry, so Lookup is Add.
        /// </summary>
        public class FacadeFormModes : FormModes
        {
            public const int Lookup = Add;
        }

        /// <summary>
        /// The same FormMode values under the names the address and property forms use.
        /// </summary>
        public class AddEditFormMode : FormModes
        {
        }

        /// <summary>
        /// Another alias class with the same constants as FormModes and nothing added.
        /// </summary>
        public class EditFormMode : FormModes
        {
        }

        /// <summary>
        /// Plain storage: unlike FormMode, setting it raises nothing and does not call
        /// OnFormModeChange.
        /// </summary>
        public int PrevFormMode
        {
            get { return intPrevFormMode; }
            set { intPrevFormMode = value; }
        }

        /// <summary>
        /// Specify FormID or nave of Form.
        /// </summary>
        public int FormID
        {
            get {return intFormID;}
            set {intFormID = value;}
        }

        /// <summary>
        /// Specify the permission level of the form.
        /// </summary>
        public int PermissionID
        {
            get {return intPermissionID;}
            set
            {
                // The mode is only worked out and raised when the value changes and
                // PermissionChanged has a listener; intPermissionID is stored in every case.
                if(value != intPermissionID && PermissionChanged != null)
                {
                    // Any value the switch does not list keeps NoMode, and PermissionChanged still
                    // fires with it; for example, a value of 5 raises NoMode.
                    FormMode eFormMode = NORDABEX.UMS.FWK.UI.FormMode.NoMode;

                    switch(value)
                    {
                        // Values 0 and 1 both map to View.
                        case 0  :
                        {
                            eFormMode = NORDABEX.UMS.FWK.UI.FormMode.View;
                            break;
                        }

                        case 1  :
                        {
                            eFormMode = NORDABEX.UMS.FWK.UI.FormMode.View;
                            break;
                        }

                        case 3  :
                        {
                            // The outcome for 3 depends on the current mode: with intFormMode at 2
                            // it raises EditSave, in any other mode it raises Add.
                            eFormMode = intFormMode == 2 ? NORDABEX.UMS.FWK.UI.FormMode.EditSave : NORDABEX.UMS.FWK.UI.FormMode.Add;
                            break;
                        }

                        case 7  :
                        {
                            eFormMode = NORDABEX.UMS.FWK.UI.FormMode.Edit;
                            break;
                        }

                        case 15 :
                        {
                            eFormMode = NORDABEX.UMS.FWK.UI.FormMode.Delete;
                            break;
                        }
                    }

                    // Raised before intPermissionID is updated, so a handler that reads
                    // PermissionID still sees the old value.
                    PermissionChanged(eFormMode);
                }

                intPermissionID = value;
            }
        }

        public NordabexBaseForm FormParent
        {
            get {return cbfFormParent;}
            set {cbfFormParent = value;}
        }

        /// <summary>
        /// Hides Form.MdiParent and reads or writes only frmMdiParent; the real MDI parent is set
        /// from it during Load, and code holding the form as a plain Form reaches the base property
        /// instead.
        /// </summary>
        public Form MdiParent
        {
            get {return frmMdiParent;}
            set {frmMdiParent = value;}
        }

        /// <summary>
        /// When closing form, this variable becomes true and at job done, this becomes false.
        /// So you can check if this form is closing or not.
        /// </summary>
        protected internal bool CloseForm
        {
            // Set by CloseChildForms from its caller's flag; a parent reads it after calling Close
            // on this form.
            get {return blnCloseForm;}
            set {blnCloseForm = value;}
        }

        /// <summary>
        /// Together with LocationNoTextBox, enables the F6 and F8 focus keys in ProcessCmdKey.
        /// </summary>
        protected internal INordabexTextBoxBase AccountNoTextBox
        {
            get {return txtAccountNo;}
            set {txtAccountNo = value;}
        }

        protected internal INordabexTextBoxBase LocationNoTextBox
        {
            get {return txtLocationNo;}
            set {txtLocationNo = value;}
        }

        /// <summary>
        /// Indicates whether form has been completely loaded.
        /// Sometimes we want to execute a particular operation.
        /// </summary>
        public bool FormLoading
        {
            // True only while the Load handler or ReloadForms is running.
            get {return blnIsFormLoad;}
        }

        /// <summary>
        /// Adds up both child lists and treats a null list as empty, so it still works after
        /// Dispose; two edit children and one base child give 3.
        /// </summary>
        public int ChildCount
        {
            get
            {
                int i = 0;

                if(alBaseChildForms != null)
                    i = alBaseChildForms.Count;

                if(alChildForms != null)
                    i += alChildForms.Count;

                return i;
            }
        }

        /// <summary>
        /// Lets a subclass tell that the last close attempt was stopped by open children.
        /// </summary>
        public bool ClosingChildFirst
        {
            get { return blnClosingChildFirst; }
        }

        #endregion

        #region Virtual Methods For Add In DataSource
        /// <summary>
        /// A virtual method which will be called when any update has been performed from a childform
        /// This method is being called from ChildForm...
        /// So that the parent form can update its datasource(merge)
        /// </summary>
        public virtual void MergeInfo(System.Data.DataSet dtsMerge)
        {}

        /// <summary>
        /// A virtual method which will be called when any update has been performed from a childform
        /// This method is being called from ChildForm...
        /// So that the parent form can update its datasource(merge)
        /// </summary>
        public virtual void MergeInfo(System.Data.DataTable dtbMerge)
        {}

        /// <summary>
        /// Empty hook for a child form to pass changed rows back to this parent.
        /// </summary>
        public virtual void MergeInfo(System.Data.DataRow[] drs)
        {}

        /// <summary>
        /// Empty hook for a child to add new data to this parent's source.
        /// </summary>
        public virtual void AddToDataSource(System.Data.DataSet dtsNew)
        {}
        public virtual void AddToDataSource(System.Data.DataTable dtbNew)
        {}
        #endregion

        #region Methods For Open Forms
        /// <summary>
        /// This method checks whether form is already loaded...
        /// it is mainly called from OpenAdd(),OpenEdit()
        /// Returns form if any form in collection matches with same mode
        /// else retuens null.
        /// </summary>
        private NordabexBaseEditForm IsFormExists(NordabexBaseEditForm form,FormMode mode)
        {
            // Only a child of the same runtime type as the candidate can match; the mode argument
            // picks which rule below applies.
            foreach(NordabexBaseEditForm frm in alChildForms)
            {
                if(frm.GetType() != form.GetType())
                    continue;

                if(mode == NORDABEX.UMS.FWK.UI.FormMode.Edit)
                {
                    // Edit rule: both ids must be non-null and equal as strings, so an int 42 and
                    // a string "42" match, while a null id on either side never matches.
                    if(frm.objUniqueID == null || form.objUniqueID == null || !frm.objUniqueID.ToString().Equals(form.objUniqueID.ToString()))
                        continue;
                    else
                        return frm;
                }
                else
                {
					// Any other mode matches only when both the listed child and the candidate are
					// in Add mode, so each form type has at most one Add child open.
					if (frm.FormMode == form.FormMode && form.FormMode == (int)NORDABEX.UMS.FWK.UI.FormMode.Add)
						return frm;
                }
            }

            return null;
        }

        /// <summary>
        /// Opens a non-modal edit child for the grid's current row unless the same record is
        /// already open; the form is put in Edit mode and bound before the duplicate check, because
        /// the check compares ids the new form has set up.
        /// </summary>
        public void OpenEdit(NordabexBaseEditForm form,NordabexDataGridTbg gridTbg)
        {
            try
            {
                form.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;
                // The edit source is whatever gridTbg.EditRow returns, shown from position 0.
                form.DataSource = gridTbg.EditRow();
                form.Position = 0;
                form.SetDataBindings();

                NordabexBaseEditForm existedForm = IsFormExists(form,NORDABEX.UMS.FWK.UI.FormMode.Edit);

                // A disposed entry left in the list is dropped, so the record can be opened again
                // instead of being reported as a duplicate.
                if(existedForm != null && existedForm.IsDisposed)
                {
                    alChildForms.Remove(existedForm);
                    existedForm = null;
                }

                if(existedForm != null)
                {
                    // When the record is already open, the user sees resource message "224", the
                    // existing window comes forward and the new form is disposed without being
                    // shown.
                    DialogResult dlrConfirm = MessageBox.Show(this ,ResourceHolder.GetMessage("224") ,this.Text,MessageBoxButtons.OK ,MessageBoxIcon.Exclamation);
                    existedForm.BringToFront();
                    form.Dispose();

					return;
                }

                // The child is registered before Show so ChildForm_Closing can find and remove it
                // later.
                alChildForms.Add(form);

                // The grid's FormId wins unless it is 0, in which case this form's own id is
                // passed down.
                form.FormID = gridTbg.FormId == 0 ? FormID : gridTbg.FormId;

                // With an MDI container found, the child becomes its MDI child; otherwise this
                // form owns it, so it stays above this form and closes with it.
                Form mdiForm = GetMDI();
                form.FormParent = this;

                if(mdiForm != null)
                    form.MdiParent = mdiForm;
                else
                    form.Owner = (Form)this;

                // The Closing handler removes the child from alChildForms once its close is not
                // cancelled.
                form.Closing += ChildForm_Closing;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Show();
                form.BringToFront();
            }

            catch(Exception exp)
            {
                // Any failure is shown as a message box instead of being rethrown to the caller.
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Add variant bound to a new grid row; the duplicate check runs before any binding, and a
        /// duplicate brings the open Add form forward with resource message "318".
        /// </summary>
        public void OpenAdd(NordabexBaseEditForm form,NordabexDataGridTbg gridTbg)
        {
            try
            {
                form.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;

                NordabexBaseEditForm existedForm = IsFormExists(form,NORDABEX.UMS.FWK.UI.FormMode.Add);

                if(existedForm != null)
                {
                    if(!existedForm.IsDisposed)
                    {
                        DialogResult dlrConfirm = MessageBox.Show(this ,ResourceHolder.GetMessage("318") ,this.Text,MessageBoxButtons.OK ,MessageBoxIcon.Exclamation);
                        existedForm.BringToFront();

                        form.Dispose();
                        return;
                    }
                    else
                        alChildForms.Remove(existedForm);
                }

                alChildForms.Add(form);

                // The new form is bound to what gridTbg.AddNewRow returns, at position 0.
                form.DataSource = gridTbg.AddNewRow();
                form.Position = 0;
                form.FormID = gridTbg.FormId == 0 ? FormID : gridTbg.FormId;

                Form mdiForm = GetMDI();
                form.FormParent = this;

                if(mdiForm != null)
                    form.MdiParent = mdiForm;
                else
                    form.Owner = (Form)this;

                form.Closing += ChildForm_Closing;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Show();
                form.BringToFront();
            }
            catch(Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Same as the grid overload but with no binding and no FormID change, so the caller sets
        /// DataSource and FormID itself; a duplicate uses message "224".
        /// </summary>
        public void OpenAdd(NordabexBaseEditForm form)
        {
            try
            {
                form.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;

                NordabexBaseEditForm existedForm = IsFormExists(form,NORDABEX.UMS.FWK.UI.FormMode.Add);

                if(existedForm != null)
                {
                    if(!existedForm.IsDisposed)
                    {
                        DialogResult dlrConfirm = MessageBox.Show(this ,ResourceHolder.GetMessage("224") ,this.Text,MessageBoxButtons.OK ,MessageBoxIcon.Exclamation);
                        existedForm.BringToFront();

                        form.Dispose();
                        return;
                    }
                    else
                        alChildForms.Remove(existedForm);
                }

                alChildForms.Add(form);

                Form mdiForm = GetMDI();
                form.FormParent = this;

                if(mdiForm != null)
                    form.MdiParent = mdiForm;
                else
                    form.Owner = (Form)this;

                form.Closing += ChildForm_Closing;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Show();
                form.BringToFront();
            }
            catch(Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Opens a plain base-form child in Add mode with no duplicate check; it is tracked in
        /// alBaseChildForms and removed by ChildBaseForm_Closing.
        /// </summary>
        public void OpenAdd(NordabexBaseForm baseForm)
        {
            try
            {
                baseForm.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                alBaseChildForms.Add(baseForm);

                Form mdiForm = GetMDI();
                baseForm.FormParent = this;

                if(mdiForm != null)
                    baseForm.MdiParent = mdiForm;
                else
                    baseForm.Owner = (Form)this;

                baseForm.Closing += ChildBaseForm_Closing;
                baseForm.StartPosition = FormStartPosition.CenterParent;
                baseForm.Show();
                baseForm.BringToFront();
            }
            catch(Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Modal clone of the grid's current row; the form id falls back as described in the
        /// overload below.
        /// </summary>
        public DialogResult OpenCloneDialog(NordabexBaseEditForm form,NordabexDataGridTbg gridTbg)
        {
            return OpenCloneDialog(form ,gridTbg.EditRow(),gridTbg.FormId);
        }

        /// <summary>
        /// Modal dialogs are not put in either child list, because ShowDialog does not return until
        /// the dialog has closed.
        /// </summary>
        public DialogResult OpenCloneDialog(NordabexBaseEditForm form,object DataSource,int newID)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Clone;
            form.DataSource = DataSource;
            form.FormID = newID == 0 ? FormID : newID;
            form.FormParent = this;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Modal edit of the grid's current row, using the grid's FormId.
        /// </summary>
        public DialogResult OpenEditDialog(NordabexBaseEditForm form,NordabexDataGridTbg gridTbg)
        {
            return OpenEditDialog(form ,gridTbg.EditRow() ,gridTbg.FormId);
        }

        /// <summary>
        /// A newID of 0 makes the dialog use this form's own FormID.
        /// </summary>
        public DialogResult OpenEditDialog(NordabexBaseEditForm form, object DataSource, int newID)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;
            form.DataSource = DataSource;
            form.FormID = newID == 0 ? FormID : newID;
            form.FormParent = this;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Modal add bound to a new grid row; unlike the non-modal OpenAdd it sets no Position.
        /// </summary>
        public DialogResult OpenAddDialog(NordabexBaseEditForm form,NordabexDataGridTbg gridTbg)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
            form.DataSource = gridTbg.AddNewRow();
            form.FormID = gridTbg.FormId == 0 ? FormID : gridTbg.FormId;
            form.FormParent = this;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Binds the dialog to a one-row copy of the given table, so the caller's table stays
        /// untouched until something merges the result back.
        /// </summary>
        public DialogResult OpenAddDialog(NordabexBaseEditForm form ,System.Data.DataTable dtbSource)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;

            // Copy brings both schema and rows, so the rows are cleared and one blank row added;
            // AcceptChanges then marks that row Unchanged rather than Added.
            System.Data.DataTable dtbSourceCopy = dtbSource.Copy();
            dtbSourceCopy.Rows.Clear();

            System.Data.DataRow drNewRow = dtbSourceCopy.NewRow();
            dtbSourceCopy.Rows.Add(drNewRow);
            dtbSourceCopy.AcceptChanges();

            form.Position = 0;
            form.DataSource = dtbSourceCopy;
            
            // A FormID the caller already set on the dialog is kept; only 0 falls back to this
            // form's id.
            if(form.FormID == 0)
                form.FormID = FormID;

            form.FormParent = this;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Use this method for searching dialog
        /// </summary>
        public DialogResult OpenDialog(NordabexBaseForm form)
        {
            form.StartPosition = FormStartPosition.CenterParent;

            if(form.FormID == 0)
                form.FormID = FormID;

            form.FormParent = this;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Binds the given table directly rather than a copy, so edits in the dialog change the
        /// caller's table; FormID is always replaced with this form's id.
        /// </summary>
        public DialogResult OpenEditDialog(NordabexBaseEditForm form ,System.Data.DataTable dtbSource)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;

            form.Position = 0;
            form.DataSource = dtbSource;
            form.FormID = FormID;
            form.FormParent = this;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// A cancelled close leaves the child tracked; the null check covers a child that closes
        /// after this parent was disposed.
        /// </summary>
        private void ChildForm_Closing(object sender,System.ComponentModel.CancelEventArgs e)
        {
            if(e.Cancel)
                return;

            if(alChildForms == null)
                return;

            if(alChildForms.IndexOf(sender) > -1)
                alChildForms.Remove(sender);
        }

        /// <summary>
        /// Same removal rule as ChildForm_Closing, applied to the base-form child list.
        /// </summary>
        private void ChildBaseForm_Closing(object sender,System.ComponentModel.CancelEventArgs e)
        {
            if(e.Cancel)
                return;

            if(alBaseChildForms == null)
                return;

            if(alBaseChildForms.IndexOf(sender) > -1)
                alBaseChildForms.Remove(sender);
        }

        /// <summary>
        /// Starts from this class's MdiParent property, or else Owner, and climbs through each
        /// form's MdiParent or Owner until it reaches an MDI container; a dialog owned by an MDI
        /// child returns that child's container, and null means none was found.
        /// </summary>
        private Form GetMDI()
        {
            Form mdi =null;

            if(MdiParent != null)
                mdi = MdiParent;
            else if(Owner != null)
                mdi = Owner;

            while(mdi != null)
            {
                if(mdi.IsMdiContainer)
                    break;

                if(mdi.MdiParent != null)
                    mdi = mdi.MdiParent;
                else if(mdi.Owner != null)
                    mdi = mdi.Owner;
                else
                    mdi = null;
            }

            return mdi;
        }

        /// <summary>
        /// Does nothing when AccessManager.CUSIMDI is null, so forms shown without it simply have
        /// no status text.
        /// </summary>
        protected void SetStatusBarMessage(string message)
        {
            if(AccessManager.CUSIMDI == null)
                return;

            AccessManager.CUSIMDI.StatusBarMessage = message;
        }

        /// <summary>
        /// Without CUSIMDI the form keeps its current location; otherwise CUSIMDI picks one from
        /// the form's size.
        /// </summary>
        protected Point GetLocation()
        {
            if(AccessManager.CUSIMDI == null)
                return this.Location;

            return AccessManager.CUSIMDI.GetWindowLocation(this.Size);
        }
        #endregion

        #region Interface Related Methods
        /// <summary>
        /// Will enable or disable all textboxes,comboboxes,radiobuttons,
        /// datagrid,bars and other controls in the form
        /// current form only
        /// </summary>
        public void EnableControl(bool isEnabled)
        {
            // Includes the grids, by passing true for includeGrid.
            this.EnableControl(isEnabled ,true);
        }

        /// <summary>
        /// Will enable or disable all textboxes,comboboxes,radiobuttons,
        /// datagrid,bars and other controls in the form
        /// current form only
        /// </summary>
        public void EnableControl(bool isEnabled ,bool includeGrid)
        {
            // The work is done by StateController for this form's own controls.
            StateController.EnableControl(this ,isEnabled ,includeGrid);
        }

        /// <summary>
        /// Will notify all textboxes,comboboxes,radiobuttons,
        /// datagrid,bars and other controls in the form
        /// for a change in state
        /// currnet form only
        /// </summary>
        public virtual void NotifyStateChange()
        {}

        public virtual void SetMessage(Control sender)
        {}

        public void ResetMessage()
        {
            // Clears the status bar by writing an empty message.
            this.SetStatusBarMessage("");
        }

        /// <summary>
        /// Assigns a tooltip text to the specified control.
        /// </summary>
        public void SetToolTip(Control ctl ,string strToolTip)
        {
            // The tooltip is switched on before the text is set, so the text shows even if Active
            // had been turned off.
            this.ttpCellInfo.Active = true;
            this.ttpCellInfo.SetToolTip(ctl, strToolTip);
        }
        #endregion

        #region Properties For BaseformFromResrouces

        [DefaultValue(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual bool IsLabelFromResource
        {
            // Only stored here; subclasses read it to decide where labels come from.
            get { return blnIsLabelFromResource; }
            set { blnIsLabelFromResource = value; }
        }

        #endregion

        #region Virtual functions for childForms

        /// <summary>
        /// Closes edit children depth first: each child first closes its own children, then closes
        /// itself, and its CloseForm flag is read back into the ref parameter; the first false
        /// stops the loop and reaches the caller. Base-form children are not closed here.
        /// </summary>
        public virtual void CloseChildForms(ref bool isCloseForm)
        {
            blnCloseForm = isCloseForm;

            // The loop relies on ChildForm_Closing taking each closed child out of the list;
            // disposed entries are taken out directly.
            while(alChildForms.Count > 0)
            {
                if(!isCloseForm)
                    return;

                NordabexBaseEditForm nordabexChildForm = (NordabexBaseEditForm)alChildForms[0];

                if(!nordabexChildForm.IsDisposed)
                {
                    nordabexChildForm.BringToFront();
                    nordabexChildForm.CloseChildForms(ref isCloseForm);

                    if(!isCloseForm)
                        return;

                    nordabexChildForm.Close();
                    // A child whose close was refused reports false through CloseForm, which ends
                    // the loop on the next pass.
                    isCloseForm = nordabexChildForm.CloseForm;
                }
                else
                    alChildForms.RemoveAt(0);
            }
        }
        #endregion

        #region FormClosed method
        /// <summary>
        /// The flag is set before the base class raises FormClosed, so FormClosed handlers already
        /// see IsFormClosed as true.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsFormClosed = true;
            base.OnFormClosed(e);
        }
        #endregion

        #region On Closing routine
        /// <summary>
        /// A modal form owned by this one blocks the close and is activated instead; for a
        /// non-modal form the forms owned by the MdiParent set on this class are checked too.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            foreach(Form f in OwnedForms)
            {
                if(f.Modal)
                {
                    f.Activate();
                    e.Cancel = true;
                    break;
                }
            }

            if(!Modal && MdiParent != null)
            {
                foreach(Form f in MdiParent.OwnedForms)
                {
                    if(f.Modal)
                    {
                        f.Activate();
                        e.Cancel = true;
                        break;
                    }
                }
            }

            // The base call raises Closing, so the Closing handler runs afterwards and sees any
            // cancel set here.
            base.OnClosing(e);
        }

        /// <summary>
        /// Returns false only when both child lists are null or empty. Otherwise it asks the user
        /// with resource message "225", brings the children forward on Yes, and returns true
        /// whatever the answer, so the close is cancelled either way.
        /// </summary>
        protected bool IsOpenChildExists()
        {
            blnClosingChildFirst = false;

            if(alChildForms == null || alChildForms.Count == 0)
            {
                if(alBaseChildForms == null || alBaseChildForms.Count == 0)
                    return false;
            }

            blnClosingChildFirst = true;
            DialogResult dlrResult = MessageBox.Show(this ,ResourceHolder.GetMessage("225") ,this.Text,MessageBoxButtons.YesNo ,MessageBoxIcon.Exclamation);

            if(dlrResult == DialogResult.Yes)
            {
                if(alChildForms != null && alChildForms.Count > 0)
                {
                    foreach(NordabexBaseEditForm formChild in alChildForms)
                        formChild.BringToFront();
                }

                if(alBaseChildForms != null && alBaseChildForms.Count > 0)
                {
                    foreach(NordabexBaseForm baseForm in alBaseChildForms)
                        baseForm.BringToFront();
                }
            }

            return true;
        }

        /// <summary>
        /// A cancel already set by OnClosing stays; otherwise open children cancel the close.
        /// </summary>
        private void NordabexBaseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = e.Cancel || IsOpenChildExists();
        }

        #endregion

        #region Form Loading routine (Load Event)
        /// <summary>
        /// The designer skips all of this, so a form in the designer gets no skin and no data
        /// loading.
        /// </summary>
        private void NordabexBaseForm_Load(object sender, System.EventArgs e)
        {
            if(!this.DesignMode)
            {
                // The skin is applied before any data loading, and the Closed handler removes the
                // SkinChanged subscription again.
                SetSkin(SkinEngine.CurrentSkin);
                SkinEngine.SkinChanged += SkinEngine_SkinChanged;

                blnIsFormLoad = true;
            	this.Cursor = Cursors.WaitCursor;

                // If PreLoadData returns false, the form is hidden and closed instead of loaded.
                if(PreLoadData())
                {

                    // Whichever side holds the MDI parent fills in the other: this class's field
                    // is applied to the real MdiParent, or the field is filled from it.
                    if(frmMdiParent != null)
                        base.MdiParent = frmMdiParent;
                    else
                        frmMdiParent = base.MdiParent;

					// MDI children are placed at the spot CUSIMDI chooses instead of being
					// centred.
					if (IsMdiChild)
					{
                        StartPosition = FormStartPosition.Manual;
                        Location = GetLocation();
					}

                    // Subclass loading comes first, then AccessManager.GetPermission, then
                    // PostFormLoad, so PostFormLoad sees controls already set for the user's
                    // permissions.
                    FormLoad();

                    AccessManager.GetPermission(this);
                    PostFormLoad();

            	    this.Cursor = Cursors.Default;
                    // The Activated handler is only attached here, so a form refused by
                    // PreLoadData never runs the initial-focus logic or AfterActivation.
                    this.Activated += NordabexBaseForm_Activated;
                }

                else
                {
                    // blnClosing is set before hiding, so OnVisibleChanged blocks any later
                    // attempt to show the form while Close runs.
                    blnClosing = true;
                    this.WindowState = FormWindowState.Minimized;
                    this.Visible = false;
                    
                    this.Cursor = Cursors.Default;
                    this.Close();
                    
                    // Focus goes back to the MDI parent, or else the owner, once the refused form
                    // has closed.
                    if(frmMdiParent != null)
                        frmMdiParent.Activate();
                    else if(Owner != null)
                        Owner.Activate();
                }

                // Cleared on both paths so later FormMode changes fetch permissions again.
                blnIsFormLoad = false;
            }
        }

        /// <summary>
        /// With more than one MDI child open the whole container is repainted; otherwise only this
        /// form is.
        /// </summary>
        void NordabexBaseForm_ResizeEnd(object sender, EventArgs e)
        {
            if (AccessManager.CUSIMDI == null)
                return;

            if (AccessManager.CUSIMDI.MdiChildren.Length > 1)
                AccessManager.CUSIMDI.Refresh();
            else
                Refresh();
        }

        /// <summary>
        /// Undoes the SkinChanged subscription made in the Load handler.
        /// </summary>
        void NordabexBaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SkinEngine.SkinChanged -= SkinEngine_SkinChanged;
        }
        #endregion

        #region Overridable functions of Loading form
        /// <summary>
        /// Event raised when the form is loading.
        /// </summary>
        public virtual void FormLoad()
        {}

        /// <summary>
        /// This method can be used to initialize business layer objects,form controls.
        /// etc which needs to be executed only once
        /// called after the PreFormLoad method.
        /// returns bool specifying whether to open the form or not.
        /// </summary>
        public virtual bool PreLoadData()
        {
            // Returns true unless View implements IUmsFormsView, in which case that view's
            // Initialize decides whether the form opens.
            if(null == this.View)
                return true;
            else if(!(this.View is NORDABEX.UMS.FWK.UI.Views.IUmsFormsView))
                return true;
            else
                return ((NORDABEX.UMS.FWK.UI.Views.IUmsFormsView)this.View).Initialize();
        }

        /// <summary>
        /// Runs after FormLoad and the permission call in both Load and ReloadForms.
        /// </summary>
        protected virtual void PostFormLoad()
        {}

        /// <summary>
        /// Outside the load sequence, every mode change fetches permissions again for the new mode.
        /// </summary>
        protected virtual void OnFormModeChange()
        {
            if (!blnIsFormLoad)
                AccessManager.GetPermission(this);
        }
        #endregion

        #region Virtual functions of reloading form
        /// <summary>
        /// Used to reload all the controls of the form
        /// PLEASE CALL FROM EVENT HANDLER ONLY... (AccessManager)
        /// </summary>
        public virtual void ReloadForms()
        {
            // Empties the edit form's bound data in place: a DataSet loses its tables and a
            // DataTable its rows, so the existing bindings see an empty source before the load
            // sequence fills it again.
            object objData = null;

            if(this is NordabexBaseEditForm)
                objData = ((NordabexBaseEditForm)this).DataSource;

            if(objData != null)
            {
                if(objData is System.Data.DataSet)
                    ((System.Data.DataSet)objData).Tables.Clear();
                else if(objData is System.Data.DataTable)
                    ((System.Data.DataTable)objData).Rows.Clear();
            }

            // Grids are unbound and ClearError runs for the other controls before reloading.
            GetControlsRecursive(this);

            blnIsFormLoad = true;
            this.Cursor = Cursors.WaitCursor;

            // The same sequence as the Load handler, except that a refused reload just closes the
            // form without hiding it first.
            if(PreLoadData())
            {
                FormLoad();
                
                AccessManager.GetPermission(this);
                PostFormLoad();

                this.Cursor = Cursors.Default;
                // ResetFormStatus runs on both paths so subclasses can restore their own state.
                ResetFormStatus();
            }

            else
            {
                ResetFormStatus();
                this.Cursor = Cursors.Default;
                this.Close();
            }

            // RequestRefresh is raised on both paths; a handler that sets Cancel closes the form.
            CancelEventArgs e = new CancelEventArgs();
            OnRequestRefresh(e);

            if (e.Cancel)
            {
                this.Close();
            }

            // Reset last so permission refresh on mode changes works again.
            blnIsFormLoad = false;
        }

        /// <summary>
        /// Old-style DataGrid controls lose their data source and table styles and are not searched
        /// further; every other control gets ClearError and then has its children visited.
        /// </summary>
        private void GetControlsRecursive(Control inControl)
        {
            foreach(Control cntControl in inControl.Controls)
            {
                if(cntControl is System.Windows.Forms.DataGrid)
                {
                    System.Windows.Forms.DataGrid dgGrid = (System.Windows.Forms.DataGrid)cntControl;

                    dgGrid.DataSource = null;
                    dgGrid.TableStyles.Clear();
                }
                else
                {
                    ClearError(cntControl);
                    GetControlsRecursive(cntControl);
                }
            }
        }

        /// <summary>
        /// Empty hook called for each non-grid control during ReloadForms.
        /// </summary>
        public virtual void ClearError(Control ctl)
        {}
        #endregion

        /// <summary>
        /// We can reset the status or custom operation after
        /// the ReLoad of the form is done.
        /// </summary>
        protected virtual void ResetFormStatus()
        {
            // Empty hook run at the end of each ReloadForms.
            return;
        }

        #region Implements Interface

        /// <summary>
        /// Gets the text associated with the icon.
        /// </summary>
        public string GetIconicThumbnailText()
        {
            // Returns the window caption.
            return Text;
        }
        #endregion

        /// <summary>
        /// Event for Form Activtion
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            // The base call raises Activated first, so Activated handlers still see the old
            // IsActivated value.
            base.OnActivated(e);

            IsActivated = true;
        }
        /// <summary>
        /// The first activation moves focus to the first control. Later, a visible modal dialog
        /// whose owner is an MDI container, or an MDI child, sets that container's TopLevel and
        /// makes itself TopMost; AfterActivation runs every time.
        /// </summary>
        private void NordabexBaseForm_Activated(object sender, EventArgs e)
        {
            if (blnInitialFocus)
            {
                this.SelectNextControl(this, true, true, true, true);
                blnInitialFocus = false;
            }
            else if (Modal && this.Visible && Owner != null)
            {
                if (Owner.IsMdiContainer || Owner.MdiParent != null)
                {
                    if (Owner.IsMdiContainer)
                        Owner.TopLevel = true;
                    else if (Owner.MdiParent != null)
                        Owner.MdiParent.TopLevel = true;

                    TopMost = true;
                }
            }

            AfterActivation();
        }

        /// <summary>
        /// Event for DeActivted form
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            // Cleared before the base raises Deactivate; a modal form drops TopMost here so it
            // does not stay above other windows once focus leaves.
            IsActivated = false;

            if (Modal)
                TopMost = false;
            
            base.OnDeactivate(e);
        }

        /// <summary>
        /// Event for mouse down action
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Clicking the form's own surface activates it.
            Activate();
        }

        /// <summary>
        /// Event for Enter action
        /// </summary>
        private void NordabexBaseForm_Enter(object sender, EventArgs e)
        {
            // Modal forms are skipped here; visible non-modal forms activate themselves when focus
            // enters.
            if(!Modal && this.Visible)
                Activate();
        }

        /// <summary>
        /// Hands activation back to CUSIMDI for this form; modal forms and missing CUSIMDI are
        /// skipped.
        /// </summary>
        private void NordabexBaseForm_Leave(object sender, EventArgs e)
        {
            if(Modal)
                return;

            if(AccessManager.CUSIMDI == null)
                return;

            AccessManager.CUSIMDI.ActivateChild(this);
        }

        #region Function to search any open form
        /// <summary>
        /// True if any row in dtbDelRec is open in a live edit child with the given FormID and
        /// mode; each child's PrimaryKey names the column to read, and children whose key column is
        /// absent are skipped. For example, a row with CustomerId 7 matches a child whose
        /// PrimaryKey is CustomerId and whose objUniqueID prints as "7".
        /// </summary>
        public bool IsOpenForEdit(int formID ,FormMode mode ,System.Data.DataTable dtbDelRec)
        {
            if(formID <= 0)
                formID = intFormID;

            foreach(System.Data.DataRow drRow in dtbDelRec.Rows)
            {
                foreach(NordabexBaseEditForm formOpen in alChildForms)
                {
                    if(!dtbDelRec.Columns.Contains(formOpen.PrimaryKey))
                        continue;

                    object objTemp = drRow[formOpen.PrimaryKey];
                    
                    if(!formOpen.IsDisposed && formOpen.FormID == formID && formOpen.FormMode == (int)mode &&
                       formOpen.objUniqueID != null && formOpen.objUniqueID.ToString().Equals(objTemp.ToString()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// First live edit child with that FormID and int mode, or null; a formID of 0 or less
        /// means this form's own id.
        /// </summary>
        public NordabexBaseEditForm GetOpenForm(int formID ,int mode)
        {
            if(formID <= 0)
                formID = intFormID;

            foreach(NordabexBaseEditForm formOpen in alChildForms)
            {
                if(!formOpen.IsDisposed && formOpen.FormID == formID && formOpen.FormMode == mode)
                    return formOpen;
            }

            return null;
        }

        /// <summary>
        /// Gets the BaseEditForm object by form type
        /// </summary>
        /// <param name="formType">this.GetType().ToString()</param>
        /// <returns>NordabexBaseEditForm</returns>
        public NordabexBaseEditForm GetOpenForm(string formType ,int mode)
        {
            // Matches on the full type name from GetType().ToString() and the int mode, skipping
            // disposed children.
            foreach (NordabexBaseEditForm formOpen in alChildForms)
            {
                if (!formOpen.IsDisposed && formOpen.GetType().ToString() == formType && formOpen.FormMode == mode)
                    return formOpen;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Window message Get Min Max
        /// </summary>
        [DebuggerStepThrough]
        protected override void WndProc(ref Message m)
        {
            // A non-modal form that is maximized is set back to Normal and the size-limit message
            // is not passed on, so such forms cannot stay maximized; the MDI parent is repainted
            // afterwards.
            if(m.Msg == WM_GETMINMAXINFO)
            {
                if(!Modal && WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                    
					if (MdiParent != null) MdiParent.Refresh();
                    return;
                }
            }
            
            base.WndProc (ref m);
        }

        /// <summary>
        /// Trim working set memory
        /// </summary>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        protected internal void TrimWorkingSet(int maxValue, int minValue)
        {
            // Working set limits are byte counts wrapped in IntPtr and apply to the whole process,
            // not just this form.
            using(System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess())
            {
                process.MinWorkingSet = new IntPtr(minValue);
                process.MaxWorkingSet = new IntPtr(maxValue);
            }
        }

        /// <summary>
        /// Event for form visible
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            // While a refused form is being closed, any attempt to show it is turned back to
            // hidden and the base change event is not raised.
            if(blnClosing && this.Visible)
            {
                this.Visible = false;
                return;
            }

            base.OnVisibleChanged (e);
        }

        /// <summary>
        /// Description : Reset Form
        /// 
        /// This method will do the followings.
        /// 
        /// 1. Validate and don't allow to continue if child window is open
        /// 2. Reload the form
        /// </summary>
        /// <returns></returns>
        protected virtual bool ClearForm()
        {
            // Each non-empty child list gives its own Yes/No prompt with message "490", and Yes
            // only brings those children forward. The form is reloaded only when both lists are
            // empty, and the return value says whether that happened.
            bool    blnContinue=false;

            if(alChildForms.Count > 0)
            {
                DialogResult dlrConfirm = MessageBox.Show(this ,ResourceHolder.GetMessage("490") ,this.Text,MessageBoxButtons.YesNo ,MessageBoxIcon.Exclamation);

                if(dlrConfirm == DialogResult.Yes)
                {
                    foreach(NordabexBaseEditForm cbfChild in alChildForms)
                        cbfChild.BringToFront();
                }

                blnContinue = false;
            }

            if(alBaseChildForms.Count > 0)
            {
                DialogResult dlrConfirm = MessageBox.Show(this ,ResourceHolder.GetMessage("490") ,this.Text ,MessageBoxButtons.YesNo ,MessageBoxIcon.Exclamation);

                if(dlrConfirm == DialogResult.Yes)
                {
                    foreach(NordabexBaseForm cbfChild in alBaseChildForms)
                        cbfChild.BringToFront();
                }

                blnContinue = false;
            }

            if((alChildForms.Count == 0 && alBaseChildForms.Count == 0) ||
                (alChildForms == null && alBaseChildForms == null))
            {
                blnContinue = true;

                if(blnContinue)
                    this.ReloadForms();
            }

            return blnContinue;
        }

        /// <summary>
        /// Empty hook called at the end of each Activated handler run.
        /// </summary>
        protected virtual void AfterActivation()
        {}

        /// <summary>
        /// Public-facing way for other code to raise RefreshControl with its own sender.
        /// </summary>
        protected internal void RefreshData(object sender)
        {
            OnRefreshControl(sender);
        }

        /// <summary>
        /// Raised from the PermissionID setter with the mode worked out from the new value.
        /// </summary>
        public event PermissionChangedHandler PermissionChanged;
        public event EventHandler RefreshControl;
        public event EventHandler IsActivatedChanged;
        
        /// <summary>
        /// The sender passed in is handed to handlers as is, not replaced with this form.
        /// </summary>
        protected virtual void OnRefreshControl(object sender)
        {
            if(RefreshControl != null)
                RefreshControl(sender, EventArgs.Empty);
        }

        /// <summary>
        /// A Print Screen key release starts a capture; a successful capture consumes the key, and
        /// a failed one passes it on.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.PrintScreen)
                {
                    if (PrintScreen())
                        return true;
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// F6 and F8 only move focus and still fall through to the base handler; Ctrl+P is consumed
        /// only when the capture succeeds.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (txtAccountNo != null && txtLocationNo != null)
            {
                if ((keyData == Keys.F6) ||  (keyData == Keys.F8))
                {
                    if(keyData == Keys.F6)
                        txtAccountNo.Focus();
                    else if(keyData == Keys.F8)
                        txtLocationNo.Focus();
                }
            }

            if (keyData == (Keys.Control | Keys.P))
            {
                if (PrintScreen())
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// With custom paint off, or with no skin or a Default or Image background, standard
        /// painting is used.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!UseCustomPaint)
            {
                base.OnPaintBackground(e);
                return;
            }

            // Default and Image skins use the standard background painting;
            // the image was already set in ApplySkin.
            if (skin == null || skin.BackgroundType == ContainerBackground.Default ||
                skin.BackgroundType == ContainerBackground.Image)
            {
                base.OnPaintBackground(e);
                return;
            }

            // With no painter set, nothing is drawn for the background at all.
            if (skin.Painter != null)
                skin.Painter.Paint(e.Graphics, ClientRectangle, this);

        }
        /// <summary>
        /// A null holder, or a skin that is not an IFormSkin, leaves skin null, and ApplySkin then
        /// restores the default colours.
        /// </summary>
        public virtual void SetSkin(ISkinHolder holder)
        {
            if (holder == null)
                skin = null;
            else
                skin = holder.GetSkin(typeof(Form)) as IFormSkin;

            ApplySkin();
        }
        /// <summary>
        /// The background image is cleared first so switching away from an Image skin does not
        /// leave the old picture behind.
        /// </summary>
        public virtual void ApplySkin()
        {
          this.BackgroundImage = null;
          this.BackgroundImageLayout = ImageLayout.None;

          // Without a skin, back and fore colours go back to their defaults and the cached bitmap
          // is disposed.
          if (skin == null)
          {
            this.ResetBackColor();
            this.ResetForeColor();

            if (background != null)
              background.Dispose();

            UpdateStyles();
            return;
          }

          // Only Image skins set a background image; other types are painted in OnPaintBackground.
          if (skin.BackgroundType == ContainerBackground.Image)
          {
            BackgroundImage = skin.BackgroundImage;
            BackgroundImageLayout = skin.BackgroundImageLayout;
          }

          UpdateStyles();

          // Colours are applied after UpdateStyles, and Invalidate then makes the skin painter
          // run.
          BackColor = skin.BackColor;
          ForeColor = skin.ForeColor;

          Invalidate();
        }

        /// <summary>
        /// Called by SkinEngine for every skin change while the form is open.
        /// </summary>
        private void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
          SetSkin(e.SkinHolder);
        }

        /// <summary>
        /// The capture is done by the print-screen form's static CaptureScreenshot for this form,
        /// and its result tells whether the key was handled.
        /// </summary>
        public virtual bool PrintScreen(PrintScreenOptions printScreenOptions)
        {
            return NordabexPrintScreenForm.CaptureScreenshot(this, printScreenOptions);
        }

        /// <summary>
        /// Used by both Print Screen and Ctrl+P, with no extra options.
        /// </summary>
        public virtual bool PrintScreen()
        {
            return PrintScreen(PrintScreenOptions.None);
        }

    #region IUmsViewPresenter Members

    /// <summary>
    /// Private store for the View property.
    /// </summary>
    private IUmsView ViewInternal { get; set; }

        /// <summary>
        /// View assigned to this FormsPresenter instance.
        /// </summary>
        public virtual IUmsView View
        {
            // A new view is linked to this form as its Presenter and the old view is unlinked;
            // assigning the same view again does nothing.
            get { return ViewInternal; }
            set
            {
                IUmsView oldView = this.ViewInternal;
                if (oldView != value)
                {
                    if (oldView != null)
                        oldView.Presenter = null;
                    if (value != null)
                        value.Presenter = this;

                    this.ViewInternal = value;
                }
            }
        }
    #endregion

    #region UmsFormsPresenter Members
    public event EventHandler<CancelEventArgs> PresenterUnloading;

    /// <summary>
    /// Closes the form unless a PresenterUnloading handler cancels; a modal form returns OK for
    /// true and Cancel for false.
    /// </summary>
    public virtual void UnloadPresenter(bool? result)
    {
        // Handlers run before DialogResult is set, so a cancelling handler leaves the form open
        // and its result unchanged; a null result closes without setting DialogResult.
        CancelEventArgs e = new CancelEventArgs();
        OnPresenterUnloading(e);
        if (e.Cancel)
            return;
        if (this.Modal && result.HasValue)
            this.DialogResult = result.Value ? DialogResult.OK : DialogResult.Cancel;
        this.Close();
    }

    /// <summary>
    /// The handler is copied to a local so a subscriber that unhooks during the call does not cause
    /// a null call.
    /// </summary>
    protected virtual void OnPresenterUnloading(CancelEventArgs e)
    {
        EventHandler<CancelEventArgs> handler = PresenterUnloading;
        if (handler != null)
            handler(this, e);
    }

    /// <summary>
    /// Raised at the end of each ReloadForms; a handler setting Cancel makes the form close.
    /// </summary>
    public event EventHandler<CancelEventArgs> RequestRefresh;

    /// <summary>
    /// Same local-copy pattern as OnPresenterUnloading.
    /// </summary>
    protected virtual void OnRequestRefresh(CancelEventArgs e)
    {
        EventHandler<CancelEventArgs> handler = RequestRefresh;
        if (handler != null)
            handler(this, e);
    }
    #endregion
  }
}
