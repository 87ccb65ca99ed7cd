/*
 * Wraps an ImageModel for binding. Most properties pass straight through to the wrapped Model, and
 * a few derived read-only values give the image path and tooltip. Both constructors replace a null
 * ImageType or ImageResource with a new empty instance, so the pass-through getters can
 * dereference them without their own null checks. ResourceName and ResourceType live only in this
 * class and are never written to the model.
 */
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Images
{
    public class ImageViewModel : ViewModelBase<ImageModel>
    {
        private string _ResourceType;
        private string _ResourceName;

        public ImageModel Item
        {
            get { return Model; }
        }
        #region Properties

        public int ImageMappingID
        {
            get { return Model.ImageMappingID; }
            // This setter, like those of ImageType, ImageResource, StatusID and SortOrder,
            // notifies on every assignment, even when the new value equals the old one.
            set
            {
                Model.ImageMappingID = value;
                this.OnPropertyChanged(() => ImageMappingID);
            }
        }

        public ImageType ImageType
        {
            get { return Model.ImageType; }
            set
            {
                Model.ImageType = value;
                this.OnPropertyChanged(() => ImageType);
            }
        }

        public ImageResource ImageResource
        {
            get { return Model.ImageResource; }
            set
            {
                Model.ImageResource = value;
                this.OnPropertyChanged(() => ImageResource);
            }
        }

        public int StatusID
        {
            get { return Model.StatusID; }
            set
            {
                Model.StatusID = value;
                this.OnPropertyChanged(() => StatusID);
            }
        }

        public int SortOrder
        {
            get { return Model.SortOrder; }
            set
            {
                Model.SortOrder = value;
                this.OnPropertyChanged(() => SortOrder);
            }
        }
       
        /// <summary>
        /// Joins the resource type name and the resource name with no separator, e.g. "images/" +
        /// "logo.png" gives "images/logo.png", and a null part counts as empty. The constructors
        /// never create ImageResourceType, so it must be set before this is read.
        /// </summary>
        public string ImagePath
        {
            get
            {
                return Model.ImageResource.ImageResourceType.ImageResourceTypeName + Model.ImageResource.ImageResourceName;
            }
        }

        public string ImageToolTipText
        {
            get
            {
                return Model.ImageType.ImageToolTip;
            }
        }

        /// <summary>
        /// True only when the tooltip text is neither null nor empty.
        /// </summary>
        public bool ShowToolTip
        {
            get
            {
                return !String.IsNullOrEmpty(Model.ImageType.ImageToolTip);
            }
        }

        public string ImageResourceHighlight
        {
            get
            {
                return Model.ImageResource.ImageResourceHighlight;
            }
            // Writes into the shared ImageResource object and, unlike the properties above, raises
            // no change notification.
            set
            {
                Model.ImageResource.ImageResourceHighlight=value;
            }
        }

        /// <summary>
        /// Kept only in this view model; setting it raises no notification.
        /// </summary>
        public string ResourceName
        {
            get
            {
                return _ResourceName;
            }
            set
            {
                _ResourceName = value;
            }
        }
        public string ResourceType
        {
            get
            {
                return _ResourceType;
            }
            set
            {
                _ResourceType = value;
            }
        }
        #endregion

        #region Constructors

        public ImageViewModel(ImageModel ImageModel) : base(ImageModel)
        {
            if (Model.ImageType == null)
            {
                Model.ImageType = new ImageType();
            }

            if (Model.ImageResource == null)
            {
                Model.ImageResource = new ImageResource();
            }

        }

        /// <summary>
        /// Applies the same null guards as the first constructor, then records the resource name
        /// and type in the local fields.
        /// </summary>
        public ImageViewModel(ImageModel ImageModel, string resourceName, string resourceType) : base(ImageModel)
        {
            if (Model.ImageType == null)
            {
                Model.ImageType = new ImageType();
            }

            if (Model.ImageResource == null)
            {
                Model.ImageResource = new ImageResource();
            }

            _ResourceName = resourceName;
            _ResourceType = resourceType;
        }
        #endregion

    }
}
