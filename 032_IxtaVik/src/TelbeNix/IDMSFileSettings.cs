using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RenvaVex;

namespace TelbeNix
{
    /// <summary>
    /// Settings of a stored DMS file, convertible to and from the file proxy form.
    /// </summary>
    public interface IDMSFileSettings: IDMSSettingsBase
    {
        bool IsAccessed { get; set; }

        string FileID {get;set;}
        Guid ProfileID{ get; set; }

        string FileName {get;set;}
        DateTime ModifyDate {get;set;}

        List<FieldValue> FieldValues { get; set; }

        void             FromProxyFileSettings(IFileProxySettings proxyFileSettings);
        IFileProxySettings ToProxyFileSettings();
        string           GetFileName(string fileName);
        bool IsCorrect { get; }

        //Minimize the data size for Requests to DMS server. We do not need all FieldValues. Only the first (to confirm that they are different)
        void                Minimize();
    }

}
