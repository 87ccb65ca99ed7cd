/*
 * Lets the user pick one certificate belonging to the tester chosen earlier in the wizard. Each
 * time the page is reached going forward, ApplyFilter refills the list from
 * FormModel.SelectedTester.Certificates and re-selects the certificate that was chosen before,
 * matched by CertID, falling back to the first one. Next is enabled only while a certificate is
 * selected. Leaving forward copies the choice into FormModel.SelectedCertificate, where later
 * pages read it.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.ILists;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    public class BackflowTestResultEntryCertificatePageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Readonly and only cleared and refilled, so the instance exposed through
        /// DisplayCertificates stays the same for anything bound to it.
        /// </summary>
        private readonly SyncSortableBindingList<CertificateViewModel> _DisplayCertificates;
        private CertificateViewModel _SelectedCertificate;

        public BackflowTestResultEntryWizardViewModel FormModel => base.FormModel as BackflowTestResultEntryWizardViewModel;
        public IEnumerable<CertificateViewModel> DisplayCertificates => _DisplayCertificates;
        public CertificateViewModel SelectedCertificate
        {
            get { return _SelectedCertificate; }
            // Besides the change notification, the setter re-evaluates Next, because
            // GetCanMoveNextCore depends on whether a certificate is selected.
            set
            {
                if (_SelectedCertificate == value) return;
                _SelectedCertificate = value;
                OnPropertyChanged(() => SelectedCertificate);
                RaiseCanMoveNextChanged();
            }
        }

        /// <summary>
        /// Used only by ApplyFilter, so two refills cannot interleave their clear and add steps.
        /// </summary>
        private readonly object DisplayLock = new object();

        public BackflowTestResultEntryCertificatePageViewModel()
        {
            Name = ResourceHolder.GetString("BackflowTestResultEntryWizard_CertificatePage_Title");
            Description = ResourceHolder.GetString("BackflowTestResultEntryWizard_CertificatePage_Description");
            _DisplayCertificates = new SyncSortableBindingList<CertificateViewModel>();
        }

        protected override bool GetCanMoveNextCore()
        {
            return SelectedCertificate != null;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// This page can never finish the wizard; the user has to move on to later pages.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Only forward arrivals rebuild the list; coming back from a later page keeps the current
        /// list and selection.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Next)
                ApplyFilter();
        }

        private void ApplyFilter()
        {
            lock (DisplayLock)
            {
                var SelectedTester = FormModel.SelectedTester;

                // Captured before the list is cleared; 0 when nothing is selected. If certificate
                // 7 was chosen and the tester still has it, it is selected again; otherwise the
                // first certificate is chosen; an empty list leaves the selection null and Next
                // disabled.
                var SelectedCertID = SelectedCertificate?.CertID ?? 0;

                // The selection is cleared before its list is emptied, so it never points at an
                // item that is no longer listed.
                SelectedCertificate = null;
                _DisplayCertificates.Clear();
                _DisplayCertificates.AddRange(SelectedTester.Certificates);

                var SelectedCert = DisplayCertificates.Where(o => o.CertID == SelectedCertID).FirstOrDefault();
                if (SelectedCert != null)
                {
                    SelectedCertificate = SelectedCert;
                }
                else if (DisplayCertificates.Count() > 0)
                {
                    SelectedCertificate = DisplayCertificates.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Only a forward move publishes the choice; going Back leaves
        /// FormModel.SelectedCertificate unchanged.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Next)
                FormModel.SelectedCertificate = SelectedCertificate;
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
    }
}
