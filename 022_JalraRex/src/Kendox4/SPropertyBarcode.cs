namespace JalraRex.Kendox4
{
    using System.Xml.Serialization;
    using System.Diagnostics;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.kendox.com/")]
    public class SPropertyBarcode : object, System.ComponentModel.INotifyPropertyChanged
    {

        private int cutFromField;

        private int cutToField;

        private string searchCriterionField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public int cutFrom
        {
            get
            {
                return this.cutFromField;
            }
            set
            {
                this.cutFromField = value;
                this.RaisePropertyChanged("cutFrom");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public int cutTo
        {
            get
            {
                return this.cutToField;
            }
            set
            {
                this.cutToField = value;
                this.RaisePropertyChanged("cutTo");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string searchCriterion
        {
            get
            {
                return this.searchCriterionField;
            }
            set
            {
                this.searchCriterionField = value;
                this.RaisePropertyChanged("searchCriterion");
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
