/*
 * Backs a dialog for creating or editing a company special condition: a code, a description, a set
 * of trigger types and an image chosen from PNG resources. GetImages fills ImageFilterConditions
 * from embedded PNG resources and selects the item named by ImageResourceName. The selection
 * handler and HighlightImageInRed then keep the Highlight colour on the matching item and re-apply
 * the filter. DoOkCommand turns on validation, checks the code and description with a remote
 * duplicate query, and closes only when none are found; the indexer reads IsValidated and
 * HasDuplicates to build the error text for each column. CanDoOkCommand combines the permission
 * read in the constructor with Mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;

using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Images;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using System.Data;




namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class EditSpecialConditionViewModel : FormViewModelBase
    {
        #region Fields

        /// <summary>
        /// Read once in the constructor and compared by CanDoOkCommand against the ordered
        /// AccessPermission values, so a permission change made later in the session is not seen by
        /// an open dialog.
        /// </summary>
        private AccessPermission PermissionLevel;

        /// <summary>
        /// Only the values 1 and 2 are tested here: 1 lets Write permission use OK, and 2 makes
        /// GetImages preselect the image named by ImageResourceName.
        /// </summary>
        public int Mode { get; set; }

        private string _Title;
        private string _Label;
        private string _Value;
        private int _MaxLength;
        private bool _IsValueRequired;

        // Image Filter Conditions
        private readonly ObservableCollectionFilterConditionsViewModel<ImageViewModel> _ImageFilterConditions;
        private ImageViewModel _SelectedImage;
        private TriggerTypeViewModel _SelectedTriggerType;
        private IEnumerable<Type> _ResourceTypes;


        private string _Highlight;
        private int _companyID;
        private int _imageTypeID;
        private string _imageTypeName;
        private string _imageResourceName;
        private int _imageResourceTypeID;
        private int _statusID;
        private bool _HighlightImageInRed;

        private int _specialConditionID;
        private string _specialConditionCode;
        private string _specialConditionDesc;
        private bool _isImageIncluded;
        /// <summary>
        /// Duplicate flag returned by GetHasSpecialConditionDuplicates, with 0 meaning none; it is
        /// non-zero only briefly inside DoOkCommand, between the remote call and the reset to 0.
        /// </summary>
        private int _HasDuplicates;
        /// <summary>
        /// Once set true it is never cleared here, so after the first OK every later edit is
        /// validated live.
        /// </summary>
        private bool _IsValidated;

        private DelegateCommand _CloseCommand;
        private DelegateCommand _OKCommand;


        #endregion

        #region Properties



        public ObservableCollectionFilterConditionsViewModel<ImageViewModel> ImageFilterConditions
        {
            get
            {
                return _ImageFilterConditions;
            }
        }

        public ImageViewModel SelectedImage
        {
            get
            {
                return _SelectedImage;
            }
            set
            {
                if (_SelectedImage != value)
                {
                    _SelectedImage = value;
                    OnPropertyChanged(() => SelectedImage);
                }
            }
        }

        public TriggerTypeViewModel SelectedTriggerType
        {
            get { return _SelectedTriggerType; }
            set
            {
                if (_SelectedTriggerType != value)
                {
                    _SelectedTriggerType = value;
                    OnPropertyChanged(() => SelectedTriggerType);
                }
            }
        }

        // The Types to populate the Image Filter Conditions combo box with.
        // Each enumerator should be set from an XAML resource file, but can also be
        // set programmatically
        public IEnumerable<Type> ResourceTypes
        {
            get { return _ResourceTypes; }
            set
            {
                _ResourceTypes = value;
                OnPropertyChanged(() => ResourceTypes);
            }
        }

        /// <summary>
        /// Writes _Highlight directly, Red when true and LightGray when false, then copies that
        /// colour onto every item whose trimmed name equals the trimmed ImageResourceName and
        /// selects that item; with several matches the last one stays selected. The filter is
        /// re-applied afterwards so the list picks up the new colour.
        /// </summary>
        public bool HighlightImageInRed
        {
            get
            {
                return _HighlightImageInRed;
            }
            set
            {
                if (_HighlightImageInRed == value) return;
                _HighlightImageInRed = value;
                if (_HighlightImageInRed == true)
                {
                    _Highlight = "Red";
                    foreach (ImageViewModel image in ImageFilterConditions.AllItems)
                    {
                        if (ImageResourceName.Trim() == image.ImageResource.ImageResourceName.Trim())
                        {
                            image.ImageResource.ImageResourceHighlight = Highlight;
                            ImageFilterConditions.SelectedItem = image;
                            SelectedImage = image;
                        }
                    }
                }
                else
                {
                    _Highlight = "LightGray";
                    foreach (ImageViewModel image in ImageFilterConditions.AllItems)
                    {
                        if (ImageResourceName.Trim() == image.ImageResource.ImageResourceName.Trim())
                        {
                            image.ImageResource.ImageResourceHighlight = Highlight;
                            ImageFilterConditions.SelectedItem = image;
                            SelectedImage = image;
                        }
                    }
                }

                OnPropertyChanged(() => HighlightImageInRed);
                if (_ImageFilterConditions != null)
                {
                    RefreshListItems();
                }
            }
        }

        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                _companyID = value;
            }
        }


        /// <summary>
        /// ImageTypeID, ImageTypeName, ImageResourceTypeID and StatusID are plain setters without
        /// change notification; GetImages copies them into every image it builds, so they must be
        /// set before that call.
        /// </summary>
        public int ImageTypeID
        {
            get { return _imageTypeID; }
            set
            {
                _imageTypeID = value;
            }
        }

        public string ImageTypeName
        {
            get { return _imageTypeName; }
            set
            {
                _imageTypeName = value;
            }
        }

        /// <summary>
        /// Name of the image to select. GetImages and HighlightImageInRed compare it after Trim
        /// with each item's name, and both the selection handler and the first-item fallback in
        /// GetImages overwrite it.
        /// </summary>
        public string ImageResourceName
        {
            get { return _imageResourceName; }
            set
            {
                _imageResourceName = value; 
            }
        }
        public int ImageResourceTypeID
        {
            get { return _imageResourceTypeID; }
            set
            {
                _imageResourceTypeID = value;
            }
        }

        public int StatusID
        {
            get { return _statusID; }
            set
            {
                _statusID = value;
            }
        }


        /// <summary>
        /// Never returns null or empty: the getter replaces a missing colour with LightGray and
        /// stores it. The setter maps an empty string to LightGray but stores null as given, which
        /// the next read turns into LightGray. Assigning it does not touch any item; callers copy
        /// the value onto images themselves.
        /// </summary>
        public string Highlight
        {
            get
            {
                if (string.IsNullOrEmpty(_Highlight))
                {
                    _Highlight = "LightGray";
                }
                return _Highlight;
            }
            set
            {
                if (value == string.Empty)
                {
                    _Highlight = "LightGray";
                }
                else
                {
                    _Highlight = value;
                }
            }
        }

        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                if (_Title == value)
                {
                    return;
                }

                _Title = value;
                OnPropertyChanged(() => Title);
                // FormText comes from GetFormText, which returns Title, so a title change must
                // also refresh the form caption.
                OnPropertyChanged(() => FormText);
            }
        }

        public string Label
        {
            get
            {
                return _Label;
            }
            set
            {
                if (_Label == value)
                {
                    return;
                }

                _Label = value;
                OnPropertyChanged(() => Label);
            }
        }

        /// <summary>
        /// Required through the annotation, but DataAnnotationSupport_PropertyError cancels that
        /// error while IsValueRequired is false.
        /// </summary>
        [NordabexRequired(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.EDIT_STATUS_CUSTOM_MESSAGE)]
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                if (_Value == value)
                {
                    return;
                }

                _Value = value;
                OnPropertyChanged(() => Value);
            }
        }

        public bool IsValueRequired
        {
            get
            {
                return _IsValueRequired;
            }
            set
            {
                if (_IsValueRequired == value)
                {
                    return;
                }

                _IsValueRequired = value;
                OnPropertyChanged(() => IsValueRequired);
                // Raising Value makes bindings check it again, so turning the requirement on or
                // off adds or removes its required error at once.
                OnPropertyChanged(() => Value);
            }
        }

        public int MaxLength
        {
            get
            {
                return _MaxLength;
            }
            set
            {
                if (_MaxLength == value)
                {
                    return;
                }

                _MaxLength = value;
                OnPropertyChanged(() => MaxLength);
            }
        }

        /// <summary>
        /// Plain auto-property without notification; GetTriggerTypes raises the change itself after
        /// replacing the list.
        /// </summary>
        public SortableBindingList<TriggerTypeViewModel> TriggerTypes { get; set; }
        public int SpecialConditionID
        {
            get
            {
                return _specialConditionID;
            }
            set
            {
                if (_specialConditionID != value)
                {
                    _specialConditionID = value;
                    OnPropertyChanged(() => SpecialConditionID);

                }

            }
        }


        /// <summary>
        /// Code and description are both required by annotation, and DoOkCommand also stops before
        /// the duplicate check while either one is null or empty.
        /// </summary>
        [NordabexRequired(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.EDIT_STATUS_CUSTOM_MESSAGE)]
        public string SpecialConditionCode
        {
            get
            {

                return _specialConditionCode;
            }
            set
            {
                if (_specialConditionCode == value) return;
                _specialConditionCode = value;
                OnPropertyChanged(() => SpecialConditionCode);
            }
        }


        [NordabexRequired(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.EDIT_STATUS_CUSTOM_MESSAGE)]
        public string SpecialConditionDesc
        {
            get
            {
                return _specialConditionDesc;
            }
            set
            {
                if (_specialConditionDesc == value) return;
                _specialConditionDesc = value;
                OnPropertyChanged(() => SpecialConditionDesc);
            }
        }
        public bool IsImageIncluded
        {
            get
            {
                return _isImageIncluded;
            }
            set
            {
                if (_isImageIncluded == value) return;
                _isImageIncluded = value;
                OnPropertyChanged(() => IsImageIncluded);
            }
        }

        public int HasDuplicates
        {
            get { return _HasDuplicates; }
            set
            {
                if (_HasDuplicates != value)
                {
                    _HasDuplicates = value;
                    OnPropertyChanged(() => HasDuplicates);
                }
            }
        }


        /// <summary>
        /// Errors only appear after OK has set IsValidated, so a fresh form shows no messages.
        /// HasDuplicates 1 flags the code, 2 the description and 3 both. Any base annotation error
        /// for the column is kept.
        /// </summary>
        public override string this[string columnName]
        {
            // Annotation errors come from base[columnName], and the duplicate messages are
            // appended to them without a separator. Example: HasDuplicates 3 with columnName
            // SpecialConditionDesc returns the base text plus only the description message,
            // because the code branch needs an empty name or SpecialConditionCode.
            get
            {
                if (!IsValidated)
                {
                    return string.Empty;
                }

                StringBuilder errorBuilder = new StringBuilder(base[columnName]);

                if (string.IsNullOrEmpty(columnName) || columnName == ("SpecialConditionCode"))
                {
                    // An empty columnName checks the whole object, so the description check
                    // below is reached as well.
                    if (HasDuplicates == 1 || HasDuplicates == 3)
                    {
                        errorBuilder.Append(CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.INVALID_SPECIAL_CONDITION_CODE)));
                    }
                }

                if (string.IsNullOrEmpty(columnName) || columnName == ("SpecialConditionDesc"))
                {
                    if (HasDuplicates == 2 || HasDuplicates == 3)
                    {
                        errorBuilder.Append(CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.INVALID_SPECIAL_CONDITION_DESC)));
                    }
                }

                return errorBuilder.ToString();
            }
        }

        public bool IsValidated
        {
            get
            {
                return _IsValidated;
            }
            private set
            {
                if (_IsValidated != value)
                {
                    _IsValidated = value;
                    // Only DoOkCommand sets this. Notifying every property makes the bindings
                    // query the indexer again, so errors that were hidden until now all appear
                    // together.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        public ICommand OKCommand
        {
            get
            {
                return _OKCommand;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }
        #endregion

        #region Constructor

        public EditSpecialConditionViewModel()
        {
            // The permission is fetched once here and stays fixed for the life of the view model.
            PermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.CO_SPECIAL_CONDITION);

            RemoteObjects.Invoke<ICompany, DataSet>(CompanyObject => CompanyObject.SpecialConditionPrepopulate(NORDABEXInit.CompanyID));

            // This handler lets the view model cancel the required error on Value when it is
            // optional.
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;

            _ImageFilterConditions = new ObservableCollectionFilterConditionsViewModel<ImageViewModel>();
            // Selecting an image in the list updates SelectedImage, ImageResourceName and the
            // highlights through this handler.
            _ImageFilterConditions.SelectedItemChanged += ImageFilterConditions_SelectedItemChanged;

            // Both commands use the Can methods as their enable checks, and the Do methods repeat
            // those checks before acting.
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            _OKCommand = new DelegateCommand(DoOkCommand, CanDoOkCommand);
        }

        public bool MainFormClosing_EventHandler()
        {
            return true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the list's selection into SelectedImage and ImageResourceName, gives the current
        /// Highlight to every item with that name and clears the highlight on all others so only
        /// the chosen image is coloured, then re-applies the filter.
        /// </summary>
        private void ImageFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            SelectedImage = _ImageFilterConditions.SelectedItem;
            ImageResourceName = ImageFilterConditions.SelectedItem.ImageResource.ImageResourceName;
            foreach (ImageViewModel image in ImageFilterConditions.AllItems)
            {
                if (image.ImageResource.ImageResourceName == ImageResourceName)
                {
                    image.ImageResourceHighlight = Highlight;
                }
                else
                {
                    image.ImageResourceHighlight = string.Empty;
                }
            }
            RefreshListItems();
        }

        private void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
        {
            // Skip Value validation if IsValueRequired is False.
            if (IsValueRequired == false && e.PropertyName == "Value")
            {
                e.Cancel = true;
            }
        }

        #region Command Methods

        private bool IsSaving { get; set; }

        /// <summary>
        /// Closes without any checks, passing false, whereas a successful OK passes true.
        /// </summary>
        public void DoCloseCommand()
        {
            if (CanDoCloseCommand() == false) { return; }
            RaiseRequestClose(false);
        }

        /// <summary>
        /// The steps run in order: mark the form validated so required errors show, stop while code
        /// or description is null or empty, ask the server for duplicates, and close with true only
        /// when none are found.
        /// </summary>
        public void DoOkCommand()
        {
            if (CanDoOkCommand() == false) { return; }
            IsValidated = true;

            if (SpecialConditionCode == null || SpecialConditionDesc == null)
            {
                return;
            }

            // A string's ToString returns the string itself, so this line only adds the
            // empty-string case; an empty code or description leaves the dialog open.
            if (SpecialConditionCode.ToString() == null || SpecialConditionCode.ToString() == "" || SpecialConditionDesc.ToString() == null || SpecialConditionDesc.ToString() == "")
            {
                return;
            }



            // The query receives the company, the SpecialConditionID being edited, and the entered
            // code and description, and returns the flag that the indexer reads.
            HasDuplicates = RemoteObjects.Invoke<ICompany, int>(CompanyObject => CompanyObject.GetHasSpecialConditionDuplicates(AccessManager.CompanyID, SpecialConditionID, SpecialConditionCode, SpecialConditionDesc));
            if (HasDuplicates != 0)
            {
                // Notifying all properties makes the indexer report the duplicate messages while
                // HasDuplicates is still non-zero. The reset to 0 then raises a change for
                // HasDuplicates only, so those messages are not queried again until the code or
                // description is edited, and the next OK starts from a clean flag.
                NotifyAllPropertiesChanged();
                HasDuplicates = 0;
                return;
            }

            RaiseRequestClose(true);
        }

        public bool CanDoCloseCommand()
        {
            return true;
        }

        /// <summary>
        /// Relies on the numeric order of AccessPermission: Owner or higher always allows OK, and
        /// Write or higher allows it only when Mode is 1. Example: Write permission with Mode 2
        /// returns false, which leaves OK disabled.
        /// </summary>
        public bool CanDoOkCommand()
        {
            if (PermissionLevel >= AccessPermission.Owner)
            {
                return true;
            }
            else if (PermissionLevel >= AccessPermission.Write && Mode == 1)
            {
                return true;
            }
            else
                return false;
        }

        // Form Specific
        protected override string GetFormText()
        {
            return Title;
        }
        // Retrieves the Special Condition Triggers for the SpecialConditionID
        // Check the box for any of the matches
        public void GetTriggerTypes(int SpecialConditionID)
        {
            // Select is lazy, so ToList below projects again and creates new instances. They wrap
            // the same models, which hold IsChecked, so the values set in the loop are kept.
            IEnumerable<TriggerTypeViewModel> triggers = RemoteObjects.Invoke<ICompany, List<TriggerTypeModel>>(CompanyObject => CompanyObject.GetSpecialConditionTriggerTypes(SpecialConditionID).ToList()).Select(stm => new TriggerTypeViewModel(stm));

            // A trigger counts as linked to the condition when its SpecialConditionTriggerID is
            // non-zero; for example, an ID of 5 checks the box and 0 clears it.
            foreach (TriggerTypeViewModel item in triggers)
            {
                if (item.SpecialConditionTriggerID != 0)
                {
                    item.IsChecked = true;
                }
                else
                {
                    item.IsChecked = false;
                }
            }


            // Wrapping a fresh list replaces the whole collection, so the change is raised by hand
            // for the auto-property.
            TriggerTypes = new SortableBindingList<TriggerTypeViewModel>(triggers.ToList());
            OnPropertyChanged(() => TriggerTypes);
        }

        /// <summary>
        /// Rebuilds the image list from scratch on each call. It replaces ResourceTypes with the
        /// presentation Resources type, clears the items, and adds one entry per PNG resource in
        /// that type's assembly. It then selects the image named by ImageResourceName in Mode 2, or
        /// falls back to the first entry.
        /// </summary>
        public void GetImages()
        {


            // Overwrites any ResourceTypes set from XAML or code before this call.
            ResourceTypes = new Type[] {
                typeof(NORDABEX.UMS.Client.Presentation.Properties.Resources) };

            ImageFilterConditions.ClearItems();

            // A null name becomes empty so the Trim comparisons below and in HighlightImageInRed
            // can run.
            if (string.IsNullOrEmpty(ImageResourceName))
            {
                ImageResourceName = string.Empty;
            }


            foreach (var type in ResourceTypes)
            {
                var assemblyName = type.Assembly.GetName().Name;

                var pngFileNames = SharedUtilities.GetPNGResourceNames(type.Assembly);

                foreach (var pngFileName in pngFileNames)
                {
                    // Only the file part of the resource name is kept, and it becomes the image
                    // name that ImageResourceName is matched against.
                    string fileName = Path.GetFileName(pngFileName);

                    ImageModel stm = new ImageModel();
                    stm.ImageType = new ImageType();
                    stm.ImageType.ImageTypeID = ImageTypeID;
                    stm.ImageType.ImageTypeName = ImageTypeName;
                    stm.ImageType.ImageToolTip = string.Empty;

                    stm.ImageResource = new ImageResource();
                    stm.ImageResource.ImageResourceName = fileName;
                    stm.ImageResource.ImageResourceType = new ImageResourceType();
                    stm.ImageResource.ImageResourceType.ImageResourceTypeID = ImageResourceTypeID;
                    // Builds a WPF pack-style path prefix; for an assembly named Foo it is
                    // /Foo;component/Resources/.
                    stm.ImageResource.ImageResourceType.ImageResourceTypeName = "/" + assemblyName + ";component/Resources/";

                    stm.StatusID = StatusID;



                    // Assembly-qualified type name in the form Namespace.Resources, Foo, naming
                    // the resource class the image came from.
                    string SelectedResource = type.FullName + ", " + assemblyName;

                    ImageFilterConditions.AllItems.Add(new ImageViewModel(stm, fileName, SelectedResource));
                }
            }
            //Mode == 2 means this is an edit image
            if ((Mode == 2))
            {
                // With several matching names, the last match stays selected.
                foreach (ImageViewModel image in ImageFilterConditions.AllItems)
                {
                    if (ImageResourceName.Trim() == image.ImageResource.ImageResourceName.Trim())
                    {
                        image.ImageResource.ImageResourceHighlight = Highlight;
                        ImageFilterConditions.SelectedItem = image;
                        SelectedImage = image;
                        OnPropertyChanged(() => ImageFilterConditions.SelectedItem);
                    }
                }
            }
            // Runs when no match was found or Mode is not 2: the first image is selected and
            // highlighted and its name is adopted, so a new condition starts with the first PNG
            // chosen.
            if (ImageFilterConditions.SelectedItem == null)
            {



                ImageFilterConditions.SelectedItem = ImageFilterConditions.AllItems.FirstOrDefault();
                ImageFilterConditions.SelectedItem.ImageResource.ImageResourceHighlight = Highlight;
                SelectedImage = ImageFilterConditions.AllItems.FirstOrDefault();
                SelectedImage.ImageResource.ImageResourceHighlight = Highlight;

                ImageResourceName = SelectedImage.ImageResource.ImageResourceName;
            }

            RefreshListItems();
        }

        /// <summary>
        /// Re-runs the collection's filter; the highlight and selection code calls this after each
        /// change to item highlights or the selection.
        /// </summary>
        public void RefreshListItems()
        {
            _ImageFilterConditions.ApplyFilter();
        }

        #endregion

        #endregion
    }
}
