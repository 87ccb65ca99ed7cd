/*
 * Declares a wizard form with a fixed 713 by 454 client area. Its RegisterPageControlTypesCore
 * override pairs each page view model type, as the key, with the control type used to display it.
 */
using NORDABEX.UMS.Client.Common.Controls.Utility.BackflowTestResultEntryPages;
using NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Utility
{
	public class BackflowTestResultEntryWizard : WizardForm
	{
		public BackflowTestResultEntryWizard()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Layout stays suspended while the size and name are set. ResumeLayout(false) then resumes
		/// it without forcing an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			ClientSize = new(713, 454);
			Name = "TestResultEntryWizard";
			ResumeLayout(false);
		}

		protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
		{
			// Eleven pairs, each view model type listed once. They include both the
			// Backflow-specific page types and the generic TestResult types for details, review
			// and import.
			return new List<KeyValuePair<Type, Type>>()
			{
				new(typeof(BackflowTestResultEntryTesterPageViewModel), typeof(BackflowTestResultEntryTesterPage)),
				new(typeof(BackflowTestResultEntryCertificatePageViewModel), typeof(BackflowTestResultEntryCertificatePage)),
				new(typeof(BackflowTestResultEntryTestKitPageViewModel), typeof(BackflowTestResultEntryTestKitPage)),
				new(typeof(BackflowTestResultEntryDevicePageViewModel), typeof(BackflowTestResultEntryDevicePage)),
				new(typeof(BackflowTestResultEntryDetailsPageViewModel), typeof(BackflowTestResultEntryDetailsPage)),
				new(typeof(TestResultEntryDetailsPageViewModel), typeof(TestResultEntryDetailsPage)),
				new(typeof(BackflowTestResultEntryReviewPageViewModel), typeof(BackflowTestResultEntryReviewPage)),
				new(typeof(TestResultEntryReviewPageViewModel), typeof(TestResultEntryReviewPage)),
				new(typeof(BackflowTestResultEntryEndPageViewModel), typeof(BackflowTestResultEntryEndPage)),
				new(typeof(TestResultImportPageViewModel), typeof(TestResultImportPage)),
				new(typeof(TestResultImportReviewPageViewModel), typeof(TestResultImportReviewPage))
			};
		}
	}
}
