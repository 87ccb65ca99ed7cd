/*
 * Builds a final-bill wizard form that hosts nine step controls and reports a checklist of
 * localized step titles in the same order. The deposit step's view is shared: it becomes the
 * wizard's View and is also handed to a deposit-application controller. That controller is created
 * lazily on first access, using the customer and location IDs current at that moment. Later ID
 * changes are pushed to it only once it exists.
 */
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Controllers.Billing;
using NORDABEX.UMS.Client.Views.Billing;

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    /// <summary>
    /// Wizard that guides the user through a final bill.
    /// </summary>
    public class FBWPage : NORDABEX.UMS.Client.Forms.Wizards.WizardBaseClass
    {
        /// <summary>
        /// Kept as a field so its DepositView can be reused both for the wizard's View and for the
        /// controller built in DepositApplicationController.
        /// </summary>
        private FBWDeposits _depositPage;
        private FinalDepositApplicationController _controller;

        public FBWPage()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.CustomerName = "";
            _depositPage = new FBWDeposits();
            // The step order here must match the CheckList order, so adding, removing or moving a
            // step means changing both lists.
            this.Controls.AddRange(new Control[]{ 
                new FBWWelcome(),
                new FBWFinalBillAdrs(),
                new FBWServices(),
                new FBWMiscellaneousFees(),
                _depositPage,
                new FBWOpenWorkOrders(),
                new FBWMeterReadings(),
                new FBWReviewCalculations(),
                new FBWComplete()
                });
            // This must run after _depositPage is created, and the same view object is later
            // passed to the controller.
            View = _depositPage.DepositView;
        }

        #region overridden Methods
        public override string[] CheckList
        {
            get
            {
                return new string[]{ ResourceHolder.GetString("FBWWelcome"),
                                       ResourceHolder.GetString("FBWFinalBillAdrs"), 
                                       ResourceHolder.GetString("FBWServices"),
                                       ResourceHolder.GetString("FBWMiscellaneousFees"),
                                       ResourceHolder.GetString("FBWDeposits"),
                                       ResourceHolder.GetString("FBWOpenWorkOrders"),
                                       ResourceHolder.GetString("FBWMeterReadings"),
                                       ResourceHolder.GetString("FBWReviewCalculations"),
                                       ResourceHolder.GetString("FBWComplete")
                                    };
            }
        }
        #endregion

        #region Controller
        public FinalDepositApplicationController DepositApplicationController
        {
            get
            {
                // Creates and initializes the controller only once, seeding it with CustomerID and
                // LocationID as they stand on first access. IDs set before that point therefore
                // need no forwarding.
                if (_controller == null)
                {
                    _controller = FinalDepositApplicationController.CreateEmbedded(CustomerID, LocationID, _depositPage.DepositView);
                    _controller.Initialize();
                }
                return _controller;
            }
        }

        public override int CustomerID
        {
            get
            {
                return base.CustomerID;
            }
            set
            {
                base.CustomerID = value;
                // Before the controller exists nothing is forwarded, because the getter reads the
                // new value when it first builds the controller.
                if (_controller != null)
                {
                    DepositApplicationController.CustomerID = value;
                }
            }
        }


        public override int LocationID
        {
            get
            {
                return base.LocationID;
            }
            set
            {
                base.LocationID = value;
                // Follows the same forwarding rule as CustomerID.
                if (_controller != null)
                {
                    DepositApplicationController.LocationID = value;
                }
            }
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpTriButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            // 
            // grpTriButtons
            // 
            this.grpTriButtons.Size = new System.Drawing.Size(700, 78);
            // 
            // grpTitle
            // 
            this.grpTitle.Size = new System.Drawing.Size(530, 75);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(430, 419);
            this.ocgOKCancel.Size = new System.Drawing.Size(190, 23);
            // 
            // FBWPage
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(690, 449);
            this.Name = "FBWPage";
            this.SetMoveInPictureVisibility = true;
            this.SetMoveOutPictureVisibility = true;
            this.Text = "Final Bill Wizard";
            this.grpTriButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
