/*
 * Edits a TestKit model and prepares its next calibration. Description, purchase date and tester
 * write through to the model. Calibrations is a collection of view models, and its Add and Remove
 * changes are copied back into the model's list. Calibration dates come only from calibrations
 * with a positive ID. NewCalibrationDate is a value held only in this view model and is validated
 * against the purchase date and the last calibration date. Validation messages stay empty until
 * IsValidating is set, and errors on NewCalibrationDate are cancelled unless
 * IsSettingNewCalibrationDate is on.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Common;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Utility
{
    public class TestKitViewModel : ViewModelBase<TestKit>
    {
        #region Private data

        /// <summary>
        /// Null when the kit was built with IgnoreTester, in which case TesterID reads the tester
        /// from the model instead.
        /// </summary>
        TesterViewModel _Tester = null;

        #endregion

        #region Public properties
        public Int32 TestKitID
        {
            get { return Model.TestKitID; }
        }

        [NordabexRequired("description")]
        [NordabexStringLength(300, ClientExceptionName.ValidationAttributeLengthPropertyTooLarge, new string[] { "description", "300" })]
        public string Description
        {
            get
            {
                return Model.Description;
            }
            set
            {
                if (Model.Description == value)
                    return;
                Model.Description = value;
                OnPropertyChanged(() => Description);
                // DescriptionReduced is computed from Description, so it is refreshed along with
                // it.
                OnPropertyChanged(() => DescriptionReduced);
            }
        }

        public string DescriptionReduced
        {
            get
            {
                string text = Description;
                if (string.IsNullOrEmpty(text))
                    return string.Empty;
                // Newlines become spaces and the text is then cut to 50 characters; a
                // 120-character description, for example, yields its first 50.
                text = text.Replace(Environment.NewLine, " ");
                if (text.Length < 50)
                    return text;
                return text.Substring(0, 50);
            }
        }

        public DateTime PurchaseDate
        {
            get
            {
                return Model.PurchaseDate;
            }
            set
            {
                if (Model.PurchaseDate == value) return;
                Model.PurchaseDate = value;
                OnPropertyChanged(() => PurchaseDate);
                OnPropertyChanged(() => MinimumNewCalibrationDate);

                // Before any calibration, NewCalibrationDate follows the purchase date. After one,
                // it only moves, and only forward, when the new purchase date is later than it.
                if (!HasCalibrated)
                    NewCalibrationDate = value;
                else
                {
                    if (NewCalibrationDate < value)
                        NewCalibrationDate = value;
                }
            }
        }

        public TesterViewModel Tester
        {
            get { return _Tester; }
            set
            {
                if (_Tester == value) return;
                _Tester = value;
                // A null tester leaves an empty Tester model in place of null.
                if (value != null)
                    Model.Tester = value.Model;
                else
                    Model.Tester = new Tester();
                OnPropertyChanged(() => Tester);
                OnPropertyChanged(() => TesterID);
            }
        }

        public Int32 TesterID
        {
            get
            {
                // Tries the wrapper first, then the model's tester, then returns 0; the model
                // branch covers kits built without a tester wrapper.
                if (Tester != null)
                    return Tester.TesterID;
                if (Model.Tester != null)
                    return Model.Tester.TesterID;
                return 0;
            }
        }

        /// <summary>
        /// Mirrors Model.Calibrations, but only Add and Remove changes are copied back.
        /// </summary>
        readonly SyncObservableCollection<CalibrationViewModel> _Calibrations;
        public ObservableCollection<CalibrationViewModel> Calibrations
        {
            get { return _Calibrations; }
        }

        public CalibrationViewModel FirstCalibration
        {
            // Only calibrations with a positive ID count; the one with the earliest
            // CalibrationDate is returned, or null when there is none.
            get { return Calibrations.Where(o => o.CalibrationID > 0).OrderBy(o => o.CalibrationDate).FirstOrDefault(); }
        }

        public DateTime FirstCalibrationDate
        {
            get
            {
                var c = FirstCalibration;
                if (c != null)
                    return c.CalibrationDate;
                // DateTime.MaxValue when there is no calibration, the opposite of
                // LastCalibrationDate's MinValue.
                return DateTime.MaxValue;
            }
        }

        public CalibrationViewModel LastCalibration
        {
            get { return Calibrations.Where(o => o.CalibrationID > 0 ).OrderByDescending(o => o.CalibrationDate).FirstOrDefault(); }
        }

        public DateTime LastCalibrationDate
        {
            get
            {
                var c = LastCalibration;
                if (c != null)
                    return c.CalibrationDate;
                // DateTime.MinValue means there is no calibration; HasCalibrated and
                // MinimumNewCalibrationDate rely on this.
                return DateTime.MinValue;
            }
        }

        public bool HasCalibrated
        {
            get { return LastCalibrationDate > DateTime.MinValue; }
        }

        public DateTime MinimumNewCalibrationDate
        {
            get
            {
                // Returns the later of the purchase date and the last calibration date. With no
                // calibration, LastCalibrationDate is MinValue, so the purchase date is returned.
                if (PurchaseDate > LastCalibrationDate)
                    return PurchaseDate;
                return LastCalibrationDate;
            }
        }

        /// <summary>
        /// Held only in this view model and never written to the TestKit model.
        /// </summary>
        DateTime _NewCalibrationDate;
        [NordabexDateMinimumProperty(nameof(LastCalibrationDate), ClientExceptionName.ValidationAttributeDateTooSmallProperty, new string[] { "New calibration date", "last calibration date"  })]
        [NordabexDateMinimumProperty(nameof(PurchaseDate), ClientExceptionName.ValidationAttributeDateTooSmallProperty, new string[] { "New calibration date", "purchase date" })]
        public DateTime NewCalibrationDate
        {
            get { return _NewCalibrationDate; }
            set
            {
                if (_NewCalibrationDate == value) return;
                _NewCalibrationDate = value;
                OnPropertyChanged(() => NewCalibrationDate);
            }
        }

        bool _IsSettingNewCalibrationDate;
        public bool IsSettingNewCalibrationDate
        {
            get { return _IsSettingNewCalibrationDate; }
            set
            {
                if (_IsSettingNewCalibrationDate == value) return;
                _IsSettingNewCalibrationDate = value;
                OnPropertyChanged(() => IsSettingNewCalibrationDate);
                // NewCalibrationDate is raised so its validation is checked again, because the
                // PropertyError handler suppresses its errors only while this flag is false.
                OnPropertyChanged(() => NewCalibrationDate);
            }
        }

        private bool _IsValidating;
        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if (_IsValidating == value)
                    return;
                _IsValidating = value;
                // Every property is raised so bindings query the indexer again and show or clear
                // validation messages.
                NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // While not validating, every column reports no error.
                if (!IsValidating)
                    return String.Empty;
                return base[columnName];
            }
        }

        #endregion

        #region Constructor and Clone

        public TestKitViewModel(TestKit TestKit)
            : this(TestKit, false)
        {
        }

        /// <summary>
        /// IgnoreTester skips creating the tester wrapper, and each calibration is wrapped with
        /// IgnoreTestKit: true.
        /// </summary>
        internal TestKitViewModel(TestKit TestKit, Boolean IgnoreTester)
            : base(TestKit)
        {
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;
            // A null calibration list or tester is replaced with an empty model, so the wrappers
            // below never see null.
            if (Model.Calibrations == null)
                Model.Calibrations = new ModelCollection<Calibration>();
            if (Model.Tester == null)
                Model.Tester = new Tester();

            if (!IgnoreTester)
                _Tester = new TesterViewModel(Model.Tester);

            _Calibrations = new SyncObservableCollection<CalibrationViewModel>();
            _Calibrations.AddRange(Model.Calibrations
                .Select(o => new CalibrationViewModel(o, IgnoreTestKit: true)));
            // Subscribed only after the first fill, so the calibrations already in the model are
            // not added to it a second time.
            _Calibrations.CollectionChanged += Calibrations_CollectionChanged;

            // NewCalibrationDate starts at the later of today and the last calibration date; with
            // no calibration, that is today.
            if (LastCalibrationDate > DateTime.Today)
                _NewCalibrationDate = LastCalibrationDate;
            else
                _NewCalibrationDate = DateTime.Today;
        }

        private void DataAnnotationSupport_PropertyError(object sender, Attributes.DataAnnotations.PropertyErrorEventArgs e)
        {
            // An error on NewCalibrationDate is cancelled whenever IsSettingNewCalibrationDate is
            // false, while errors on other properties pass through.
            if (e.PropertyName == nameof(NewCalibrationDate))
                e.Cancel = !IsSettingNewCalibrationDate;
        }

        #endregion

        #region Event handlers

        void Calibrations_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var calibrationVM in e.NewItems.Cast<CalibrationViewModel>())
                        Model.Calibrations.Add(calibrationVM.Model);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var calibrationVM in e.OldItems.Cast<CalibrationViewModel>())
                        Model.Calibrations.Remove(calibrationVM.Model);
                    break;
                // Replace, Move and Reset changes are not copied, so Model.Calibrations stays as
                // it is for them.
                default:
                    break;
            }
        }

        #endregion
    }
}
