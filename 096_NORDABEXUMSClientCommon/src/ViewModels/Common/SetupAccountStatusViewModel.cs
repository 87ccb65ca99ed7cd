/*
 * Backs a dialog that edits one text value and lets the user pick an image from the PNG resources
 * of the presentation assembly. GetImages fills ImageFilterConditions with one ImageViewModel per
 * resource, stamping each with the image type, resource type and status fields the caller set
 * beforehand. It then selects the item named by ImageResourceName (in Mode 2) or else the first
 * one. Choosing an item, in the list or through HighlightImageInRed, updates SelectedImage and
 * ImageResourceName, recolours items with the Highlight colour and reapplies the filter. OK
 * validates through data annotations, where the required rule on Value is waived unless
 * IsValueRequired is set, and closes with true; Close closes with false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Images;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;



namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
    public class SetupAccountStatusViewModel : FormViewModelBase
    {
        private String _Title;
        private String _Label;
        private String _Value;
        private Int32 _MaxLength;
        private Boolean _IsValueRequired;
        private readonly ObservableCollectionFilterConditionsViewModel<ImageViewModel> _ImageFilterConditions;
        private ImageViewModel _SelectedImage;
        private IEnumerable<Type> _ResourceTypes;
        /// <summary>
        /// Colour name for the chosen image; read it through Highlight, which falls back to
        /// LightGray.
        /// </summary>
        private String _Highlight;

        /// <summary>
        /// Only the value 2 is tested, in GetImages, to reselect the image named by
        /// ImageResourceName.
        /// </summary>
        public int Mode { get; set; }

        #region Image Resource Properties

        private int _companyID;
        private int _imageTypeID;
        private string _imageTypeName;
        private string _imageResourceName;
        private int _imageResourceTypeID;
        private int _statusID;
        private Boolean _HighlightImageInRed;

        public ObservableCollectionFilterConditionsViewModel<ImageViewModel> ImageFilterConditions
        {
            get { return _ImageFilterConditions; }
        }

        public ImageViewModel SelectedImage
        {
            get { return _SelectedImage; }
            set
            {
                if (_SelectedImage != value)
                {
                    _SelectedImage = value;
                    OnPropertyChanged(() => SelectedImage);
                }
            }
        }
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
        /// Switching on or off sets the colour to Red or LightGray, applies it to each item whose
        /// trimmed name equals ImageResourceName and selects that item. The loops don't stop at a
        /// match, so with duplicate names the last one stays selected. ImageResourceName must be
        /// non-null here because Trim is called on it.
        /// </summary>
        public bool HighlightImageInRed
        {
            get { return _HighlightImageInRed; }
            set
            {
                if (_HighlightImageInRed == value) return;
                _HighlightImageInRed = value;
                if (_HighlightImageInRed)
                {
                    _Highlight = "Red";

                    foreach (var item in ImageFilterConditions.AllItems)
                    {
                        if (this.ImageResourceName.Trim() == item.ImageResource.ImageResourceName.Trim()                            
                            )
                        {
                            item.ImageResource.ImageResourceHighlight = this.Highlight;
                            ImageFilterConditions.SelectedItem = item;
                            SelectedImage = item;
                            continue;
                        }
                    }
                }
                else
                {
                    _Highlight = "LightGray";                    
                    foreach (var item in ImageFilterConditions.AllItems)
                    {
                        if (this.ImageResourceName.Trim() == item.ImageResource.ImageResourceName.Trim())
                        {
                            item.ImageResource.ImageResourceHighlight = this.Highlight;
                            ImageFilterConditions.SelectedItem = item;
                            SelectedImage = item;
                            continue;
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
            set { _companyID = value; }
        }

        public int ImageTypeID
        {
            get { return _imageTypeID; }
            set { _imageTypeID = value; }
        }

        public string ImageTypeName
        {
            get { return _imageTypeName; }
            set { _imageTypeName = value; }
        }

        public string ImageResourceName
        {
            get { return _imageResourceName; }
            set { _imageResourceName = value; }
        }

        public int ImageResourceTypeID
        {
            get { return _imageResourceTypeID; }
            set { _imageResourceTypeID = value; }
        }

        public int StatusID
        {
            get { return _statusID; }
            set { _statusID = value; }
        }

        /// <summary>
        /// Null or empty reads as LightGray and the getter stores that default; assigning an empty
        /// string maps to LightGray, while an assigned null is kept until the next read replaces
        /// it.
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

        #endregion


        public String Title
        {
            get { return _Title; }
            set
            {
                // Also notifies FormText, because GetFormText returns Title.
                if (_Title == value) return;

                _Title = value;
                OnPropertyChanged(() => Title);
                OnPropertyChanged(() => FormText);
            }
        }

        public String Label
        {
            get { return _Label; }
            set
            {
                if (_Label == value) return;

                _Label = value;
                OnPropertyChanged(() => Label);
            }
        }


        /// <summary>
        /// The required rule applies only when IsValueRequired is true;
        /// DataAnnotationSupport_PropertyError cancels it otherwise.
        /// </summary>
        [NordabexRequired(ClientExceptionName.ApiNameIsMandatory)]
        public String Value
        {
            get { return _Value; }
            set
            {
                if (_Value == value) return;

                _Value = value;
                OnPropertyChanged(() => Value);
            }
        }


        public Boolean IsValueRequired
        {
            get { return _IsValueRequired; }
            set
            {
                if (_IsValueRequired == value) return;

                _IsValueRequired = value;
                OnPropertyChanged(() => IsValueRequired);
                // Notifies Value as well, so bindings on Value re-read it under the new flag.
                OnPropertyChanged(() => Value);
            }
        }


        public Int32 MaxLength
        {
            get { return _MaxLength; }
            set
            {
                if (_MaxLength == value) return;

                _MaxLength = value;
                OnPropertyChanged(() => MaxLength);
            }
        }



        #region Commands

        private readonly DelegateCommand _OKCommand;
        public ICommand OKCommand { get { return _OKCommand; } }

        private readonly DelegateCommand _CloseCommand;
        public ICommand CloseCommand { get { return _CloseCommand; } }

        #endregion



        /// <summary>
        /// Hooks the validation error event and the list's selection change before any images
        /// exist; GetImages has to be called afterwards to fill the list.
        /// </summary>
        public SetupAccountStatusViewModel()
        {
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;

            _ImageFilterConditions = new ObservableCollectionFilterConditionsViewModel<ImageViewModel>();
            _ImageFilterConditions.SelectedItemChanged += ImageFilterConditions_SelectedItemChanged;

            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        

        /// <summary>
        /// Takes the new selection as the current image and adopts its name, then paints items with
        /// an exactly equal, untrimmed name in Highlight and every other item DarkGray, and
        /// reapplies the filter. It reads SelectedItem without a null check, so a selection must be
        /// present.
        /// </summary>
        private void ImageFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            SelectedImage = _ImageFilterConditions.SelectedItem;
            this.ImageResourceName = _ImageFilterConditions.SelectedItem.ImageResource.ImageResourceName;
            foreach (var item in ImageFilterConditions.AllItems)
            {
                if (item.ImageResource.ImageResourceName == this.ImageResourceName)
                {
                    item.ImageResourceHighlight = this.Highlight;
                }
                else
                {
                    item.ImageResourceHighlight = "DarkGray";
                }
            }

            RefreshListItems();
        }

        /// <summary>
        /// Cancelling the error for Value when it is optional suppresses the NordabexRequired rule;
        /// errors on other properties are left as reported.
        /// </summary>
        void DataAnnotationSupport_PropertyError(Object sender, PropertyErrorEventArgs e)
        {
            if (!IsValueRequired && e.PropertyName == "Value")
                e.Cancel = true;
        }


        /// <summary>
        /// IsValidating is switched on before IsValid is read; an invalid form keeps the dialog
        /// open, so the caller gets true only after validation passes.
        /// </summary>
        private void DoOKCommand()
        {
            if (!CanDoOKCommand())
                return;

            IsValidating = true;
            if (!IsValid)
                return;

            RaiseRequestClose(true);
        }

        private Boolean CanDoOKCommand()
        {
            return true;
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

        protected override string GetFormText()
        {
            return Title;
        }

        #region Image Resource Methods

        /// <summary>
        /// Set ImageTypeID, ImageTypeName, ImageResourceTypeID, StatusID, Mode and
        /// ImageResourceName before calling, since each model copies them when created.
        /// </summary>
        public void GetImages()
        {
            ResourceTypes = new[] { typeof(NORDABEX.UMS.Client.Presentation.Properties.Resources) };
            // Clears earlier items so that repeated calls don't stack duplicates.
            _ImageFilterConditions.ClearItems();
            // Null becomes empty so that the Trim comparisons below can run.
            if (string.IsNullOrEmpty(ImageResourceName))
            {
                ImageResourceName = string.Empty;
            }
            foreach (var resourceType in ResourceTypes)
            {
                var assemblyName = resourceType.Assembly.GetName().Name;
                var resourceNames = NORDABEX.UMS.SDK.Common.Utils.SharedUtilities.GetPNGResourceNames(resourceType.Assembly);
                foreach (var resourceName in resourceNames)
                {
                    // Keeps the part after the last path separator as the image name.
                    var imageName = Path.GetFileName(resourceName);
                    // The resource type name is a component path built from the assembly name,
                    // e.g. "/Asm;component/Resources/" for an assembly named Asm.
                    var imageModel = new ImageModel()
                    {
                        ImageType = new ImageType()
                        {
                            ImageTypeID = ImageTypeID,
                            ImageTypeName = ImageTypeName,
                            ImageToolTip = string.Empty
                        },
                        ImageResource = new ImageResource()
                        {
                            ImageResourceName = imageName,
                            ImageResourceType = new ImageResourceType()
                            {
                                ImageResourceTypeID = ImageResourceTypeID,
                                ImageResourceTypeName = @"/" + assemblyName + @";component/Resources/"
                            }
                        },
                        StatusID = StatusID
                    };

                    // Type full name plus assembly name, e.g.
                    // "NORDABEX.UMS.Client.Presentation.Properties.Resources, Asm", which is the
                    // assembly-qualified form that Type.GetType accepts.
                    var fullResourceName = resourceType.FullName + ", " + assemblyName;
                    ImageFilterConditions.AllItems.Add(new ImageViewModel(imageModel, imageName, fullResourceName));
                }
            }
            // In Mode 2, each item whose trimmed name equals ImageResourceName is highlighted and
            // selected, so later matches override earlier ones.
            if (this.Mode == 2)
            {
                foreach (var item in ImageFilterConditions.AllItems)
                {
                    if (this.ImageResourceName.Trim() == item.ImageResource.ImageResourceName.Trim())
                    {
                        item.ImageResource.ImageResourceHighlight = this.Highlight;
                        ImageFilterConditions.SelectedItem = item;
                        SelectedImage = item;
                        OnPropertyChanged(() => ImageFilterConditions.SelectedItem);
                    }

                }
            }
            // If nothing is selected at this point, the first item is selected and highlighted and
            // its name is copied back into ImageResourceName.
            if (ImageFilterConditions.SelectedItem == null)
            {
                ImageFilterConditions.SelectedItem = ImageFilterConditions.AllItems.FirstOrDefault();
                ImageFilterConditions.SelectedItem.ImageResource.ImageResourceHighlight = this.Highlight;
                SelectedImage = ImageFilterConditions.AllItems.FirstOrDefault();
                SelectedImage.ImageResource.ImageResourceHighlight = this.Highlight;
                ImageResourceName = SelectedImage.ImageResource.ImageResourceName;
            }
            RefreshListItems();
        }

        /// <summary>
        /// Reapplies the list's filter; the callers invoke it after changing highlights or the
        /// selection.
        /// </summary>
        public void RefreshListItems()
        {
            _ImageFilterConditions.ApplyFilter();            
        }
        #endregion

    }
}
