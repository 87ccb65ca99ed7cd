/*
 * Wraps an AQ2Configuration model for editing: scalar properties read and write straight through
 * to the model and raise change notifications. The constructor first replaces a null user context
 * or document-type list on the model with empty instances. It then wraps each model document type
 * in a CompanyDocumentTypeViewModel inside an observable collection. After that, adds and removes
 * on that collection are copied back into the model's list, so the model stays in step with what
 * the UI edits. TimerInterval holds milliseconds, and TimerIntervalMinutes is a minute-based view
 * of that same model value.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AQ2;
using NORDABEX.UMS.Shared.Models.Companies;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.AQ2
{
    public class AQ2ConfigurationViewModel : ViewModelBase<AQ2Configuration>
    {
        /// <summary>
        /// Set in the constructor to a wrapper around the model's user, so it is non-null until a
        /// caller assigns null.
        /// </summary>
        private UserViewModel _UserContext;
        private readonly ObservableCollection<CompanyDocumentTypeViewModel> _CompanyConfigurations;
        /// <summary>
        /// The range check targets UserContextIDNo, so a missing context, which yields 0, falls
        /// below the lower bound of 1.
        /// </summary>
        [NordabexRangeProperty("UserContextIDNo", 1, Int32.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.UserContextRequired, "user context")]
        public UserViewModel UserContext
        {
            get { return _UserContext; }
            set
            {
                if (_UserContext == value) return;
                _UserContext = value;
                // Assigning null still leaves the model holding a blank User rather than null,
                // while the view-model field becomes null.
                if (value != null)
                    Model.UserContext = value.Model;
                else
                    Model.UserContext = new User();
                OnPropertyChanged(() => this.UserContext);
                // UserContextIDNo is derived from UserContext, so bindings to it must be told it
                // changed as well.
                OnPropertyChanged(() => this.UserContextIDNo);
            }
        }
        /// <summary>
        /// Yields 0 when no context is set, which the range rule above rejects.
        /// </summary>
        public int UserContextIDNo => UserContext?.UserIDNo ?? 0;
        public bool IsEnabled 
        {
            get { return Model.IsEnabled; }
            set
            {
                if (Model.IsEnabled == value) { return; }
                Model.IsEnabled = value;
                OnPropertyChanged(() => this.IsEnabled);
            }
        }
        [NordabexRange(0, Double.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.IsGreaterThanOr, "Timer interval", "0")]
        public double TimerInterval 
        {
            get { return Model.TimerInterval; }
            set 
            {
                if (Model.TimerInterval == value) { return; }
                Model.TimerInterval = value; 
                OnPropertyChanged(() => TimerInterval); 
                // Both properties read the same model field, so a change to one changes the other.
                OnPropertyChanged(() => TimerIntervalMinutes);
            }
        }
        /// <summary>
        /// The upper bound is Double.MaxValue divided by 60000, so that multiplying back to
        /// milliseconds cannot go past Double.MaxValue.
        /// </summary>
        [NordabexRange(0, Double.MaxValue / (1000.0 * 60), FWK.UI.ControlEnumerations.ClientExceptionName.IsGreaterThanOr, "Timer interval", "0")]
        public double TimerIntervalMinutes 
        {
            // For example, a TimerInterval of 90000 milliseconds gives 90000 / 60000 = 1.5
            // minutes.
            get { return Model.TimerInterval / (1000.0 * 60); }
            set { Model.TimerInterval = value * (1000.0 * 60); }
        }
        public IList<CompanyDocumentTypeViewModel> CompanyDocumentTypes => _CompanyConfigurations;

        public AQ2ConfigurationViewModel(AQ2Configuration AQ2Configuration) : base(AQ2Configuration)
        {
            IsDataAnnotationValidationEnabled = false;
            // These null substitutions let the wrapping below run without null checks.
            if (Model.UserContext == null) { Model.UserContext = new User(); }
            if (Model.CompanyDocumentTypes == null) { Model.CompanyDocumentTypes = new ModelCollection<CompanyDocumentType>(); }
            _UserContext = new UserViewModel(Model.UserContext);
            _CompanyConfigurations = new ObservableCollection<CompanyDocumentTypeViewModel>();
            // The initial items are loaded before the handler is attached on the next line;
            // otherwise each one would be added to the model's list a second time.
            _CompanyConfigurations.AddRange(Model.CompanyDocumentTypes.Select(o => new CompanyDocumentTypeViewModel(o)));
            _CompanyConfigurations.CollectionChanged += CompanyDocumentTypes_CollectionChanged;
        }
        private void CompanyDocumentTypes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are copied to the model; Replace, Move and Reset actions leave
            // the model list unchanged.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (CompanyDocumentTypeViewModel item in e.NewItems)
                        this.Model.CompanyDocumentTypes.Add(item.Model);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (CompanyDocumentTypeViewModel item in e.OldItems)
                        this.Model.CompanyDocumentTypes.Remove(item.Model);
                    break;
            }
        }
    }
}
