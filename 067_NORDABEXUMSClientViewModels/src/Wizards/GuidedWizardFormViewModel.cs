/*
 * Holds the header and logo display state for a wizard form and keeps its logo bytes in step with
 * the current company. The logo is looked up through one private helper from two places: once
 * during initialization, after the base initialization has run, and again each time the company ID
 * changes. A company change that arrives after disposal is ignored, so no lookup or notification
 * happens then.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
using System;
using System.Windows;

namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
    public abstract class GuidedWizardFormViewModel<TGroupType> : FrameWizardFormViewModelBase<TGroupType>
        where TGroupType : struct, IConvertible, IComparable, IFormattable // The only way to constrain it to an enum.
    {
        /// <summary>
        /// Both visibility fields start as Visible in the constructor; the logo bytes stay null
        /// until the first lookup.
        /// </summary>
        private Visibility _HeaderAreaVisibility;
        private Visibility _LogoImageVisibility;
        private byte[] _LogoImage;

        static GuidedWizardFormViewModel()
        {
        }

        public Visibility HeaderAreaVisibility
        {
            get { return _HeaderAreaVisibility; }
            set
            {
                if (_HeaderAreaVisibility == value)
                {
                    return;
                }

                _HeaderAreaVisibility = value;
                OnPropertyChanged(() => HeaderAreaVisibility);
            }
        }

        public Visibility LogoImageVisibility
        {
            get { return _LogoImageVisibility; }
            set
            {
                if (_LogoImageVisibility == value)
                {
                    return;
                }

                _LogoImageVisibility = value;
                OnPropertyChanged(() => LogoImageVisibility);
            }
        }

        public byte[] LogoImage
        {
            get { return _LogoImage; }
            set
            {
                // Arrays are compared by reference, so a new array holding the same bytes still
                // counts as a change and raises the notification.
                if (_LogoImage == value)
                {
                    return;
                }

                _LogoImage = value;
                OnPropertyChanged(() => LogoImage);
            }
        }

        protected GuidedWizardFormViewModel()
        {
            // Fields are written directly rather than through the properties, so construction
            // raises no change notifications.
            _HeaderAreaVisibility = Visibility.Visible;
            _LogoImageVisibility = Visibility.Visible;
        }

        protected override void InitializeCore(object state)
        {
            // The base initialization runs first, so the logo lookup sees whatever state it has
            // set up.
            base.InitializeCore(state);

            SetLogoImage();
        }

        // Override
        protected override void OnCompanyIDChanged()
        {
            // Once disposed, the company change is dropped instead of assigning LogoImage and
            // notifying bindings on a torn-down view model.
            if (IsDisposed)
            {
                return;
            }

            SetLogoImage();
        }

        private void SetLogoImage()
        {
            // The lookup uses the company ID from the shared access manager rather than a value
            // passed in, so it always reflects the current company at call time.
            LogoImage = WizardUtils.GetDefaultLogoImageBytes(FWK.UI.AccessManager.CompanyID);
        }
    }
}
