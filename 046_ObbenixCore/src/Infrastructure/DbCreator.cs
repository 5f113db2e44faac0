/*
 * Applies versioned SQL migration scripts embedded in an assembly to the database.
 * UpgradeDatabaseToLatestVersion selects manifest resources matching the prefixes, derives a
 * Version from each name and sorts them in ascending order. It reads the current schema version
 * through MetaHelper and then runs, in that order, only the scripts with a higher version. Each
 * script is read as UTF-8 text, split on GO lines and executed batch by batch.
 */
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;

namespace Obbenix.Core.Infrastructure
{
    /// <summary>
    /// Upgrades the database structure from embedded SQL scripts.
    /// </summary>
    public class DbCreator : IDbCreator
    {
        /// <summary>
        /// Upgrade the database.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="resourcePrefixes"></param>
        public async Task UpgradeDatabaseToLatestVersion(ObbenixContext context, string[] resourcePrefixes)
        {
            // Null or empty prefixes fall back to the default migrations namespace.
            if (resourcePrefixes is not { Length: > 0 })
            {
                resourcePrefixes = ["Obbenix.Core.Database.Schema.Migrations."];
            }

            // Resources come from the assembly of the schema namespace's DbCreator type, not from
            // this class's assembly.
            var asm = typeof(Obbenix.Core.Database.Schema.DbCreator).Assembly;

            // Keeps names ending in .sql or containing no ".sql" at all, so "Prefix.1.2.sql.bak"
            // is dropped while an extensionless "Prefix.1.2" is kept.
            bool IsWanted(string n) =>
                resourcePrefixes.Any(p => n.StartsWith(p, StringComparison.OrdinalIgnoreCase)) &&
                (n.EndsWith(".sql", StringComparison.OrdinalIgnoreCase) || !n.Contains(".sql"));

            // Uses the first prefix that yields a parseable version. Names with none get null,
            // which sorts first and is filtered out below. Version compares numerically, so 1.10
            // sorts after 1.9.
            var mfnames = asm.GetManifestResourceNames()
                    .Where(IsWanted)
                    .Select(n => new
                    {
                        Name = n,
                        Version = resourcePrefixes
                            .Select(pre => TryGetVersionFromResourceName(n, pre))
                            .FirstOrDefault(v => v != null)
                    })
                    .OrderBy(x => x.Version)
                    .ToList()
                ;

            // The Version constructor throws if the stored schema version string is not parseable.
            var currentVersion = new Version(await MetaHelper.GetDbJsonSchemaVersionAsync(context));

            // The comparison is strictly greater, so the script equal to the current version is
            // not run again.
            foreach (var item in mfnames
                         .Where(x => x.Version is not null && x.Version > currentVersion)
                    )
            {
                var text = ReadEmbeddedText(asm, fullName: item.Name);

                // Runs synchronously. A failing batch throws and leaves every later script
                // unapplied.
                ExecuteBatches(context, text);
            }
        }

        private static string ReadEmbeddedText(Assembly asm, string? fullName = null, IEnumerable<string>? endsWithAny = null)
        {
            // Throws FileNotFoundException when the assembly has no resource by that exact name.
            string Read(Assembly asm, string resourceFullName)
            {
                using var stream = asm.GetManifestResourceStream(resourceFullName)
                                   ?? throw new FileNotFoundException($"EmbeddedResource not found: {resourceFullName}");

                using var reader = new StreamReader(stream, Encoding.UTF8, detectEncodingFromByteOrderMarks: true);
                return reader.ReadToEnd();
            }

            // An explicit fullName wins; otherwise the first suffix in endsWithAny that matches
            // any resource is used.
            if (!string.IsNullOrWhiteSpace(fullName))
            {
                return Read(asm, fullName);
            }

            foreach (var end in endsWithAny ?? Enumerable.Empty<string>())
            {
                var match = asm.GetManifestResourceNames()
                    .FirstOrDefault(n => n.EndsWith(end, StringComparison.OrdinalIgnoreCase));

                if (match != null)
                {
                    return Read(asm, match);
                }
            }

            throw new InvalidOperationException("Failed to find the required EmbeddedResource.Check how<Link> is specified in the.csproj or add<LogicalName>.");
        }

        /// <summary>
        /// Try to extract version from the resource name like "Migrations.1.2.3.sql" => 1.2.3.
        /// Returns null if not found.
        /// </summary>
        private static Version? TryGetVersionFromResourceName(string resourceFullName, string prefix)
        {
            var start = resourceFullName.IndexOf(prefix, StringComparison.OrdinalIgnoreCase);

            // With the default prefix, "Obbenix.Core.Database.Schema.Migrations.1.2.3.sql" leaves
            // "1.2.3.sql", and stripping the extension gives "1.2.3".
            var sub = resourceFullName.Substring(start + prefix.Length);

            // strip extension
            if (sub.EndsWith(".sql", StringComparison.OrdinalIgnoreCase))
            {
                sub = sub.Substring(0, sub.Length - 4);
            }

            // Version.TryParse needs two to four numeric parts, so "5" or "1.2.3-beta" give null
            // and are skipped.
            return Version.TryParse(sub, out var v) ? v : null;
        }

        /// <summary>
        /// Split SQL text into batches separated by GO (on their own line).
        /// </summary>
        private static IEnumerable<string> SplitSqlBatches(string sql)
        {
            // Multiline makes ^ and $ match at line boundaries, so GO splits only when it stands
            // alone on a line, in any case. The GO lines themselves are removed.
            var chunks = Regex.Split(sql, @"^\s*GO\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            // Whitespace-only chunks, such as text after a trailing GO, are dropped so that no
            // empty command is sent.
            return chunks.Where(chunk => !string.IsNullOrWhiteSpace(chunk));
        }

        /// <summary>
        /// Executes the script batch by batch.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sql"></param>
        private static void ExecuteBatches(ObbenixContext context, string sql)
        {
            var batches = SplitSqlBatches(sql).ToList();

            // Each batch is sent as its own ExecuteSqlRaw call, in file order.
            foreach (var batch in batches)
            {
                context.Database.ExecuteSqlRaw(batch);
            }
        }
    }
}
