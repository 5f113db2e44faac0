/*
 * Carries annotation settings as a data contract: two integers, AreaColor and CoveringArea, plus
 * an array of StampTemplateContract entries in Templates. Each setter compares the incoming value
 * with its backing field. Only on a change does it store the value and then call
 * RaisePropertyChanged, so listeners see the new value. Members that data contract deserialization
 * does not recognise are kept in ExtensionData, so they can be written back out unchanged.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines annotation settings that are stored serverside.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AnnotationSettingsContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class AnnotationSettingsContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Holds members the data contract reader did not recognise. NonSerialized makes binary
        /// serialization skip this field, while data contract round trips still carry its contents.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaColorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CoveringAreaField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private StampTemplateContract[] TemplatesField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaColor {
            get {
                return this.AreaColorField;
            }
            set {
                // Value comparison: setting AreaColor from 0 to 0 raises nothing, while setting it
                // from 0 to 255 stores 255 and raises one event named AreaColor.
                if ((this.AreaColorField.Equals(value) != true)) {
                    this.AreaColorField = value;
                    this.RaisePropertyChanged("AreaColor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CoveringArea {
            get {
                return this.CoveringAreaField;
            }
            set {
                if ((this.CoveringAreaField.Equals(value) != true)) {
                    this.CoveringAreaField = value;
                    this.RaisePropertyChanged("CoveringArea");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public StampTemplateContract[] Templates {
            get {
                return this.TemplatesField;
            }
            set {
                // This compares references only. Assigning the same array instance after editing
                // its elements raises no event, and element edits never raise one, so assign a new
                // array to notify listeners.
                if ((object.ReferenceEquals(this.TemplatesField, value) != true)) {
                    this.TemplatesField = value;
                    this.RaisePropertyChanged("Templates");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means that a handler removed on another
            // thread, between the null check and the call, cannot cause a NullReferenceException.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public AnnotationSettingsContract()
        {
        }
    }
}
