/*
 * Edits an Esri map configuration and adds conditional validation. The map ID and base URL are
 * stored on the wrapped model after trimming. UseEsri, IsDefined and the API key live only in this
 * view model. The API key setter tracks whether the key changed after its first assignment. The
 * error indexer combines the base validation with one extra rule: a map ID is required while
 * UseEsri is on.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Esri.Shared;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Admin.Esri
{
    /// <summary>
    /// View model for Esri Configs
    /// </summary>
    [Serializable]
    public class EsriConfigurationViewModel : ViewModelBase<EsriConfiguration>
    {
       #region Constructors

        /// <summary>
        /// A null model is replaced with an empty configuration, so Model is never null in the code
        /// below.
        /// </summary>
        public EsriConfigurationViewModel(EsriConfiguration model) 
            : base(model == null ? new EsriConfiguration() : model)
        {
            // Both flags start true only when a map ID already exists; an empty or null ID starts
            // both false.
            _isDefined = !string.IsNullOrEmpty(Model.MapID);
            _useEsri = !string.IsNullOrEmpty(Model.MapID);
        }

        #endregion

        #region Private Members
        private string _apiKey;
        private bool _isDefined;
        private bool _isInitialized;
        private bool _useEsri;
        private string _baseURL;

        #endregion

        #region Public Properties

        /// <summary>
        /// Set only by the ApiKey setter; no code here resets it.
        /// </summary>
        public bool HasApiKeyChanged { get; private set; }

        public bool UseEsri
        {
            get
            {
                return _useEsri;
            }
            set
            {
                if (_useEsri != value)
                {
                    _useEsri = value;
                    OnPropertyChanged(() => UseEsri);
                }
            }
        }

        public string MapID
        {
            get
            {
                return Model.MapID;
            }
            set
            {
                if (Model.MapID != value)
                {
                    // The inequality check uses the untrimmed value. Setting " A1 " when the model
                    // holds "A1" still stores "A1" and notifies.
                    Model.MapID = value == null ? value : value.Trim();
                    OnPropertyChanged(() => MapID);
                }
            }
        }        

        public string ApiKey
        {
            get
            {
                return _apiKey;
            }
            set
            {
                if (_apiKey != value)
                {
                    _apiKey = value;
                    OnPropertyChanged(() => ApiKey);
                    // The first real change only marks the key as initialized. For example, null
                    // then "k1" leaves HasApiKeyChanged false, and a later "k2" sets it true.
                    if (_isInitialized)
                    {
                        HasApiKeyChanged = true;
                    }
                    else
                    {
                        _isInitialized = true;
                    }
                }
            }
        }

        public bool IsDefined
        {
            get
            {
                return _isDefined;
            }
            set
            {
                if (_isDefined != value)
                {
                    _isDefined = value;
                    OnPropertyChanged(() => IsDefined);
                }
            }
        }

        public string BaseURL
        {
            get
            {
                return Model.BaseURL;
            }
            set
            {
                if (Model.BaseURL != value)
                {
                    // Trimmed the same way as MapID; null is stored as null.
                    Model.BaseURL = value == null ? value : value.Trim();
                    OnPropertyChanged(() => BaseURL);
                }
            }
        }

        #endregion

        #region Inherited Members

        public override bool IsDataAnnotationValidationEnabled 
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            // Turning validation on re-raises notifications, so bindings ask for errors again;
            // turning it off does not.
            set
            {
                if (base.IsDataAnnotationValidationEnabled == value)
                    return;

                base.IsDataAnnotationValidationEnabled = value;

                if (base.IsDataAnnotationValidationEnabled)
                {
                    this.NotifyAllPropertiesChanged();
                }
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Each lookup validates again; nothing is cached.
                return this.ValidateData(columnName);
            }
        }

        private string ValidateData(string columnName)
        {
            // While UseEsri is on, validation always runs. With it off, validation runs only if
            // validation is enabled and the configuration is defined.
            if ((!this.IsDataAnnotationValidationEnabled && !this.UseEsri) || (!this.IsDefined && !this.UseEsri))
                return null;

            // A null or empty column name means validate every property.
            var validateAll = string.IsNullOrEmpty(columnName);

            var result = base[columnName];
            var stringBuilder = new StringBuilder();
            if (!string.IsNullOrEmpty(result))
            {
                stringBuilder.AppendInNewLine(result);
            }

            // A missing map ID is an error only when UseEsri is true.
            if (validateAll || columnName.Equals(nameof(MapID)))
            {
                if (string.IsNullOrEmpty(MapID))
                {
                    if (UseEsri)
                    {
                        stringBuilder.AppendInNewLine("Please specify the Map ID.");
                    }
                }
            }

            // Returns an empty string, not null, when validation ran and found nothing.
            return stringBuilder.ToString();
        }

        public override void NotifyAllPropertiesChanged()
        {
            // Only these three properties are re-raised; BaseURL and IsDefined are not.
            OnPropertyChanged("UseEsri", true);
            OnPropertyChanged("MapID", true);
            OnPropertyChanged("ApiKey", true);
        }
        #endregion
    }
}
