using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation
{
    namespace Reporting.Common
    {
        /// <summary>
        /// The three hardcoded "system" attachment templates: Standard (SystemTemplateId),
        /// the anonymized test-report variant (ObbenixReportTemplateId), and the legacy
        /// template (LegacyTemplateId). Outside debug mode they are filtered out of the
        /// lists on the client side.
        /// </summary>
        public static class SystemAttachmentTemplateGate
        {
            /// <summary>Default Standard system template id.</summary>
            public static readonly Guid SystemTemplateId = new Guid("2e532046-b78e-4e20-9f10-dc6c81205c03");
            /// <summary>Anonymized test-report variant of the system template.</summary>
            public static readonly Guid ObbenixReportTemplateId = new Guid("bab7e702-dfce-4d44-8311-e24f9f7d94ed");
            /// <summary>Legacy system template id.</summary>
            public static readonly Guid LegacyTemplateId = new Guid("308b07b6-e618-40da-a904-d4b29e61aa2a");

            /// <summary>
            /// Set lookup keeps the per-report check constant time; every system id added here is
            /// hidden from the report list.
            /// </summary>
            private static readonly HashSet<Guid> AllSystemTemplateIds = new()
            {
                SystemTemplateId,
                ObbenixReportTemplateId,
                LegacyTemplateId
            };

            /// <summary>
            /// Filters a report list so that it does not show the system templates
            /// when debug mode is off. Debug mode bypasses the filter.
            /// </summary>
            public static IReadOnlyList<ReportDto> FilterReportList(
                IReadOnlyList<ReportDto> reports,
                bool isDebugMode)
            {
                if (isDebugMode)
                {
                    // Returns the caller's own list instance rather than a copy, so the result may
                    // be the same object as the input.
                    return reports;
                }

                // Matches on report Id against all three system ids; a new copy is returned, so
                // the caller's list is never changed. An empty input gives an empty list.
                return reports
                    .Where(r => !AllSystemTemplateIds.Contains(r.Id))
                    .ToList();
            }

            /// <summary>
            /// Filters a template selection list so that it does not show the
            /// Standard system template when debug mode is off. Debug mode bypasses
            /// the filter.
            /// </summary>
            public static IReadOnlyList<ReportDto> FilterTemplateDropdown(
                IReadOnlyList<ReportDto> templates,
                bool isDebugMode)
            {
                if (isDebugMode)
                {
                    return templates;
                }

                // Only the Standard template is removed here, so the anonymized and legacy system
                // templates stay selectable in the dropdown even outside debug mode, unlike in the
                // report list.
                return templates
                    .Where(r => r.Id != SystemTemplateId)
                    .ToList();
            }
        }
    }
}
