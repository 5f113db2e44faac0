namespace JalraRex.Kendox4
{
    using System.Xml.Serialization;
    using System.Diagnostics;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.kendox.com/")]
    public class SPropertyTypeLanguages : object, System.ComponentModel.INotifyPropertyChanged
    {

        private string typeIDField;

        private string[][] propertyTypeNamesField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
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

        [System.Xml.Serialization.XmlArrayAttribute(Order = 1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel = 1)]
        public string[][] propertyTypeNames
        {
            get
            {
                return this.propertyTypeNamesField;
            }
            set
            {
                this.propertyTypeNamesField = value;
                this.RaisePropertyChanged("propertyTypeNames");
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
