/*
 * Backs a dialog for adding or editing the tester certificate that the caller assigns to
 * ActiveCertificate. OK switches the certificate into validation, and only if it is valid sends
 * its Model to the remote SaveTesterCertificate call and raises RequestClose(true). A failed save
 * shows a message box and leaves the dialog open. A CertID of zero or less marks a new
 * certificate, which selects the Add-mode form title. Saving also needs modify rights on LPASSTest
 * and a positive TesterID.
 */
using System;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared;
using System.Linq.Expressions;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.ViewModels.Testers
{
    public class EditCertificateViewModel : ViewModelBase
    {
        #region Private Member Variables
        
        /// <summary>
        /// Counter so nested true/false pairs keep the wait cursor on until the last false.
        /// </summary>
        private Int32 _UseWaitCursor;
        private CertificateViewModel _ActiveCertificate;

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;
        
        #endregion

        #region Public Properties

        public CertificateViewModel ActiveCertificate
        {
            get { return _ActiveCertificate; }
            set
            {
                if (_ActiveCertificate == value)
                    return;

                // The old certificate is detached before the new one is attached; both helpers
                // throw on null, so these null checks are required.
                if (_ActiveCertificate != null)
                    DetachCertificate(_ActiveCertificate);

                _ActiveCertificate = value;

                if (_ActiveCertificate != null)
                    AttachCertificate(_ActiveCertificate);

                // The other three properties are computed from ActiveCertificate and have no
                // setters, so they must be announced here whenever it changes.
                OnPropertyChanged(() => ActiveCertificate);
                OnPropertyChanged(() => HasActiveCertificate);
                OnPropertyChanged(() => HasActiveNewCertificate);
                OnPropertyChanged(() => FormText);
            }
        }
        public Boolean HasActiveCertificate
        {
            get { return ActiveCertificate != null; }
        }
        public Boolean HasActiveNewCertificate
        {
            // For example, a CertID of 0 counts as new and gives the Add-mode title, while a
            // CertID of 12 counts as an existing certificate.
            get { return HasActiveCertificate && ActiveCertificate.CertID <= 0; }
        }

        public String FormText
        {
            get { return GetFormText(); }
        }

        public Window OwnerWindow { get; set; }
        public Boolean UseWaitCursor
        {
            get { return _UseWaitCursor > 0; }
            set
            {
                if (value)
                    System.Threading.Interlocked.Increment(ref _UseWaitCursor);
                else
                    System.Threading.Interlocked.Decrement(ref _UseWaitCursor);

                OnPropertyChanged(() => UseWaitCursor);
            }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }
        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        #endregion

        #region Events

        public event EventHandler<RequestCloseEventArgs> RequestClose;

        #endregion

        #region Constructors

        public EditCertificateViewModel()
        {
            _OKCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        #endregion

        #region Private Methods

        private void DoSaveCommand()
        {
            if (!CanDoSaveCommand())
                return;

            // A local copy so the remote-call lambda captures the same instance that was
            // validated.
            var ActiveCertificate = this.ActiveCertificate;
            // IsValidating is set before IsValid is read. An invalid certificate returns here
            // without saving or closing, so the dialog stays open.
            ActiveCertificate.IsValidating = true;
            if (!ActiveCertificate.IsValid)
                return;

            // Reset in finally, so the cursor is cleared even when the save throws.
            this.UseWaitCursor = true;
            try
            {
                RemoteObjects.Invoke<ICommonUtils>(r => r.SaveTesterCertificate(ActiveCertificate.Model));

                // Reached only if the remote save returned without an exception.
                RaiseRequestClose(true);
            }
            catch (FacadeException ex)
            {
                // Both exception types get the same message box titled with the form text; the
                // dialog stays open for another try.
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get( ex ), this.GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(OwnerWindow, CustomMessage.Get( ex ), this.GetFormText(), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }
        private Boolean CanDoSaveCommand()
        {
            // All three must hold; for example, a certificate with TesterID 0 leaves OK disabled
            // even for a user with modify rights.
            return AccessHelper.CanModify(UMSActivity.LPASSTest) &&
                   HasActiveCertificate && ActiveCertificate.TesterID > 0;
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;

            RaiseRequestClose(false);
        }
        private Boolean CanDoCloseCommand()
        {
            return true;
        }

        /// <summary>
        /// Only rejects null; no other work is done on attach or detach.
        /// </summary>
        private void AttachCertificate(CertificateViewModel Certificate)
        {
            if (Certificate == null)
                throw new ArgumentNullException("Certificate");
        }
        private void DetachCertificate(CertificateViewModel Certificate)
        {
            if (Certificate == null)
                throw new ArgumentNullException("Certificate");
        }

        private String GetFormText()
        {
            // The mode follows HasActiveNewCertificate, which is why the ActiveCertificate setter
            // also announces FormText.
            return AccessManager.GetFormText("EditCertificate", HasActiveNewCertificate ? FormMode.AddMode : FormMode.EditMode);
        }

        protected void RaiseRequestClose(Boolean DialogResult)
        {
            var RequestClose = this.RequestClose;
            if (RequestClose != null)
                RequestClose(this, new RequestCloseEventArgs(DialogResult));
        }

        #endregion
    }
}
