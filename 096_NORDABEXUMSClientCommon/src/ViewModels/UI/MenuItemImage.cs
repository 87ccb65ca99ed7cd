/*
 * Pairs a bitmap with the static property name and the "full type name, assembly name" string it
 * was read from, so a layout can refer to the image and find it again.
 */
using NORDABEX.UMS.Shared.Models;
using System.Drawing;

namespace NORDABEX.UMS.Client.Common.ViewModels.UI
{
    public class MenuItemImage : ModelBase
    {
        public Bitmap GdiImage
        {
            get;
            private set;
        }

        /// <summary>
        /// Read from the bitmap on each access; the image list in EditUIEntryLayoutViewModel sorts
        /// on Width.
        /// </summary>
        public int Width { get { return GdiImage.Width; } }
        public int Height { get { return GdiImage.Height; } }

        public string ResourceName
        {
            get;
            private set;
        }

        public string ResourceType
        {
            get;
            private set;
        }

        public MenuItemImage(Bitmap GdiImage, string ResourceName, string ResourceType)
        {
            this.GdiImage = GdiImage;
            this.ResourceName = ResourceName;
            this.ResourceType = ResourceType;
        }
    }
}
