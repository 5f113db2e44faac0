/*
 * File proxy settings for a list, adding list ID, name and sub-items; ISettings and
 * IXmlSerializable are restated, though IFileProxySettings already brings them.
 */
using System.Xml.Serialization;

using RenvaVex;

namespace TelbeNix
{
    public interface IBaseListFileProxySettings: RenvaVex.ISettings,
                                                 IXmlSerializable,
                                                 RenvaVex.IFileProxySettings
    {
        string                  ListID      { get;set;}
        string                  ListName    { get;set;}
        SubListItem[]           SubItems    { get;set;}
    }
}
