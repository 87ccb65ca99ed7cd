/*
 * Defines wizard pages for test result entry and import, plus backflow-specific certificate,
 * details, device, review and end pages. Every page class follows one pattern. Its constructor
 * creates a matching user control, sets that control's OwnerForm to the page, and makes the
 * control the page's Content. Its SetViewModelCore override calls the base first, then gives the
 * content control the page's ViewModel cast to IUmsViewModel. The certificate and device controls
 * also build grid column sets after InitializeComponent. ServiceLocationBackflowDetailGridColumns
 * defines the device grid's three bound columns.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Testing;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.Client.ViewModels;
using DataGridViewTextBoxColumn = System.Windows.Forms.DataGridViewTextBoxColumn;

namespace NORDABEX.UMS.Client.Common.Controls.Utility.BackflowTestResultEntryPages
{

    public class TestResultImportReviewPage : WizardPageWPFControl
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every later view model goes to
        /// this same control.
        /// </summary>
        private readonly TestResultImportReviewPageControl ContentControl;

        public TestResultImportReviewPage()
        {
            ContentControl = new TestResultImportReviewPageControl();
            // Gives the content control a reference back to the wizard page that hosts it, before
            // it becomes the page's Content.
            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        /// <summary>
        /// The base call comes first so that the ViewModel read on the next line reflects whatever
        /// that call set.
        /// </summary>
        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // The explicit cast throws InvalidCastException if the view model does not implement
            // IUmsViewModel; a null view model passes through as null.
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }

    public partial class TestResultImportReviewPageControl : NordabexUserControl
    {
        /// <summary>
        /// Holds no state beyond what the generated InitializeComponent builds.
        /// </summary>
        public TestResultImportReviewPageControl()
        {
            InitializeComponent();
        }
    }

    public partial class TestResultImportPageControl : NordabexUserControl
    {
        public TestResultImportPageControl()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Same wrapper pattern as the import review page, hosting the import page control instead.
    /// </summary>
    public class TestResultImportPage : WizardPageWPFControl
    {
        private readonly TestResultImportPageControl ContentControl;

        public TestResultImportPage()
        {
            ContentControl = new TestResultImportPageControl();
            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }

    /// <summary>
    /// Hosts the entry review control; construction and the view model hand-off match the other
    /// pages.
    /// </summary>
    public class TestResultEntryReviewPage : WizardPageWPFControl
    {
        private readonly TestResultEntryReviewPageControl ContentControl;

        public TestResultEntryReviewPage()
        {
            ContentControl = new TestResultEntryReviewPageControl();
            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }

    public partial class TestResultEntryReviewPageControl : NordabexUserControl
    {
        public TestResultEntryReviewPageControl()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Hosts the entry details control with the same OwnerForm, Content and view model wiring.
    /// </summary>
    public class TestResultEntryDetailsPage : WizardPageWPFControl
    {
        private readonly TestResultEntryDetailsPageControl ContentControl;

        public TestResultEntryDetailsPage()
        {
            ContentControl = new TestResultEntryDetailsPageControl();
            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }


    /// <summary>
    /// Hosts the certificate control, which builds its own grid column set when it is constructed.
    /// </summary>
    public class BackflowTestResultEntryCertificatePage : WizardPageWPFControl
    {
        private readonly BackflowTestResultEntryCertificatePageControl ContentControl;

        public BackflowTestResultEntryCertificatePage()
        {
            ContentControl = new BackflowTestResultEntryCertificatePageControl();
            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
        
    }

    public partial class BackflowTestResultEntryCertificatePageControl : NordabexUserControl
    {
        /// <summary>
        /// Built after InitializeComponent, so it is null for the whole of that call.
        /// </summary>
        public CertificateGridColumns GridColumns { get; private set; }
        public BackflowTestResultEntryCertificatePageControl()
        {
            InitializeComponent();
            GridColumns = new CertificateGridColumns();
        }
    }

    public class BackflowTestResultEntryDetailsPage : WizardPageWPFControl
    {
        private readonly BackflowTestResultEntryDetailsPageControl ContentControl;

        public BackflowTestResultEntryDetailsPage()
        {
            ContentControl = new BackflowTestResultEntryDetailsPageControl();
            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }

    }

    /// <summary>
    /// Hosts the device selection control, whose grid uses the
    /// ServiceLocationBackflowDetailGridColumns defined below.
    /// </summary>
    public class BackflowTestResultEntryDevicePage : WizardPageWPFControl
    {
        private readonly BackflowTestResultEntryDevicePageControl ContentControl;
        public BackflowTestResultEntryDevicePage()
        {
            ContentControl = new BackflowTestResultEntryDevicePageControl();
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }

    public partial class BackflowTestResultEntryDevicePageControl : NordabexUserControl
    {
        /// <summary>
        /// Set once, after InitializeComponent, to a new ServiceLocationBackflowDetailGridColumns
        /// instance.
        /// </summary>
        public ServiceLocationBackflowDetailGridColumns GridColumns { get; private set; }
        public BackflowTestResultEntryDevicePageControl()
        {
            InitializeComponent();
            GridColumns = new ServiceLocationBackflowDetailGridColumns();
        }
    }

    /// <summary>
    /// Unlike the control panel columns, these headers are fixed English strings rather than
    /// resource lookups, and ReadOnly is not set here.
    /// </summary>
    public class ServiceLocationBackflowDetailGridColumns : DataGridViewColumns
    {
        public readonly DataGridViewTextBoxColumn SerialNoColumn;
        public readonly DataGridViewTextBoxColumn ItemTypeColumn;
        public readonly DataGridViewCalendarColumn DateInstalledColumn;

        public ServiceLocationBackflowDetailGridColumns()
        {
            SerialNoColumn = new DataGridViewTextBoxColumn();
            // SerialNumber, InventoryItemTypeCode and DateInstalled must match property names on
            // the bound rows, or those cells stay empty.
            SerialNoColumn.DataPropertyName = "SerialNumber";
            SerialNoColumn.HeaderText = "Serial No.";
            ItemTypeColumn = new DataGridViewTextBoxColumn();
            ItemTypeColumn.DataPropertyName = "InventoryItemTypeCode";
            ItemTypeColumn.HeaderText = "Item Type";
            // The install date uses the library's calendar column type, like the test date column
            // in the control panel grid.
            DateInstalledColumn = new DataGridViewCalendarColumn();
            DateInstalledColumn.DataPropertyName = "DateInstalled";
            DateInstalledColumn.HeaderText = "Install Date";
        }
    }

    /// <summary>
    /// Hosts the control shown on the wizard's end page, with the same wiring as the other pages.
    /// </summary>
    public class BackflowTestResultEntryEndPage : WizardPageWPFControl
    {
        private readonly BackflowTestResultEntryEndPageControl ContentControl;

        public BackflowTestResultEntryEndPage()
        {
            ContentControl = new BackflowTestResultEntryEndPageControl();
            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }

    /// <summary>
    /// Hosts the backflow review control; it sets Content without this., which has the same effect
    /// as in the other constructors.
    /// </summary>
    public class BackflowTestResultEntryReviewPage : WizardPageWPFControl
    {
        private readonly BackflowTestResultEntryReviewPageControl ContentControl;
        public BackflowTestResultEntryReviewPage()
        {
            ContentControl = new BackflowTestResultEntryReviewPageControl();
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }

    }
}
