using Fusion.Inscribe.Scanning.Common;
using DrabeRelCode;

namespace Fusion.Inscribe.Scanning.API
{
    /// <summary>
    /// Base Class for the Document Worker. Used to process most Common Document Events.
    /// </summary>
    public class DocumentEvents
    {
    }
}
