/*
 * Base for DMS settings: XML-serializable, with a name and a Guid ID.
 */
using System.Xml.Serialization;
using System;

using RenvaVex;

namespace TelbeNix
{
    public interface IDMSSettingsBase: ISettings, IXmlSerializable
    {
        string Name { get; set; }
        Guid   ID   { get; set; }
    }
}
