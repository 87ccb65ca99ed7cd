#pragma warning disable
namespace NORDABEX.Utilities.PCI.AuthorizeNet {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class BatchDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string batchIdField;

        private System.DateTime settlementTimeUTCField;

        private bool settlementTimeUTCFieldSpecified;

        private System.DateTime settlementTimeLocalField;

        private bool settlementTimeLocalFieldSpecified;

        private string settlementStateField;

        private string paymentMethodField;

        private string marketTypeField;

        private string productField;

        private BatchStatisticType[] statisticsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string batchId {
            get {
                return this.batchIdField;
            }
            set {
                this.batchIdField = value;
                this.RaisePropertyChanged("batchId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime settlementTimeUTC {
            get {
                return this.settlementTimeUTCField;
            }
            set {
                this.settlementTimeUTCField = value;
                this.RaisePropertyChanged("settlementTimeUTC");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool settlementTimeUTCSpecified {
            get {
                return this.settlementTimeUTCFieldSpecified;
            }
            set {
                this.settlementTimeUTCFieldSpecified = value;
                this.RaisePropertyChanged("settlementTimeUTCSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime settlementTimeLocal {
            get {
                return this.settlementTimeLocalField;
            }
            set {
                this.settlementTimeLocalField = value;
                this.RaisePropertyChanged("settlementTimeLocal");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool settlementTimeLocalSpecified {
            get {
                return this.settlementTimeLocalFieldSpecified;
            }
            set {
                this.settlementTimeLocalFieldSpecified = value;
                this.RaisePropertyChanged("settlementTimeLocalSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string settlementState {
            get {
                return this.settlementStateField;
            }
            set {
                this.settlementStateField = value;
                this.RaisePropertyChanged("settlementState");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string paymentMethod {
            get {
                return this.paymentMethodField;
            }
            set {
                this.paymentMethodField = value;
                this.RaisePropertyChanged("paymentMethod");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string marketType {
            get {
                return this.marketTypeField;
            }
            set {
                this.marketTypeField = value;
                this.RaisePropertyChanged("marketType");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
                this.RaisePropertyChanged("product");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("statistic", IsNullable=false)]
        public BatchStatisticType[] statistics {
            get {
                return this.statisticsField;
            }
            set {
                this.statisticsField = value;
                this.RaisePropertyChanged("statistics");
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
