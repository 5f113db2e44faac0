/*
 * Declares an abstract step type built on upnntt; subclasses must implement Process, while
 * CreateResult returns the default of upnnue whatever source is passed.
 */
namespace DrabeRelCode.Extensions
{
    using System.Diagnostics;
    using System.Drawing.Design;
    using System.Security;
    using System.Security.Cryptography;
    using System.Web;
    using System.Xml.Serialization;
    using Microsoft.CSharp;
    
    
    internal abstract class ProcessingStepBase : upnntt
    {
        
        public abstract void Process(upnnqo input);
        
        public upnnue CreateResult(upnnqp source)
        {
            return default(upnnue);
        }
    }
}
