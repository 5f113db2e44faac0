/*
 * XML-serializable settings of a scheduled action: its ActionType, details, and read-only flags
 * for SQL initialisation and client or multi-client dependence.
 */
using System.Xml.Serialization;

namespace RenvaVex
{
    public interface IActionSettings : ISettings, IXmlSerializable
    {
        bool InitSQL { get; }

        bool ClientDependent { get; }

        ActionType ActionType { get; }

        string Details { get; }

        bool MultiClientDependent { get; }
    }
}
