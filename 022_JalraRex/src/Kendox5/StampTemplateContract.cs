/*
 * Describes one stamp template: a TemplateName and TemplateText, and background and text colours
 * as integers. It also gives a font by FontName, FontSize and bold, italic and underline flags,
 * plus an integer Rotation. Arrays of these templates are carried by
 * AnnotationSettingsContract.Templates. The class stores the numbers as given with no range
 * checks, so negative sizes or unusual rotations pass through unchanged. Every setter compares
 * with its field, stores the new value on a change and then raises PropertyChanged.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines a stamp template that is offered for the user on a stamp annotation.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="StampTemplateContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class StampTemplateContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized removes this field from binary streams. The data contract serializer fills
        /// it with members that the class does not declare.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Colours are plain ints. The class does not split them into channels, so it is up to
        /// whoever reads them to interpret the bits.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ColorBackgroundField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ColorTextField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FontBoldField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FontItalicField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FontNameField;
        
        /// <summary>
        /// Zero after construction and when absent from a message, because the member is optional
        /// and the constructor sets nothing.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FontSizeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FontUnderlineField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RotationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateTextField;
        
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
        public int ColorBackground {
            get {
                return this.ColorBackgroundField;
            }
            set {
                // int.Equals compares values: setting ColorBackground from 0 to 10 stores it and
                // raises one event, and setting it to 10 again raises none.
                if ((this.ColorBackgroundField.Equals(value) != true)) {
                    this.ColorBackgroundField = value;
                    this.RaisePropertyChanged("ColorBackground");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ColorText {
            get {
                return this.ColorTextField;
            }
            set {
                if ((this.ColorTextField.Equals(value) != true)) {
                    this.ColorTextField = value;
                    this.RaisePropertyChanged("ColorText");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool FontBold {
            get {
                return this.FontBoldField;
            }
            set {
                if ((this.FontBoldField.Equals(value) != true)) {
                    this.FontBoldField = value;
                    this.RaisePropertyChanged("FontBold");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool FontItalic {
            get {
                return this.FontItalicField;
            }
            set {
                if ((this.FontItalicField.Equals(value) != true)) {
                    this.FontItalicField = value;
                    this.RaisePropertyChanged("FontItalic");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FontName {
            get {
                return this.FontNameField;
            }
            set {
                // FontName uses reference comparison, so an equal string from another source still
                // raises FontName.
                if ((object.ReferenceEquals(this.FontNameField, value) != true)) {
                    this.FontNameField = value;
                    this.RaisePropertyChanged("FontName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FontSize {
            get {
                return this.FontSizeField;
            }
            set {
                // There are no bounds: 0 or a negative FontSize is stored and announced like any
                // other value.
                if ((this.FontSizeField.Equals(value) != true)) {
                    this.FontSizeField = value;
                    this.RaisePropertyChanged("FontSize");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool FontUnderline {
            get {
                return this.FontUnderlineField;
            }
            set {
                // Like the other flags, FontUnderline notifies only when it actually flips between
                // false and true.
                if ((this.FontUnderlineField.Equals(value) != true)) {
                    this.FontUnderlineField = value;
                    this.RaisePropertyChanged("FontUnderline");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Rotation {
            get {
                return this.RotationField;
            }
            set {
                // Example: changing Rotation from 0 to 90 raises one event, 90 to 90 raises none,
                // and 450 is stored as 450 with no wrapping.
                if ((this.RotationField.Equals(value) != true)) {
                    this.RotationField = value;
                    this.RaisePropertyChanged("Rotation");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateName {
            get {
                return this.TemplateNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateNameField, value) != true)) {
                    this.TemplateNameField = value;
                    this.RaisePropertyChanged("TemplateName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateText {
            get {
                return this.TemplateTextField;
            }
            set {
                // TemplateText accepts null. Changing between null and text, in either direction,
                // raises the event.
                if ((object.ReferenceEquals(this.TemplateTextField, value) != true)) {
                    this.TemplateTextField = value;
                    this.RaisePropertyChanged("TemplateText");
                }
            }
        }
        
        /// <summary>
        /// Handlers run synchronously inside the setter, after the field is updated. An exception
        /// thrown by a handler propagates out of the property assignment.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Reads the event once into a local, so the null check and the call use the same
            // delegate.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Does nothing, so all fields keep their zero, false or null defaults.
        /// </summary>
        public StampTemplateContract()
        {
        }
    }
}
