/*
 * Handles the admin commands for import and export template settings and for the client
 * configuration. It reads its input from the request dataset and writes its results to the output
 * tables. The template methods validate the input, read the first row and check access by settings
 * type. They then serialize a settings object into the Data column, reject duplicate names by
 * counting, write the row, and finally reload the template list with GetTemplateSettings so the
 * caller gets the current list. A second pair of methods lists import templates that have neither
 * a user nor a client owner, and re-creates them as client-owned copies. The client-config methods
 * read the "ClientConfig" input table, load the stored configuration through ConfigHelper, and
 * save the changed string back: either the main config, guarded by a version check, or the
 * custom-settings config.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;

using ObbenixGlobalization;
using IxtaVik;
using TelbeNix;
using JalraRex.Utils;

namespace JalraRex
{
  public partial class TzNetClient : INetClient
  {
    #region Template Settings Admin

    /// <summary>
    /// Creates a template from a single input row. The input is checked against a row count of 1
    /// and the full template column filter before row 0 is read.
    /// </summary>
    internal TzCommandError NewTemplateSettings(){
      TzCommandError err = TzDataManager.CheckInputValues(this, TzTable.Template_Settings, 1, new TzFilter(typeof(TzTemplateSettingsFilter)).All);
      if (err != TzCommandError.NoError)
        return err;
      TzDataTable dataTab = new TzDataTable(TzTable.Template_Settings, this.ds_in);
      TzDataRow dataRow = dataTab.Rows[0];
      // SetType arrives as an int and is cast to the enum. Any value other than Import or Export
      // falls to the default branch of the next switch and returns NoTaskData.
      TzTemplateSettingsType type = (TzTemplateSettingsType)dataRow[TzTemplateSettingsFilter.SetType].IntValue;

      // The access rule depends on the type: Import needs Insert on CLIENT, while Export needs All
      // on CLIENT_MANAGEMENT. A denied caller returns before any database manager is created.
      switch (type){
        case TzTemplateSettingsType.Import:
          if (!Access(TzAccessArea.CLIENT, TzAccessMethod.Insert))
            return TzCommandError.TzAccessDenied;
          break;

        case TzTemplateSettingsType.Export:
          if (!Access(TzAccessArea.CLIENT_MANAGEMENT, TzAccessMethod.All))
            return TzCommandError.TzAccessDenied;
          break;

        default:
          return TzCommandError.NoTaskData;
      }

      // One manager instance serves the client lookup, the name count and the insert, in that
      // order.
      TzDBManager dbManager = new TzDBManager(this.TZ_CI, false);
      switch (type){
        case TzTemplateSettingsType.Import:
          TzImportSettings impSettings = new TzImportSettings();
          impSettings.FillData(dataRow);

          impSettings.Name = dataRow[TzTemplateSettingsFilter.Name].StringTrimValue;
          impSettings.GUID = dataRow.Guid;

          // Ownership rule: a Main import, or one with no client name, is owned by the current
          // user, and ClientFID is set to -1. Otherwise it is owned by the current client, and
          // UserFID is set to -1. For example, a Main import with ImportClient "X" still becomes
          // user-owned, and its client name is cleared.
          if (impSettings.ImportKind == TzImportKind.Main || string.IsNullOrEmpty(impSettings.ImportClient)){
            impSettings.ImportClient = string.Empty;
            dataRow[TzTemplateSettingsFilter.UserFID].Value = this.TZ_CI.UserID;
            dataRow[TzTemplateSettingsFilter.ClientFID].Value = -1;
          } else {
            dataRow[TzTemplateSettingsFilter.UserFID].Value = -1;
            dataRow[TzTemplateSettingsFilter.ClientFID].Value = this.TZ_CI.ClientID;

            // Selects the client row for the current ClientID. A failing select returns its error
            // before anything is written.
            dbManager.Table = TzTable.Client;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzClientFilter.CLIENT;
            dbManager.Criteria.Add(TzClientFilter.FID, TzSQLOperator.Equal, this.TZ_CI.ClientID);
            TzDataTable dataTable = null;
            err = dbManager.dbSelect(out dataTable);
            if (err != TzCommandError.NoError){
              return err;
            }
            // The client name stored inside the serialized settings comes from the session, not
            // from the input row.
            impSettings.ImportClient = this.TZ_CI.ClientName;
          }

          // Name and GUID are copied from the row first, so the serialized Data agrees with the
          // row's own Name and GUID columns.
          dataRow[TzTemplateSettingsFilter.Data].Value = impSettings.Save();
          break;

        case TzTemplateSettingsType.Export:
          TzExportSettings exportSettings = new TzExportSettings();
          exportSettings.FillData(dataRow);

          exportSettings.Name = dataRow[TzTemplateSettingsFilter.Name].StringTrimValue;
          exportSettings.GUID = dataRow.Guid;

          // Export templates are always user-owned, whatever owner values the input row carried.
          dataRow[TzTemplateSettingsFilter.UserFID].Value = this.TZ_CI.UserID;
          dataRow[TzTemplateSettingsFilter.ClientFID].Value = -1;
          dataRow[TzTemplateSettingsFilter.Data].Value = exportSettings.Save();
          break;
      }

      dbManager.DataRow = dataRow;
      // Counts stored templates with the same trimmed name. For a user-owned row only the name is
      // compared; for a client-owned row the count is narrowed to the current client.
      dbManager.SelFlt = dbManager.SelFlt.Empty | TzTemplateSettingsFilter.Name;
      dbManager.Criteria.Add(TzTemplateSettingsFilter.Name, TzSQLOperator.Equal, dataRow[TzTemplateSettingsFilter.Name].StringTrimValue);

      if (dataRow[TzTemplateSettingsFilter.ClientFID].IntValue != -1){
        dbManager.Criteria.Add(TzTemplateSettingsFilter.ClientFID, TzSQLOperator.Equal, this.TZ_CI.ClientID);
      }

      int count = 0;
      err = dbManager.dbCount(out count);
      if (err != TzCommandError.NoError){
        return err;
      }

      // Any match rejects the insert with TzNAMEREGISTERED.
      if (count > 0){
        return TzCommandError.TzNAMEREGISTERED;
      }

      dbManager.DataRow = dataRow;

      err = dbManager.dbInsertWithID();
      if (err != TzCommandError.NoError){
        return err;
      }

      TzDataTable dTable = null;
      // Passes -1 as the type, the same value every template command here uses to reload the list
      // it returns after a change.
      err = GetTemplateSettings((TzTemplateSettingsType)(-1), ref dTable);
      if (err != TzCommandError.NoError){
        return err;
      }
      this.AddOutTable(dTable);

      return err;
    }

    /// <summary>
    /// Updates a template by GUID, or creates it when no stored row has that GUID. The stored row
    /// is looked up before the access check, so an unknown GUID is handled entirely by
    /// NewTemplateSettings and its Insert-based rules.
    /// </summary>
    internal TzCommandError SaveTemplateSettings(){
      TzCommandError err = TzDataManager.CheckInputValues(this, TzTable.Template_Settings, 1, new TzFilter(typeof(TzTemplateSettingsFilter)).All);
      if (err != TzCommandError.NoError)
        return err;

      TzDataTable dataTab = new TzDataTable(TzTable.Template_Settings, this.ds_in);
      TzDataRow dataRow = dataTab.Rows[0];
      TzTemplateSettingsType type = (TzTemplateSettingsType)dataRow[TzTemplateSettingsFilter.SetType].IntValue;

      TzDBManager dbManager = new TzDBManager(this.TZ_CI, false);
      dbManager.Table = TzTable.Template_Settings;
      dbManager.SelFlt = dbManager.SelFlt.All;
      dbManager.Criteria.Add(TzTemplateSettingsFilter.GUID, TzSQLOperator.Equal, dataRow.Guid);

      DataTable dtStored = null;
      err = dbManager.dbSelect(out dtStored);
      if (err != TzCommandError.NoError){
        return err;
      }

      // Hands off to NewTemplateSettings, which re-validates the same input and performs its own
      // access check and name check.
      if (dtStored.Rows.Count == 0){
        return NewTemplateSettings();
      }

      // Same split as on create, except that Import requires Update on CLIENT instead of Insert.
      switch (type){
        case TzTemplateSettingsType.Import:
          if (!Access(TzAccessArea.CLIENT, TzAccessMethod.Update))
            return TzCommandError.TzAccessDenied;
          break;

        case TzTemplateSettingsType.Export:
          if (!Access(TzAccessArea.CLIENT_MANAGEMENT, TzAccessMethod.All))
            return TzCommandError.TzAccessDenied;
          break;

        default:
          return TzCommandError.NoTaskData;
      }

      // Applies the same ownership rule as NewTemplateSettings, but without querying the client
      // table.
      switch (type){
        case TzTemplateSettingsType.Import:
          TzImportSettings impSettings = new TzImportSettings();
          impSettings.FillData(dataRow);

          impSettings.Name = dataRow[TzTemplateSettingsFilter.Name].StringTrimValue;
          impSettings.GUID = dataRow.Guid;

          if (impSettings.ImportKind == TzImportKind.Main || string.IsNullOrEmpty(impSettings.ImportClient)){
            impSettings.ImportClient = string.Empty;
            dataRow[TzTemplateSettingsFilter.UserFID].Value = this.TZ_CI.UserID;
            dataRow[TzTemplateSettingsFilter.ClientFID].Value = -1;
          } else {
            dataRow[TzTemplateSettingsFilter.UserFID].Value = -1;
            dataRow[TzTemplateSettingsFilter.ClientFID].Value = this.TZ_CI.ClientID;
          }

          dataRow[TzTemplateSettingsFilter.Data].Value = impSettings.Save();
          break;

        case TzTemplateSettingsType.Export:
          TzExportSettings exportSettings = new TzExportSettings();
          exportSettings.FillData(dataRow);

          exportSettings.Name = dataRow[TzTemplateSettingsFilter.Name].StringTrimValue;
          exportSettings.GUID = dataRow.Guid;

          dataRow[TzTemplateSettingsFilter.UserFID].Value = this.TZ_CI.UserID;
          dataRow[TzTemplateSettingsFilter.ClientFID].Value = -1;
          dataRow[TzTemplateSettingsFilter.Data].Value = exportSettings.Save();
          break;
      }

      dbManager.DataRow = dataRow;

      dbManager.SelFlt = dbManager.SelFlt.Empty | TzTemplateSettingsFilter.Name;
      // The GUID NotEqual criterion excludes the row being saved. For example, row G1 named "A"
      // saved again as "A" counts 0 and proceeds, while a different row already named "A" makes
      // the count 1.
      dbManager.Criteria.Add(TzTemplateSettingsFilter.Name, TzSQLOperator.Equal, dataRow[TzTemplateSettingsFilter.Name].StringTrimValue, true);
      dbManager.Criteria.Add(TzTemplateSettingsFilter.GUID, TzSQLOperator.NotEqual, dataRow.Guid, true);
      if (dataRow[TzTemplateSettingsFilter.ClientFID].IntValue != -1){
        dbManager.Criteria.Add(TzTemplateSettingsFilter.ClientFID, TzSQLOperator.Equal, this.TZ_CI.ClientID, true);
      }

      int count = 0;
      err = dbManager.dbCount(out count);
      if (err != TzCommandError.NoError){
        return err;
      }

      if (count > 0){
        return TzCommandError.TzNAMEREGISTERED;
      }

      dbManager.DataRow = dataRow;
      // Only Name, Data and the two owner columns are written. SetType and GUID of the stored row
      // are left unchanged, even if the input carries a different SetType.
      dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzTemplateSettingsFilter.Name | TzTemplateSettingsFilter.Data | TzTemplateSettingsFilter.UserFID | TzTemplateSettingsFilter.ClientFID;
      dbManager.Criteria.Add(TzTemplateSettingsFilter.GUID, TzSQLOperator.Equal, dataRow.Guid);

      err = dbManager.dbUpdate();
      if (err != TzCommandError.NoError){
        return err;
      }

      TzDataTable dTable = null;
      err = GetTemplateSettings((TzTemplateSettingsType)(-1), ref dTable);
      if (err != TzCommandError.NoError){
        return err;
      }
      this.AddOutTable(dTable);

      return err;
    }

    internal TzCommandError DeleteTemplateSettings(){
      // Only GUID and SetType are required in the input row for a delete.
      TzCommandError err = TzDataManager.CheckInputValues(this, TzTable.Template_Settings, 1, new TzFilter(typeof(TzTemplateSettingsFilter)).Empty | TzTemplateSettingsFilter.GUID | TzTemplateSettingsFilter.SetType);
      if (err != TzCommandError.NoError)
        return err;

      TzDataTable dataTable = new TzDataTable(TzTable.Template_Settings, this.ds_in);
      TzDataRow dataRow = dataTable.Rows[0];
      int setTypeInt = dataRow[TzTemplateSettingsFilter.SetType].IntValue;
      TzTemplateSettingsType setType = (TzTemplateSettingsType)setTypeInt;

      switch (setType)
      {
        case TzTemplateSettingsType.Import:
          if (!Access(TzAccessArea.CLIENT, TzAccessMethod.Delete))
            return TzCommandError.TzAccessDenied;
          break;

        case TzTemplateSettingsType.Export:
          if (!Access(TzAccessArea.CLIENT_MANAGEMENT, TzAccessMethod.All))
            return TzCommandError.TzAccessDenied;
          break;

        default:
          return TzCommandError.NoTaskData;
      }

      TzDBManager dbManager = new TzDBManager(this, false);
      dbManager.Table = TzTable.Template_Settings;
      // The delete matches both GUID and the given SetType. The row removed is therefore of the
      // type whose access was just checked.
      dbManager.Criteria.Add(TzTemplateSettingsFilter.GUID, TzSQLOperator.Equal, dataRow.Guid);
      dbManager.Criteria.Add(TzTemplateSettingsFilter.SetType, TzSQLOperator.Equal, setTypeInt);
      err = dbManager.dbDelete();
      if (err != TzCommandError.NoError){
        return err;
      }

      TzDataTable dTable = null;
      err = GetTemplateSettings((TzTemplateSettingsType)(-1), ref dTable);
      if (err != TzCommandError.NoError){
        return err;
      }
      this.AddOutTable(dTable);

      return err;
    }

    /// <summary>
    /// Lists import templates whose UserFID and ClientFID are both -1, that is, templates with
    /// neither a user nor a client owner. New and Save always set one of the two. The method also
    /// returns the clients linked to the current login, so the caller can assign a client to each
    /// template.
    /// </summary>
    internal TzCommandError GetInvalidTemplateSettings(){
      TzCommandError err = TzCommandError.NoError;

      if (!Access(TzAccessArea.CLIENT, TzAccessMethod.Update))
        return TzCommandError.TzAccessDenied;

      TzDBManager dbManager = new TzDBManager(this, false);
      DataTable dtTemplates = null;
      dbManager.Table = TzTable.Template_Settings;
      dbManager.SelFlt = dbManager.SelFlt.All;
      dbManager.Criteria.Add(TzTemplateSettingsFilter.ClientFID, TzSQLOperator.Equal, -1);
      dbManager.Criteria.Add(TzTemplateSettingsFilter.UserFID, TzSQLOperator.Equal, -1);
      dbManager.Criteria.Add(TzTemplateSettingsFilter.SetType, TzSQLOperator.Equal, (int)TzTemplateSettingsType.Import);

      err = dbManager.dbSelect(out dtTemplates);
      if (err != TzCommandError.NoError)
      {
        return err;
      }

      TzDataTable dtClients = new TzDataTable(TzTable.Client);
      // Collects the client GUIDs from the user's client links into a set. Duplicates collapse,
      // and membership tests in the filter below are cheap.
      HashSet<Guid> clientGuids = this.sqlHelper
        .FindUserClients(this.TZ_CI.Login)
        .Select(c => c[TzUserClientFrnFilter.ClientGUID].GuidValue)
        .ToHashSet();

      // Copies the matching client rows from the client cache into the output table, instead of
      // querying the database.
      dtClients.Rows.AddRows(this.sqlHelper.ClientCache.Clients.Where(c => clientGuids.Contains(c[TzClientFilter.GUID].GuidValue)).ToList());

      if (err != TzCommandError.NoError){
        return err;
      }

      this.AddOutTable(dtTemplates, null, true);
      this.AddOutTable(dtClients);

      return err;
    }

    /// <summary>
    /// Re-creates ownerless import templates as client-owned copies. The row count passed to the
    /// input check is -1 rather than 1, unlike the single-row methods.
    /// </summary>
    internal TzCommandError SaveInvalidTemplateSettings(){
      TzCommandError err = TzDataManager.CheckInputValues(this, TzTable.Template_Settings, -1, new TzFilter(typeof(TzTemplateSettingsFilter)).All);
      if (err != TzCommandError.NoError)
        return err;

      TzDataTable dataTab = new TzDataTable(TzTable.Template_Settings, this.ds_in);

      if (!Access(TzAccessArea.CLIENT, TzAccessMethod.Update))
        return TzCommandError.TzAccessDenied;

      TzDBManager dbManager = new TzDBManager(this.TZ_CI, false);
      List<Guid> guids = new List<Guid>();
      foreach (TzDataRow dataRow in dataTab.Rows)
      {
        // Each original GUID is recorded once, before it is overwritten, so the IN criterion below
        // holds no duplicates.
        if (!guids.Contains(dataRow.Guid))
          guids.Add(dataRow.Guid);

        // Each copy gets a fresh GUID, so the new row and the original, deleted at the end, are
        // distinct rows.
        dataRow[TzTemplateSettingsFilter.GUID].Value = Guid.NewGuid();

        TzImportSettings impSettings = new TzImportSettings();
        impSettings.FillData(dataRow);

        impSettings.Name = dataRow[TzTemplateSettingsFilter.Name].StringTrimValue;
        impSettings.GUID = dataRow.Guid;

        // Every copy is stored as a BaseUserClient import with UserFID -1, which makes it
        // client-owned.
        impSettings.ImportKind = TzImportKind.BaseUserClient;
        dataRow[TzTemplateSettingsFilter.UserFID].Value = -1;

        // Only rows that name a client are inserted. A row left at -1 is not copied, but its
        // original is still deleted below. For example, G1 with ClientFID 5 and G2 with ClientFID
        // -1 yield one new row for client 5, and both G1 and G2 are removed.
        if (dataRow[TzTemplateSettingsFilter.ClientFID].IntValue != -1)
        {
          dbManager.Table = TzTable.Client;

          dbManager.SelFlt = dbManager.SelFlt.Empty | TzClientFilter.CLIENT;
          dbManager.Criteria.Add(TzClientFilter.FID, TzSQLOperator.Equal, dataRow[TzTemplateSettingsFilter.ClientFID].IntValue);
          TzDataTable dataTable = null;
          err = dbManager.dbSelect(out dataTable);
          if (err != TzCommandError.NoError)
          {
            return err;
          }

          // An unknown client FID stops the whole batch with NoTaskData.
          if (dataTable.Rows.Count == 0)
          {
            return TzCommandError.NoTaskData;
          }

          // The stored client name is read from the client table's CLIENT column, not from the
          // session.
          impSettings.ImportClient = dataTable.Rows[0][TzClientFilter.CLIENT].StringTrimValue;

          dataRow[TzTemplateSettingsFilter.Data].Value = impSettings.Save();
          
          dbManager.DataRow = dataRow;

          err = dbManager.dbInsert();
          if (err != TzCommandError.NoError)
          {
            return err;
          }
        }
      }

      // The table is switched back to Template_Settings, because the loop may have left the
      // manager pointing at the Client table. The originals are deleted only after every row has
      // been processed, and any error returns before this delete.
      dbManager.Table = TzTable.Template_Settings;
      dbManager.Criteria.Add(TzTemplateSettingsFilter.GUID, TzSQLOperator.In, guids);

      err = dbManager.dbDelete();
      if (err != TzCommandError.NoError){
        return err;
      }

      TzDataTable dTable = null;
      err = GetTemplateSettings((TzTemplateSettingsType)(-1), ref dTable);
      if (err != TzCommandError.NoError){
        return err;
      }
      this.AddOutTable(dTable);

      return err;
    }

    #endregion

    #region Client Config Admin
    //-----------------------------------------------------------------------
    /// <summary>
    /// Checks whether the new client config has been changed since the user 
    /// selected it and return a warning to the client. 
    /// Saves the new client config. 
    /// </summary>
    /// <returns>MergeVersionWarning,NoError,or error stack</returns>
    internal TzCommandError SaveClientConfig(){
      // Saves the main config for this client with the DMS comparison turned off, and discards all
      // three out values.
      return this.SaveClientConfig(this.ClientID, false, out _, out _, out _);
    }

    /// <summary>
    /// Like SaveClientConfig but can be used to check differences and get the new and old DMS integration manager.
    /// Do NOT use this anywhere else then from SavClientConfig
    /// </summary>
    internal TzCommandError SaveClientConfig(int clientFID, bool withOutData, out DMSManager oldManager, out DMSManager newManager, out bool areEqual ){
      // These defaults are what the caller receives on every early return, and also whenever
      // withOutData is false.
      areEqual = true;
      oldManager = null;
      newManager = null;

      // Not a client FID given (ex. base info isCblt)
      if (clientFID == -1){
        return TzCommandError.NoError;
      }

      TzDBManager dbManager = new TzDBManager(this, false);

      TzCommandError err = TzCommandError.NoError;

      // Expects exactly one ClientConfig row with a string "value" and a bool
      // "returnVersionError". If the check fails, the method returns NoError and saves nothing.
      err = CheckOnInputValues(this.ds_in, "ClientConfig", 1, "value", typeof(string), -1, "returnVersionError", typeof(bool));
      if (err != TzCommandError.NoError)
        return TzCommandError.NoError;

      string newClientConfig = (string)this.ds_in.Tables["ClientConfig"].Rows[0]["value"];
      bool returnVersionError = (bool)this.ds_in.Tables["ClientConfig"].Rows[0]["returnVersionError"];

      if (string.IsNullOrEmpty(newClientConfig)){
        return TzCommandError.NoError;
      }

      // Get the client config from db
      string oldClientConfig;
      // The empty name selects the main client config. The save at the end of the method uses the
      // same empty name.
      err = ConfigHelper.GetConfig(this, out oldClientConfig, "", clientFID);
      if (err != TzCommandError.NoError)
      {
        return err;
      }

      // An unchanged config string is not written again.
      if (oldClientConfig == newClientConfig)
        return TzCommandError.NoError;

      int newClientConfigVersion = ConfigHelper.GetClientConfigVersion(newClientConfig);
      int oldClientConfigVersion = ConfigHelper.GetClientConfigVersion(oldClientConfig);

      // Version rule: when a config is already stored, the new version must be exactly the old
      // version plus one. With stored version 4, incoming 5 is saved; incoming 4 or 6 is logged
      // and not saved. Whether the caller gets a warning or NoError depends on returnVersionError.
      // When no config is stored yet, any version is accepted.
      if (!string.IsNullOrEmpty(oldClientConfig) && newClientConfigVersion != (oldClientConfigVersion + 1)){
        TzTypesSettings.LogMessage("SaveClientConfig", $"User: {this.UserName}. Client: {this.TZ_CI.ClientName}. Versions are not equals. old version:{oldClientConfigVersion} - new version: {newClientConfigVersion}");
        if (returnVersionError)
          return TzCommandError.TzClientConfigChangedVersionWarning;
        return TzCommandError.NoError;
      }

      // Only the withOutData path builds the DMS managers and fills the out values.
      if(withOutData)
      {
        var oldDmsSettings = ConfigHelper.GetDMSSettings(oldClientConfig);
        var newDmsSettings = ConfigHelper.GetDMSSettings(newClientConfig);
        oldManager = GetDMSManager(oldDmsSettings);
        newManager = GetDMSManager(newDmsSettings);

        // The provider types are sorted before comparing, so only the set of types and their
        // counts matter. For example, [B, A] equals [A, B], but [A] does not equal [A, A].
        if(newDmsSettings != oldDmsSettings)
        {
          var oldTypes = oldManager.Providers.Select(p => p.Type).OrderBy(t => t).ToArray();
          var newTypes = newManager.Providers.Select(p => p.Type).OrderBy(t => t).ToArray();

          areEqual = oldTypes.SequenceEqual(newTypes);

          if(!areEqual)
          {
            TzTypesSettings.LogMessage("SaveClientConfig", $"User: {this.UserName}.Client: {this.TZ_CI.ClientName}.  prev. count: {oldManager.Providers.Count}, curr. count  {newManager.Providers.Count} ");
            // Changing the set of provider types additionally requires All on EXPORT; otherwise
            // the save is refused.
            if (!this.TZ_CI.Access(TzAccessArea.EXPORT, TzAccessMethod.All))
              return TzCommandError.TzAccessDenied;
          }
        } 
      }

      err = ConfigHelper.SaveClientConfig(this, newClientConfig, clientFID, "");

      return err;
    }//SaveClientConfig

    //-----------------------------------------------------------------------
    /// <returns>TzCommandError</returns>
    internal TzCommandError GetClientConfigCustomSettings(TzNetClient TZ_CI){
      // check input values
      if (CheckOnInputValues(this.ds_in, "ClientConfig", -1, "settingsName", typeof(string), -1) != TzCommandError.NoError)
        return err;

      // Get the client config
      string clientConfig;
      // Custom settings live in a separate config, read under ClientCustomSettingsName, not in the
      // main config read with the empty name.
      err = ConfigHelper.GetConfig(this, out clientConfig, ClientCustomSettingsName);
      if (err != TzCommandError.NoError)
      {
        return err;
      }

      // Build the result table
      DataTable outTable = TZ_CI.ds_out.Tables.Add("ClientConfig");
      // The output table is already in ds_out before the loop, with one row added per requested
      // settings name.
      outTable.Columns.Add("settingsName", typeof(string));
      outTable.Columns.Add("value", typeof(string));
      foreach (DataRow r in TZ_CI.ds_in.Tables["ClientConfig"].Rows)
      {
        string s = r["settingsName"].ToString();

        DataRow newRow = outTable.NewRow();
        newRow["settingsName"] = s;

        string customSettingValue = ConfigHelper.GetCustomSettings(clientConfig, s); 
        // Any requested name that has no value stops the request with TzNoCustomSettingsValue.
        if (customSettingValue == null)
        { 
          return TzCommandError.TzNoCustomSettingsValue;
        }

        newRow["value"] = customSettingValue;
        outTable.Rows.Add(newRow);
      }

      return TzCommandError.NoError;
    }

    //-----------------------------------------------------------------------
    /// <returns>TzCommandError</returns>
    internal TzCommandError GetClientConfigCustomSettingsNames(TzNetClient TZ_CI ) {
      // Build the result table
      DataTable outTable = TZ_CI.ds_out.Tables.Add("ClientConfig");
      // The output table is added before the config is read, so it is present in the output even
      // when the read fails.
      outTable.Columns.Add("settingsName", typeof(string)); 

      // Get the client config
      string clientConfig;
      err = ConfigHelper.GetConfig(this, out clientConfig, ClientCustomSettingsName);
      if (err != TzCommandError.NoError)
      {
        return err;
      }

      // Each custom setting name becomes one output row, in the order the helper returns them.
      List<string> customSettingNames = ConfigHelper.GetCustomSettingsNames(clientConfig);
      foreach (string s in customSettingNames)
      {
        DataRow newRow = outTable.NewRow();
        newRow["settingsName"] = s;
        
        outTable.Rows.Add(newRow);
      }

      return TzCommandError.NoError;
    }

    //-----------------------------------------------------------------------
    /// <returns>TzCommandError</returns>
    internal TzCommandError SaveClientConfigCustomSettings(TzNetClient TZ_CI){
      // check input values
      if (CheckOnInputValues(this.ds_in, "ClientConfig", -1, "settingsName", typeof(string), -1, "value", typeof(string), -1) != TzCommandError.NoError)
        return err;

      // Get the client config
      string clientConfig;
      // Loads the custom-settings config, which every input row then modifies.
      err = ConfigHelper.GetConfig(this, out clientConfig, ClientCustomSettingsName);
      if (err != TzCommandError.NoError)
      {
        return err;
      }
      
      foreach (DataRow r in TZ_CI.ds_in.Tables["ClientConfig"].Rows)
      {
        // Update or add the new settings
        clientConfig = ConfigHelper.SaveCustomSettings(clientConfig, r["settingsName"].ToString(), r["value"].ToString());
      }

      // Calls the helper directly with clientFID -1 and the custom-settings name. The -1 early
      // return in this class's SaveClientConfig overload does not apply here.
      err = ConfigHelper.SaveClientConfig(this, clientConfig, -1, ClientCustomSettingsName);
      if (err != TzCommandError.NoError)
      {
        return err;
      }

      return TzCommandError.NoError;
    }

    //-----------------------------------------------------------------------
    /// <returns>TzCommandError</returns>
    internal TzCommandError DeleteClientConfigCustomSettings(TzNetClient TZ_CI){
      // check input values
      if (CheckOnInputValues(this.ds_in, "ClientConfig", -1, "settingsName", typeof(string), -1) != TzCommandError.NoError)
        return err;

      // Get the client config
      string clientConfig;
      err = ConfigHelper.GetConfig(this, out clientConfig, ClientCustomSettingsName);
      if (err != TzCommandError.NoError)
      {
        return err;
      }

      foreach (DataRow r in TZ_CI.ds_in.Tables["ClientConfig"].Rows)
      { 
        // Delete the settings
        clientConfig = ConfigHelper.DeleteCustomSettings(clientConfig, r["settingsName"].ToString());
      }

      // Writes the reduced config back under the custom-settings name, as the save method above
      // does.
      err = ConfigHelper.SaveClientConfig(this, clientConfig, -1, ClientCustomSettingsName);
      if (err != TzCommandError.NoError)
      {
        return err;
      }

      return TzCommandError.NoError;
    }

    #endregion
  }

}
