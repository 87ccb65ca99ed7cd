/*
 * Wraps a Certificate model for data binding. Scalar properties read and write straight through to
 * Model, and they raise a change notice only when the value really differs. The tester link is
 * kept twice: as a TesterViewModel in _Tester and as the plain model in Model.Tester. The Tester
 * setter keeps the two in step. Validation messages from the base indexer stay hidden until
 * IsValidating is switched on.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Utility
{
    /// <summary>
    /// Provides visual abstraction of <see cref="NORDABEX.UMS.Shared.Models.Certificate"/> control properties
    /// </summary>
    public class CertificateViewModel : ViewModelBase<Certificate>
    {
        /// <summary>
        /// Provides visual abstraction of <see cref="NORDABEX.UMS.Shared.Models.Certificate"/>.CertID
        /// </summary>
        public int CertID
        {
            get
            {
                return Model.CertID;
            }
        }
        /// <summary>
        /// Provides validatable visual abstraction of  <see cref="NORDABEX.UMS.Shared.Models.Certificate"/>.CertificateNo.
        /// </summary>
        [NordabexRequired("certificate no.")]
        [NordabexStringLength(25, ClientExceptionName.Validation_StringLengthMaximum, "certificate no.", "25")]
        public string CertificateNo
        {
            get
            {
                return Model.CertificateNo;
            }
            set
            {
                if (Model.CertificateNo != value)
                {
                    Model.CertificateNo = value;
                    OnPropertyChanged(() => CertificateNo);
                }
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="NORDABEX.UMS.Shared.Models.Certificate"/>.ExpirationDate
        /// </summary>
        public DateTime ExpirationDate
        {
            get
            {
                return Model.ExpirationDate;
            }
            set
            {
                if (Model.ExpirationDate != value)
                {
                    Model.ExpirationDate = value;
                    OnPropertyChanged(() => ExpirationDate);
                }
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="Certificate"/>.TesterID
        /// </summary>
        public int TesterID
        {
            get
            {
                // The view model wins over Model.Tester. When the object is built with
                // IgnoreTester the field is null, so the id comes from the model's tester instead,
                // and 0 is returned only when neither exists.
                if (Tester != null)
                {
                    return Tester.TesterID;
                }

                if (Model.Tester != null)
                {
                    return Model.Tester.TesterID;
                }
                return 0;
            }
        }

        private TesterViewModel _Tester;
        /// <summary>
        /// Provides visual abstraction of <see cref="Certificate"/>.Tester.
        /// </summary>
        public TesterViewModel Tester
        {
            get
            {
                return _Tester;
            }
            set
            {
                if (_Tester != value)
                {
                    _Tester = value;
                    if (value != null)
                    {
                        // Clearing the tester puts an empty Tester on the model rather than null.
                        // This keeps the constructor's rule that Model.Tester is never left null.
                        Model.Tester = value.Model;
                    }
                    else
                    {
                        Model.Tester = new Tester();
                    }
                    OnPropertyChanged(() => Tester);
                    // TesterID is derived from Tester, so bindings to it have to be told
                    // separately.
                    OnPropertyChanged(() => TesterID);
                }
            }
        }

        private bool _IsValidating;
        public bool IsValidating
        {
            get
            {
                return _IsValidating;
            }
            set
            {
                if (_IsValidating != value)
                {
                    _IsValidating = value;
                    // Every property is announced so that bound controls re-read the indexer and
                    // show or drop their error text at once.
                    NotifyAllPropertiesChanged();
                }
            }
        }
        public override string this[string columnName]
        {
            get
            {
                // Until validation is switched on, every column reports no error, so a fresh form
                // is not shown full of required-field messages.
                if (!IsValidating)
                {
                    return string.Empty;
                }
                return base[columnName];
            }
        }
        /// <summary>
        /// Create abstraction of <see cref="Certificate"/> instance
        /// </summary>
        public CertificateViewModel(Certificate Certificate)
            : this(Certificate, false)
        {
        }
        /// <summary>
        /// IgnoreTester leaves _Tester null. TesterViewModel passes it for the certificates it
        /// already owns, so a certificate does not wrap a tester of its own, which could recurse
        /// when the model's tester links back to that owner.
        /// </summary>
        internal CertificateViewModel(Certificate Certificate, bool IgnoreTester)
            : base(Certificate)
        {
            if (Model.Tester == null)
            {
                Model.Tester = new Tester();
            }
            if (!IgnoreTester)
            {
                _Tester = new TesterViewModel(Model.Tester);
            }
        }
    }
}
