/*
 * Wraps a receipt option for display and turns its numeric ID into the matching ReceiptOptionsType
 * value.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class ReceiptOptionsViewModel : ViewModelBase<ReceiptOptions>
    {
        public int ReceiptOptionsID => Model.ReceiptOptionsID;

        public string Description => Model.Description;

        /// <summary>
        /// Converted from the ID on each read; the ID and the enum values must stay aligned.
        /// </summary>
        public ReceiptOptionsType ReceiptOptionsType => ReceiptOptionsID.ToEnum<ReceiptOptionsType>();

        public ReceiptOptionsViewModel(ReceiptOptions receiptOptions)
            : base(receiptOptions)
        {
        }
    }
}
