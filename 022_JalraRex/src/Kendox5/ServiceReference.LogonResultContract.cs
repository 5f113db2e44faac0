/*
 * Carries the result of a logon call as a data contract: a connection identifier and timeout,
 * three licence flags, a verification flag and two text fields for a second authentication step.
 * DataContractSerializer fills the eight DataMember properties through their setters and keeps
 * undeclared incoming members in ExtensionData for round trips. Each setter stores the value and
 * raises PropertyChanged through RaisePropertyChanged only when it differs from the current one.
 * Strings are compared by reference, and the int and bools by Equals. No member checks that the
 * values agree with each other.
 */
#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LogonResultContract", Namespace="http://www.kendox.com/InfoShare")]
    public class LogonResultContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps this store out of field-based formatting. The data contract
        /// serializer reads and writes it through ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnectionIdField;
        
        /// <summary>
        /// The value has no range check. A message that omits it leaves 0, and a negative value is
        /// stored as given.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ConnectionTimeoutSecondsField;
        
        /// <summary>
        /// No member checks the licence flags against each other, so any mix can be held, including
        /// none or all three true.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsApplicationLicenceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsConcurrentLicenceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsNamedLicenceField;
        
        /// <summary>
        /// This flag defaults to false when absent. Nothing here ties it to
        /// PossibleTwoWayAuthenticationType or TwoWayAuthenticationTargetMail, and each one is set
        /// on its own.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsVerificationCodeNeededField;
        
        /// <summary>
        /// The value is free text, with no check against a set of allowed types. It is null when
        /// the message omits it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PossibleTwoWayAuthenticationTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TwoWayAuthenticationTargetMailField;
        
        /// <summary>
        /// Browsable(false) hides this member from designers, and its setter raises no
        /// notification.
        /// </summary>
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
        public string ConnectionId {
            get {
                return this.ConnectionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ConnectionIdField, value) != true)) {
                    this.ConnectionIdField = value;
                    this.RaisePropertyChanged("ConnectionId");
                }
            }
        }
        
        /// <summary>
        /// The element name on the wire is the property name, because DataMember gives no Name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ConnectionTimeoutSeconds {
            get {
                return this.ConnectionTimeoutSecondsField;
            }
            set {
                // Equals on an int compares values. Assigning 30 when the field already holds 30
                // raises nothing, while going from 30 to 31 raises one ConnectionTimeoutSeconds
                // notification.
                if ((this.ConnectionTimeoutSecondsField.Equals(value) != true)) {
                    this.ConnectionTimeoutSecondsField = value;
                    this.RaisePropertyChanged("ConnectionTimeoutSeconds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsApplicationLicence {
            get {
                return this.IsApplicationLicenceField;
            }
            set {
                // The bool comparison means setting false on a freshly deserialized instance that
                // lacked this member raises nothing, since the field already holds false.
                if ((this.IsApplicationLicenceField.Equals(value) != true)) {
                    this.IsApplicationLicenceField = value;
                    this.RaisePropertyChanged("IsApplicationLicence");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsConcurrentLicence {
            get {
                return this.IsConcurrentLicenceField;
            }
            set {
                if ((this.IsConcurrentLicenceField.Equals(value) != true)) {
                    this.IsConcurrentLicenceField = value;
                    this.RaisePropertyChanged("IsConcurrentLicence");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNamedLicence {
            get {
                return this.IsNamedLicenceField;
            }
            set {
                if ((this.IsNamedLicenceField.Equals(value) != true)) {
                    this.IsNamedLicenceField = value;
                    this.RaisePropertyChanged("IsNamedLicence");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVerificationCodeNeeded {
            get {
                return this.IsVerificationCodeNeededField;
            }
            set {
                if ((this.IsVerificationCodeNeededField.Equals(value) != true)) {
                    this.IsVerificationCodeNeededField = value;
                    this.RaisePropertyChanged("IsVerificationCodeNeeded");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PossibleTwoWayAuthenticationType {
            get {
                return this.PossibleTwoWayAuthenticationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.PossibleTwoWayAuthenticationTypeField, value) != true)) {
                    this.PossibleTwoWayAuthenticationTypeField = value;
                    this.RaisePropertyChanged("PossibleTwoWayAuthenticationType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TwoWayAuthenticationTargetMail {
            get {
                return this.TwoWayAuthenticationTargetMailField;
            }
            set {
                // The string comparison is by reference, so a new instance with the same text
                // still notifies.
                if ((object.ReferenceEquals(this.TwoWayAuthenticationTargetMailField, value) != true)) {
                    this.TwoWayAuthenticationTargetMailField = value;
                    this.RaisePropertyChanged("TwoWayAuthenticationTargetMail");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Each setter passes its own property name as a literal, which listeners compare against.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // The local copy taken just above guards this test against a concurrent unsubscribe.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
