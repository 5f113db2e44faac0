/*
 * Holds the API settings bound from configuration, where a null flag means "keep the instance's
 * current value" when they are applied.
 */
namespace Obbenix.Modules.Api.Configurations
{
   /// <summary>
   /// Bound from the "ObbenixFaApiConfiguration" configuration section.
   /// </summary>
   public class ObbenixFaApiConfiguration
   {
      public string InstanceName { get; set; }
      public bool? HostRestApi { get; set; }
      public bool? AutoStart { get; set; }
      public bool? AutoCreateDB { get; set; }
      public bool? AutoShrinkDB { get; set; }
      public bool? AutoBackupDB { get; set; }
      public int? RestPort { get; set; }
   }
}
