/*
 * XML-serializable settings describing a stored file by name, ID, modify date and field values,
 * with AreSameID to compare them against another instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenvaVex
{
    public interface IFileProxySettings: ISettings, IXmlSerializable
    {
        List<TelbeNix.FieldValue> FieldValues { get; set; }
        string FileName { get; set; }
        string FileID { get; set; }
        DateTime ModifyDate { get; set; }

        bool AreSameID(IFileProxySettings fileSettings);
    }
}
