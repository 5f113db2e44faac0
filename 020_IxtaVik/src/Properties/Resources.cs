using System.IO;

namespace ObbenixLib.Properties
{
    /// <summary>The resources of the library: Obbenix is the schema script of a new Obbenix database (Obbenix.sql).</summary>
    internal static class Resources
    {
        internal static string Obbenix
        {
            get
            {
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("ObbenixLib.Properties.Obbenix.sql"))
                using (var reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }
    }
}
