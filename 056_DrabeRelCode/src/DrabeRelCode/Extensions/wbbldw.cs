/*
 * Writes environment details into the report node held by the base class. It records the
 * application name and version when the licensing services offer an IEnvironmentInformation, then
 * process bitness, whether a debugger is attached and a value built from the current process. The
 * options given at construction decide whether loaded modules are collected.
 */
using System;
using System.Diagnostics;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbbldw : wbbldx
    {
        private EnvironmentReportOptions reportOptions;

        public wbbldw(wbblfi reportNode, EnvironmentReportOptions options) : base(reportNode)
        {
            reportOptions = options;
        }

        public override void ynjnhc()
        {
            Process process = null;
            IEnvironmentInformation environmentInformation =
                LicenseServices.Current.GetService(typeof(IEnvironmentInformation)) as IEnvironmentInformation;
            if (environmentInformation != null)
            {
                tsmfii.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("", 63288), wbbqdx.ivdtqr(760)),
                    environmentInformation.ApplicationName);
                tsmfii.vejhjs(wbblpp.rdcboz(wbbqea.ivdtrb("", 59412), wbbqdx.ivdtqr(761)),
                    environmentInformation.ApplicationVersion);
            }

            tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 63238), wbbqdx.ivdtqr(369)),
                Environment.Is64BitProcess);
            tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 58956), wbbqdx.ivdtqr(762)),
                Debugger.IsAttached);
            process = Process.GetCurrentProcess();
            // The process must be fetched first, because wbblfn.glwcoe reads it along with the
            // module-collection flag.
            tsmfii.vejhjq(wbblpp.rdcboz(wbbqea.ivdtrb("", 59157), wbbqdx.ivdtqr(763)),
                wbblfn.glwcoe(process, reportOptions.CollectLoadeModules));
        }
    }
}
