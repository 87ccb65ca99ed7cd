/*
 * Event argument that carries one StockCertificateViewModel, set once in the constructor and
 * offered to handlers only through a read-only property.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
    public class StockCertificateViewModelEventArgs : EventArgs
    {
        private readonly StockCertificateViewModel _vm;
        public StockCertificateViewModel StockCertificateViewModel
        {
            get { return _vm; }
        }

        public StockCertificateViewModelEventArgs(StockCertificateViewModel arg)
        {
            this._vm = arg;
        }        
    }
}
