/*
 * Maps permission key strings to rules over a user's SaR rights object and answers which keys a
 * user holds. A rule passes only when all its requirements pass. Each requirement checks either an
 * access area with an access method, or a report type with a method. Both public methods load the
 * user through the account service and evaluate the rules against that user's SaR.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Obbenix.Fa.BuildingBlocks.Application.Authorization;

using JalraRex.MasterDB;

using IxtaVik;

namespace JalraRex.Utils.Helpers
{
    public static class PermissionHelper
    {
        /// <summary>
        /// Static lookup from permission key to rule; keys not listed here are never granted. Every
        /// entry has a single area requirement, so "reporting.reports.delete" is granted exactly
        /// when SaR grants Delete on REPORTING. Keys with the same requirement, such as overview
        /// and reports.open both needing Read on REPORTING, are always granted together.
        /// </summary>
        private static readonly IDictionary<string, PermissionRule> _permissionRules = new Dictionary<string, PermissionRule>()
        {
            ["vat.report.return"] = All(Area(TzAccessArea.VAT_RETURN, TzAccessMethod.FullAccess)),
            ["vat.report.lock"] = All(Area(TzAccessArea.VAT_REPORT_LOCK, TzAccessMethod.FullAccess)),
            ["vat.report.unlock"] = All(Area(TzAccessArea.VAT_REPORT_UNLOCK, TzAccessMethod.FullAccess)),
            ["vat.control.review"] = All(Area(TzAccessArea.VAT_REVIEW, TzAccessMethod.FullAccess)),

            ["reporting.overview"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Read)),
            ["reporting.reports.open"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Read)),
            ["reporting.reports.create"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.reports.clone"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.reports.design"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Modify)),
            ["reporting.reports.localize"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Modify)),
            ["reporting.reports.assign"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.reports.properties"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.reports.delete"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Delete)),
            ["reporting.reports.export"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),

            ["reporting.reportjobs.create"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.reportjobs.open"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Read)),
            ["reporting.reportjobs.edit"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Modify)),
            ["reporting.reportjobs.duplicate"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.reportjobs.properties"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.reportjobs.additem"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Modify)),
            ["reporting.reportjobs.duplicateitem"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Modify)),
            ["reporting.reportjobs.deleteitem"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Modify)),
            ["reporting.reportjobs.moveitem"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Modify)),
            ["reporting.reportjobs.propertyitem"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Modify)),
            ["reporting.reportjobs.delete"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Delete)),
            ["reporting.reportjobs.export"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),

            ["reporting.attachments.create"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.attachments.open"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Read)),
            ["reporting.attachments.edit"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Modify)),
            ["reporting.attachments.duplicate"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.attachments.assign"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.attachments.properties"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write)),
            ["reporting.attachments.delete"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Delete)),
            ["reporting.attachments.export"] = All(Area(TzAccessArea.REPORTING, TzAccessMethod.Write))
        };

        /// <summary>
        /// Evaluates every rule against the user's rights and returns the keys of those that pass
        /// as an array; the user is loaded once for all rules.
        /// </summary>
        public static IReadOnlyCollection<PermissionKey> GetPermissions(UserAccountService userAccountService,
                                                                        string userId,
                                                                        CancellationToken cancellationToken)
        {
            UserAccount user = GetUser(userAccountService, userId);
            return _permissionRules.Where(x => x.Value.IsAllowed(user.SaR))
                                   .Select(x => PermissionKey.Of(x.Key))
                                   .ToArray();
        }

        /// <summary>
        /// Returns false for an unknown key before any user lookup; otherwise only the single
        /// matching rule is evaluated.
        /// </summary>
        public static bool HasPermission(UserAccountService userAccountService,
                                         string userId,
                                         PermissionKey permission,
                                         CancellationToken cancellationToken)
        {
            if (!_permissionRules.TryGetValue(permission.Value, out PermissionRule? permissionRule))
                return false;
            UserAccount user = GetUser(userAccountService, userId);
            return permissionRule.IsAllowed(user.SaR);
        }

        /// <summary>
        /// Shorthand used by the rule table to combine requirements.
        /// </summary>
        private static PermissionRule All(params PermissionRequirement[] requirements)
        {
            return PermissionRule.All(requirements);
        }

        /// <summary>
        /// Shorthand for an area requirement; the method defaults to Read when omitted.
        /// </summary>
        private static PermissionRequirement Area(TzAccessArea area, TzAccessMethod method = TzAccessMethod.Read)
        {
            return PermissionRequirement.ForAccessArea(area, method);
        }

        private static UserAccount GetUser(UserAccountService userAccountService, string userId)
        {
            // Both public methods go through here, so the user is always fetched with the same
            // flags.
            return userAccountService.GetUser(userId, false, true);
        }

        /// <summary>
        /// Conjunction of requirements; with an empty requirement list, IsAllowed returns true.
        /// </summary>
        private sealed class PermissionRule
        {
            /// <summary>
            /// Fixed at construction; the params array passed to All is kept as this collection.
            /// </summary>
            private readonly IReadOnlyCollection<PermissionRequirement> _requirements;

            private PermissionRule(IReadOnlyCollection<PermissionRequirement> requirements)
            {
                _requirements = requirements;
            }

            public static PermissionRule All(params PermissionRequirement[] requirements)
            {
                return new PermissionRule(requirements);
            }

            /// <summary>
            /// Stops at the first failing requirement, so later requirements are not evaluated.
            /// </summary>
            public bool IsAllowed(SaR sar)
            {
                foreach (PermissionRequirement requirement in _requirements)
                {
                    if (!requirement.IsAllowed(sar))
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Holds either an access area or a report type, plus the method to check; each factory
        /// sets exactly one of the two.
        /// </summary>
        private sealed class PermissionRequirement
        {
            private readonly TzAccessArea? _accessArea;
            private readonly TzAccessMethod _accessMethod;
            private readonly TzReportType? _reportType;

            /// <summary>
            /// Private, so requirements are built only through the two factories.
            /// </summary>
            private PermissionRequirement(TzAccessArea? accessArea, TzReportType? reportType, TzAccessMethod accessMethod)
            {
                _accessArea = accessArea;
                _reportType = reportType;
                _accessMethod = accessMethod;
            }

            public static PermissionRequirement ForAccessArea(TzAccessArea accessArea, TzAccessMethod accessMethod)
            {
                return new PermissionRequirement(accessArea, null, accessMethod);
            }

            public static PermissionRequirement ForReportType(TzReportType reportType, TzAccessMethod accessMethod)
            {
                return new PermissionRequirement(null, reportType, accessMethod);
            }

            public bool IsAllowed(SaR sar)
            {
                // An area takes precedence when set; otherwise the report type's entry in SaR is
                // checked, and a requirement with neither set denies access.
                if (_accessArea is not null)
                    return sar.Access(_accessArea.Value, _accessMethod);

                return _reportType is not null && sar[_reportType.Value].Access(_accessMethod);
            }
        }

    }
}
