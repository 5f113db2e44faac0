/*
 * Defines the fixed set of application modes, each with a display name, an image index, a list of
 * sub-modes and an optional visibility rule evaluated against the application context. The static
 * All list is built once, from the private constructor. Each sub-mode pairs a caption with a
 * factory that builds its view model. Modes declared without sub-modes get an empty list.
 * IsVisidle runs the mode's rule and treats a missing rule as visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Navigations;
using Obbenix.Fa.Client.Framework.Presentation.Client;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Vats;

namespace Obbenix.Fa.Client.Framework.Framework
{
    public class AppModeType
    {
        /// <summary>
        /// Optional rule; null means the mode is shown in every context.
        /// </summary>
        private Func<IApplicationContext, bool> _isVisible;

        public string Name { get; }

        /// <summary>
        /// Private, so All holds the only instances.
        /// </summary>
        private AppModeType(string name,
                            int imageIndex,
                            IEnumerable<AppSubModeType> subModes = null,
                            Func<IApplicationContext, bool> isVisible = null)
        {
            Name = name;
            ImageIndex = imageIndex;
            // Materialises the sub-modes into a new list, so SubModes is never null; a null
            // argument yields an empty list.
            SubModes = subModes?.ToList() ?? Enumerable.Empty<AppSubModeType>().ToList();
            _isVisible = isVisible;
        }

        public int ImageIndex { get; }

        public IReadOnlyList<AppSubModeType> SubModes { get; }

        /// <summary>
        /// With no rule, the null-conditional call gives null and `?? true` makes the mode visible.
        /// For example, "Budget" always shows, while "Vat" shows only when the current tenant's
        /// VatRequired is true.
        /// </summary>
        public bool IsVisidle(IApplicationContext context) => _isVisible?.Invoke(context) ?? true;

        /// <summary>
        /// Initialised once, on first use of the type. Entries such as "Master data" pass no
        /// sub-modes and so expose an empty SubModes.
        /// </summary>
        public static IReadOnlyList<AppModeType> All { get; } = new List<AppModeType>
        {
            new(name: "Client / FiscaYear",
                imageIndex: 0,
                subModes: new List<AppSubModeType>
                {
                    new("Client", _ => new ClientsViewModel("Client")),
                    new("Fiscal year", _ => new FiscalYearsViewModel("Fiscal year"))
                }),
            new(name: "Master data", imageIndex: 1),
            new(name: "Chart of Accounts", imageIndex: 2),
            new(name: "Party / Address", imageIndex: 3),
            new(name: "General Ledger", imageIndex: 4),
            new(name: "Payables", imageIndex: 5),
            new(name: "Receivables", imageIndex: 6),
            new(name: "Cockpit",
                imageIndex: 7,
                subModes: new List<AppSubModeType>
                {
                    new("Cockpit Overview", _ => new CockpitViewModel())
                }),
            new(name: "Reporting",
                imageIndex: 8,
                subModes: new List<AppSubModeType>
                {
                    new("Report Overview", _ => new ReportingViewModel())
                }),
            new(name: "Budget", imageIndex: 9),
            new(name: "Consolidation", imageIndex: 10),
            new(name: "Vat",
                imageIndex: 4,
                subModes: new List<AppSubModeType>
                {
                    new("VAT overview", _ => new VatViewModel())
                },
                isVisible: c => c.CurrentTenant.VatRequired)
        };
    }
}
