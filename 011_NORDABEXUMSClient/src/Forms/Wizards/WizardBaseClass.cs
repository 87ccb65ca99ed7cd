/*
 * Runs a multi-step wizard inside a form by gathering every WizardPage child into an ordered list
 * as it is added, then showing one page at a time at a fixed offset beside a coloured margin and
 * under a title strip. The Back, Next and Finish buttons ask the current page which page comes
 * next: a reply of its own name keeps it, null leaves navigation to the page, an empty string
 * moves one step, and any other name jumps to the page with that name. ActivatePage lets the
 * outgoing page and the incoming page each cancel the switch, then places the new page, updates
 * the title and redraws the side check list. PreLoadData must run after the pages are added,
 * because it loads every page and opens the first one. The remaining properties hold account,
 * customer and location values plus a shared DataSet that pages of a derived wizard can read and
 * write.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Wizards
{
	/// <summary>
	/// Base form for the wizards; hosts the wizard pages and the navigation buttons.
	/// </summary>
    public class WizardBaseClass : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{
        protected NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTriButtons;
        public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnNext;
        public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnBack;
        public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnFinish;
        public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCancel;
        private System.ComponentModel.IContainer components;
        NORDABEX.UMS.FWK.UI.PictureBox.NordabexPictureBox pbxMoveIn;
        protected NORDABEX.UMS.FWK.UI.PictureBox.NordabexPictureBox pbxMargin;

        public const string NextPage = "";
        public const string NoPageChange = null;

        /// <summary>
        /// Plain backing fields for the public properties below; this class only stores them and
        /// never reads them itself, apart from the two finish-form flags used in the Closing
        /// handler.
        /// </summary>
        private string strAccountNo;
        private int intCustomerID;
        private int intLocationID, intPropertyID;
        private string strLocationNo;
        private int intCompanyID;
        private bool blIsBillGroup;
        private bool blIsCustomerChanged;
        /// <summary>
        /// When both this and blnFinishFormActive are false, the Closing handler asks the user
        /// before closing; while the finish form is active, closing is blocked until this is set.
        /// </summary>
        private Boolean blnFinishFormClosing = false;
        private Boolean blnFinishFormActive = false;

        private Boolean blnIsUnpostedChargeTranExists = false;
        private Boolean blnFBWMakeFinalBillInactive = false;
        private string strCustomerName;
        private bool newCustomerCreated;
        protected NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTitle;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblWizardTitle;
        protected System.Windows.Forms.ListView lvwCheck;
        private System.Windows.Forms.ImageList imgList;
        protected System.Windows.Forms.ColumnHeader colItem;
        private NORDABEX.UMS.FWK.UI.PictureBox.NordabexPictureBox pbxMoveOut;
        /// <summary>
        /// Pages in the order their controls were added to the form, which is also the order Back
        /// and Next step through and the order the check list marks.
        /// </summary>
        private ArrayList m_pages = new ArrayList();
        /// <summary>
        /// Index into m_pages of the page on screen; -1 means no page is active, and every button
        /// handler skips its work in that case.
        /// </summary>
        private int m_selectedIndex = -1;
        private DataSet dsWizardSource = new DataSet();
        private DateTime tranDate;
        private DataTable dtbmiscFee;
        private bool blnIsPublic;
        /// <summary>
        /// Pages keep these locations unless a derived wizard overrides FirstLastPageLocation or
        /// PageLocation.
        /// </summary>
        private readonly Point _firstLastPageLocation;
        private readonly Point _pageLocation;
        public  NORDABEX.UMS.Shared.Models.Customer BillGroupOwner { get; set; }
        public int LocationOwnerID { get; set; }

        /// <summary>
        /// Constructor of the Wizard Base class; defines the starting points of the wizard
        /// pages.
        /// </summary>
        public WizardBaseClass()
        {
            // X of 175 equals the width of pbxMargin, so pages start just right of the blue
            // margin; first and last pages start at Y 0 and cover the title strip.
            _firstLastPageLocation = new Point(175, 0);
            // Y of 75 places the middle pages just below grpTitle, which is 75 high, so the title
            // stays visible above them.
            _pageLocation = new Point(175, 75);

            // Runs after the two points are set, but they are only read later in ActivatePage, so
            // the order between them does not matter.
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the wizard
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components created by the designer container are released here; the
            // page controls are released through the form's Controls collection by the base
            // Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardBaseClass));
            this.grpTriButtons = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnBack = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnCancel = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnNext = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnFinish = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.pbxMargin = new NORDABEX.UMS.FWK.UI.PictureBox.NordabexPictureBox(this.components);
            this.pbxMoveIn = new NORDABEX.UMS.FWK.UI.PictureBox.NordabexPictureBox(this.components);
            this.grpTitle = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblWizardTitle = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lvwCheck = new System.Windows.Forms.ListView();
            this.colItem = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.pbxMoveOut = new NORDABEX.UMS.FWK.UI.PictureBox.NordabexPictureBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpTriButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMoveIn)).BeginInit();
            this.grpTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMoveOut)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(434, 419);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.Visible = false;
            // 
            // grpTriButtons
            // 
            this.grpTriButtons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTriButtons.Controls.Add(this.btnBack);
            this.grpTriButtons.Controls.Add(this.btnCancel);
            this.grpTriButtons.Controls.Add(this.btnNext);
            this.grpTriButtons.Controls.Add(this.btnFinish);
            this.grpTriButtons.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTriButtons.Location = new System.Drawing.Point(0, 397);
            this.grpTriButtons.Name = "grpTriButtons";
            this.grpTriButtons.Size = new System.Drawing.Size(600, 78);
            this.grpTriButtons.TabIndex = 56;
            this.grpTriButtons.TabStop = false;
            // 
            // btnBack
            // 
            this.btnBack.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.WizardPage;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.Image = null;
            this.btnBack.Location = new System.Drawing.Point(344, 20);
            this.btnBack.Name = "btnBack";
            this.btnBack.SelectNextWhenDisabled = true;
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.WizardPage;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = null;
            this.btnCancel.Location = new System.Drawing.Point(509, 20);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.SelectNextWhenDisabled = true;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Tag = "NordabexCancelBtn";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.WizardPage;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.Image = null;
            this.btnNext.Location = new System.Drawing.Point(424, 20);
            this.btnNext.Name = "btnNext";
            this.btnNext.SelectNextWhenDisabled = true;
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.WizardPage;
            this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFinish.Image = null;
            this.btnFinish.Location = new System.Drawing.Point(259, 20);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.SelectNextWhenDisabled = true;
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 0;
            this.btnFinish.Visible = false;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // pbxMargin
            // 
            this.pbxMargin.BackColor = System.Drawing.Color.MidnightBlue;
            this.pbxMargin.Location = new System.Drawing.Point(0, 0);
            this.pbxMargin.Name = "pbxMargin";
            this.pbxMargin.Size = new System.Drawing.Size(175, 404);
            this.pbxMargin.TabIndex = 0;
            this.pbxMargin.TabStop = false;
            // 
            // pbxMoveIn
            // 
            this.pbxMoveIn.BackColor = System.Drawing.Color.MidnightBlue;
            this.pbxMoveIn.Image = ((System.Drawing.Image)(resources.GetObject("pbxMoveIn.Image")));
            this.pbxMoveIn.Location = new System.Drawing.Point(10, 20);
            this.pbxMoveIn.Name = "pbxMoveIn";
            this.pbxMoveIn.Size = new System.Drawing.Size(56, 48);
            this.pbxMoveIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxMoveIn.TabIndex = 57;
            this.pbxMoveIn.TabStop = false;
            // 
            // grpTitle
            // 
            this.grpTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTitle.Controls.Add(this.lblWizardTitle);
            this.grpTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTitle.Location = new System.Drawing.Point(175, -8);
            this.grpTitle.Name = "grpTitle";
            this.grpTitle.Size = new System.Drawing.Size(425, 75);
            this.grpTitle.TabIndex = 58;
            this.grpTitle.TabStop = false;
            // 
            // lblWizardTitle
            // 
            this.lblWizardTitle.AutoSize = true;
            this.lblWizardTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWizardTitle.IsValueFromResource = true;
            this.lblWizardTitle.Location = new System.Drawing.Point(10, 20);
            this.lblWizardTitle.Name = "lblWizardTitle";
            this.lblWizardTitle.Size = new System.Drawing.Size(159, 13);
            this.lblWizardTitle.TabIndex = 0;
            this.lblWizardTitle.Tag = "label";
            this.lblWizardTitle.Text = "Welcome to the Final Bill Wizard";
            this.lblWizardTitle.TextChanged += new System.EventHandler(this.lblWizardTitle_TextChanged);
            // 
            // lvwCheck
            // 
            this.lvwCheck.AutoArrange = false;
            this.lvwCheck.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwCheck.CausesValidation = false;
            this.lvwCheck.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colItem});
            this.lvwCheck.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwCheck.Location = new System.Drawing.Point(10, 80);
            this.lvwCheck.MultiSelect = false;
            this.lvwCheck.Name = "lvwCheck";
            this.lvwCheck.Size = new System.Drawing.Size(155, 250);
            this.lvwCheck.SmallImageList = this.imgList;
            this.lvwCheck.TabIndex = 0;
            this.lvwCheck.TabStop = false;
            this.lvwCheck.UseCompatibleStateImageBehavior = false;
            this.lvwCheck.View = System.Windows.Forms.View.Details;
            // 
            // colItem
            // 
            this.colItem.Text = "Item";
            this.colItem.Width = 150;
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            // 
            // pbxMoveOut
            // 
            this.pbxMoveOut.BackColor = System.Drawing.Color.MidnightBlue;
            this.pbxMoveOut.Image = ((System.Drawing.Image)(resources.GetObject("pbxMoveOut.Image")));
            this.pbxMoveOut.Location = new System.Drawing.Point(10, 20);
            this.pbxMoveOut.Name = "pbxMoveOut";
            this.pbxMoveOut.Size = new System.Drawing.Size(56, 48);
            this.pbxMoveOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxMoveOut.TabIndex = 59;
            this.pbxMoveOut.TabStop = false;
            // 
            // WizardBaseClass
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(599, 449);
            this.Controls.Add(this.pbxMoveOut);
            this.Controls.Add(this.pbxMoveIn);
            this.Controls.Add(this.lvwCheck);
            this.Controls.Add(this.grpTitle);
            this.Controls.Add(this.pbxMargin);
            this.Controls.Add(this.grpTriButtons);
            this.Name = "WizardBaseClass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WizardBaseClass";
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.WizardBaseClass_ControlAdded);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.WizardBaseClass_Closing);
            this.Controls.SetChildIndex(this.grpTriButtons, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.pbxMargin, 0);
            this.Controls.SetChildIndex(this.grpTitle, 0);
            this.Controls.SetChildIndex(this.lvwCheck, 0);
            this.Controls.SetChildIndex(this.pbxMoveIn, 0);
            this.Controls.SetChildIndex(this.pbxMoveOut, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpTriButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMoveIn)).EndInit();
            this.grpTitle.ResumeLayout(false);
            this.grpTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMoveOut)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Gets or sets the visibility of the move-in picture.
        /// </summary>
        public Boolean SetMoveInPictureVisibility
        {
            // pbxMoveIn and pbxMoveOut sit at the same spot (10, 20) on the margin, so a derived
            // wizard shows one of them by switching the other off.
            get
            {
                return pbxMoveIn.Visible;
            }

            set
            {
                pbxMoveIn.Visible = value;
            }
        }

        public Boolean SetMoveOutPictureVisibility
        {
            get
            {
                return pbxMoveOut.Visible;
            }

            set
            {
                pbxMoveOut.Visible = value;
            }
        }

        public string AccountNo
        {
            get { return strAccountNo; }
            set { strAccountNo = value; }
        }

        public string CustomerName
        {
            get { return strCustomerName; }
            set { strCustomerName = value; }
        }

        /// <summary>
        /// Flag for latest customer creation
        /// </summary>
        public virtual Boolean NewCustomerCreated
        {
            get { return newCustomerCreated; }
            set { newCustomerCreated = value; }
        }
        
        /// <summary>
        /// Gets the selected customer ID in the customer lookup.
        /// </summary>
        public virtual Int32 CustomerID
        {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }

        /// <summary>
        /// Gets the selected property ID in the customer lookup.
        /// </summary>
        public virtual Int32 PropertyID
        {
            get { return intPropertyID; }
            set { intPropertyID = value; }
        }

        /// <summary>
        /// Gets the selected location ID in the customer lookup.
        /// </summary>
        public virtual Int32 LocationID
        {
            get { return intLocationID; }
            set { intLocationID = value; }
        }

        /// <summary>
        /// Returns a DataSet object which contains all the data that is to be used with
        /// the wizard pages.
        /// </summary>
        public DataSet WizardSource
        {
            get { return dsWizardSource; }
            set { dsWizardSource = value; }
        }

        /// <summary>
        /// A check list of each wizard page to be displayed in the form.
        /// </summary>
        public virtual string[] CheckList
        {
            // Derived wizards must override this, because SetCheckList reads its Length whenever a
            // page is activated and a null here would throw.
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the location number
        /// </summary>
        public string LocationNo
        {
            get { return strLocationNo; }
            set { strLocationNo = value; }
        }

        /// <summary>
        /// Gets or sets the company id
        /// </summary>
        public int CompanyID
        {
            get { return intCompanyID; }
            set { intCompanyID = value; }
        }

        /// <summary>
        /// Gets or sets whether is a bill group
        /// </summary>
        public Boolean IsBillGroup
        {
            get { return blIsBillGroup; }
            set { blIsBillGroup = value; }
        }

        /// <summary>
        /// Gets or sets the tranasaction date
        /// </summary>
        public DateTime TranDate
        {
            get { return tranDate; }
            set { tranDate = value; }
        }

        public Boolean IsCustomerChanged
        {
            get { return blIsCustomerChanged; }
            set { blIsCustomerChanged = value; }
        }
        
        public Boolean FinishFormClosing
        {
            get { return blnFinishFormClosing; }
            set { blnFinishFormClosing = value; }
        }

        public Boolean FinishFormActive
        {
            get { return blnFinishFormActive; }
            set { blnFinishFormActive = value; }
        }

        public Boolean IsUnpostedChargeTranExists
        {
            get { return blnIsUnpostedChargeTranExists; }
            set { blnIsUnpostedChargeTranExists = value; }
        }

        public Boolean FBWMakeFinalBillInactive
        {
            get { return blnFBWMakeFinalBillInactive; }
            set { blnFBWMakeFinalBillInactive = value; }
        }

        public DataTable dtbMiscFee
        {
            get { return dtbmiscFee; }
            set { dtbmiscFee = value; }
        }

        public Boolean IsPublic
        {
            get { return blnIsPublic; }
            set { blnIsPublic = value; }
        }

        /// <summary>
        /// When overridden in a derivative class, determines the location of the first
        /// and last pages in the wizard.
        /// </summary>
        protected virtual Point FirstLastPageLocation
        {
            // Read on every activation, so an override takes effect on the next page switch
            // without any other change.
            get { return _firstLastPageLocation; }
        }

        /// <summary>
        /// When overridden in a derivative class, determines the location of all of the
        /// wizard pages.  Generally, this will be where most of the wizard pages will be
        /// seen.
        /// </summary>
        protected virtual Point PageLocation
        {
            get { return _pageLocation; }
        }

        /// <summary>
        /// Cancels the whole operation; returns the user to the parent form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close raises the Closing handler, which may ask for confirmation or cancel the
            // close.
            this.Close();
        }

        /// <summary>
        /// Activates a wizard page given its respective index, and renders the wizard's
        /// check list.
        /// </summary>
        /// <param name="newIndex"></param>
        private void ActivatePage(int newIndex)
        {
            // Only called with indexes taken from m_pages, so an out-of-range value means the page
            // list changed under a caller.
            if (newIndex < 0 || newIndex >= m_pages.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            WizardPage currentPage = null;
            // Index -1 marks that no page is active yet, so there is no outgoing page to ask.
            if (m_selectedIndex != -1)
            {
                currentPage = (WizardPage)m_pages[m_selectedIndex];
                // The outgoing page can refuse to give up focus, for example to keep the user on
                // it; the switch is dropped and nothing visible changes.
                if (!currentPage.OnKillActive())
                {
                    return;
                }
            }

            WizardPage nextPage = (WizardPage)m_pages[newIndex];
            // The incoming page can also refuse, and that happens after the old page has already
            // run OnKillActive, so the old page stays on screen in its deactivated state.
            if (!nextPage.OnSetActive())
            {
                return;
            }

            // Place the new page right above the other pages, and place the page at the
            // correct location
            nextPage.BringToFront();
            // The first and last pages (index 0 and Count - 1) take FirstLastPageLocation; with
            // five pages, indexes 0 and 4 use (175, 0) and indexes 1 to 3 use (175, 75).
            if (newIndex == 0 || newIndex == m_pages.Count - 1)
            {
                nextPage.Location = FirstLastPageLocation;
            }
            else
            {
                nextPage.Location = PageLocation;
            }

            // Set the wizard page title and check list
            lblWizardTitle.Text = nextPage.PageTitle;
            // Drawn before m_selectedIndex changes, using the new index passed in.
            SetCheckList(newIndex);

            // Update all necessary variables
            m_selectedIndex = newIndex;
            // The old page is hidden only after the new one has been placed and raised, so the
            // form never shows an empty page area between the two steps.
            if (currentPage != null)
            {
                currentPage.Visible = false;
            }
            
            // Finally, show the new page on the screen.
            try
            {
                // Errors from showing or focusing the page are shown to the user instead of being
                // thrown back up to the button handler.
                nextPage.Visible = true;

                nextPage.Focus();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Renders the wizard page check list to represent the current check status
        /// of all pages.
        /// </summary>
        /// <param name="intWizardIndex"></param>
        private void SetCheckList(int intWizardIndex)
        {
            //clear the list
            lvwCheck.Items.Clear();
            //add the newly checked item
            for (int x = 0; x < CheckList.Length; x++)
            {
                // Items before the current page get image 0, the current page gets image 1, and
                // later items get no image; with four items and index 2, items 0 and 1 use image
                // 0, item 2 uses image 1 and item 3 has none.
                if (x < intWizardIndex)
                {
                    lvwCheck.Items.Add(CheckList[x], 0);
                }
                else if (x == intWizardIndex)
                {
                    lvwCheck.Items.Add(CheckList[x], 1);
                }
                else
                {
                    lvwCheck.Items.Add(CheckList[x]);
                }
            }
        }

        /// <summary>
        /// Transitions to the previous page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back does not validate the page's controls; only Next and Finish do.
            if (m_selectedIndex != -1)
            {
                string strPageName = CurrentWizardPage.OnWizardBack();

                // The page's own name is checked first and means "stay here", so a page cannot
                // jump to itself through the name search.
                if (strPageName == CurrentWizardPage.Name)
                {
                    return;
                }
                else if (strPageName == NoPageChange)
                {
                    // Let page handle everything... don't do anything
                }
                else if (strPageName == NextPage)
                {
                    // On the first page, NextPage from Back does nothing rather than throwing.
                    if (m_selectedIndex - 1 >= 0)
                        this.ActivatePage(m_selectedIndex - 1);
                }
                else
                {
                    // Any other reply is looked up by control Name; if no page matches, the wizard
                    // stays where it is, and if several match, each is activated in turn.
                    foreach (WizardPage wizardPage in m_pages)
                    {
                        if (wizardPage.Name == strPageName)
                        {
                            this.ActivatePage(m_pages.IndexOf(wizardPage));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Transitions to the next page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // IsValid is set to true first so a result left over from an earlier check cannot
            // block this one; the outcome of IsControlDataValid is then read back from IsValid.
            if (m_selectedIndex != -1)
            {
                // Check to see that all controls are valid
                this.IsValid = true;
                this.ResetFocusControl();
                this.IsControlDataValid(CurrentWizardPage);
                if (!this.IsValid)
                {
                    // The message text comes from the resource store under key "123";
                    // SetControlFocus then moves focus to a control that failed the check.
                    MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetControlFocus();
                    return;
                }

                // Validation runs before OnWizardNext, so a page only handles Next when its
                // controls have passed the check.
                string strPageName = CurrentWizardPage.OnWizardNext();

                if (strPageName == CurrentWizardPage.Name)
                {
                    return;
                }
                else if (strPageName == NoPageChange)
                {
                    // Let page handle everything... don't do anything
                }
                else if (strPageName == NextPage)
                {
                    // On the last page, a NextPage reply is ignored instead of moving past the
                    // end.
                    if (m_selectedIndex + 1 < m_pages.Count)
                        this.ActivatePage(m_selectedIndex + 1);
                }
                else
                {
                    foreach (WizardPage wizardPage in m_pages)
                    {
                        if (wizardPage.Name == strPageName)
                        {
                            this.ActivatePage(m_pages.IndexOf(wizardPage));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets a page rename the Finish button; btnFinish_Click compares the sender's text with
        /// "&amp;Print", so this text changes which branch Finish takes.
        /// </summary>
        public void SetFinishText(string text)
        {
            btnFinish.Text = text;
        }

        /// <summary>
        /// Finishes the wizard; calls the outermost derivative's OnWizardFinish.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            if (m_selectedIndex != -1)
            {
                // Check to see that all controls are valid
                this.IsValid = true;
                this.ResetFocusControl();
                // Same validation as Next, but it reads the page straight from m_pages instead of
                // through CurrentWizardPage.
                this.IsControlDataValid((WizardPage)m_pages[m_selectedIndex]);

                if (!this.IsValid)
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetControlFocus();
                    return;
                }


                // Allow page to process data before we go to next page
                WizardPage wizardPage = ((WizardPage)m_pages[m_selectedIndex]);

                // Pages with these names treat Finish as an early finish: OnWizardPreFinish
                // returns a page name that is routed exactly like a Next reply, and the dialog
                // result is not set here.
                if (wizardPage.Name == "AWAddress" || wizardPage.Name == "AWContactInfo" ||
                    wizardPage.Name == "AWServices" || wizardPage.Name == "AWDeposits" ||
                    wizardPage.Name == "AWDemographics" || wizardPage.Name == "AWMiscellaneousFees" ||
                    wizardPage.Name == "AWMultiFixedItems" || wizardPage.Name == "AWDocument" ||
                    wizardPage.Name == "AWCustomerContacts" ||
                    wizardPage.Name.Equals("AWCommunicationPreferences"))
                {
                    string strPageName = CurrentWizardPage.OnWizardPreFinish();

                    if (strPageName == CurrentWizardPage.Name)
                    {
                        return;
                    }
                    else if (strPageName == NoPageChange)
                    {
                        // Let page handle everything... don't do anything
                    }
                    else if (strPageName == NextPage)
                    {
                        if (m_selectedIndex + 1 < m_pages.Count)
                            this.ActivatePage(m_selectedIndex + 1);
                    }
                    else
                    {
                        foreach (WizardPage wzPage in m_pages)
                        {
                            if (wzPage.Name == strPageName)
                            {
                                this.ActivatePage(m_pages.IndexOf(wzPage));
                            }
                        }
                    }
                }
                else
                {
                    // Evaluated left to right with short-circuit logic: OnKillActive is only
                    // called if OnWizardFinish returns true, and the dialog result is set to OK
                    // only when the button text is not "&Print" and the page is not named
                    // "Confirmation".
                    if (wizardPage.OnWizardFinish() && wizardPage.OnKillActive() && ((Button)sender).Text != "&Print" && wizardPage.Name != "Confirmation")
                    {
                        // Setting DialogResult closes the form when it was opened with ShowDialog,
                        // which also raises the Closing handler.
                        this.DialogResult = DialogResult.OK;
                    }
                        
                }



            }
        }

        /// <summary>
        /// Determines which buttons to show on the wizard form: Back, Next, and Finish are
        /// the choices.
        /// </summary>
        /// <param name="flags"></param>
        public void SetWizardButtons(WizardButton flags)
        {
            // Each flag is tested on its own; for example, Back | DisabledFinish enables Back,
            // disables Next, and shows Finish but greys it out.
            btnBack.Enabled = (flags & WizardButton.Back) == (WizardButton.Back);
            btnNext.Enabled = (flags & WizardButton.Next) == (WizardButton.Next);
            btnFinish.Enabled = (flags & WizardButton.DisabledFinish) == 0;
            // Finish is shown for either Finish or DisabledFinish, so DisabledFinish means shown
            // but not clickable.
            btnFinish.Visible = (flags & WizardButton.Finish) == WizardButton.Finish || (flags & WizardButton.DisabledFinish) == WizardButton.DisabledFinish;
        }

        /// <summary>
        /// The currently displayed wizard page.
        /// </summary>
        protected WizardPage CurrentWizardPage
        {
            // Throws while m_selectedIndex is -1; the button handlers check for -1 before using
            // it.
            get { return (WizardPage)m_pages[m_selectedIndex]; }
        }

        public override bool PreLoadData()
        {
            // Stops at the first failure: the base load, then each page's PreLoadData in Controls
            // order, and any false is returned without activating a page.
            bool returnValue = base.PreLoadData();
            if (!returnValue)
                return returnValue;

            foreach (Control c in this.Controls)
                if (c is WizardPage)
                {
                    returnValue = ((WizardPage)c).PreLoadData();
                    if (!returnValue)
                        return returnValue;
                }

            //force a page change event
            m_selectedIndex = -1;
            if (m_pages.Count > 0)
                this.ActivatePage(0);

            // Taken from the end of m_pages; on an ordinary start the first page is active, so the
            // last page, which shares its location, is hidden explicitly.
            WizardPage endingPage = (WizardPage)m_pages[m_pages.Count - 1];
            if (m_selectedIndex == 0  || m_selectedIndex == m_pages.Count - 1)
            {
                endingPage.Visible = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Retrieves data from the shared data source.
        /// </summary>
        /// <param name="tableName">Name of table</param>
        /// <param name="columnName">Name of column</param>
        /// <param name="rowNumber">Row number</param>
        /// <returns></returns>
        public object GetDataFromSource(string tableName, string columnName, int rowNumber)
        {
            // Returns null instead of throwing when the DataSet, the table or the column is
            // missing, or when the row is past the end; for a table with 3 rows, rowNumber 3
            // returns null while 2 returns the value.
            if (WizardSource == null || WizardSource.Tables?.Contains(tableName) != true
                || WizardSource.Tables[tableName].Columns?.Contains(columnName) != true
                || (WizardSource.Tables[tableName].Rows?.Count ?? 0) <= rowNumber)
                return null;

            return WizardSource.Tables[tableName].Rows[rowNumber][columnName];
        }

        private void WizardBaseClass_ControlAdded(object sender, ControlEventArgs e)
        {
            // Non-page controls, such as the designer's own controls, are ignored, so only
            // WizardPage children join the navigation order.
            WizardPage wizardPage = e.Control as WizardPage;

            if (wizardPage != null)
            {
                // Pages start hidden and at the origin; ActivatePage later moves and shows them
                // one at a time.
                wizardPage.Visible = false;
                wizardPage.Location = new Point(0, 0);
                m_pages.Add(wizardPage);

                // Marks that at least one page exists; PreLoadData resets this to -1 before it
                // activates the first page.
                if (m_selectedIndex == -1)
                    m_selectedIndex = 0;
            }
        }

        private void lblWizardTitle_TextChanged(object sender, EventArgs e)
        {

        }

        private void WizardBaseClass_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While the finish form is active, every close is cancelled until FinishFormClosing is
            // set, and even that case skips the prompt and OnWizardClosing.
            if (blnFinishFormActive == true && blnFinishFormClosing == false)
            {
                e.Cancel = true;
            }
            else if (blnFinishFormClosing == false)
            {
                // The confirmation is only shown when PermissionID is above 1; otherwise, or when
                // the user answers Yes, the current page runs OnWizardClosing and the form closes.
                if (this.PermissionID > 1 && MessageBox.Show(this, "Are you sure you want to exit the wizard?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    e.Cancel = true;
                else
                    ((WizardPage)m_pages[m_selectedIndex]).OnWizardClosing();
            }
        }
    }
}
