/*
 * Wraps a Tester model for binding and mirrors its three child lists (test kits, certificates and
 * tester–company links) as observable collections of child view models. The constructor first
 * fills in any missing person or list on the model. It then builds each collection from its model
 * list and only afterwards subscribes the CollectionChanged handler, so later adds and removes in
 * the view are copied into the matching model list. Address fields are read-only pass-throughs of
 * Person.PrimaryAddress. Validity and the IsValidating switch are combined across the tester, its
 * person and its company links.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Common.Person;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Utility
{
    /// <summary>
    /// Provides visual abstraction of <see cref="Tester"/> control properties
    /// </summary>
    public class TesterViewModel : ViewModelBase<Tester>
    {
        /// <summary>
        /// Provides visual abstraction of <seealso cref="Tester"/>.TesterID
        /// </summary>
        public int TesterID
        {
            get
            {
                return Model.TesterID;
            }
        }
        /// <summary>
        /// Created once at the end of the constructor and never replaced; Name and every address
        /// property read through it.
        /// </summary>
        private readonly PersonViewModel _Person;
        /// <summary>
        /// Provides visual abstraction of <see cref="Tester"/>.Person.
        /// </summary>
        public PersonViewModel Person
        {
            get
            {
                return _Person;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="Tester"/>.Person.DisplayName.
        /// </summary>
        public string Name
        {
            get
            {
                return Person.DisplayName;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="Tester"/>.Person.PrimaryAddress.StreetNo
        /// </summary>
        public string StreetNo
        {
            get
            {
                // Read through Person.PrimaryAddress on each access. No change notice is raised
                // for these values in this class, so bindings refresh only when a notice such as
                // NotifyAllPropertiesChanged is raised.
                return Person.PrimaryAddress.StreetNo;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="Tester"/>.Person.PrimaryAddress.StreetName
        /// </summary>
        public string StreetName
        {
            get
            {
                return Person.PrimaryAddress.StreetName;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="Tester"/>.Person.PrimaryAddress.StreetSuffix
        /// </summary>
        public string StreetSuffix
        {
            get
            {
                return Person.PrimaryAddress.StreetSuffix;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="Tester"/>.Person.PrimaryAddress.City
        /// </summary>
        public string City
        {
            get
            {
                return Person.PrimaryAddress.City;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="Tester"/>.Person.PrimaryAddress.StateAbv
        /// </summary>
        public string StateAbv
        {
            get
            {
                return Person.PrimaryAddress.StateAbv;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="Tester"/>.Person.PrimaryAddress.ZIPCode
        /// </summary>
        public string ZIPCode
        {
            get
            {
                return Person.PrimaryAddress.ZIPCode;
            }
        }

        /// <summary>
        /// Exposed as ObservableCollection for binding. Items added to or removed from it are
        /// copied to Model.Certificates by Certificates_CollectionChanged.
        /// </summary>
        private readonly SyncObservableCollection<CertificateViewModel> _Certificates;
        /// <summary>
        /// Provides abstraction of <see cref="Tester"/>.Certificates
        /// </summary>
        public ObservableCollection<CertificateViewModel> Certificates
        {
            get
            {
                return _Certificates;
            }
        }
        private readonly SyncObservableCollection<TestKitViewModel> _TestKits;
        /// <summary>
        /// Provides abstraction of <see cref="Tester"/>.TestKits
        /// </summary>
        public ObservableCollection<TestKitViewModel> TestKits
        {
            get
            {
                return _TestKits;
            }
        }
        private readonly SyncObservableCollection<TesterTestingCompanyViewModel> _TesterTestingCompanies;
        /// <summary>
        /// Provides abstraction of <see cref="Tester"/>.TestingCompanies
        /// </summary>
        public ObservableCollection<TesterTestingCompanyViewModel> TesterTestingCompanies
        {
            get
            {
                return _TesterTestingCompanies;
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
                    // Person is switched first, so its own indexer is already gated correctly when
                    // the notices below make controls re-query their errors.
                    Person.IsValidating = value;
                    NotifyAllPropertiesChanged();
                }
            }
        }
        public override bool IsValid
        {
            get
            {
                // All returns true on an empty list, so a tester with no company links passes that
                // part; certificates and test kits are not consulted here.
                return base.IsValid &&
                       Person.IsValid &&
                       TesterTestingCompanies.All(o => o.IsValid);
            }
        }
        public override string this[string columnName]
        {
            get
            {
                // No error text for any column until IsValidating is true.
                if (!IsValidating)
                {
                    return string.Empty;
                }
                return base[columnName];
            }
        }

        /// <summary>
        /// Creates abstraction of <seealso cref="Tester"/> instance.
        /// </summary>
        public TesterViewModel(Tester Tester)
            : base(Tester)
        {
            /*** Create Missing Children ***/
            if (Model.Person == null)
            {
                // Missing children are filled in before any wrapper is built, because the Select
                // calls and PersonViewModel below dereference these members.
                Model.Person = new Person();
            }
            if (Model.TestKits == null)
            {
                Model.TestKits = new ModelCollection<TestKit>();
            }
            if (Model.Certificates == null)
            {
                Model.Certificates = new ModelCollection<Certificate>();
            }
            if (Model.TestingCompanies == null)
            {
                Model.TestingCompanies = new ModelCollection<TesterTestingCompany>();
            }
            _TestKits = new SyncObservableCollection<TestKitViewModel>();
            // Children are built with IgnoreTester, so they read the tester id from their model
            // instead of each wrapping a new TesterViewModel of their own.
            _TestKits.AddRange(Model.TestKits.Select(o => new TestKitViewModel(o, IgnoreTester: true)));
            // Subscribing only after AddRange keeps any events raised by the initial load from
            // reaching the handler. Otherwise the handler would add each model back into the list
            // it came from.
            _TestKits.CollectionChanged += TestKits_CollectionChanged;
            _Certificates = new SyncObservableCollection<CertificateViewModel>();
            _Certificates.AddRange(Model.Certificates.Select(o => new CertificateViewModel(o, IgnoreTester: true)));
            _Certificates.CollectionChanged += Certificates_CollectionChanged;
            _TesterTestingCompanies = new SyncObservableCollection<TesterTestingCompanyViewModel>();
            _TesterTestingCompanies.AddRange(Model.TestingCompanies.Select(o => new TesterTestingCompanyViewModel(o, IgnoreTester: true)));
            _TesterTestingCompanies.CollectionChanged += TesterTestingCompanies_CollectionChanged;
            _Person = new PersonViewModel(Model.Person);
        }
        /// <summary>
        /// Keeps Model.TestKits in step with the observable list: added wrappers push their model,
        /// and removed ones take theirs out. Replace, Move and Reset match no case, so they leave
        /// the model list unchanged; for example, a Clear on an ObservableCollection raises Reset
        /// and does not empty Model.TestKits.
        /// </summary>
        private void TestKits_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (TestKitViewModel item in e.NewItems)
                        {
                            Model.TestKits.Add(item.Model);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (TestKitViewModel item in e.OldItems)
                        {
                            Model.TestKits.Remove(item.Model);
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Mirrors certificate adds and removes into Model.Certificates using each wrapper's Model;
        /// other actions are ignored.
        /// </summary>
        private void Certificates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (CertificateViewModel item in e.NewItems)
                        {
                            Model.Certificates.Add(item.Model);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (CertificateViewModel item in e.OldItems)
                        {
                            Model.Certificates.Remove(item.Model);
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Mirrors tester–company link changes into Model.TestingCompanies in the same way. Remove
        /// depends on the model list matching the same model object the wrapper holds.
        /// </summary>
        private void TesterTestingCompanies_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (TesterTestingCompanyViewModel item in e.NewItems)
                        {
                            Model.TestingCompanies.Add(item.Model);
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (TesterTestingCompanyViewModel item in e.OldItems)
                        {
                            Model.TestingCompanies.Remove(item.Model);
                        }
                        break;
                    }
            }
        }
    }
}
