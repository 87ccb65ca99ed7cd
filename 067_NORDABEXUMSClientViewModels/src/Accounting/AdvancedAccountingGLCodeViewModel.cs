/*
 * Wraps a GL code for editing, holding its name, description, active flag, company, row version
 * and a type that decides which scenario view models it carries. Setting GLCodeType to Charge or
 * Deposit rebuilds the scenario collection. It keeps existing scenarios whose flag matches,
 * fetches every scenario from the remote code library, filters them by the same flag, adds any not
 * already present and sorts the result by scenario. A handler on the collection turns any
 * collection or item change into a HasChanges notification. That handler is moved to each rebuilt
 * instance. Validation text is returned only while IsValidating is true.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    public class AdvancedAccountingGLCodeViewModel : ViewModelBase
    {
        #region Declarations
        /// <summary>
        /// When false, the indexer returns empty text for every column, so the bindings show no
        /// validation errors.
        /// </summary>
        private bool _IsValidating;
        private byte[] _RowVersion;


        private GLCodeTypeType _GLCodeType;
        private DeepObservableCollection<GLCodeScenarioViewModel> _GLCodeScenarios;
        private int _GLCodeID;
        private string _GLCodeName;
        private string _GLCodeDesc;
        private bool _IsActive;
        private int _CompanyID;
        #endregion

        #region Constructors

        public AdvancedAccountingGLCodeViewModel()
        {
            using (DeferUpdate())
            {
                // A new GL code starts active; the assignment runs inside the DeferUpdate scope
                // supplied by the base class.
                this.IsActive = true;
            }
        }
        #endregion

        #region Properties

        [NordabexRequired("GL code type")]
        public GLCodeTypeType GLCodeType
        {
            get { return _GLCodeType; }
            set
            {
                // Assigning the type it already has returns here, so the remote scenario list is
                // not fetched again.
                if (_GLCodeType == value)
                    return;

                _GLCodeType = value;

                // The rebuild raises the GLCodeType notification itself, after the new collection
                // is in place, so bindings see both together.
                PopulateGLCodeScenarios();
            }
        }

        /// <summary>
        /// The handler is detached from the current instance first because the collection is
        /// replaced by new instances several times below. Only the final sorted instance gets the
        /// handler back. For types other than Charge and Deposit, the existing items are kept
        /// unfiltered and only re-sorted.
        /// </summary>
        void PopulateGLCodeScenarios()
        {
            if (_GLCodeScenarios == null)
                _GLCodeScenarios = new DeepObservableCollection<GLCodeScenarioViewModel>();
            else
                _GLCodeScenarios.CollectionOrItemChanged -= _GLCodeScenarios_CollectionOrItemChanged;

            IEnumerable<GLCodeScenario> scenarios = Enumerable.Empty<GLCodeScenario>();

            switch (_GLCodeType)
            {
                case GLCodeTypeType.Charge:
                    // Existing items that are not charge related are dropped. For example, an item
                    // with IsChargeRelated false and IsDepositRelated true disappears when the
                    // type switches from Deposit to Charge.
                    _GLCodeScenarios = new DeepObservableCollection<GLCodeScenarioViewModel>(_GLCodeScenarios.Where(o => o.GLScenario.IsChargeRelated).ToList());
                    // The full scenario list is fetched remotely on every rebuild; the filter by
                    // type is applied on the client in the next statement.
                    scenarios = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICodeLibrary, ModelCollection<GLCodeScenario>>(x => x.GetGLCodeScenarios());
                    scenarios = scenarios.Where(o => o.GLScenario.IsChargeRelated);
                    break;
                case GLCodeTypeType.Deposit:
                    _GLCodeScenarios = new DeepObservableCollection<GLCodeScenarioViewModel>(_GLCodeScenarios.Where(o => o.GLScenario.IsDepositRelated).ToList());
                    scenarios = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<ICodeLibrary, ModelCollection<GLCodeScenario>>(x => x.GetGLCodeScenarios());
                    scenarios = scenarios.Where(o => o.GLScenario.IsDepositRelated);
                    break;
            }

            // scenarios is only loaded for Charge and Deposit; other types add nothing here.
            foreach (var gLCodeScenario in scenarios.Select(o => o.ToViewModel()).ToList())
            {
                // The back-reference to this GL code is set on every fetched view model, including
                // the ones the Contains check then skips.
                gLCodeScenario.GLCode = this;

                // Whether a fetched scenario counts as already present depends on
                // GLCodeScenarioViewModel's equality; items already in the collection are kept
                // rather than replaced.
                if (!_GLCodeScenarios.Contains(gLCodeScenario))
                    _GLCodeScenarios.Add(gLCodeScenario);
            }

            // A new instance sorted by GLScenario.Scenario replaces the working one, so anything
            // holding the previous instance must rebind through the notification below.
            _GLCodeScenarios = new DeepObservableCollection<GLCodeScenarioViewModel>(_GLCodeScenarios.OrderBy(o => o.GLScenario.Scenario));

            // The handler is attached only to the final instance, so each rebuild leaves exactly
            // one subscription on the live collection.
            _GLCodeScenarios.CollectionOrItemChanged += _GLCodeScenarios_CollectionOrItemChanged;

            this.OnPropertyChanged(() => this.GLCodeScenarios);
            this.OnPropertyChanged(() => this.GLCodeType);
        }

        void _GLCodeScenarios_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            // Any add, remove or item edit in the scenarios is reported as a possible change to
            // HasChanges.
            this.OnPropertyChanged(() => this.HasChanges);
        }

        public DeepObservableCollection<GLCodeScenarioViewModel> GLCodeScenarios
        {
            get { return _GLCodeScenarios; }
            set
            {
                if (_GLCodeScenarios == value)
                    return;

                _GLCodeScenarios = value;

                // For Charge or Deposit, the assigned collection is immediately filtered, merged
                // with the fetched scenarios and replaced by a sorted copy, so the stored instance
                // is not the one passed in.
                if (_GLCodeType == GLCodeTypeType.Charge || _GLCodeType == GLCodeTypeType.Deposit)
                    PopulateGLCodeScenarios();

                if (_GLCodeScenarios != null)
                {
                    // Removing before adding keeps a single subscription, since
                    // PopulateGLCodeScenarios may already have attached the handler to this
                    // instance.
                    _GLCodeScenarios.CollectionOrItemChanged -= _GLCodeScenarios_CollectionOrItemChanged;
                    _GLCodeScenarios.CollectionOrItemChanged += _GLCodeScenarios_CollectionOrItemChanged;
                }
                this.OnPropertyChanged(() => this.GLCodeScenarios);
            }
        }

        public int GLCodeID
        {
            get { return _GLCodeID; }
            set
            {
                if (_GLCodeID == value)
                    return;

                _GLCodeID = value;
                this.OnPropertyChanged(() => this.GLCodeID);
            }
        }

        [NordabexRequired("GL code name")]
        [NordabexStringLength(6, ControlEnumerations.ClientExceptionName.STRING_LENGTH_EXCEEDED, "GL code name", "6")]
        public string GLCodeName
        {
            get { return _GLCodeName; }
            set
            {
                if (_GLCodeName == value)
                    return;

                _GLCodeName = value;
                this.OnPropertyChanged(() => this.GLCodeName);
            }
        }

        [NordabexRequired("GL code description")]
        [NordabexStringLength(50, ControlEnumerations.ClientExceptionName.STRING_LENGTH_EXCEEDED, "GL code description", "50")]
        public string GLCodeDesc
        {
            get { return _GLCodeDesc; }
            set
            {
                if (_GLCodeDesc == value)
                    return;

                _GLCodeDesc = value;
                this.OnPropertyChanged(() => this.GLCodeDesc);
            }
        }

        [NordabexRequired("active")]
        public bool IsActive
        {
            get { return _IsActive; }
            set
            {
                if (_IsActive == value)
                    return;

                _IsActive = value;
                this.OnPropertyChanged(() => this.IsActive);
            }
        }

        public byte[] RowVersion
        {
            get { return _RowVersion; }
            set
            {
                if (_RowVersion == value)
                    return;

                _RowVersion = value;
                this.OnPropertyChanged(() => this.RowVersion);
            }
        }

        public int CompanyID
        {
            get { return _CompanyID; }
            set
            {
                if (_CompanyID == value)
                    return;

                _CompanyID = value;
                this.OnPropertyChanged(() => this.CompanyID);
            }
        }
        #endregion

        #region Public Methods

        public bool IsValidating
        {
            get { return this._IsValidating; }
            set
            {
                if (this._IsValidating == value)
                    return;

                this._IsValidating = value;
                // Toggling validation re-notifies every property, so the bindings query the
                // indexer again and show or hide error text.
                this.NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            // While IsValidating is false, every column reports an empty error string regardless
            // of the base rules.
            get { return this.IsValidating ? base[columnName] : string.Empty; }
        }

        public override bool IsValid
        {
            get { return base.IsValid; }
        }
        #endregion
    }
}
