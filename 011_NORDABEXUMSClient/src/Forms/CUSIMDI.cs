/*
 * Main MDI container window of the client: it hosts child forms, a menu strip, four locked tool
 * strip panels and a user information pane docked on the right. The constructor registers this
 * instance and its view models with shared singletons, so company, menu-group and colour changes
 * raised elsewhere come back here. Forms are opened through ShowForm or ShowFormEx, which end in
 * ShowFormCore; non-modal styles go through GetWindowIndex, which either activates a matching open
 * child or parents, centres and shows the new one. A menu-group change rebuilds the UmsMenu on the
 * UI thread, swaps it through the UmsMenu setter and may run open-on-login commands. Windows
 * session-change messages keep the remote-session and remote-control flags in AccessManager
 * current.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Common.Utils.Taskbar;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common.Controls.Information;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ToolStrip.ColorTables;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Settings.Controllers;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Commands.ToolStrips;
using NORDABEX.UMS.Addin.Client  ;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.Commands;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.ExceptionManager;

using System.Linq.Expressions;


namespace NORDABEX.UMS.Client.Forms
{
    /// <summary>
    /// Implements ICUSIMDI partly through explicit members that forward to the Form members of the
    /// same name, so callers using the interface never need the concrete form type.
    /// </summary>
    public class CUSIMDI : Form, ICUSIMDI
    {
        /// <summary>
        /// Result of the last non-modal show, written by ShowFormCore and ShowFormCoreEx.
        /// GetWindowIndex hands back this stored value when the form it was given ends up disposed,
        /// and in that method a local of the same name hides this field.
        /// </summary>
        public int intActiveFormIndex;

        /// <summary>
        /// Set once in the finally block of OnLoad and never cleared, so it reads true even if
        /// loading threw part way.
        /// </summary>
        private bool _HasLoadedOnce;
        /// <summary>
        /// Set in OnShown; after that ExecuteOpenOnLoginCommands does nothing, so open-on-login
        /// commands only run for a menu attached before the form was first shown.
        /// </summary>
        private bool HasShownOnce;

        /// <summary>
        /// Created and docked right in InitializeComponent; its child pane is assigned in the
        /// constructor, after InitializeComponent.
        /// </summary>
        private FormElementHost _UserInfoPaneHost;
        private UserInformationPane _UserInfoPane;

        /// <summary>
        /// Built in the constructor with this form as argument; its RootMenuItem is inserted into
        /// every menu strip that AttachUmsMenu attaches and removed again before the old strip is
        /// disposed.
        /// </summary>
        private readonly AddinInterfaceManager AddinInterfaceManager;
        /// <summary>
        /// Filled lazily by the MdiClient property, because the MdiClient control only exists after
        /// IsMdiContainer is set.
        /// </summary>
        private MdiClient _MdiClient;
        /// <summary>
        /// Only changed through the UmsMenu setter, which disposes the strips of the old menu
        /// before attaching the new one.
        /// </summary>
        private UmsMenu _UmsMenu;
        private ToolStripPanel _LeftToolStripPanel;
        private ToolStripPanel _TopToolStripPanel;
        private ToolStripPanel _RightToolStripPanel;
        private ToolStripPanel _BottomToolStripPanel;
        private Bitmap PreviewBitmapCache;
        /// <summary>
        /// True only when WTSRegisterSessionNotification succeeded in OnLoad, so OnClosed
        /// unregisters only what was registered.
        /// </summary>
        private bool IsSessionNotificationRegistered;

        #region Constructor

        /// <summary>
        /// The order matters: InitializeComponent creates _UserInfoPaneHost, which is used a few
        /// lines later, and the singletons must point at this form before any of their events can
        /// reach it.
        /// </summary>
        public CUSIMDI()
        {
            InitializeComponent();
            this.HelpRequested += new HelpEventHandler(CUSIMDI_HelpRequested);
            this.Load += new EventHandler(CUSIMDI_Load);
            this.Closing += new CancelEventHandler(CUSIMDI_Closing);
            this.KeyDown += new KeyEventHandler(CUSIMDI_KeyDown);

            // AccessManager gets a factory instead of an instance, so it creates a LoginHelper
            // only when it needs one.
            AccessManager.CreateLoginHelperFunc = () => new LoginHelper();
            AccessManager.CUSIMDI = this;
            AccessManager.ReportManager = new UMSReportManager();

            // A change of the company default colour reapplies the menu colour; the user's own
            // saved colour still takes precedence inside LoadCustomMenuColor.
            AccessManager.DefaultColorChanged += DefaultMenuColor_changed;

            UserInformationPaneViewModel.Instance.OwnerForm = this;

            // The pane shares the singleton view model, so state kept there outlives any one pane
            // instance.
            _UserInfoPane = new UserInformationPane()
            {
                ViewModel = UserInformationPaneViewModel.Instance
            };
            _UserInfoPaneHost.Child = _UserInfoPane;
            // The starting visibility comes from the per-user setting. The handler is attached
            // afterwards, so this first assignment does not raise InfoPaneVisibleChanged.
            _UserInfoPaneHost.Visible = ClientSettingsManager.Instance.GetShowTaskPane(AccessManager.UserIDNo);
            _UserInfoPaneHost.VisibleChanged += new EventHandler(UserInfoPaneHost_VisibleChanged);



            ActiveCompanyViewModel.Instance.OwnerForm = this;
            // OnCompanyChanging may set Cancel on the arguments, which stops the switch before any
            // form reloads.
            ActiveCompanyViewModel.Instance.SelectedCompanyChanging += (s, e) => this.OnCompanyChanging(e);
            // Runs once the new company is active: open children are reloaded or closed by
            // permission, then the taskbar thumbnails are refreshed so they show the new content.
            ActiveCompanyViewModel.Instance.SelectedCompanyChanged += (s, e) =>
            {
                this.ReloadForms();
                TaskbarUtils.InvalidatePreviews(this.Handle);
            };
            // Goes through the explicit ICUSIMDI.ReloadMenu, which reads the current menu group
            // and marshals the rebuild onto the UI thread.
            MenuManager.Instance.MenuGroupChanged += (s, e) =>
            {
                ((ICUSIMDI)this).ReloadMenu();
            };

            this.AddinInterfaceManager = new AddinInterfaceManager(this);

            #region Setup Client Control Panel settings

            // Feeds the control-panel sizing helper the form's DPI and the user's saved size and
            // fit-to-screen choice before any control panel can be opened.
            ACPSizeManager.SetDeviceDPI(DeviceDpi);
            ACPSizeManager.SetDefaults(ClientSettingsManager.Instance.GetACPSize(AccessManager.UserIDNo), ClientSettingsManager.Instance.GetFitACPToScreen(AccessManager.UserIDNo));

            #endregion
        }

        #endregion

        /// <summary>
        /// Handler for AccessManager.DefaultColorChanged.
        /// </summary>
        private void DefaultMenuColor_changed(object sender, EventArgs e)
        {
            LoadCustomMenuColor();
        }
        
        #region Events

        /// <summary>
        /// Raised after adding a form as an MDI Child of this MDI Container Form.
        /// </summary>
        public event EventHandler<EventArgs<Form>> MdiChildLoaded;

        /// <summary>
        /// Raised after removing a form as an MDI Child of this MDI Container Form.
        /// </summary>
        public event EventHandler<EventArgs<Form>> MdiChildClosed;
        /// <summary>
        /// Relayed from the VisibleChanged event of the pane host.
        /// </summary>
        public event EventHandler InfoPaneVisibleChanged;
        /// <summary>
        /// Raised at the end of ReloadMenuCore, only after a new menu was built and attached.
        /// </summary>
        public event EventHandler MenuReloaded;
        /// <summary>
        /// Raised from OnUmsMenuChanged on every effective change of UmsMenu, including a change to
        /// null.
        /// </summary>
        public event EventHandler UmsMenuChanged;

        #endregion

        #region Public Properties 

        /// <summary>
        /// Exposes the add-in manager only through its interface.
        /// </summary>
        public IInterfaceManager InterfaceManager
        {
            get
            {
                return (this.AddinInterfaceManager);
            }
        }

        /// <summary>
        /// Assigning the same reference does nothing. Otherwise the old menu is detached and its
        /// strips disposed, the field is updated before AttachUmsMenu runs (ChangeMenuStripColor
        /// reads this.UmsMenu), and OnUmsMenuChanged is raised even when the new value is null.
        /// </summary>
        public UmsMenu UmsMenu
        {
            get { return (_UmsMenu); }
            internal set
            {
                if (_UmsMenu == value)
                    return;

                if (_UmsMenu != null)
                    DetachUmsMenu(_UmsMenu);

                _UmsMenu = value;

                if (_UmsMenu != null)
                    AttachUmsMenu(_UmsMenu);

                OnUmsMenuChanged();
            }
        }


        #endregion

        #region Private functions & event handlers

        /// <summary>
        /// Layout in designer form. WinForms docks from the end of the Controls collection
        /// backwards, so the top panel, added last, takes the full width first, and the info pane
        /// then docks right beneath it. IsMdiContainer creates the MdiClient that the MdiClient
        /// property looks up, and KeyPreview lets CUSIMDI_KeyDown see keys meant for child
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this._UserInfoPaneHost = new FormElementHost();
            this._TopToolStripPanel = new ToolStripPanel();
            this._LeftToolStripPanel = new ToolStripPanel();
            this._RightToolStripPanel = new ToolStripPanel();
            this._BottomToolStripPanel = new ToolStripPanel();
            this.SuspendLayout();
           
            // 
            // _UserInfoPaneHost
            // 
            this._UserInfoPaneHost.Dock = DockStyle.Right;
            this._UserInfoPaneHost.Location = new Point(0, 0);
            this._UserInfoPaneHost.Name = "_UserInfoPaneHost";
            this._UserInfoPaneHost.Size = new Size(210, 573);
            this._UserInfoPaneHost.TabIndex = 31;
            this._UserInfoPaneHost.Child = (System.Windows.UIElement)null;
            // 
            // _TopToolStripPanel
            // 
            this._TopToolStripPanel.Dock = DockStyle.Top;
            this._TopToolStripPanel.Location = new Point(0, 0);
            this._TopToolStripPanel.Locked = true;
            this._TopToolStripPanel.Name = "_TopToolStripPanel";
            this._TopToolStripPanel.Orientation = Orientation.Horizontal;
            this._TopToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
            this._TopToolStripPanel.Size = new Size(792, 0);
            // 
            // _LeftToolStripPanel
            // 
            this._LeftToolStripPanel.Dock = DockStyle.Left;
            this._LeftToolStripPanel.Location = new Point(0, 0);
            this._LeftToolStripPanel.Locked = true;
            this._LeftToolStripPanel.Name = "_LeftToolStripPanel";
            this._LeftToolStripPanel.Orientation = Orientation.Vertical;
            this._LeftToolStripPanel.RowMargin = new Padding(0, 3, 0, 0);
            this._LeftToolStripPanel.Size = new Size(0, 0);
            // 
            // _RightToolStripPanel
            // 
            this._RightToolStripPanel.Dock = DockStyle.Right;
            this._RightToolStripPanel.Location = new Point(0, 0);
            this._RightToolStripPanel.Locked = true;
            this._RightToolStripPanel.Name = "_RightToolStripPanel";
            this._RightToolStripPanel.Orientation = Orientation.Vertical;
            this._RightToolStripPanel.RowMargin = new Padding(0, 3, 0, 0);
            this._RightToolStripPanel.Size = new Size(0, 0);

            // 
            // _BottomToolStripPanel
            // 
            this._BottomToolStripPanel.Dock = DockStyle.Bottom;
            this._BottomToolStripPanel.Location = new Point(0, 0);
            this._BottomToolStripPanel.Locked = true;
            this._BottomToolStripPanel.Name = "_BottomToolStripPanel";
            this._BottomToolStripPanel.Orientation = Orientation.Horizontal;
            this._BottomToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
            this._BottomToolStripPanel.Size = new Size(0, 0);
            // 
            // CUSIMDI
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(792, 573);
            this.Controls.Add(this._BottomToolStripPanel);
            this.Controls.Add(this._RightToolStripPanel);
            this.Controls.Add(this._LeftToolStripPanel);
            this.Controls.Add(this._UserInfoPaneHost);
            this.Controls.Add(this._TopToolStripPanel);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MinimumSize = new Size(800, 600);
            this.Icon = global::NORDABEX.UMS.Client.Properties.Resources.ums;
            this.Name = "CUSIMDI";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "UMS - Home";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Raises the <see cref="Form.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The finally block marks the form as loaded even when registration or the remote
            // checks throw; the exception itself still propagates.
            try
            {
                // base.OnLoad raises Load, so CUSIMDI_Load runs here, before the session
                // registration below.
                base.OnLoad(e);

                // Session notifications are only requested when Extensibility.IsOSAtLeastXP is
                // true.
                if (Extensibility.IsOSAtLeastXP)
                    IsSessionNotificationRegistered = this.RegisterSessionNotification();

                // Reads the starting remote state once; later changes arrive as
                // WM_WTSSESSION_CHANGE messages in WndProc.
                this.CheckRemoteControlState();
                this.CheckRemoteSessionState();
            }
            finally
            {
                this.HasLoadedOnce = true;
            }
        }

        /// <summary>
        /// Raises the <see cref="Form.Closed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            // Unregisters only after a successful registration, and before base.OnClosed while the
            // handle still exists.
            if (this.IsSessionNotificationRegistered)
                this.UnregisterSessionNotification();

            base.OnClosed(e);
        }

        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">The Windows <see cref="Message"/> to process.</param>
        [DebuggerStepThrough]
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, then session-change messages are passed on with their
            // event code in WParam.
            base.WndProc(ref m);

            if (m.Msg == NativeMethods.WM_WTSSESSION_CHANGE)
                this.OnWTSSessionChange(m.WParam);
        }

        /// <summary>
        /// Reading Handle creates the window if needed; a zero handle means registration is skipped
        /// and false is returned. NOTIFY_FOR_THIS_SESSION restricts events to the session this
        /// process runs in.
        /// </summary>
        private bool RegisterSessionNotification()
        {
            var hwnd = this.Handle;
            if (hwnd == IntPtr.Zero)
                return (false);

            var flags = NativeMethods.WTSSessionNotify.NOTIFY_FOR_THIS_SESSION;
            var notified = NativeMethods.WTSRegisterSessionNotification(hwnd, flags);
            return (notified);
        }

        /// <summary>
        /// The native result is not used; a zero handle makes this a no-op.
        /// </summary>
        private void UnregisterSessionNotification()
        {
            var hwnd = this.Handle;
            if (hwnd == IntPtr.Zero)
                return;

            var unnotified = NativeMethods.WTSUnRegisterSessionNotification(hwnd);
            return;
        }

        private void CheckRemoteControlState()
        {
            // GetSystemMetrics returns nonzero for SM_REMOTECONTROL while the session is being
            // remotely controlled; the result is stored globally in AccessManager.
            var isRemoteControlled = (NativeMethods.GetSystemMetrics(NativeMethods.SystemMetric.SM_REMOTECONTROL) != 0);
            AccessManager.IsRemoteControlled = isRemoteControlled;
        }

        private void CheckRemoteSessionState()
        {
            // A nonzero SM_REMOTESESSION means a remote desktop session, and in that case skinning
            // is switched off; turning back to a local console turns it on again.
            var isRemoteSession = (NativeMethods.GetSystemMetrics(NativeMethods.SystemMetric.SM_REMOTESESSION) != 0);
            AccessManager.IsRemoteSession = isRemoteSession;

            SkinEngine.IsEnabled = !isRemoteSession;
        }

        /// <summary>
        /// Connect and disconnect events of the console or a remote client re-read the
        /// remote-session state, a remote-control event re-reads the remote-control state, and
        /// every other event code is ignored.
        /// </summary>
        private void OnWTSSessionChange(IntPtr wParam)
        {
            switch ((NativeMethods.WTSSession)wParam.ToInt32())
            {
            case NativeMethods.WTSSession.WTS_CONSOLE_CONNECT:
            case NativeMethods.WTSSession.WTS_CONSOLE_DISCONNECT:
            case NativeMethods.WTSSession.WTS_REMOTE_CONNECT:
            case NativeMethods.WTSSession.WTS_REMOTE_DISCONNECT:
                {
                    this.CheckRemoteSessionState();
                    break;
                }
            case NativeMethods.WTSSession.WTS_REMOTE_CONTROL:
                {
                    this.CheckRemoteControlState();
                    break;
                }

            }
        }

        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Re-raises the host's visibility change as this form's InfoPaneVisibleChanged.
        /// </summary>
        private void UserInfoPaneHost_VisibleChanged(object sender, EventArgs e)
        {
            this.RaiseEvent(this.InfoPaneVisibleChanged);
        }

        #endregion

        /// <summary>
        /// F1 runs the Help menu command. Handled is set only when that command exists, so without
        /// it the default help processing goes on.
        /// </summary>
        private void CUSIMDI_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            var command = UmsCommands.Instance.FindCommand(MenuItemEntryType.Help);
            if (command == null)
                return;

            command.Execute();
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Runs inside base.OnLoad. Any failure is shown in a message box and not rethrown: a
        /// FacadeException shows its own message, other exceptions go through CustomMessage.Get.
        /// </summary>
        private void CUSIMDI_Load(object sender, EventArgs e)
        {
            try
            {
                ReloadBackgroundImage();

                // Title is "company - user", read from NORDABEXInit; the Refreshed subscription
                // below keeps it in step when company options reload.
                this.Text = string.Format("{0} - {1}", NORDABEXInit.Company, NORDABEXInit.UserID);

                CompanyOptions.Instance.Refreshed += (_s, _args) =>
                {
                    this.Text = string.Format("{0} - {1}", NORDABEXInit.Company, NORDABEXInit.UserID);
                };

                // Started without waiting for it, so the pane fills in after the load handler has
                // returned.
                UserInformationPaneViewModel.Instance.InitializeAsync();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Forwards to the active-company view model, which owns the company list.
        /// </summary>
        public void RefreshCompanies()
        {
            ActiveCompanyViewModel.Instance.RefreshCompanies();
        }

        #region Public function

        /// <summary>
        /// Created is false while InitializeComponent sets ClientSize and WindowState, so nothing
        /// is repositioned before the form exists. Only the active child is moved: a
        /// CustomerControlPanel centres itself, any other child is recentred with
        /// GetWindowLocation.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (!this.Created)
                return;

            this.MdiClient.Refresh();  // make sure all are refreshed

            var acp = this.ActiveMdiChild as CustomerControlPanel;
            if (acp != null)
            {
                acp.CenterForm();
                return;
            }

            if (this.ActiveMdiChild != null)
                this.ActiveMdiChild.Location = this.GetWindowLocation(this.ActiveMdiChild.Size);
        }

        /// <summary>
        /// Casts with as, so an argument that is not a Form arrives as null and gives -1.
        /// </summary>
        protected internal int GetWindowIndex(object o, UMSActivity FormActivityID, bool allowMultipleInstance)
            => GetWindowIndex(o as Form, FormActivityID, allowMultipleInstance);

        /// <summary>
        /// When single instances are required, open children are scanned in MdiChildren order; a
        /// child whose type accepts the given form (same type or a subclass) and, for
        /// ICustomNameForm, has the same CustomName is activated, the given form is disposed, and
        /// the scan counter is returned. Example: children [A of type X, B of type Y], new form of
        /// type Y: A fails, counter becomes 1, B matches, B is activated and 1 is returned.
        /// Otherwise the new form is shown and -1 is returned, unless it was disposed during Show.
        /// </summary>
        protected internal int GetWindowIndex(Form Form, UMSActivity FormActivityID, bool AllowMultipleInstance)
        {
            if (Form == null) return -1;

            int intActiveFormIndex = -1;
            int intCtr = 0;

            if (!AllowMultipleInstance)
            {
                // Bring to focus, not allowing duplicating of form
                foreach (Form f in this.MdiChildren)
                {
                    if (!f.IsDisposed)
                    {
                        if (f.GetType().IsInstanceOfType(Form))
                        {
                            if (Form is ICustomNameForm)
                            {
                                if (((ICustomNameForm)Form).CustomName != ((ICustomNameForm)f).CustomName)
                                    continue;
                            }

                            if (f != Form)
                                Form.Dispose();

                            f.Activate();

                            return intCtr;
                        }
                    }

                    intCtr++;
                }
            }

            var nordabexForm = Form as NordabexForm;
            var nordabexBaseForm = Form as NordabexBaseForm;

            if (intActiveFormIndex == -1)
            {
                if (nordabexForm != null)
                {
                    // A NordabexForm that is not flagged InsufficientData is disposed without
                    // being shown, and the previously stored index is returned.
                    if (!nordabexForm.InsufficientData)
                    {
                        nordabexForm.Dispose();
                        return this.intActiveFormIndex;
                    }
                }

                // The activity id becomes the FormID of either base form type; ReloadForms later
                // uses that id to look up permission.
                if (FormActivityID != UMSActivity.None)
                {
                    if (nordabexForm != null || nordabexBaseForm != null)
                    {
                        if (nordabexForm != null)
                            nordabexForm.FormID = (int)FormActivityID;
                        else if (nordabexBaseForm != null)
                            nordabexBaseForm.FormID = (int)FormActivityID;
                    }
                }

                // Manual start position keeps the Location computed here, and a minimized form is
                // restored first so it is placed at its normal size.
                Form.MdiParent = this;
                Form.StartPosition = FormStartPosition.Manual;

                if (Form.WindowState == FormWindowState.Minimized)
                    Form.WindowState = FormWindowState.Normal;

                Form.Location = this.GetWindowLocation(Form.Size);

                // Both handlers remove themselves after running once, so a form shown again does
                // not get duplicate subscriptions.
                Form.Load += new EventHandler(MdiChild_Load);
                Form.FormClosed += new FormClosedEventHandler(MDIChild_FormClosed);

                Form.BringToFront();
                // Show raises the form's Load event, in which the form may close and dispose
                // itself; that case is checked below.
                Form.Show();

                if (Form.IsDisposed)
                    intActiveFormIndex = this.intActiveFormIndex; // if user did not proceed with the operation prompted after shown
            }

            // Clears only the parameter copy; the caller's reference is unaffected.
            Form = null;
            return (intActiveFormIndex);
        }

        /// <summary>
        /// Same as the three-argument overload with multiple instances not allowed.
        /// </summary>
        public int GetWindowIndex(object o, UMSActivity FormActivityID)
        {
            return GetWindowIndex(o, FormActivityID, false);
        }

        /// <summary>
        /// None neither shows nor disposes the form. Modal blocks in ShowDialog under DialogOwner,
        /// or under this form when none is given, and leaves intActiveFormIndex alone. Both
        /// non-modal styles store the result of GetWindowIndex. Any other value throws
        /// NotImplementedException.
        /// </summary>
        private void ShowFormCore(Form Form, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, IWin32Window DialogOwner)
        {
            switch (ShowWindowStyle)
            {
            case ShowWindowStyle.None:
                break;

            case ShowWindowStyle.Modal:
                if (DialogOwner != null)
                {
                    Form.ShowDialog(DialogOwner);
                }
                else
                {
                    Form.ShowDialog(this);
                }

                break;

            case ShowWindowStyle.NonModal:
                intActiveFormIndex = GetWindowIndex(Form, FormActivityID, false);
                break;

            case ShowWindowStyle.MultipleInstanceNonModal:
                intActiveFormIndex = GetWindowIndex(Form, FormActivityID, true);
                break;

            default:
                throw new NotImplementedException(ShowWindowStyle.ToString());
            }
        }

        /// <summary>
        /// Without a controller, StandardFormInstanceController is used. For NonModal an open
        /// duplicate is activated before any new instance is created; MultipleInstanceNonModal
        /// always creates one. A failure while creating or initializing is reported in a message
        /// box, and if no form was created nothing is shown.
        /// </summary>
        private void ShowFormCoreEx<T>(IFormInstanceController<T> InstanceController, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, IWin32Window DialogOwner, Action<T> InitializeAction)
            where T : Form
        {
            if (InstanceController == null)
                InstanceController = new StandardFormInstanceController<T>();

            if (ShowWindowStyle == ShowWindowStyle.NonModal)
            {
                var form = this.GetDuplicateForm(InstanceController);
                if (form != null)
                {
                    form.Activate();
                    intActiveFormIndex = GetMdiChildIndex(form);
                    return;
                }
            }

            Form Form = null;
            try
            {
                Form = (Form) InstanceController.CreateInstance();

                // The initialize action runs before ShowFormCore, that is before the form's Load
                // event.
                if (InitializeAction != null)
                {
                    var f = Form as T;
                    if (f != null)
                        InitializeAction(f);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (Form == null)
                return;

            this.ShowFormCore(Form, FormActivityID, ShowWindowStyle, DialogOwner);
        }

        /// <summary>
        /// With no open T this returns null. When T has the ICustomNameForm interface, only a form
        /// whose CustomName equals the controller's counts as a duplicate; otherwise the first open
        /// T, in MdiChildren order, is returned.
        /// </summary>
        private T GetDuplicateForm<T>(IFormInstanceController<T> InstanceController) where T : Form
        {
            var instances = GetAllExistingForms<T>();
            if (instances.Count() == 0)
                return null;

            if (typeof(T).HasInterface("ICustomNameForm"))
                return instances.Cast<ICustomNameForm>().Where(o => o.CustomName == InstanceController.CustomName).FirstOrDefault() as T;

            return instances.First();
        }

        /// <summary>
        /// Disposed children are skipped and subclasses of T are included; ToArray takes a
        /// snapshot.
        /// </summary>
        private IEnumerable<T> GetAllExistingForms<T>() where T : Form
        {
            return this.MdiChildren.Where(o => !o.IsDisposed && o is T).Cast<T>().ToArray();
        }

        /// <summary>
        /// Position of the form in MdiChildren by Equals, or -1 if it is not a child; a null
        /// argument throws.
        /// </summary>
        private int GetMdiChildIndex(Form Form)
        {
            if (Form == null)
                throw new ArgumentNullException("Form");

            int index = 0;

            foreach (Form child in this.MdiChildren)
            {
                if (child.Equals(Form)) return (index);

                index++;
            }

            return (-1);
        }

        /// <summary>
        /// Returns the available height of the Main Form's visible area,
        /// that is, the area that is not occupied by Menus, Toolbars, 
        /// Status Bars and other visible controls else.
        /// </summary>
        public int AvailableHeight
        {
            // Client height minus the main menu strip and the top and bottom panels; the info pane
            // sits at the side and does not reduce it. Example: client 573, menu 24, top panel 25,
            // bottom panel 0 gives 524.
            get
            {
                int height = 0;

                var menuStrip = this.MainMenuStrip;
                if (menuStrip != null)
                    height += menuStrip.Height;

                height += _TopToolStripPanel.Height;
                height += _BottomToolStripPanel.Height;
                return (this.ClientSize.Height - height);
            }
        }

        /// <summary>
        /// Client width minus the left and right panels and the info pane when visible. Example:
        /// client 792, pane 210, side panels 0 gives 582.
        /// </summary>
        public int AvailableWidth
        {
            get
            {
                int width = 0;
                width += _LeftToolStripPanel.Width;
                width += _RightToolStripPanel.Width;
                return (this.ClientSize.Width - this.InfoPaneWidth - width);
            }
        }

        /// <summary>
        /// The setter is private and only OnLoad sets it.
        /// </summary>
        public bool HasLoadedOnce
        {
            get { return (_HasLoadedOnce); }
            private set
            {
                if (_HasLoadedOnce == value)
                    return;

                _HasLoadedOnce = value;
            }
        }

        /// <summary>
        /// The setter saves the per-user setting only when the visibility really changes; the
        /// host's VisibleChanged then raises InfoPaneVisibleChanged.
        /// </summary>
        public bool InfoPaneVisible
        {
            get { return (_UserInfoPaneHost.Visible); }
            set
            {
                if (_UserInfoPaneHost.Visible == value)
                    return;

                _UserInfoPaneHost.Visible = value;

                this.SaveShowTaskPaneSetting(value);
            }
        }

        /// <summary>
        /// A save failure is reported, but the visibility already applied is not rolled back.
        /// </summary>
        [DebuggerStepThrough]
        private void SaveShowTaskPaneSetting(bool isChecked)
        {
            try { ClientSettingsManager.Instance.SetShowTaskPane(AccessManager.UserIDNo, isChecked); }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Control.Visible reads false while the form itself is hidden, so this is 0 until the form
        /// has been shown, which also widens AvailableWidth during that time.
        /// </summary>
        public int InfoPaneWidth
        {
            get
            {
                return (this.InfoPaneVisible ? _UserInfoPaneHost.Width : 0);
            }
        }

        /// <summary>
        /// First throws if no MdiClient is in Controls, which IsMdiContainer set in
        /// InitializeComponent prevents; the result is cached after the first lookup.
        /// </summary>
        public MdiClient MdiClient
        {
            get
            {
                if (_MdiClient == null)
                {
                    _MdiClient = this.Controls.Cast<Control>().First(o => o is MdiClient) as MdiClient;
                }

                return (_MdiClient);
            }
        }

        #endregion

        /// <summary>
        /// Asks each live NordabexBaseForm child to close its own child forms. CloseChildForms
        /// receives a flag set to true; if it comes back false, the company change is cancelled and
        /// later children are not asked.
        /// </summary>
        private void OnCompanyChanging(CancelChangingEventArgs<CompanyViewModel> e)
        {
            Form[] mdiChildren = new Form[this.MdiChildren.Length];
            this.MdiChildren.CopyTo(mdiChildren, 0);

            for (int i = 0; i < mdiChildren.Length; i++)
            {
                var child = mdiChildren[i];

                if (child is NordabexBaseForm && !child.IsDisposed)
                {
                    bool cancel = true;
                    ((NordabexBaseForm)child).CloseChildForms(ref cancel);
                    if (!cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        // Reload the forms after a change of company
        private void ReloadForms()
        {
            // A NordabexForm child is closed when its FormID has permission 0 under the new
            // company; otherwise it is reloaded after grids are cleared. For other
            // NordabexBaseForm children, edit-form data is emptied and nested DataGrids are
            // unbound first, and they are closed only when FormID is above 0 and permission is 0.
            foreach (Form f in this.MdiChildren)
            {
                // Only direct subclasses of NordabexForm go down this path. Deeper descendants
                // fall to the NordabexBaseForm branch, if they are one.
                if (f.GetType().BaseType == typeof(NordabexForm))
                {
                    var cf = (NordabexForm)f;
                    int intPermissionID = AccessManager.GetPermission(cf.FormID);

                    if (intPermissionID == 0)
                        cf.Close();
                    else
                    {
                        var bCOCInstance = false;
                        // Pending edits are asked about once per form, at the first control
                        // checked, so a form without controls gets no prompt. On Yes the first
                        // NordabexOKCancelBtnGrp's OK button is clicked, Enter is sent, and the
                        // control loop ends, so grids after that point keep their data; the form
                        // still reloads and its change flag is reset.
                        foreach (Control c in cf.Controls)
                        {
                            if (cf.blnTextChanged && cf.ELDATOProperty != null)
                            {
                                if (!bCOCInstance)
                                {
                                    bCOCInstance = true;
                                    if (MessageBox.Show(Globalization.GetMessage(ClientExceptionName.EDIT_YES_NO), this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        foreach (Control c2 in cf.Controls)
                                        {
                                            if (c2.GetType() == typeof(NordabexOKCancelBtnGrp))
                                            {
                                                ((NordabexOKCancelBtnGrp)c2).NordabexOKBtn.PerformClick();
                                                break;
                                            }
                                        }
                                        System.Windows.Forms.SendKeys.Send("{ENTER}");
                                        break;
                                    }
                                }
                            }
                            // Only direct children whose type is exactly NordabexDataGrid are
                            // unbound here.
                            if (c.GetType() == typeof(NordabexDataGrid))
                            {
                                var dg = (NordabexDataGrid)c;
                                dg.DataSource = null;
                                dg.TableStyles.Clear();
                            }
                        }
                        cf.ReloadForm();
                        cf.blnTextChanged = false;
                    }

                }
                else if (f is NordabexBaseForm)
                {
                    var cf = (NordabexBaseForm)f;

                    // A child already disposed, for example one closed by an earlier step, is left
                    // alone.
                    if (f.IsDisposed) continue;

                    object dsrc = null;
                    if (cf is NordabexBaseEditForm)
                    {
                        dsrc = ((NordabexBaseEditForm)cf).DataSource;
                    }

                    if (dsrc != null)
                    {
                        // A DataSet loses all its tables and a DataTable all its rows, so
                        // old-company data is gone before the reload.
                        if (dsrc is DataSet)
                        {
                            ((DataSet)dsrc).Tables.Clear();
                        }
                        else if (dsrc is DataTable)
                        {
                            ((DataTable)dsrc).Rows.Clear();
                        }
                    }

                    GetControlsRecursive(cf);
                    int intPermissionID = AccessManager.GetPermission(cf.FormID);

                    if (cf.FormID > 0 && intPermissionID == 0)
                    {
                        cf.PermissionID = intPermissionID;
                        cf.Close();
                    }
                    else cf.ReloadForms();
                }
            }
        }

        // get dataGrid object in embedded controls
        private void GetControlsRecursive(Control inControl)
        {
            foreach (Control c in inControl.Controls)
            {
                if (c is System.Windows.Forms.DataGrid)
                {
                    System.Windows.Forms.DataGrid dg = (System.Windows.Forms.DataGrid)c;
                    dg.DataSource = null;
                    dg.TableStyles.Clear();
                }
                else GetControlsRecursive(c);
            }

        }

        /// <summary>
        /// With KeyPreview set, Escape pressed in any child control reaches this handler first, and
        /// the child form is closed even if it had a use for the key.
        /// </summary>
        private void CUSIMDI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // accidental key press on the main form. it will close the current child form

                if (this.ActiveMdiChild != null)
                {
                    this.ActiveMdiChild.Close();
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only Ctrl+Q exactly toggles quick launch: Ctrl+Shift+Q has Control|Shift as
            // modifiers and goes to the base. Returning true stops menus and child forms from
            // seeing the key.
            if ((keyData & Keys.KeyCode) == Keys.Q && (keyData & Keys.Modifiers) == Keys.Control)
            {
                UserInformationPaneViewModel.Instance.QuickLaunchViewModel.ToggleQuickLaunchCommand.Execute();
                return (true);
            }

            return (base.ProcessCmdKey(ref msg, keyData));
        }

        /// <summary>
        /// The prompt wording depends on whether a child is open; answering No cancels the close,
        /// Yes lets it continue to the child forms.
        /// </summary>
        private void CUSIMDI_Closing(object sender, CancelEventArgs e)
        {
            string strConfirmMsg;
            if (this.ActiveMdiChild != null && this.MdiChildren.Length > 0)
                strConfirmMsg = Globalization.GetMessage(ClientExceptionName.EXIT_CONFIRMATION_MULTIPLE_OPEN_TAB);
            else
                strConfirmMsg = Globalization.GetMessage(ClientExceptionName.EXIT_CONFIRMATION);

            DialogResult result = MessageBox.Show(this, strConfirmMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            e.Cancel = (result == DialogResult.No);
        }

        /// <summary>
        /// The active control wins if it is a NordabexDataGridTbg; otherwise the first grid toolbar
        /// or tri-button group found depth first in the active child gets its add action. Errors
        /// are shown, not rethrown.
        /// </summary>
        private void OpenNew()
        {
            try
            {
                if (this.ActiveMdiChild != null)
                {
                    if (this.ActiveMdiChild.ActiveControl is NordabexDataGridTbg)
                        ((NordabexDataGridTbg)this.ActiveMdiChild.ActiveControl).PerformAddClick();
                    else
                    {
                        var ctrl = this.GetControl(this.ActiveMdiChild);
                        if (ctrl != null)
                        {
                            if (ctrl is NordabexDataGridTbg)
                            {
                                ((NordabexDataGridTbg)ctrl).PerformAddClick();
                            }
                            else if (ctrl is NordabexTriBtnGrp)
                            {
                                ((NordabexTriBtnGrp)ctrl).NordabexAddBtn.PerformClick();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //get control (datagrid or tribtngrp) object in embedded controls
        private Control GetControl(Control ctrl)
        {
            if (ctrl == null)
                return null;

            Control ret = null;

            foreach (Control c in ctrl.Controls)
            {
                if (c is NordabexDataGridTbg || c is NordabexTriBtnGrp)
                {
                    return c;
                }
                else
                {
                    ret = this.GetControl(c);
                    if (ret != null)
                        return ret;
                }
            }

            return ret;
        }

        // MDI child form was loaded.
        private void MdiChild_Load(object sender, EventArgs e)
        {
            var form = sender as Form;
            if (form == null)
                return;

            try
            {
                AttachMdiChild(form);

                this.RaiseEvent(this.MdiChildLoaded, form);
            }
            finally
            {
                form.Load -= this.MdiChild_Load;
            }
        }

        // MDI child form was closed.
        private void MDIChild_FormClosed(object sender, FormClosedEventArgs e)
        {
            var form = sender as Form;
            if (form == null)
                return;
            
            try
            {
                DetachMdiChild(form);

                this.RaiseEvent(this.MdiChildClosed, form);
            }
            finally
            {
                form.FormClosed -= this.MDIChild_FormClosed;
            }
        }

        /// <summary>
        /// Activating another child changes what the taskbar thumbnail shows, so previews are
        /// redrawn.
        /// </summary>
        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);

            TaskbarUtils.InvalidatePreviews(this.Handle);
        }

        /// <summary>
        /// Watches the title so a rename of the active child refreshes the taskbar previews;
        /// DetachMdiChild removes the same handler.
        /// </summary>
        private void AttachMdiChild(Form form)
        {
            if (form == null)
                throw new ArgumentNullException("form");

            form.TextChanged += this.MDIChild_TextChanged;
        }

        private void DetachMdiChild(Form form)
        {
            if (form == null)
                throw new ArgumentNullException("form");

            form.TextChanged -= this.MDIChild_TextChanged;
        }

        private void MDIChild_TextChanged(object sender, EventArgs e)
        {
            var form = sender as Form;
            if (form == null)
                return;

            // A title change of an inactive child does not appear in the preview, so it is
            // ignored.
            if (form == this.ActiveMdiChild)
                TaskbarUtils.InvalidatePreviews(this.Handle);
        }

        /// <summary>
        /// With no menu group selected, group id 1 and MenuGroupType.Default are used. Invoke runs
        /// ReloadMenuCore on the form's UI thread and waits for it, whichever thread raised the
        /// change; it needs the window handle to exist.
        /// </summary>
        void ICUSIMDI.ReloadMenu()
        {
            var menuGroup = MenuManager.Instance.MenuGroup;
            var menuGroupID = menuGroup != null ? menuGroup.MenuGroupID : 1;
            var menuGroupType = menuGroup != null ? menuGroup.MenuGroupType : MenuGroupType.Default;

            this.Invoke(new Action<int, MenuGroupType, int>(this.ReloadMenuCore), menuGroupID, menuGroupType, AccessManager.UserIDNo);
        }

        /// <summary>
        /// If the builder throws, the error is shown and the current menu stays in place. Otherwise
        /// the new menu replaces it and the previously active child is deactivated and reactivated,
        /// so its activation is processed again against the new menu strip.
        /// </summary>
        private void ReloadMenuCore(int menuGroupID, MenuGroupType menuGroupType, int userIDNo)
        {
            UmsMenu menu = null;

            try
            {
                menu = new MenuStripHelper().CreateMenuStrip(menuGroupID, menuGroupType, userIDNo);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (menu == null)
                return;

            var activeMdiChild = this.ActiveMdiChild;

            this.UmsMenu = menu;

            if (activeMdiChild != null)
            {
                // Force Form OWD Button 

                this.ActivateMdiChild(null);
                this.ActivateMdiChild(activeMdiChild);
            }

            this.RaiseEvent(this.MenuReloaded);
        }

        /// <summary>
        /// The add-in root item goes in before the strip becomes MainMenuStrip and joins the form.
        /// The four tool strips join the locked panels, and the colour is applied last because
        /// ChangeMenuStripColor reads both MainMenuStrip and this.UmsMenu.
        /// </summary>
        private void AttachUmsMenu(UmsMenu umsMenu)
        {
            if (umsMenu == null)
                throw new ArgumentNullException("umsMenu");

            var menuStrip = umsMenu.MenuStrip;

            this.ApplyAddinMenuItems(menuStrip);

            this.MainMenuStrip = menuStrip;
            this.Controls.Add(menuStrip);

            _TopToolStripPanel.Join(umsMenu.TopToolStrip);
            _LeftToolStripPanel.Join(umsMenu.LeftToolStrip);
            _RightToolStripPanel.Join(umsMenu.RightToolStrip);
            _BottomToolStripPanel.Join(umsMenu.BottomToolStrip);

            this.LoadCustomMenuColor();
        }

        /// <summary>
        /// The add-in root item is taken out before the strip is disposed, because disposing a
        /// ToolStrip disposes its items and the same root item is reused by the next AttachUmsMenu.
        /// </summary>
        private void DetachUmsMenu(UmsMenu umsMenu)
        {
            if (this.UmsMenu == null)
                throw new ArgumentNullException("umsMenu");

            var menuStrip = umsMenu.MenuStrip;

            this.Controls.Remove(menuStrip);
            this.MainMenuStrip = null;

            this.RemoveAddinMenuItems(menuStrip);

            menuStrip.Dispose();
            umsMenu.TopToolStrip.Dispose();
            umsMenu.LeftToolStrip.Dispose();
            umsMenu.RightToolStrip.Dispose();
            umsMenu.BottomToolStrip.Dispose();
        }

        /// <summary>
        /// The add-in root goes under the first top-level UIEntryLayoutToolStripMenuItem of type
        /// Core, or at the end of the top level when there is none; RemoveAddinMenuItems uses the
        /// same lookup to undo it.
        /// </summary>
        private void ApplyAddinMenuItems(MenuStrip MainMenuStrip)
        {
            if (MainMenuStrip == null)
                throw new ArgumentNullException("MainMenuStrip");

            var addinsMenuItemInserter = MainMenuStrip.Items.Cast<ToolStripItem>().Where(o => o is UIEntryLayoutToolStripMenuItem).ToArray().Cast<UIEntryLayoutToolStripMenuItem>().Where(o => o.MenuItemEntryType == MenuItemEntryType.Core).FirstOrDefault();
            if (addinsMenuItemInserter != null)
                addinsMenuItemInserter.InsertDropDownItem(this.AddinInterfaceManager.RootMenuItem, false, 0);
            else
                MainMenuStrip.Items.Add(this.AddinInterfaceManager.RootMenuItem);

            this.AddinInterfaceManager.RootMenuItem.UpdatePopupAvailable();
        }

        /// <summary>
        /// Mirrors ApplyAddinMenuItems, so the item is removed from wherever that method put it.
        /// </summary>
        private void RemoveAddinMenuItems(MenuStrip MainMenuStrip)
        {
            if (MainMenuStrip == null)
                throw new ArgumentNullException("MainMenuStrip");

            var addinsMenuItemInserter = MainMenuStrip.Items.Cast<ToolStripItem>().Where(o => o is UIEntryLayoutToolStripMenuItem).ToArray().Cast<UIEntryLayoutToolStripMenuItem>().Where(o => o.MenuItemEntryType == MenuItemEntryType.Core).FirstOrDefault();
            if (addinsMenuItemInserter != null)
                addinsMenuItemInserter.RemoveDropDownItem(this.AddinInterfaceManager.RootMenuItem);
            else
                MainMenuStrip.Items.Remove(this.AddinInterfaceManager.RootMenuItem);
        }

        /// <summary>
        /// The finally block raises UmsMenuChanged even when an open-on-login command throws while
        /// being looked up.
        /// </summary>
        private void OnUmsMenuChanged()
        {
            try
            {
                this.ExecuteOpenOnLoginCommands();
            }
            finally
            {
                this.RaiseEvent(this.UmsMenuChanged);
            }
        }

        /// <summary>
        /// Nothing runs once the form has been shown, without a selected company, or without a
        /// menu. Each entry of OpenOnLogin whose command exists and can execute is handed to
        /// BeginInvokeExpression rather than run inline; Command is declared inside the loop, so
        /// each lambda keeps its own command.
        /// </summary>
        private void ExecuteOpenOnLoginCommands()
        {

            if (this.HasShownOnce || ActiveCompanyViewModel.Instance.SelectedCompany == null)
                return;

            var menu = this.UmsMenu;
            if (menu == null)
                return;

            foreach (var entryType in menu.OpenOnLogin)
            {
                var Command = UmsCommands.Instance.FindCommand(entryType);
                if (Command != null && Command.CanExecute())
                {
                    this.BeginInvokeExpression(new MethodInvoker(() => Command.Execute()));
                }
            }
        }

        /// <summary>
        /// Marks the first Shown, after which menu swaps no longer open forms on login.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.HasShownOnce = true;
        }

        #region Client Side Report Preview

        /// <summary>
        /// Show Report Preview
        /// </summary>
        /// <param name="report"></param>
        /// <param name="owner"></param>
        /// <param name="modal"></param>
        public void ShowReport(CrystalDecisions.CrystalReports.Engine.ReportDocument report, IWin32Window owner, bool modal)
                => ShowReportCore(report, owner, modal);


        /// <summary>
        /// A new ReportPreview is made for each call. Modal blocks until it closes; otherwise it
        /// stays open, owned by owner.
        /// </summary>
        private void ShowReportCore(CrystalDecisions.CrystalReports.Engine.ReportDocument report, IWin32Window owner, bool modal)
        {
            var preview = new ReportPreview(report);

            if (modal) preview.ShowDialog(owner);
            else preview.Show(owner);

            return;
        }

        #endregion

        /// <summary>
        /// One UmsExtendedMethods instance is created with the form and returned on every access.
        /// </summary>
        IUmsExtendedMethods ICUSIMDI.UmsExtendedMethods { get { return this.UmsExtendedMethods; } }
        readonly UmsExtendedMethods UmsExtendedMethods = new UmsExtendedMethods();
        /// <summary>
        /// Stored only; nothing in this form reads it.
        /// </summary>
        string ICUSIMDI.StatusBarMessage { get; set; }
        #region ICUSIMDI members

        Form ICUSIMDI.ActiveMdiChild { get { return this.ActiveMdiChild; } }
        Form[] ICUSIMDI.MdiChildren { get { return this.MdiChildren; } }

        event EventHandler ICUSIMDI.MdiChildActivate
        {
            add { this.MdiChildActivate += value; }
            remove { this.MdiChildActivate -= value; }
        }
        event ControlEventHandler ICUSIMDI.ControlAdded
        {
            add { this.ControlAdded += value; }
            remove { this.ControlAdded -= value; }
        }

        event ControlEventHandler ICUSIMDI.ControlRemoved
        {
            add { this.ControlRemoved += value; }
            remove { this.ControlRemoved -= value; }
        }

        Point ICUSIMDI.PointToScreen(Point p)
        {
            return this.PointToScreen(p);
        }

        void ICUSIMDI.Close()
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Only changes z-order with BringToFront; the form is not activated.
        /// </summary>
        public void ActivateChild(Form Form)
        {
            if (Form == null)
                return;

            Form.BringToFront();
        }

        /// <summary>
        /// Defaults used by the overloads below: no activity, NonModal style, and this form as
        /// dialog owner.
        /// </summary>
        public void ShowForm(Form Form)
        {
            this.ShowForm(Form, UMSActivity.None, ShowWindowStyle.NonModal);
        }

        /// <summary>
        /// True maps to MultipleInstanceNonModal, which shows the form even when one of the same
        /// type is open.
        /// </summary>
        public void ShowForm(Form Form, bool AllowMultipleInstances)
        {
            if (AllowMultipleInstances)
                this.ShowForm(Form, ShowWindowStyle.MultipleInstanceNonModal);
            else
                this.ShowForm(Form, ShowWindowStyle.NonModal);
        }

        public void ShowForm(Form Form, ShowWindowStyle ShowWindowStyle)
        {
            this.ShowForm(Form, UMSActivity.None, ShowWindowStyle);
        }

        public void ShowForm(Form Form, UMSActivity FormActivityID)
        {
            this.ShowForm(Form, FormActivityID, ShowWindowStyle.NonModal);
        }

        public void ShowForm(Form Form, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle)
        {
            this.ShowFormCore(Form, FormActivityID, ShowWindowStyle, this);
        }

        public void ShowForm(Form Form, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, IWin32Window DialogOwner)
        {
            this.ShowFormCore(Form, FormActivityID, ShowWindowStyle, DialogOwner);
        }

        /// <summary>
        /// These overloads create the form from its type through an instance controller; only the
        /// NonModal style looks for an open duplicate before creating it.
        /// </summary>
        public void ShowFormEx<T>(UMSActivity FormActivityID) where T : Form
            => this.ShowFormEx<T>(FormActivityID, (Action<T>)null);

        public void ShowFormEx<T>(UMSActivity FormActivityID, Action<T> InitializeAction) where T : Form
            => this.ShowFormCoreEx<T>(null, FormActivityID, ShowWindowStyle.NonModal, null, InitializeAction);

        public void ShowFormEx<T>(ShowWindowStyle ShowWindowStyle) where T : Form
            => this.ShowFormCoreEx<T>(null, UMSActivity.None, ShowWindowStyle, null, null);

        public void ShowFormEx<T>(UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, IWin32Window DialogOwner) where T : Form
            => this.ShowFormCoreEx<T>(null, FormActivityID, ShowWindowStyle, DialogOwner, null);

        public void ShowFormEx<T>(UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle) where T : Form
            => this.ShowFormCoreEx<T>(null, FormActivityID, ShowWindowStyle, null, null);

        public void ShowFormEx<T>(UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, Action<T> InitializeAction) where T : Form
            => this.ShowFormCoreEx<T>(null, FormActivityID, ShowWindowStyle, null, InitializeAction);

        public void ShowFormEx<T>(IFormInstanceController<T> InstanceController, UMSActivity FormActivityID) where T : Form
            => this.ShowFormCoreEx<T>(InstanceController, FormActivityID, ShowWindowStyle.NonModal, null, null);

        public void ShowFormEx<T>(IFormInstanceController<T> InstanceController, ShowWindowStyle ShowWindowStyle) where T : Form
            => this.ShowFormCoreEx<T>(InstanceController, UMSActivity.None, ShowWindowStyle, null, null);

        public void ShowFormEx<T>(IFormInstanceController<T> InstanceController, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle, IWin32Window DialogOwner) where T : Form
            => this.ShowFormCoreEx<T>(InstanceController, FormActivityID, ShowWindowStyle, DialogOwner, null);

        public void ShowFormEx<T>(IFormInstanceController<T> InstanceController, UMSActivity FormActivityID, ShowWindowStyle ShowWindowStyle) where T : Form
            => this.ShowFormCoreEx<T>(InstanceController, FormActivityID, ShowWindowStyle, null, null);

        /// <summary>
        /// Centres a window of the given size in the area left by menus, tool strips and the info
        /// pane, with integer halves. Example: area 582×524, window 400×300: x = 291 − 200 = 91, y
        /// = 262 − 150 = 112. A 700-wide window gives x = 291 − 350 = −59, which becomes 1; a
        /// negative y becomes 0.
        /// </summary>
        public Point GetWindowLocation(Size size)
        {
            //QUICKFIX: On some PCs, a portion of the Report Preview is off the screen.
            //          The minimum x coordinate is set to 1 to keep the report visible during viewing
            var WIDTH_MINUS_INFO_PANE = this.AvailableWidth;
            var HEIGHT = this.AvailableHeight;

            var x = ((WIDTH_MINUS_INFO_PANE / 2) - size.Width / 2);
            var y = ((HEIGHT / 2) - size.Height / 2);

            return new Point((x < 1) ? 1 : x, (y < 0) ? 0 : y);

        }

        /// <summary>
        /// The custom image is used only when the user enabled it and the file exists; a file that
        /// fails to load, or an unreadable layout setting, falls back quietly to no image or Tile.
        /// </summary>
        public void ReloadBackgroundImage()
        {
            Image backgroundImage = null;
            ImageLayout backgroundImageLayout = ImageLayout.Tile;

            if (ClientSettingsManager.Instance.GetUseCustomBackground(AccessManager.UserIDNo))
            {
                var backgroundImageFile = ClientSettingsManager.Instance.GetBackgroundImageFile(AccessManager.UserIDNo);
                if (!string.IsNullOrEmpty(backgroundImageFile) && File.Exists(backgroundImageFile))
                {
                    try { backgroundImage = Image.FromFile(backgroundImageFile); }
                    catch { }
                }

                if (backgroundImage != null)
                {
                    try { backgroundImageLayout = (ImageLayout)ClientSettingsManager.Instance.GetBackgroundImageLayout(AccessManager.UserIDNo); }
                    catch { }
                }
            }

            // An unreadable theme setting falls back to the default theme.
            ControlEnumerations.UMSMenuTheme _UMSMenuTheme;
            try
            {
                _UMSMenuTheme = (ControlEnumerations.UMSMenuTheme)ClientSettingsManager.Instance.GetUMSMenuTheme(AccessManager.UserIDNo);
            }
            catch
            {
                _UMSMenuTheme = ControlEnumerations.UMSMenuTheme.Default;
            }

            var backcolor = Color.Empty;
            // Only the Dark theme gets a fixed back colour; every other theme leaves Color.Empty,
            // which selects SystemColors.AppWorkspace below.
            switch (_UMSMenuTheme)
            {
                case ControlEnumerations.UMSMenuTheme.Dark:
                    backcolor = Color.FromArgb(57, 59, 59);
                    break;
            }

            if (backcolor != Color.Empty)
                this.MdiClient.BackColor = backcolor;
            else MdiClient.BackColor = SystemColors.AppWorkspace;

            this.MdiClient.BackgroundImage = backgroundImage;
            this.BackgroundImageLayout = backgroundImageLayout;
        }

        /// <summary>
        /// The user's saved colour wins over the company default; if both are empty, the current
        /// renderers stay unchanged.
        /// </summary>
        public void LoadCustomMenuColor()
        {
            var companyDefaultMenuColor = AccessManager.CompanyDefaultMenuColor;
            var userPreferencesColorValue = ClientSettingsManager.Instance.GetMainMenuBackgroundColor(AccessManager.UserIDNo);
            if (string.IsNullOrEmpty(userPreferencesColorValue) && string.IsNullOrEmpty(companyDefaultMenuColor))
            { return; }
            else 
                ChangeMenuStripColor(string.IsNullOrEmpty(userPreferencesColorValue) ? companyDefaultMenuColor : userPreferencesColorValue);//company default stays if no user preferences background color is saved
        }

        /// <summary>
        /// An empty name does nothing. Otherwise one renderer, built from the named colour, is
        /// shared by the main menu strip, the top tool strip and the context menus of both, so all
        /// four must exist when this runs.
        /// </summary>
        public void ChangeMenuStripColor(string colorName)
        {
           
            if (!string.IsNullOrEmpty(colorName))
            {
                var customRenderer = new CustomUMSThemeStripRenderer(new CustomMenuColorTable(Color.FromName(colorName)));
                this.MainMenuStrip.Renderer = customRenderer;
                this.MainMenuStrip.ContextMenuStrip.Renderer = customRenderer;
                this.UmsMenu.TopToolStrip.Renderer = customRenderer;
                this.UmsMenu.TopToolStrip.ContextMenuStrip.Renderer = customRenderer;
            }
        }
    }
}
