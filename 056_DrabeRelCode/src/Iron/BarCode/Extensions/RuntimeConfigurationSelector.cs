using System.IO;
using System.Linq;


namespace Iron.BarCode.Extensions
{
    internal class RuntimeConfigurationSelector
    {
        public RuntimeConfigurationEntry Select(string configurationPath, orrasf environment)
        {
            if (!File.Exists(configurationPath)) throw new orrasp($"Unable to located 'runtimes.json' in {configurationPath}");
            var configuration = RuntimeConfiguration.Load(configurationPath);

            RuntimeConfigurationEntry selected = null;
            var osName = environment.mcsfkp;
            var osVersion = environment.mcsfkr.ToString().ToLower().Trim();
            IronSoftware.Logger.Log($"Detecting Configuration from OS:{osName}, Version:{osVersion}", System.ConsoleColor.DarkGreen);

            if (!string.IsNullOrWhiteSpace(osName))
            {
                var candidates = configuration.Configurations.Where(entry => entry.Name?.ToLower().Trim() == osName.ToLower().Trim())
					.ToList();

				selected =
                    // explicit version
                    candidates.FirstOrDefault(entry =>
                    {
                        if (!string.IsNullOrWhiteSpace(entry.Version))
                        {
                            return osVersion.StartsWith(entry.Version.ToLower().Trim());
                        }
                        return false;
                    })

                    // fallback version for all version
                    ?? candidates.FirstOrDefault();
            }

            // Fallback
            if (selected == null)
            {
                selected = configuration.Configurations.FirstOrDefault(entry => entry.Name?.ToLower().Trim() == "any");
            }

            return selected;
        }


    }
}
