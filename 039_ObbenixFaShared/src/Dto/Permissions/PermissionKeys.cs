/*
 * Defines the permission key strings as constants, nested by area and group. Callers name a key by
 * its path, such as PermissionKeys.Reporting.Reports.Design, instead of typing the literal. Each
 * value is that path written in lowercase with dots, ending in the action name.
 */
namespace Obbenix.Fa.Shared.Dto.Permissions;

public static class PermissionKeys
{
    public static class Reporting
    {
        /// <summary>
        /// This key sits directly under Reporting rather than in a group, so its value has only two
        /// segments.
        /// </summary>
        public const string Overview = "reporting.overview";

        /// <summary>
        /// These are const fields, so their values are copied into each compiled caller. Changing a
        /// string means rebuilding the code that uses it, not only this assembly.
        /// </summary>
        public static class Attachments
        {
            public const string Create = "reporting.attachments.create";
            public const string Open = "reporting.attachments.open";
            public const string Edit = "reporting.attachments.edit";
            public const string Duplicate = "reporting.attachments.duplicate";
            public const string Assign = "reporting.attachments.assign";
            public const string Properties = "reporting.attachments.properties";
            public const string Delete = "reporting.attachments.delete";
            public const string Export = "reporting.attachments.export";
        }

        public static class ReportJobs
        {
            public const string Create = "reporting.reportjobs.create";
            public const string Open = "reporting.reportjobs.open";
            public const string Edit = "reporting.reportjobs.edit";
            public const string Duplicate = "reporting.reportjobs.duplicate";
            public const string Properties = "reporting.reportjobs.properties";
            /// <summary>
            /// These item-level keys are separate from the ones for the job itself. For example,
            /// AddItem is reportjobs.additem, which is a different key from reportjobs.create.
            /// </summary>
            public const string AddItem = "reporting.reportjobs.additem";
            public const string DuplicateItem = "reporting.reportjobs.duplicateitem";
            public const string DeleteItem = "reporting.reportjobs.deleteitem";
            public const string MoveItem = "reporting.reportjobs.moveitem";
            public const string PropertyItem = "reporting.reportjobs.propertyitem";
            public const string Delete = "reporting.reportjobs.delete";
            public const string Export = "reporting.reportjobs.export";
        }

        public static class Reports
        {
            public const string Open = "reporting.reports.open";
            public const string Create = "reporting.reports.create";
            /// <summary>
            /// This group uses Clone where Attachments and ReportJobs use Duplicate. It also has
            /// Design and Localize, which the other groups lack.
            /// </summary>
            public const string Clone = "reporting.reports.clone";
            public const string Design = "reporting.reports.design";
            public const string Localize = "reporting.reports.localize";
            public const string Assign = "reporting.reports.assign";
            public const string Properties = "reporting.reports.properties";
            public const string Delete = "reporting.reports.delete";
            public const string Export = "reporting.reports.export";
        }
    }

    public static class Vat
    {
        public static class Control
        {
            public const string Review = "vat.control.review";
        }

        public static class Report
        {
            public const string Return = "vat.report.return";
            public const string Lock = "vat.report.lock";
            public const string Unlock = "vat.report.unlock";
        }
    }
}
