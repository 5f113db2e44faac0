/*
 * Reads the "ObbenixFaApiConfiguration" section and copies its values onto the current instance of
 * the given legacy server settings, editing that object in place. If the section is missing, it
 * stops at once. Otherwise it makes sure the instance list holds the current instance. It then
 * sets the master database and the tenant databases from the connection strings. Last, it
 * overwrites each optional flag that has a value.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Configuration;
using Obbenix.Fa.BuildingBlocks.Application.Extentions;
using JalraRex.Utils.Helpers;
using IxtaVik;

namespace Obbenix.Modules.Api.Configurations
{
   public static class ConfigurationExtension
   {
      /// <summary>
      /// The changes land on legacyServerSettings.Current and the objects it holds, not on a new
      /// copy.
      /// </summary>
      public static ObbenixFaApiConfiguration ApplyLegacyServerConfiguration(this IConfiguration configuration, IServerSettings legacyServerSettings)
      {
         // 1) App configuration lesen
         ObbenixFaApiConfiguration? config = configuration.GetSection("ObbenixFaApiConfiguration").Get<ObbenixFaApiConfiguration>();

         if (config == null)
         {
            // Without the bound section nothing is applied, not even the connection strings.
            return null;
         }

         // 2) ObbenixInstance dorthin kopieren, wohin er in ObbenixFAServer gehört
         ObbenixInstance instance = legacyServerSettings.Current;

         // Sicherstellen, dass es eine Instanz gibt
         if (legacyServerSettings.Instances.Count == 0)
         {
            // An empty instance list gets the current instance, so the list is never left without
            // it.
            legacyServerSettings.Instances.Add(instance);
         }

         // Master-DB 
         string masterConnStr = configuration.GetConnectionString("masterDb");

         // A blank or missing "masterDb" string leaves the existing MasterDb as it was.
         if (!string.IsNullOrWhiteSpace(masterConnStr))
         {
            ObbenixDB masterObbenixDb = new ObbenixDB();
            masterObbenixDb.ApplySqlConnectionString(masterConnStr);
            instance.DBSettings.MasterDb = masterObbenixDb;
         }


         IReadOnlyList<ConnectionStringInfo>? tenantConnections =
                 configuration.GetAllTenantConnectionStrings();

         // The server list is cleared only when at least one tenant string exists, so an empty
         // result keeps the existing entries.
         if (tenantConnections.Any())
         {
            // Alte, statische Einträge entfernen
            instance.DBSettings.Servers.Clear();

            foreach (ConnectionStringInfo item in tenantConnections)
            {
               ObbenixDB serverDb = new ObbenixDB();

               serverDb.Alias = item.Name;   // z.B. "obbenixFA" oder "obbenixVTG"      
               serverDb.ApplySqlConnectionString(item.ConnectionString);
               // Each tenant database added here is marked active.
               serverDb.IsInactive = false;

               instance.DBSettings.AddDB(serverDb, true);
            }
         }

         // Instanz-Name / Basisdaten
         if (!string.IsNullOrWhiteSpace(config.InstanceName))
         {
            instance.Name = config.InstanceName;
            // This also writes the static TzTypesSettings.ServerInstance, which is shared across
            // the process.
            TzTypesSettings.ServerInstance = config.InstanceName;
         }


         // Werte überschreiben, falls gesetzt
         if (config.HostRestApi.HasValue)
            instance.HostRestApi = config.HostRestApi.Value;

         // A null flag keeps the instance's current value; for example, a missing AutoStart key
         // leaves instance.AutoStart unchanged.
         if (config.AutoStart.HasValue)
            instance.AutoStart = config.AutoStart.Value;

         if (config.AutoCreateDB.HasValue)
            instance.AutoCreateDB = config.AutoCreateDB.Value;

         if (config.AutoShrinkDB.HasValue)
            instance.AutoShrinkDB = config.AutoShrinkDB.Value;

         if (config.AutoBackupDB.HasValue)
            instance.AutoBackupDB = config.AutoBackupDB.Value;

         return null;
      }
   }

}
