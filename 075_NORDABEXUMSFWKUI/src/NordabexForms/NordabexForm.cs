/*
 * Serves as the base form for the application's windows, covering permission-driven button and
 * input state, an unsaved-changes prompt on close, skinning, focus handling for modal dialogs and
 * screen capture. On Load it resolves a permission number, either from AccessManager when there is
 * an MDI context or from a non-MDI owner's PermissionID read by reflection. It then disables
 * tri-button groups, re-enables Add when allowed, locks inputs for view-only permissions and wires
 * OK/Cancel groups to AcceptButton and CancelButton. IStateController.NotifyStateChange flags
 * edits, which makes Closing offer to save through the overridable SaveToDB.
 */
using System;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using System.Reflection;
using System.Diagnostics;
using NORDABEX.UMS.FWK.UI;
using System.ComponentModel;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;
using System.Drawing;
using System.Drawing.Imaging;
using NORDABEX.UMS.Shared.Models;
using System.ServiceModel;

namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    public class NordabexForm : Form, IStateController, IResourceLabel, ISkinnable, IPrintable
    {
        private bool blnInsufficientData = true;
        /// <summary>
        /// NotifyStateChange sets this flag. While it is true, closing asks whether to save, and a
        /// save that leaves it true keeps the form open.
        /// </summary>
        public bool blnTextChanged;
        public bool blnAddBtnClicked, blnEditBtnClicked;
        /// <summary>
        /// CheckFormMode reads a FormMode property from this object by reflection; the object's
        /// type is not fixed.
        /// </summary>
        object objELDATOProperty;
        /// <summary>
        /// Stays true until the first Activated event, which then passes without the modal TopMost
        /// handling.
        /// </summary>
        private bool blnInitialFocus;
        int intFormMode;
        int intFormID;
        /// <summary>
        /// Stays 0 unless GetPermissions finds a parent or owner, and 0 fails every Add, Edit and
        /// Delete check.
        /// </summary>
        protected int intPermissionID;
        /// <summary>
        /// Set when the form has an MDI parent. In that case DisableControls leaves inputs
        /// untouched and only adjusts OK/Cancel groups.
        /// </summary>
        bool blnSetupForm;
        public event EventHandler RefreshControl;

        public System.Windows.Forms.ToolTip ttpCellInfo;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Windows message sent when a window's size or position is about to change.
        /// </summary>
        int WM_GETMINMAXINFO = 0x0024;

        private IFormSkin skin;
        private bool blnIsLabelFromResource;

        /// <summary>
        /// The skin is applied after InitializeComponent so its colors replace the designer values.
        /// Dispose removes the SkinChanged handler added here.
        /// </summary>
        public NordabexForm()
        {
            this.InitializeComponent();
            this.blnInitialFocus = true;
            this.DoubleBuffered = true;
            this.SetSkin(NORDABEX.UMS.Skins.SkinEngine.CurrentSkin);
            NORDABEX.UMS.Skins.SkinEngine.SkinChanged += new NORDABEX.UMS.Skins.SkinChangedEventHandler(this.SkinEngine_SkinChanged);
            this.blnIsLabelFromResource = true;
            this.ResizeEnd += new EventHandler(NordabexForm_ResizeEnd);
        }

        /// <summary>
        /// After a resize, repaints the MDI container when it holds more than one child, and
        /// otherwise only this form. Without a container, nothing is repainted.
        /// </summary>
        void NordabexForm_ResizeEnd(object sender, EventArgs e)
        {
            ICUSIMDI objParent = AccessManager.CUSIMDI;
            if (objParent == null) return;

            if (objParent.MdiChildren.Length > 1)
                objParent.Refresh();
            else
                this.Refresh();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                NORDABEX.UMS.Skins.SkinEngine.SkinChanged -= new NORDABEX.UMS.Skins.SkinChangedEventHandler(this.SkinEngine_SkinChanged);
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttpCellInfo = new System.Windows.Forms.ToolTip(this.components);
            this.ttpCellInfo.Active = false;
            this.ttpCellInfo.AutomaticDelay = 150;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NordabexForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NordabexForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NordabexForm_Closing);
            this.Load += new System.EventHandler(this.NordabexForm_Load);
            this.Enter += new EventHandler(NordabexForm_Enter);
            this.Activated += new EventHandler(NordabexForm_Activated);
        }
        #endregion

        /// <summary>
        /// Returns true for permission 3 and above, except for 3 when the ELDATO FormMode is 2.
        /// Example: 3 with mode 2 gives false, 3 with mode 1 or no ELDATOProperty gives true, 7
        /// gives true, and 1 gives false.
        /// </summary>
        public bool AddBtnEnabled()
        {
            if (intPermissionID >= 3)
            {
                if (intPermissionID == 3 && CheckFormMode() == 2)
                    return false;

                return true;
            }
            return false;
        }

        /// <summary>
        /// True for 1, 3, or 7 and above; 2, 4, 5 and 6 give false.
        /// </summary>
        public bool EditBtnEnabled()
        {
            if (intPermissionID >= 7 || intPermissionID == 1 || intPermissionID == 3)
                return true;


            return false;
        }

        /// <summary>
        /// Only 15 and above allow delete.
        /// </summary>
        public bool DeleteBtnEnabled()
        {
            if (intPermissionID >= 15)
                return true;

            return false;
        }

        public object ELDATOProperty
        {
            get
            {
                return objELDATOProperty;
            }
            set
            {
                objELDATOProperty = value;
            }
        }

        public int FormMode
        {
            get
            {
                return intFormMode;
            }
            set
            {
                intFormMode = value;
            }
        }

        public int FormID
        {
            get { return this.intFormID; }
            set { this.intFormID = value; }
        }

        public bool InsufficientData
        {
            get { return blnInsufficientData; }
            set { blnInsufficientData = value; }
        }

        public int PermissionID
        {
            get { return intPermissionID; }
        }

        /// <summary>
        /// Empty here. Closing calls it on Yes, and an override must clear blnTextChanged on
        /// success or the close is cancelled.
        /// </summary>
        protected virtual void SaveToDB()
        {
        }

        /// <summary>
        /// Stops at the first NordabexTriBtnGrp on each branch and does not search inside it. The
        /// match is on the exact type, so subclasses are skipped.
        /// </summary>
        void DisableTriButtonGroup(Control searchControl)
        {
            if (searchControl.GetType() == typeof(NordabexTriBtnGrp))
            {
                ((NordabexTriBtnGrp)(searchControl)).DisableButtons();
                return;
            }

            foreach (Control ctl in searchControl.Controls)
                DisableTriButtonGroup(ctl);
        }

        /// <summary>
        /// Walks the tree the same way as DisableTriButtonGroup. Load runs it after disabling, so
        /// only Add comes back.
        /// </summary>
        protected void EnableAddButton(Control searchControl)
        {
            if (searchControl.GetType() == typeof(NordabexTriBtnGrp))
            {
                ((NordabexTriBtnGrp)(searchControl)).EnableAddButton();
                return;
            }

            foreach (Control ctl in searchControl.Controls)
                EnableAddButton(ctl);
        }

        /// <summary>
        /// Does nothing unless blnTextChanged is set. Yes saves, then closes and clears the message
        /// through SetupClass only if the save cleared the flag. No closes without saving, and
        /// Cancel keeps the form open.
        /// </summary>
        private void NordabexForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (blnTextChanged)
            {
                DialogResult dgrResult = System.Windows.Forms.MessageBox.Show(ResourceHolder.GetMessage("131"), Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (dgrResult)
                {
                    case DialogResult.Yes:
                        SaveToDB();
                        if (blnTextChanged == false)
                        {
                            SetupClass.SetMessage(sender, false);
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = false;
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Permissions must be loaded before the button checks. DisableTriButtonGroup must run
        /// before EnableAddButton, or Add would end up disabled again.
        /// </summary>
        private void NordabexForm_Load(object sender, System.EventArgs e)
        {

            GetPermissions();
            DisableTriButtonGroup(this);
            if (AddBtnEnabled())
                EnableAddButton(this);

            CheckViewPermission();

            FindOKCancel(this);

        }



        /// <summary>
        /// Skips forms with neither an MDI parent nor an owner, and acts only once Created is true.
        /// Permissions 1 and 3 set intFormMode to 4; inputs are locked for 1, and for 3 only when
        /// CheckFormMode returns 2.
        /// </summary>
        private void CheckViewPermission()
        {
            if (this.MdiParent == null && this.Owner == null)
                return;

            if (this.Created)
            {
                if (intPermissionID == 1 || intPermissionID == 3)
                {
                    // CheckFormMode reads ELDATOProperty, not intFormMode, so this assignment does
                    // not change the test below.
                    intFormMode = 4;
                }

                if (intPermissionID == 1 || (intPermissionID == 3 && CheckFormMode() == 2))
                {
                    foreach (Control ctl in this.Controls)
                        DisableControls(ctl);
                }
            }

        }

        /// <summary>
        /// Reads FormMode by reflection from whatever object is in ELDATOProperty and returns 1 when
        /// no object or no value is present. An object without a FormMode property makes GetValue
        /// fail on a null pi.
        /// </summary>
        protected int CheckFormMode()
        {
            object objELDATOProp = ELDATOProperty;
            if (objELDATOProp != null)
            {
                PropertyInfo pi = objELDATOProp.GetType().GetProperty("FormMode");
                object[] index = new object[0];

                object val = pi.GetValue(objELDATOProp, index);
                if (val != null)
                    return Convert.ToInt32(val.ToString());
            }
            return 1;
        }



        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Calls OnLoad, which raises Load again, so the permission, button and OK/Cancel pass
        /// reruns on the existing controls.
        /// </summary>
        public void ReloadForm()
        {
            System.EventArgs objEA = new System.EventArgs();
            OnLoad(objEA);
        }

        /// <summary>
        /// Recurses into the children first, then matches the control's exact type, so subclasses
        /// of the listed types are left alone. Text and rich text boxes become read-only, while the
        /// other listed types are disabled.
        /// </summary>
        private void DisableControls(System.Windows.Forms.Control control)
        {
            foreach (Control ctl in control.Controls)
            {
                DisableControls(ctl);
            }

            if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox))
                ((NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBox)(control)).ReadOnly = true;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.RichTextBox.NordabexRichTextBox))
                ((NORDABEX.UMS.FWK.UI.RichTextBox.NordabexRichTextBox)(control)).ReadOnly = true;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.DomainUpDown.NordabexDomainUpDown))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.LinkLabel.NordabexLinkLabel))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.ListView.NordabexListView))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.NumericUpDown.NordabexNumericUpDown))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.PropertyGrid.NordabexPropertyGrid))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase))
                control.Enabled = false;
            else if (!blnSetupForm && control.GetType() == typeof(NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo))
                control.Enabled = false;

            // This also runs on setup forms: the OK button is hidden and Cancel stays enabled, so
            // a view-only form can still be closed.
            if (control.GetType() == typeof(NordabexOKCancelBtnGrp))
            {
                NordabexOKCancelBtnGrp btnGrp = (NordabexOKCancelBtnGrp)(control);
                btnGrp.NordabexOKBtn.Visible = false;
                btnGrp.NordabexCancelBtn.Enabled = true;

            }

        }

        /// <summary>
        /// There are four cases. A non-MDI owner supplies its own PermissionID, and having neither
        /// parent nor owner leaves the value unchanged. An MDI parent marks the form as a setup
        /// form and asks AccessManager using intFormID, and an MDI-container owner asks
        /// AccessManager without setting that flag.
        /// </summary>
        private void GetPermissions()
        {
            if (this.MdiParent == null && Owner != null && Owner.IsMdiContainer == false)
            { GetOwnerPermissions(); return; }


            if (this.MdiParent == null && Owner == null) return;

            Form objParentForm = null;
            if (this.MdiParent != null)
            { blnSetupForm = true; objParentForm = this.MdiParent; }
            else if (Owner != null && Owner.IsMdiContainer)
            { objParentForm = Owner; }


            if (objParentForm == null) return;


            intPermissionID = AccessManager.GetPermission(intFormID);
        }

        /// <summary>
        /// Copies the owner's PermissionID when the owner has such a property and its value is not
        /// null. A value that Convert.ToInt32 rejects gives 0.
        /// </summary>
        private void GetOwnerPermissions()
        {

            PropertyInfo pi = Owner.GetType().GetProperty("PermissionID");
            if (pi != null)
            {
                object val = pi.GetValue(Owner, new object[0]);
                if (val != null)
                {
                    try
                    {
                        intPermissionID = Convert.ToInt32(val);
                    }
                    catch
                    {
                        intPermissionID = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Relabels the group's Cancel button from the btnClose resource and makes OK and Cancel
        /// the form's Enter and Escape buttons. The walk continues across sibling branches, so with
        /// several groups the last one reached sets AcceptButton and CancelButton.
        /// </summary>
        private void FindOKCancel(System.Windows.Forms.Control ctl)
        {
            if (ctl.GetType() == typeof(NordabexOKCancelBtnGrp))
            {
                NordabexOKCancelBtnGrp btnGrp = (NordabexOKCancelBtnGrp)ctl;
                btnGrp.NordabexCancelBtn.Tag = "btnClose";
                btnGrp.NordabexCancelBtn.Text = ResourceHolder.GetString("btnClose");

                this.AcceptButton = btnGrp.NordabexOKBtn;
                this.CancelButton = btnGrp.NordabexCancelBtn;
                return;
            }
            foreach (Control ctld in ctl.Controls)
            {
                FindOKCancel(ctld);
            }


        }

        /// <summary>
        /// A maximized modeless form that receives this message is restored to Normal, and the
        /// message is not passed to base, so such forms do not stay maximized. The MDI parent is
        /// repainted after the change.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == this.WM_GETMINMAXINFO && !this.Modal && this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                if (this.MdiParent != null)
                    this.MdiParent.Refresh();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Sets the process working-set limits in bytes, minimum first and then maximum; the
        /// Process object is disposed after use.
        /// </summary>
        internal protected void TrimWorkingSet(Int32 maxValue, Int32 minValue)
        {
            using (System.Diagnostics.Process curProc = System.Diagnostics.Process.GetCurrentProcess())
            {
                curProc.MinWorkingSet = new IntPtr(minValue);
                curProc.MaxWorkingSet = new IntPtr(maxValue);
            }
        }

        /// <summary>
        /// Entering a visible modeless form activates it.
        /// </summary>
        private void NordabexForm_Enter(object sender, System.EventArgs e)
        {
            if (!this.Modal && this.Visible)
            {
                this.Activate();
            }
        }

        /// <summary>
        /// A click on the form's own surface also activates it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            this.Activate();
        }

        /// <summary>
        /// Applies on a later activation of a visible modal dialog whose owner is unfocused and is
        /// an MDI container or MDI child. The container is then made top-level and the dialog
        /// TopMost, keeping it above the MDI window, and OnDeactivate clears TopMost again.
        /// </summary>
        private void NordabexForm_Activated(object sender, System.EventArgs e)
        {
            if (blnInitialFocus)
            {
                blnInitialFocus = false;
                return;
            }

            if (this.Modal && this.Visible && this.Owner != null)
            {
                if (!this.Owner.Focused)
                {
                    if (this.Owner.IsMdiContainer || this.Owner.MdiParent != null)
                    {

                        if (this.Owner.IsMdiContainer)
                            this.Owner.TopLevel = true;
                        else if (this.Owner.MdiParent != null)
                            this.Owner.MdiParent.TopLevel = true;

                        this.TopMost = true;
                    }
                }
            }
        }

        protected override void OnDeactivate(System.EventArgs e)
        {
            if (this.Modal)
            {
                TopMost = false;
            }

            base.OnDeactivate(e);
        }

        /// <summary>
        /// Lets derived forms and the assembly raise RefreshControl, passing sender through as the
        /// event sender.
        /// </summary>
        protected internal void RefreshData(object sender)
        {
            OnRefreshControl(sender);
        }

        protected virtual void OnRefreshControl(object sender)
        {
            if (RefreshControl != null)
            {
                RefreshControl(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// On a state change, re-enables the accept button and marks unsaved changes so Closing
        /// will prompt. AcceptButton is cast to ButtonBase, so it must be one.
        /// </summary>
        void IStateController.NotifyStateChange()
        {
            if (this.AcceptButton != null && ((System.Windows.Forms.ButtonBase)this.AcceptButton).Enabled == false)
            {
                ((System.Windows.Forms.ButtonBase)this.AcceptButton).Enabled = true;
            }
            if (blnTextChanged == false)
            {
                blnTextChanged = true;
            }
        }

        void IStateController.EnableControl(bool isEnabled)
        {
        }

        void IStateController.EnableControl(bool isEnabled, bool includeGrid)
        {
        }

        /// <summary>
        /// Forwards to SetupClass with true; ResetMessage passes false, with this form as the
        /// control.
        /// </summary>
        void IStateController.SetMessage(Control sender)
        {
            SetupClass.SetMessage(sender, true);
        }

        void IStateController.ResetMessage()
        {
            SetupClass.SetMessage(this, false);
        }

        /// <summary>
        /// ttpCellInfo is created with Active false, so tips set here do not show while it stays
        /// inactive.
        /// </summary>
        void IStateController.SetToolTip(Control ctl, string strToolTip)
        {
            ttpCellInfo.SetToolTip(ctl, strToolTip);
        }

        /// <summary>
        /// Only stores the flag; nothing in this form reads it.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual bool IsLabelFromResource { get { return blnIsLabelFromResource; } set { blnIsLabelFromResource = value; } }

        #region ISkinnable Members

        /// <summary>
        /// The Default (plain color) and Image background types use default painting, since ApplySkin already set
        /// BackColor or BackgroundImage; any other type is drawn entirely by the skin painter.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.skin == null || this.skin.BackgroundType == ContainerBackground.Default || this.skin.BackgroundType == ContainerBackground.Image)
            {
                base.OnPaintBackground(e);
                return;
            }

            if (this.skin.Painter != null)
            {
                this.skin.Painter.Paint(e.Graphics, this.ClientRectangle, this);
            }
        }

        /// <summary>
        /// A null holder clears the skin. Otherwise the Form skin is requested, and a result that
        /// is not an IFormSkin also leaves the skin null, so ApplySkin falls back to default
        /// colors.
        /// </summary>
        public void SetSkin(ISkinHolder holder)
        {
            if (holder == null)
            {
                this.skin = null;
            }
            else
            {
                this.skin = holder.GetSkin(typeof(Form)) as IFormSkin;
            }

            this.ApplySkin();
        }

        /// <summary>
        /// Clears the background image first so a previous image skin does not linger. With no skin
        /// the colors reset to their defaults; otherwise an Image skin sets the image and layout,
        /// then the colors are copied and the form is repainted.
        /// </summary>
        public void ApplySkin()
        {
            this.BackgroundImage = null;
            this.BackgroundImageLayout = ImageLayout.None;

            if (this.skin == null)
            {
                this.ResetBackColor();
                this.ResetForeColor();
                this.UpdateStyles();
                return;
            }

            if (this.skin.BackgroundType == ContainerBackground.Image)
            {
                this.BackgroundImage = this.skin.BackgroundImage;
                this.BackgroundImageLayout = this.skin.BackgroundImageLayout;
            }

            this.UpdateStyles();
            this.BackColor = this.skin.BackColor;
            this.ForeColor = this.skin.ForeColor;
            this.Invalidate();
        }

        #endregion

        /// <summary>
        /// Each SkinEngine change re-skins this form with the new holder.
        /// </summary>
        private void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            this.SetSkin(e.SkinHolder);
        }

        /// <summary>
        /// Ctrl+P is consumed only when the capture reports success; otherwise the key goes on to
        /// base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.P | Keys.Control))
                if (PrintScreen())
                    return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // 0x0101 is WM_KEYUP, so the Print Screen key is caught on release and consumed only
            // when the capture succeeds.
            if (m.Msg == 0x0101)
                if (m.WParam.ToInt32() == (int)Keys.Snapshot)
                    if (PrintScreen())
                        return true;

            return base.ProcessKeyPreview(ref m);
        }

        public virtual bool PrintScreen(PrintScreenOptions printScreenOptions)
        {
            return NordabexPrintScreenForm.CaptureScreenshot(this, printScreenOptions);
        }

        /// <summary>
        /// Both key handlers call this overload, which passes no options.
        /// </summary>
        public virtual bool PrintScreen()
        {
            return PrintScreen(PrintScreenOptions.None);
        }

    }
}
