#pragma warning disable
namespace NORDABEX.Utilities.PCI.AuthorizeNet {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class BatchStatisticType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string accountTypeField;

        private string currencyCodeField;

        private decimal chargeAmountField;

        private int chargeCountField;

        private decimal refundAmountField;

        private int refundCountField;

        private int voidCountField;

        private int declineCountField;

        private int errorCountField;

        private decimal returnedItemAmountField;

        private bool returnedItemAmountFieldSpecified;

        private bool returnedItemAmountSpecified1Field;

        private int returnedItemCountField;

        private bool returnedItemCountFieldSpecified;

        private bool returnedItemCountSpecified1Field;

        private decimal chargebackAmountField;

        private bool chargebackAmountFieldSpecified;

        private bool chargebackAmountSpecified1Field;

        private int chargebackCountField;

        private bool chargebackCountFieldSpecified;

        private bool chargebackCountSpecified1Field;

        private int correctionNoticeCountField;

        private bool correctionNoticeCountFieldSpecified;

        private bool correctionNoticeCountSpecified1Field;

        private decimal chargeChargeBackAmountField;

        private bool chargeChargeBackAmountFieldSpecified;

        private bool chargeChargeBackAmountSpecified1Field;

        private int chargeChargeBackCountField;

        private bool chargeChargeBackCountFieldSpecified;

        private bool chargeChargeBackCountSpecified1Field;

        private decimal refundChargeBackAmountField;

        private bool refundChargeBackAmountFieldSpecified;

        private bool refundChargeBackAmountSpecified1Field;

        private int refundChargeBackCountField;

        private bool refundChargeBackCountFieldSpecified;

        private bool refundChargeBackCountSpecified1Field;

        private decimal chargeReturnedItemsAmountField;

        private bool chargeReturnedItemsAmountFieldSpecified;

        private bool chargeReturnedItemsAmountSpecified1Field;

        private int chargeReturnedItemsCountField;

        private bool chargeReturnedItemsCountFieldSpecified;

        private bool chargeReturnedItemsCountSpecified1Field;

        private decimal refundReturnedItemsAmountField;

        private bool refundReturnedItemsAmountFieldSpecified;

        private bool refundReturnedItemsAmountSpecified1Field;

        private int refundReturnedItemsCountField;

        private bool refundReturnedItemsCountFieldSpecified;

        private bool refundReturnedItemsCountSpecified1Field;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string accountType {
            get {
                return this.accountTypeField;
            }
            set {
                this.accountTypeField = value;
                this.RaisePropertyChanged("accountType");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string currencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
                this.RaisePropertyChanged("currencyCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal chargeAmount {
            get {
                return this.chargeAmountField;
            }
            set {
                this.chargeAmountField = value;
                this.RaisePropertyChanged("chargeAmount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int chargeCount {
            get {
                return this.chargeCountField;
            }
            set {
                this.chargeCountField = value;
                this.RaisePropertyChanged("chargeCount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal refundAmount {
            get {
                return this.refundAmountField;
            }
            set {
                this.refundAmountField = value;
                this.RaisePropertyChanged("refundAmount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int refundCount {
            get {
                return this.refundCountField;
            }
            set {
                this.refundCountField = value;
                this.RaisePropertyChanged("refundCount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int voidCount {
            get {
                return this.voidCountField;
            }
            set {
                this.voidCountField = value;
                this.RaisePropertyChanged("voidCount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int declineCount {
            get {
                return this.declineCountField;
            }
            set {
                this.declineCountField = value;
                this.RaisePropertyChanged("declineCount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int errorCount {
            get {
                return this.errorCountField;
            }
            set {
                this.errorCountField = value;
                this.RaisePropertyChanged("errorCount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public decimal returnedItemAmount {
            get {
                return this.returnedItemAmountField;
            }
            set {
                this.returnedItemAmountField = value;
                this.RaisePropertyChanged("returnedItemAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool returnedItemAmountSpecified {
            get {
                return this.returnedItemAmountFieldSpecified;
            }
            set {
                this.returnedItemAmountFieldSpecified = value;
                this.RaisePropertyChanged("returnedItemAmountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("returnedItemAmountSpecified", Order=10)]
        public bool returnedItemAmountSpecified1 {
            get {
                return this.returnedItemAmountSpecified1Field;
            }
            set {
                this.returnedItemAmountSpecified1Field = value;
                this.RaisePropertyChanged("returnedItemAmountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int returnedItemCount {
            get {
                return this.returnedItemCountField;
            }
            set {
                this.returnedItemCountField = value;
                this.RaisePropertyChanged("returnedItemCount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool returnedItemCountSpecified {
            get {
                return this.returnedItemCountFieldSpecified;
            }
            set {
                this.returnedItemCountFieldSpecified = value;
                this.RaisePropertyChanged("returnedItemCountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("returnedItemCountSpecified", Order=12)]
        public bool returnedItemCountSpecified1 {
            get {
                return this.returnedItemCountSpecified1Field;
            }
            set {
                this.returnedItemCountSpecified1Field = value;
                this.RaisePropertyChanged("returnedItemCountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public decimal chargebackAmount {
            get {
                return this.chargebackAmountField;
            }
            set {
                this.chargebackAmountField = value;
                this.RaisePropertyChanged("chargebackAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chargebackAmountSpecified {
            get {
                return this.chargebackAmountFieldSpecified;
            }
            set {
                this.chargebackAmountFieldSpecified = value;
                this.RaisePropertyChanged("chargebackAmountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("chargebackAmountSpecified", Order=14)]
        public bool chargebackAmountSpecified1 {
            get {
                return this.chargebackAmountSpecified1Field;
            }
            set {
                this.chargebackAmountSpecified1Field = value;
                this.RaisePropertyChanged("chargebackAmountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public int chargebackCount {
            get {
                return this.chargebackCountField;
            }
            set {
                this.chargebackCountField = value;
                this.RaisePropertyChanged("chargebackCount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chargebackCountSpecified {
            get {
                return this.chargebackCountFieldSpecified;
            }
            set {
                this.chargebackCountFieldSpecified = value;
                this.RaisePropertyChanged("chargebackCountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("chargebackCountSpecified", Order=16)]
        public bool chargebackCountSpecified1 {
            get {
                return this.chargebackCountSpecified1Field;
            }
            set {
                this.chargebackCountSpecified1Field = value;
                this.RaisePropertyChanged("chargebackCountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public int correctionNoticeCount {
            get {
                return this.correctionNoticeCountField;
            }
            set {
                this.correctionNoticeCountField = value;
                this.RaisePropertyChanged("correctionNoticeCount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool correctionNoticeCountSpecified {
            get {
                return this.correctionNoticeCountFieldSpecified;
            }
            set {
                this.correctionNoticeCountFieldSpecified = value;
                this.RaisePropertyChanged("correctionNoticeCountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("correctionNoticeCountSpecified", Order=18)]
        public bool correctionNoticeCountSpecified1 {
            get {
                return this.correctionNoticeCountSpecified1Field;
            }
            set {
                this.correctionNoticeCountSpecified1Field = value;
                this.RaisePropertyChanged("correctionNoticeCountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public decimal chargeChargeBackAmount {
            get {
                return this.chargeChargeBackAmountField;
            }
            set {
                this.chargeChargeBackAmountField = value;
                this.RaisePropertyChanged("chargeChargeBackAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chargeChargeBackAmountSpecified {
            get {
                return this.chargeChargeBackAmountFieldSpecified;
            }
            set {
                this.chargeChargeBackAmountFieldSpecified = value;
                this.RaisePropertyChanged("chargeChargeBackAmountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("chargeChargeBackAmountSpecified", Order=20)]
        public bool chargeChargeBackAmountSpecified1 {
            get {
                return this.chargeChargeBackAmountSpecified1Field;
            }
            set {
                this.chargeChargeBackAmountSpecified1Field = value;
                this.RaisePropertyChanged("chargeChargeBackAmountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public int chargeChargeBackCount {
            get {
                return this.chargeChargeBackCountField;
            }
            set {
                this.chargeChargeBackCountField = value;
                this.RaisePropertyChanged("chargeChargeBackCount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chargeChargeBackCountSpecified {
            get {
                return this.chargeChargeBackCountFieldSpecified;
            }
            set {
                this.chargeChargeBackCountFieldSpecified = value;
                this.RaisePropertyChanged("chargeChargeBackCountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("chargeChargeBackCountSpecified", Order=22)]
        public bool chargeChargeBackCountSpecified1 {
            get {
                return this.chargeChargeBackCountSpecified1Field;
            }
            set {
                this.chargeChargeBackCountSpecified1Field = value;
                this.RaisePropertyChanged("chargeChargeBackCountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public decimal refundChargeBackAmount {
            get {
                return this.refundChargeBackAmountField;
            }
            set {
                this.refundChargeBackAmountField = value;
                this.RaisePropertyChanged("refundChargeBackAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refundChargeBackAmountSpecified {
            get {
                return this.refundChargeBackAmountFieldSpecified;
            }
            set {
                this.refundChargeBackAmountFieldSpecified = value;
                this.RaisePropertyChanged("refundChargeBackAmountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("refundChargeBackAmountSpecified", Order=24)]
        public bool refundChargeBackAmountSpecified1 {
            get {
                return this.refundChargeBackAmountSpecified1Field;
            }
            set {
                this.refundChargeBackAmountSpecified1Field = value;
                this.RaisePropertyChanged("refundChargeBackAmountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public int refundChargeBackCount {
            get {
                return this.refundChargeBackCountField;
            }
            set {
                this.refundChargeBackCountField = value;
                this.RaisePropertyChanged("refundChargeBackCount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refundChargeBackCountSpecified {
            get {
                return this.refundChargeBackCountFieldSpecified;
            }
            set {
                this.refundChargeBackCountFieldSpecified = value;
                this.RaisePropertyChanged("refundChargeBackCountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("refundChargeBackCountSpecified", Order=26)]
        public bool refundChargeBackCountSpecified1 {
            get {
                return this.refundChargeBackCountSpecified1Field;
            }
            set {
                this.refundChargeBackCountSpecified1Field = value;
                this.RaisePropertyChanged("refundChargeBackCountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public decimal chargeReturnedItemsAmount {
            get {
                return this.chargeReturnedItemsAmountField;
            }
            set {
                this.chargeReturnedItemsAmountField = value;
                this.RaisePropertyChanged("chargeReturnedItemsAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chargeReturnedItemsAmountSpecified {
            get {
                return this.chargeReturnedItemsAmountFieldSpecified;
            }
            set {
                this.chargeReturnedItemsAmountFieldSpecified = value;
                this.RaisePropertyChanged("chargeReturnedItemsAmountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("chargeReturnedItemsAmountSpecified", Order=28)]
        public bool chargeReturnedItemsAmountSpecified1 {
            get {
                return this.chargeReturnedItemsAmountSpecified1Field;
            }
            set {
                this.chargeReturnedItemsAmountSpecified1Field = value;
                this.RaisePropertyChanged("chargeReturnedItemsAmountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public int chargeReturnedItemsCount {
            get {
                return this.chargeReturnedItemsCountField;
            }
            set {
                this.chargeReturnedItemsCountField = value;
                this.RaisePropertyChanged("chargeReturnedItemsCount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chargeReturnedItemsCountSpecified {
            get {
                return this.chargeReturnedItemsCountFieldSpecified;
            }
            set {
                this.chargeReturnedItemsCountFieldSpecified = value;
                this.RaisePropertyChanged("chargeReturnedItemsCountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("chargeReturnedItemsCountSpecified", Order=30)]
        public bool chargeReturnedItemsCountSpecified1 {
            get {
                return this.chargeReturnedItemsCountSpecified1Field;
            }
            set {
                this.chargeReturnedItemsCountSpecified1Field = value;
                this.RaisePropertyChanged("chargeReturnedItemsCountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public decimal refundReturnedItemsAmount {
            get {
                return this.refundReturnedItemsAmountField;
            }
            set {
                this.refundReturnedItemsAmountField = value;
                this.RaisePropertyChanged("refundReturnedItemsAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refundReturnedItemsAmountSpecified {
            get {
                return this.refundReturnedItemsAmountFieldSpecified;
            }
            set {
                this.refundReturnedItemsAmountFieldSpecified = value;
                this.RaisePropertyChanged("refundReturnedItemsAmountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("refundReturnedItemsAmountSpecified", Order=32)]
        public bool refundReturnedItemsAmountSpecified1 {
            get {
                return this.refundReturnedItemsAmountSpecified1Field;
            }
            set {
                this.refundReturnedItemsAmountSpecified1Field = value;
                this.RaisePropertyChanged("refundReturnedItemsAmountSpecified1");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public int refundReturnedItemsCount {
            get {
                return this.refundReturnedItemsCountField;
            }
            set {
                this.refundReturnedItemsCountField = value;
                this.RaisePropertyChanged("refundReturnedItemsCount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refundReturnedItemsCountSpecified {
            get {
                return this.refundReturnedItemsCountFieldSpecified;
            }
            set {
                this.refundReturnedItemsCountFieldSpecified = value;
                this.RaisePropertyChanged("refundReturnedItemsCountSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("refundReturnedItemsCountSpecified", Order=34)]
        public bool refundReturnedItemsCountSpecified1 {
            get {
                return this.refundReturnedItemsCountSpecified1Field;
            }
            set {
                this.refundReturnedItemsCountSpecified1Field = value;
                this.RaisePropertyChanged("refundReturnedItemsCountSpecified1");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
#pragma warning restore
