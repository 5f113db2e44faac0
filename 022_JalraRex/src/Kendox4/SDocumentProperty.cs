namespace JalraRex.Kendox4
{
    using System.Xml.Serialization;
    using System.Diagnostics;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.kendox.com/")]
    public class SDocumentProperty : object, System.ComponentModel.INotifyPropertyChanged
    {

        private string nameField;

        private string[] propertyValuesField;

        private string typeIDField;

        private SPropertyBarcode barcodeField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order = 1)]
        public string[] propertyValues
        {
            get
            {
                return this.propertyValuesField;
            }
            set
            {
                this.propertyValuesField = value;
                this.RaisePropertyChanged("propertyValues");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string typeID
        {
            get
            {
                return this.typeIDField;
            }
            set
            {
                this.typeIDField = value;
                this.RaisePropertyChanged("typeID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public SPropertyBarcode barcode
        {
            get
            {
                return this.barcodeField;
            }
            set
            {
                this.barcodeField = value;
                this.RaisePropertyChanged("barcode");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
