/*
 * Hosts the account wizard: the constructor creates one page per AccountWizardPage value, sizes
 * each, adds it to the form and records its checklist title. The pages and the calling code share
 * data through this form's public properties, such as selected services, phones, contacts, fees,
 * deposits and communication preferences. Field values must be set before InitializeComponent
 * runs, and the pages are built only after it. MergeInfo takes over merges for rows being edited
 * on the miscellaneous fees page, and the Can… properties derive yes/no answers from the shared
 * data and from page state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Forms.Wizards.AccountWizard;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Contact;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Client.Forms.Wizards
{
	/// <summary>
	/// Summary description for AccWizPage.
	/// </summary>
	public class AccWizPage : WizardBaseClass
	{
		/// <summary>
		/// Layout constants, filled in the constructor before InitializeComponent because
		/// ResetFinishButton, called from there, reads _btnFinishLocation.
		/// </summary>
		private readonly Point _firstLastPageLocation;
		private readonly Point _pageLocation;
		private readonly Point _btnFinishLocation;
		private readonly Size _pageSize;

		/// <summary>
		/// Checklist titles, one per created page, in the same order the pages are added.
		/// </summary>
		private readonly List<string> _checkList;
		private readonly List<NewCustomerDocument> _NewCustomerDocuments;
		/// <summary>
		/// Maps each wizard step to the page instance created for it, so GetWizardPage can look it
		/// up by step.
		/// </summary>
		private readonly Dictionary<AccountWizardPage, WizardPage> _wizardPages;

        private int intCustomerTypeID;
        private DataTable dtbServiceExemptions;
        private bool blnIsSameMailingAdrs;
        private DataTable dtbSelService;
        private DataTable dtbCustPhone;
        private DataTable dtbContactPage;
        private DataSet dsMiscFees;
        private bool blnAccountNoChanged;
        private bool blnAccNoChanged;

		public AWMiscellaneousFees MiscellaneousFeesPage { get; private set; }

		public AccWizPage()
		{
			// These assignments precede InitializeComponent, which reads them through
			// ResetFinishButton, and AddAvailablePages, which reads _pageSize.
			_firstLastPageLocation = new Point(205, 0);
			_pageLocation = new Point(205, 75);
			_btnFinishLocation = new Point(476, 19);
			_pageSize = new Size(570, 328);

			_checkList = new List<string>();
			_NewCustomerDocuments = new List<NewCustomerDocument>();
			_wizardPages = new Dictionary<AccountWizardPage, WizardPage>();

			InitializeComponent();

			AddAvailablePages();
		}

		public override string[] CheckList
		{
			get { return _checkList.ToArray(); }
		}

		public override void MergeInfo(DataSet dtsMerge)
		{
			// When the miscellaneous fees page is editing an existing row, the first merged row
			// overwrites that row in place instead of being merged as a new one. For example,
			// SelectedRowIndex 2 with 5 rows in MiscFeeDetails replaces row 2's values. An index
			// of -1 or one past the end falls through to the base merge.
			var wizardPage = CurrentWizardPage as AWMiscellaneousFees;
			if (wizardPage != null && wizardPage.IsEditingRow && wizardPage.SelectedRowIndex >= 0 &&
			    WizardSource.Tables["MiscFeeDetails"].Rows.Count > wizardPage.SelectedRowIndex)
			{
				WizardSource.Tables["MiscFeeDetails"].Rows[wizardPage.SelectedRowIndex].ItemArray =
					dtsMerge.Tables["MiscFeeDetails"].Rows[0].ItemArray;
				return;
			}

			base.MergeInfo(dtsMerge);
		}

		/// <summary>
		/// Restores the finish button's text, its position (476, 19) and tab index 190. Returns
		/// quietly if the button has not been created.
		/// </summary>
		public void ResetFinishButton()
		{
			if (btnFinish == null)
				return;
			
			btnFinish.Text = ResourceHolder.GetString("btnFinish");
			btnFinish.Location = _btnFinishLocation;
			btnFinish.TabIndex = 190;
		}

		public void SetTitleVisibility(bool isVisible)
		{
			if (grpTitle == null)
				return;

			grpTitle.Visible = isVisible;
		}

		public int CustomerTypeID
		{
			get { return intCustomerTypeID ; }
			set { intCustomerTypeID = value ; }
		}

		public DataTable ServiceExemptions
		{
			get {return dtbServiceExemptions;}
			set {dtbServiceExemptions = value;}
		}

		public DataTable SelService
		{
			get {return dtbSelService ;}
			set {dtbSelService = value ;}
		}

		public bool IsSameMailingAddress
		{
			get {return blnIsSameMailingAdrs ;}
			set {blnIsSameMailingAdrs = value ;}
		}

		public DataTable CustPhone
		{
			get {return dtbCustPhone ;}
			set {dtbCustPhone = value;}
		}	
	
		public DataTable ContactPage
		{
			get { return dtbContactPage; }
			set { dtbContactPage = value; }
		}

		public bool AccountNoChanged
		{
			get { return blnAccountNoChanged; }
			set { blnAccountNoChanged = value; }
		}

		public bool AccNoChanged 
		{
			get { return blnAccNoChanged; }
			set { blnAccNoChanged = value;}
		}

		/// <summary>
		/// The getter returns the owned list itself. The setter copies the given items into that
		/// list, so later changes to the source sequence are not seen, and null simply empties it.
		/// </summary>
		public IEnumerable<NewCustomerDocument> NewCustomerDocuments
		{
			get { return _NewCustomerDocuments; }
			set
			{
				_NewCustomerDocuments.Clear();

				if (value != null)
					_NewCustomerDocuments.AddRange(value);
			}
		}

		public Size PageSize
		{
			get { return _pageSize; }
		}

		public Dictionary<CustomerLocationDemographicViewModel, List<DemographicVarianceViewModel>> Demographics { get; set; }
		
		public bool CanCalculateConservationAllocations
		{
			get
			{
				var dt = SelService;
				if (dt == null)
					return false;

				// True when at least one selected service row has RateTypeID 13. A null table
				// gives false.
				return dt.Rows.Cast<DataRow>().Any(o => o.GetValue<int>("RateTypeID") == 13);
			}
		}

		protected override Point PageLocation
		{
			get { return _pageLocation; }
		}

		protected override Point FirstLastPageLocation
		{
			get { return _firstLastPageLocation; }
		}

		public DataSet MiscFees
		{
			get { return dsMiscFees; }
			set { dsMiscFees = value; }
		}

		public ModelCollection<DepositMasterEx> DepositMasters { get; set; }

		public IEnumerable<ContactViewModel> Contacts { get; set; }

		public CommunicationPreferenceViewModelCollection CommunicationPreferences { get; set; }

		public bool CanPersistCommunicationPreferences
		{
			get
			{
				// Preferences can be saved only when the page exists, passes validation, and the
				// shared collection holds at least one item.
				var communicationPreferencesPage = GetWizardPage<AWCommunicationPreferences>(AccountWizardPage.CommunicationPreferences);
				if (communicationPreferencesPage == null || !communicationPreferencesPage.IsValid)
					return false;

				var preferences = CommunicationPreferences;
				return preferences != null && preferences.Any();
			}
		}

		private void InitializeComponent()
		{
			this.grpTriButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			this.SuspendLayout();
			// 
			// grpTriButtons
			// 
			this.grpTriButtons.Size = new System.Drawing.Size(800, 54);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(638, 19);
			this.btnNext.TabIndex = 210;
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(557, 19);
			this.btnBack.TabIndex = 200;
			// 
			// btnFinish
			// 
			this.ResetFinishButton();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(719, 19);
			this.btnCancel.TabIndex = 230;

			this.pbxMargin.Size = new System.Drawing.Size(187, 404);
			this.grpTitle.Location = new System.Drawing.Point(187, -6);
			this.grpTitle.Size = new System.Drawing.Size(613, 68);

			this.lvwCheck.Size = new System.Drawing.Size(166, 311);
			this.lvwCheck.Scrollable = false;

			this.colItem.Width = 170;

			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.CancelBtnVisible = true;
			this.ocgOKCancel.Location = new System.Drawing.Point(635, 420);
			// 
			// AccWizPage
			// 
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Name = "AccWizPage";
			this.SetMoveInPictureVisibility = true;
			this.SetMoveOutPictureVisibility = true;
			this.Text = "Account Wizard";
			
			this.grpTriButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbxMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.ResumeLayout(false);
		}

		private void AddAvailablePages()
		{
			// Enum.GetValues yields values in order of their underlying numbers, so that order
			// sets the page sequence and the checklist order.
			var allEnums = Enum.GetValues(typeof (AccountWizardPage)).Cast<AccountWizardPage>();
			foreach (var item in allEnums)
			{
				// Instances that are not a WizardPage are skipped.
				var wizardPage = Activator.CreateInstance(GetWizardPageType(item)) as WizardPage;
				if (wizardPage == null)
					continue;

				// Page-specific wiring happens before sizing and before the page is added to
				// Controls.
				InitializeWizardPage(wizardPage);
				InitializeWizardControl(wizardPage);
				Controls.Add(wizardPage);

				_checkList.Add(wizardPage.PageCheckListTitle);
				_wizardPages.Add(item, wizardPage);
			}
		}

		private void InitializeWizardPage(WizardPage page)
		{
			if (page == null)
				return;

			// The communication preferences page gets a reference to this form. The miscellaneous
			// fees instance is kept in MiscellaneousFeesPage for outside access.
			if (page is AWCommunicationPreferences)
			{
				((AWCommunicationPreferences) page).SetFormForControllerServices(this);
			}
			else if (page is AWMiscellaneousFees)
			{
				MiscellaneousFeesPage = (AWMiscellaneousFees) page;
			}
		}

		private void InitializeWizardControl(Control control)
		{
			// Welcome and finish pages are 74 pixels taller than the others (570x402 instead of
			// 570x328). Every other page gets _pageSize.
			if (control is AWWelcome || control is AWFinish)
				control.Size = new Size(_pageSize.Width, _pageSize.Height + 74);
			else if (control != null)
				control.Size = _pageSize;
		}

		private Type GetWizardPageType(AccountWizardPage page)
		{
			switch (page)
			{
				case AccountWizardPage.Welcome:
					return typeof(AWWelcome);
						
				case AccountWizardPage.NamePhone:
					return typeof (AWNamePhone);

				case AccountWizardPage.Address:
					return typeof (AWAddress);

				case AccountWizardPage.ContactInfo:
					return typeof(AWContactInfo);

                case AccountWizardPage.CommunicationPreferences:
			    	return typeof (AWCommunicationPreferences);
                
				case AccountWizardPage.CustomerContacts:
					return typeof (AWCustomerContacts);

				case AccountWizardPage.Document:
					return typeof (AWDocument);

				case AccountWizardPage.Services:
					return typeof (AWServices);

				case AccountWizardPage.MultiFixedItems:
					return typeof (AWMultiFixedItems);

				case AccountWizardPage.Demographics:
					return typeof(AWDemographics);

				case AccountWizardPage.MiscellaneousFees:
					return typeof (AWMiscellaneousFees);

                case AccountWizardPage.Deposits:
			    	return typeof(AWDeposits);

			    case AccountWizardPage.Exemptions:
			        return typeof (AWExemptions);

				case AccountWizardPage.Confirmation:
					return typeof (AWConfirmation);

				case AccountWizardPage.Finish:
					return typeof (AWFinish);
			}

			return null;
		}

		/// <summary>
		/// Returns null when the step has no registered page or when the page is not of type T.
		/// </summary>
		private T GetWizardPage<T>(AccountWizardPage page) where T : WizardPage
		{
			WizardPage wizardPage = null;
			if (_wizardPages != null)
				_wizardPages.TryGetValue(page, out wizardPage);
			
			return wizardPage as T;
		}
	}
}
