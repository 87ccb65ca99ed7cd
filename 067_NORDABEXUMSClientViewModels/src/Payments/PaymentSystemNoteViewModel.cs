/*
 * Read-only wrapper around a payment system note that exposes its ID, text, value and remarks. It
 * adds one derived flag computed from the ID.
 */
using NORDABEX.UMS.Shared.Models.Payments;


namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class PaymentSystemNoteViewModel : ViewModelBase<PaymentSystemNote>
    {
        public int MessageID
        {
            get
            {
                return Model.MessageID;
            }
        }

        public string MessageText
        {
            get
            {
                return Model.MessageText;
            }
        }

        public int MessageValue
        {
            get
            {
                return Model.MessageValue;
            }
        }

        public string Remarks
        {
            get
            {
                return Model.Remarks;
            }
        }

        public bool IsCritical
        {
            // True only when MessageID is exactly 1. Every other ID, including 0 and negative
            // values, gives false.
            get { return MessageID == 1; }
        }

        public PaymentSystemNoteViewModel(PaymentSystemNote PaymentSystemNote)
            : base(PaymentSystemNote)
        { }
    }
}
