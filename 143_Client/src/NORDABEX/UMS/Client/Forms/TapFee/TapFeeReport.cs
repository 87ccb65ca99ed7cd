/*
 * A Windows Forms report screen that gathers a stamp date range, a location vacancy status, a sort
 * order and the base form's limit filters, then asks the remote tap fee service to build the
 * report data. Print, Export and Preview each record the chosen output in _printMethod and start
 * processing. When processing completes, the result DataSet is fetched, the Crystal Reports
 * template is loaded from disk (extracted from an embedded resource if missing), and the matching
 * base output method runs. PrepareReport and SetParams feed the stored document, data and dates to
 * the base class, and OnAfterReportAction clears them. Event subscriptions made during setup are
 * removed when the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Common.TapFeeModule;
using NORDABEX.UMS.Common.TapFeeModule.Models;

namespace NORDABEX.UMS.Client.Forms.TapFee
{
	public class TapFeeReport : NordabexReportBaseForm
	{
		#region Constructor

		public TapFeeReport()
		{
			InitializeComponent();

			//-- Setup the business report form --//
			DoSetupReportForm();

			// Selects Current Account on load, so VacancyStatus starts at CurrentCustomer.
			Load += (s, e) => {
				rbCurrentAccount.Checked = true; return;
			};
		}

		#endregion

		#region Properties

		public int CompanyID { get; set; }
		
		#endregion
		
		#region Private Stuff
		/// <summary>
		/// Static fields are set once per process, so a form opened after midnight still starts on
		/// the day the class was first used.
		/// </summary>
		private static DateTime Min_Date_For_Report = new DateTime(1900, 1, 1);
		private static DateTime Initial_Date_For_Report = DateTime.Now.Date;

		protected enum PrintMethod
		{
			Print = 1,
			Export = 2,
			Preview = 3
		}

		/// <summary>
		/// Set by Print, Export or PreviewReport before processing starts, and read in
		/// OnProcessComplete to choose the output.
		/// </summary>
		private PrintMethod _printMethod;
		private TapFeeReportOptions _reportOptions;

		/// <summary>
		/// These two fields are filled in OnProcessComplete, handed out by PrepareReport and
		/// cleared in OnAfterReportAction.
		/// </summary>
		private ReportDocument ProcessReportDocument = null;
		private DataSet ProcessReportData = null;

		private void DoSetupReportForm()
		{
			//if this form is opened from outside of umsclient
			ExternalCall = true;

			//-- hook onto the AssemblyResolve event for finding the addin referenced assemblies --//
			AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;

			//-- set company id --//
			CompanyID = AccessManager.CompanyID;
			// AccessManager's event holds a reference to this form until OnClosing unsubscribes
			// it.
			AccessManager.CompanyIDChanged += new System.EventHandler(AccessManager_CompanyIDChanged);
			FromStampDate.DatePickerMinDate = Min_Date_For_Report;
			ThroughStampDate.DatePickerMinDate = Min_Date_For_Report;
			FromStampDate.DatePickerValue = Initial_Date_For_Report;
			ThroughStampDate.DatePickerValue = Initial_Date_For_Report;
		}

		private void AccessManager_CompanyIDChanged(object sender, EventArgs e)
		{
			CompanyID = AccessManager.CompanyID;
		}
		#endregion

		#region Form Methods
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// A cancelled close leaves the form open, so the handlers stay attached.
			if (!e.Cancel)
			{
				//-- unhook whatever hooked onto the AssemblyResolve event --//
				AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
				AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;
			}
		}
        #endregion

        #region Form Methods
        public override bool PreLoadData()
        {
            bool preloaded = base.PreLoadData();
            try
            {
                // Limit options and sort choices are both loaded for the current CompanyID. Any
                // failure shows a message and returns false.
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(x => x.PrePopulateLimitOptions(this.CompanyID)));
                this.TapReportSort.NordabexCombo.DataSource = RemoteObjects.Invoke<ITapFeeReport, DataTable>(x => x.GetReportSortOptions(this.CompanyID));
                // Column names expected in the DataTable that GetReportSortOptions returns.
                this.TapReportSort.NordabexCombo.DisplayMember = "CONST_NAME";
                this.TapReportSort.NordabexCombo.ValueMember = "CONST_VAL";
            }
            catch (FacadeException exception)
            {
                MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                preloaded = false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.Technical), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                preloaded = false;
            }
            return preloaded;
        }

        protected override int QueryStatus(int processID)
		{
            return RemoteObjects.Invoke<ITapFeeReport, int>(x => x.QueryStatus(processID));
		}

		public override int Process()
		{
            // Sends the options captured in OnProcess and returns the integer from the remote
            // fetch.
            return RemoteObjects.Invoke<ITapFeeReport, int>(x => x.FetchTapFeeReportData(this._reportOptions));
		}

		/// <summary>
		/// Snapshots the control values into _reportOptions before the base call. Process and
		/// SetParams read this snapshot, so control edits made after this point do not change the
		/// run.
		/// </summary>
		protected override void OnProcess()
		{
			//-- disable report bar --//
			rbgReportBar.Enabled = false;

			//-- call remote method to process the tap fee report --//
			_reportOptions = new TapFeeReportOptions()
			{
				LimitOptions = GetLimitOptions(true).GetXml(),
				OrderBy = TapReportSort.NordabexCombo.SelectedValue.ToString(),
				
				StampFrom = FromStampDate.DatePickerValue.Date,
				StampTo = ThroughStampDate.DatePickerValue.Date,

				VacancyStatus = VacancyStatus
			};

			base.OnProcess();
		}

		/// <summary>
		/// Falls back to CurrentCustomer when no radio button is checked.
		/// </summary>
		private TapFeeReportEnumermations.TapFeeReportVacancyStatus VacancyStatus
		{
			get
			{
				if (rbCurrentAccount.Checked)
					return TapFeeReportEnumermations.TapFeeReportVacancyStatus.CurrentCustomer;
				else if (rbAllStatus.Checked)
					return TapFeeReportEnumermations.TapFeeReportVacancyStatus.All;
				else if (rbVacant.Checked)
					return TapFeeReportEnumermations.TapFeeReportVacancyStatus.Vacant;
				else
					return TapFeeReportEnumermations.TapFeeReportVacancyStatus.CurrentCustomer;
			}
		}

		/// <summary>
		/// Re-enables the report bar first, so it is usable again even if fetching or output fails
		/// below.
		/// </summary>
		protected override void OnProcessComplete(int processID)
		{
			//-- enable the report bar --//
			rbgReportBar.Enabled = true;

			try
			{
				//-- retrieve remote processed ap fee details report --//
				DataSet processedReportData = RemoteObjects.Invoke<ITapFeeReport, DataSet>(x => x.GetTapFeeReportData(processID));
				// A null result shows only a generic technical message, and no output happens.
				if (processedReportData != null)
				{
					//-- temporarily extract resource to disk for Crystal Report --// 
					Assembly executingAssembly = Assembly.GetExecutingAssembly();
					// Resolved against the current working directory. An existing file there is
					// reused, and the embedded resource is not re-extracted.
					string reportPath = Path.GetFullPath(@".\Reports\TapFee.rpt");
					if (!File.Exists(reportPath))
                    {
						Stream src = executingAssembly.GetManifestResourceStream("NORDABEX.UMS.Client.TapFeeModule.Reports.TapFee.rpt");
						using (FileStream dst = File.Create(reportPath))
						{
							// Copies one byte at a time, stopping at the stream length or when
							// ReadByte signals end of stream with -1.
							for (long index = 0; index < src.Length; ++index)
							{
								int cur = src.ReadByte();
								if (cur == -1)
									break;
								dst.WriteByte(Convert.ToByte(cur));
							}
						}
					}
					// Checked again after extraction. If the file is still absent, no document is
					// built and nothing is output.
					if (File.Exists(reportPath))
					{
						//-- define rpt document --//
						ProcessReportData = processedReportData;
						ProcessReportDocument = new ReportDocument();

						//-- set the file path --//
						ProcessReportDocument.Load(reportPath);

						//-- set datasource --//
						this.SetDataSource(this.GetLimitOptions(true));

						//-- delegate print --//
						switch (_printMethod)
						{
							// Calls the base output methods directly; the overrides in this class
							// would start processing again instead of producing output.
							case PrintMethod.Export:
								base.Export();
								break;

							case PrintMethod.Preview:
								base.PreviewReport();
								break;

							case PrintMethod.Print:
								base.Print();
								break;

							default:
								break;
						}
					}
				}
				else
					MessageBox.Show(CustomMessage.Get(ErrorType.Technical));
					
			}
			catch (FacadeException ex)
			{
				// Both handlers publish the exception before showing its message.
				Publisher.Publish(ex);
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The lambdas read the fields when invoked, so they return whatever OnProcessComplete
		/// stored for this run.
		/// </summary>
		protected override bool PrepareReport()
		{
			//-- set local rpt document --//
			PrepareLocalReport(() => { return ProcessReportDocument; });

			//-- set local rpt data --//
			PrepareLocalReportData(() => { return ProcessReportData; });

            return true;
		}

		/// <summary>
		/// Releases the processed report document and data after a report action.
		/// </summary>
		/// <param name="reportAction">
		/// The report action that was performed.
		/// </param>
		protected override void OnAfterReportAction(ControlEnumerations.ReportAction reportAction)
		{
			// Drops the references after each action, so the next run always loads a fresh
			// document and data.
			ProcessReportDocument = null;
			ProcessReportData = null;

			base.OnAfterReportAction(reportAction);
		}

		protected override void SetParams()
		{
			// Find returns null when the template has no such parameter, and that parameter is
			// then skipped.
			var prmFromDate = Report.ParameterFields.Find("prmFromDate", null);
			if (prmFromDate != null)
			{
				// Cleared first so only one value remains. The date is passed as text in the
				// current culture's format, including a midnight time part.
				prmFromDate.CurrentValues.Clear();
				ParameterDiscreteValue prmFromDate_DiscreteValue = new ParameterDiscreteValue
				{
					Value = _reportOptions.StampFrom.Date.ToString()
				};
				prmFromDate.CurrentValues.Add(prmFromDate_DiscreteValue);
			}

			var prmToDate = Report.ParameterFields.Find("prmToDate", null);
			if (prmToDate != null)
			{
				prmToDate.CurrentValues.Clear();
				ParameterDiscreteValue prmToDate_DiscreteValue = new ParameterDiscreteValue
				{
					Value = _reportOptions.StampTo.Date.ToString()
				};
				prmToDate.CurrentValues.Add(prmToDate_DiscreteValue);
			}
		}

		protected override int GetTotalRecords(int processID)
		{
            // Forwards the process ID to the remote service and returns its count unchanged.
            return RemoteObjects.Invoke<ITapFeeReport, int>(x => x.GetTotalRecords(processID));
		}

		protected override void Print()
		{
			// The same three steps are used by Export and PreviewReport, differing only in the
			// stored _printMethod.
			_printMethod = PrintMethod.Print;
			// WillProcess is set before OnProcess, so the base class treats this as a request that
			// needs processing.
			WillProcess = true;
			OnProcess();
		}

		protected override void Export()
		{
			_printMethod = PrintMethod.Export;
			WillProcess = true;
			OnProcess();
		}

		protected override void PreviewReport()
		{
			_printMethod = PrintMethod.Preview;
			WillProcess = true;
			OnProcess();
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose, not during finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Designer Generated Code

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The date values set here are replaced by DoSetupReportForm, which runs right after this
		/// method in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpTapDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ThroughStampDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.FromStampDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpLocationStatus = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbAllStatus = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbVacant = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbCurrentAccount = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpReportOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.TapReportSort = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpTapDateRange.SuspendLayout();
            this.grpLocationStatus.SuspendLayout();
            this.grpReportOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(12, 428);
            this.pbrProcess.Size = new System.Drawing.Size(336, 23);
            // 
            // grpTapDateRange
            // 
            this.grpTapDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTapDateRange.Controls.Add(this.ThroughStampDate);
            this.grpTapDateRange.Controls.Add(this.FromStampDate);
            this.grpTapDateRange.Location = new System.Drawing.Point(364, 10);
            this.grpTapDateRange.Name = "grpTapDateRange";
            this.grpTapDateRange.Size = new System.Drawing.Size(305, 81);
            this.grpTapDateRange.TabIndex = 10000;
            this.grpTapDateRange.TabStop = false;
            this.grpTapDateRange.Text = "Stamp Date";
            // 
            // ThroughStampDate
            // 
            this.ThroughStampDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ThroughStampDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ThroughStampDate.LabelText = "Through Date:";
            this.ThroughStampDate.Location = new System.Drawing.Point(152, 19);
            this.ThroughStampDate.Name = "ThroughStampDate";
            this.ThroughStampDate.Size = new System.Drawing.Size(121, 41);
            this.ThroughStampDate.TabIndex = 1;
            // 
            // FromStampDate
            // 
            this.FromStampDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.FromStampDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.FromStampDate.LabelText = "From Date:";
            this.FromStampDate.Location = new System.Drawing.Point(15, 19);
            this.FromStampDate.Name = "FromStampDate";
            this.FromStampDate.Size = new System.Drawing.Size(121, 41);
            this.FromStampDate.TabIndex = 0;
            // 
            // grpLocationStatus
            // 
            this.grpLocationStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpLocationStatus.Controls.Add(this.rbAllStatus);
            this.grpLocationStatus.Controls.Add(this.rbVacant);
            this.grpLocationStatus.Controls.Add(this.rbCurrentAccount);
            this.grpLocationStatus.Location = new System.Drawing.Point(364, 97);
            this.grpLocationStatus.Name = "grpLocationStatus";
            this.grpLocationStatus.Size = new System.Drawing.Size(305, 105);
            this.grpLocationStatus.TabIndex = 10001;
            this.grpLocationStatus.TabStop = false;
            this.grpLocationStatus.Text = "Location Status";
            // 
            // rbAllStatus
            // 
            this.rbAllStatus.Location = new System.Drawing.Point(15, 76);
            this.rbAllStatus.Name = "rbAllStatus";
            this.rbAllStatus.Size = new System.Drawing.Size(192, 24);
            this.rbAllStatus.TabIndex = 3;
            this.rbAllStatus.TabStop = true;
            this.rbAllStatus.Text = "All";
            this.rbAllStatus.ViewEnabled = false;
            // 
            // rbVacant
            // 
            this.rbVacant.Location = new System.Drawing.Point(15, 49);
            this.rbVacant.Name = "rbVacant";
            this.rbVacant.Size = new System.Drawing.Size(192, 24);
            this.rbVacant.TabIndex = 2;
            this.rbVacant.Text = "Vacant";
            this.rbVacant.ViewEnabled = false;
            // 
            // rbCurrentAccount
            // 
            this.rbCurrentAccount.Location = new System.Drawing.Point(15, 19);
            this.rbCurrentAccount.Name = "rbCurrentAccount";
            this.rbCurrentAccount.Size = new System.Drawing.Size(192, 24);
            this.rbCurrentAccount.TabIndex = 0;
            this.rbCurrentAccount.Text = "Current Account";
            this.rbCurrentAccount.ViewEnabled = false;
            // 
            // grpReportOptions
            // 
            this.grpReportOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportOptions.Controls.Add(this.TapReportSort);
            this.grpReportOptions.Location = new System.Drawing.Point(365, 203);
            this.grpReportOptions.Name = "grpReportOptions";
            this.grpReportOptions.Size = new System.Drawing.Size(304, 210);
            this.grpReportOptions.TabIndex = 10002;
            this.grpReportOptions.TabStop = false;
            // 
            // TapReportSort
            // 
            this.TapReportSort.AddBlankRow = false;
            this.TapReportSort.ComboBoxCausesValidation = true;
            this.TapReportSort.ComboBoxDataSource = null;
            this.TapReportSort.ComboBoxDescriptionMember = "";
            this.TapReportSort.ComboBoxDisplayMember = "";
            this.TapReportSort.ComboBoxEnabled = true;
            this.TapReportSort.ComboBoxItemHeight = 13;
            this.TapReportSort.ComboBoxMaxDropDownItems = 8;
            this.TapReportSort.ComboBoxMaxLength = 0;
            this.TapReportSort.ComboBoxSelectedIndex = -1;
            this.TapReportSort.ComboBoxSelectedItem = null;
            this.TapReportSort.ComboBoxSelectedText = "";
            this.TapReportSort.ComboBoxSelectedValue = null;
            this.TapReportSort.ComboBoxShowDescription = false;
            this.TapReportSort.ComboBoxSorted = false;
            this.TapReportSort.ComboBoxTabIndex = 2;
            this.TapReportSort.ComboBoxText = "";
            this.TapReportSort.ComboBoxValueMember = "";
            this.TapReportSort.ComboBoxWidth = 150;
            this.TapReportSort.IsRequired = false;
            this.TapReportSort.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopLeft;
            this.TapReportSort.LabelTabIndex = 0;
            this.TapReportSort.LabelText = "Sort Order";
            this.TapReportSort.LabelWidth = 55;
            this.TapReportSort.Location = new System.Drawing.Point(14, 19);
            this.TapReportSort.Name = "TapReportSort";
            this.TapReportSort.SelectedValue = null;
            this.TapReportSort.Size = new System.Drawing.Size(200, 45);
            this.TapReportSort.TabIndex = 0;
            this.TapReportSort.ViewEnabled = false;
            // 
            // TapFeeReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 473);
            this.Controls.Add(this.grpReportOptions);
            this.Controls.Add(this.grpTapDateRange);
            this.Controls.Add(this.grpLocationStatus);
            this.Name = "TapFeeReport";
            this.Text = "TapFeeReport";
            this.Controls.SetChildIndex(this.grpLocationStatus, 0);
            this.Controls.SetChildIndex(this.grpTapDateRange, 0);
            this.Controls.SetChildIndex(this.grpReportOptions, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpTapDateRange.ResumeLayout(false);
            this.grpLocationStatus.ResumeLayout(false);
            this.grpReportOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTapDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ThroughStampDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl FromStampDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpLocationStatus;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbCurrentAccount;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbVacant;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbAllStatus;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportOptions;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp TapReportSort;
        #endregion
    }
}
