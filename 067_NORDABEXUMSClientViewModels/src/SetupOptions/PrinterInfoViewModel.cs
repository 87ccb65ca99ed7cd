/*
 * Exposes a PrinterInfoModel's name, default flag, port name and port description for binding.
 * Each setter writes straight to the model and raises a changed notice on every assignment, with
 * no equality check, so assigning the current value still notifies.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.SetupOptions;
using System.Windows;
using IOPath = System.IO.Path;

namespace NORDABEX.UMS.Client.ViewModels.SetupOptions
{
    public class PrinterInfoViewModel : ViewModelBase<PrinterInfoModel>
    {
        public string PrinterName
        {
            get { return Model.PrinterName; }
            set
            {
                Model.PrinterName = value;
                OnPropertyChanged(() => PrinterName);
            }
        }

        public bool IsDefault
        {
            get { return Model.IsDefault; }
            set
            {
                Model.IsDefault = value;
                OnPropertyChanged(() => IsDefault);
            }
        }

        public string PortName
        {
            get { return Model.PortName; }
            set
            {
                Model.PortName = value;
                OnPropertyChanged(() => PortName);
            }
        }

        public string PortDesc
        {
            get { return Model.PortDesc; }
            set
            {
                Model.PortDesc = value;
                OnPropertyChanged(() => PortDesc);
            }
        }

        /// <summary>
        /// The printer model is handed to the base, and every property reads through it as Model.
        /// </summary>
        public PrinterInfoViewModel(PrinterInfoModel printer)
            : base(printer)
        { }
    }
}
