/*
 * Hosts the review-transactions content control in a wizard page and forwards the page view model
 * to it. It also holds designer plumbing, an optional component container that is disposed along
 * with the page.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess;

namespace NORDABEX.UMS.Client.Forms.Wizards.RefundProcessWizard
{
    /// <summary>
    /// Refund Process wizard, page 4 of 5: Review transactions.
    /// </summary>
    public class RefundProcessReviewTransactionsPage : WizardPageWPFControl
    {
        private readonly Controls.Wizards.RefundProcess.RefundProcessReviewTransactionsPageControl ContentControl;

        public RefundProcessReviewTransactionsPage()
        {
            this.ContentControl = new Controls.Wizards.RefundProcess.RefundProcessReviewTransactionsPageControl();
            this.ContentControl.OwnerForm = this;
            // As on the other refund pages, the owner link is set before the control becomes this
            // page's content.
            this.Content = this.ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // The control gets this.ViewModel as it stands once the base call returns; a model
            // that does not implement IUmsViewModel makes the cast throw InvalidCastException.
            this.ContentControl.ViewModel = (IUmsViewModel)this.ViewModel;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, not from a finalizer,
            // and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base class releases its own resources on both paths, whether or not a container
            // existed.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
