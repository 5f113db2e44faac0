/*
 * Holds a nullable timeout and an enabled flag with no validation. The two are set independently,
 * so a timeout can be present while Enabled is false.
 */
using System;
namespace DrabeRelCode.Extensions {
    
    
    internal sealed class TimeoutSettings {
        
        private System.Nullable<System.TimeSpan> timeout;
        
        private bool enabled;
        
        public System.Nullable<System.TimeSpan> Timeout {
            get {
                return this.timeout;
            }
            set {
                this.timeout = value;
            }
        }
        
        public bool Enabled {
            get {
                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }
    }
}
