/*
 * Event argument that carries one ImageViewModel, fixed at construction and exposed read-only to
 * handlers.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Images
{
    public class ImageViewModelEventArgs : EventArgs
    {
        private readonly ImageViewModel _vm;
        public ImageViewModel ImageViewModel
        {
            get { return _vm; }
        }

        public ImageViewModelEventArgs(ImageViewModel arg)
        {
            this._vm = arg;
        }        

    }


}
