using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// The client configurations kept in the attribute table: one row per client and config name
    /// (attCode; "" is the client's own configuration, "CustomSettings" the named custom settings).
    /// A client configuration is XML whose root carries the version the client counts up on each
    /// save and whose DMSSettings element holds the client's DMS manager settings. Custom settings
    /// are Setting elements with a name attribute.
    /// </summary>
    internal static class ConfigHelper
    {
        const string VersionAttribute = "version";
        const string DMSSettingsElement = "DMSSettings";
        const string SettingElement = "Setting";
        const string NameAttribute = "name";

        /// <summary>Reads the configuration of that name of the client (NO_ID or -1: the caller's client).</summary>
        internal static TzCommandError GetConfig(TzNetClient TZ_CI, out string config, string configName, int clientFID = TzConstants.NO_ID)
        {
            config = string.Empty;
            TzDBManager dbm = new TzDBManager(TZ_CI) { Table = TzTable.Attribute };
            dbm.SelFlt = dbm.SelFlt.Empty | TzIsDefaultFilter.attCode | TzIsDefaultFilter.ValueText | TzIsDefaultFilter.ValueClob;
            dbm.Criteria.Add(TzIsDefaultFilter.clientID, TzSQLOperator.equal, ClientFID(TZ_CI, clientFID), true);
            dbm.Criteria.Add(TzIsDefaultFilter.attCode, TzSQLOperator.equal, configName ?? string.Empty, true);
            TzCommandError err = dbm.dbSelect(out TzDataTable dt);
            if (err != TzCommandError.NoError)
                return err;
            config = ExtractConfigString(dt, configName);
            return TzCommandError.NoError;
        }

        /// <summary>Stores the configuration of that name of the client, replacing the stored one.</summary>
        internal static TzCommandError SaveClientConfig(TzNetClient TZ_CI, string config, int clientFID, string configName)
        {
            int clientID = ClientFID(TZ_CI, clientFID);
            TzDBManager dbm = new TzDBManager(TZ_CI) { Table = TzTable.Attribute };
            dbm.Criteria.Add(TzIsDefaultFilter.clientID, TzSQLOperator.equal, clientID, true);
            dbm.Criteria.Add(TzIsDefaultFilter.attCode, TzSQLOperator.equal, configName ?? string.Empty, true);
            TzCommandError err = dbm.dbCount(out int count);
            if (err != TzCommandError.NoError)
                return err;

            dbm.DataRow[TzIsDefaultFilter.ValueClob].Value = config ?? string.Empty;
            dbm.DataRow[TzIsDefaultFilter.lastChange].Value = DateTime.Now;
            if (count > 0)
            {
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzIsDefaultFilter.ValueClob | TzIsDefaultFilter.lastChange;
                return dbm.dbUpdate();
            }
            dbm.DataRow[TzIsDefaultFilter.clientID].Value = clientID;
            dbm.DataRow[TzIsDefaultFilter.attCode].Value = configName ?? string.Empty;
            return dbm.dbInsert();
        }

        /// <summary>The configuration text of that name among the client's attribute rows; empty if none.</summary>
        internal static string ExtractConfigString(DataTable attributes, string configName)
        {
            string code = new TzFieldInfo(TzIsDefaultFilter.attCode).Name;
            string clob = new TzFieldInfo(TzIsDefaultFilter.ValueClob).Name;
            string text = new TzFieldInfo(TzIsDefaultFilter.ValueText).Name;
            foreach (DataRow row in attributes.Rows)
            {
                if (attributes.Columns.Contains(code) && !string.Equals(Convert.ToString(row[code]).Trim(), configName ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                    continue;
                string value = attributes.Columns.Contains(clob) ? Convert.ToString(row[clob]) : null;
                if (string.IsNullOrEmpty(value) && attributes.Columns.Contains(text))
                    value = Convert.ToString(row[text]);
                return value ?? string.Empty;
            }
            return string.Empty;
        }

        /// <summary>The version of a client configuration; 0 when it has none or is no configuration.</summary>
        internal static int GetClientConfigVersion(string config)
        {
            XElement root = Parse(config);
            return int.TryParse((string)root?.Attribute(VersionAttribute), out int version) ? version : 0;
        }

        /// <summary>The DMS manager settings of a client configuration; null when it holds none.</summary>
        internal static string GetDMSSettings(string config) => (string)Parse(config)?.Element(DMSSettingsElement);

        /// <summary>The DMS manager settings that a client row keeps zipped (DMSInfo).</summary>
        internal static string GetDMSSettings(byte[] dmsInfo) =>
            dmsInfo == null || dmsInfo.Length == 0 ? null : TzUtils.UnZip(dmsInfo, true);

        internal static string GetCustomSettings(string config, string settingsName) =>
            (string)Settings(config).FirstOrDefault(s => IsNamed(s, settingsName));

        internal static List<string> GetCustomSettingsNames(string config) =>
            Settings(config).Select(s => (string)s.Attribute(NameAttribute)).ToList();

        /// <summary>The custom settings with that setting added or replaced.</summary>
        internal static string SaveCustomSettings(string config, string settingsName, string value)
        {
            XElement root = Parse(config) ?? new XElement("CustomSettings");
            XElement setting = root.Elements(SettingElement).FirstOrDefault(s => IsNamed(s, settingsName));
            if (setting == null)
                root.Add(setting = new XElement(SettingElement, new XAttribute(NameAttribute, settingsName)));
            setting.Value = value ?? string.Empty;
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>The custom settings without that setting.</summary>
        internal static string DeleteCustomSettings(string config, string settingsName)
        {
            XElement root = Parse(config) ?? new XElement("CustomSettings");
            root.Elements(SettingElement).Where(s => IsNamed(s, settingsName)).Remove();
            return root.ToString(SaveOptions.DisableFormatting);
        }

        static int ClientFID(TzNetClient TZ_CI, int clientFID) => clientFID == TzConstants.NO_ID || clientFID == -1 ? TZ_CI.ClientID : clientFID;

        static IEnumerable<XElement> Settings(string config) => Parse(config)?.Elements(SettingElement) ?? Enumerable.Empty<XElement>();

        static bool IsNamed(XElement setting, string name) => string.Equals((string)setting.Attribute(NameAttribute), name, StringComparison.OrdinalIgnoreCase);

        static XElement Parse(string config)
        {
            if (string.IsNullOrWhiteSpace(config))
                return null;
            try
            {
                return XElement.Parse(config);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }
    }
}
