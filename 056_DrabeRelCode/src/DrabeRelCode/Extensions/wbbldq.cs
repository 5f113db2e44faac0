/*
 * Supplies one shared wbbldq instance that answers the licensing library's environment questions,
 * mostly by forwarding to wbblgr, wbblgq and wbblgj. ProcessName repeats ApplicationName, and
 * InstanceCount falls back to counting running processes when its primary source throws.
 */
namespace DrabeRelCode.Extensions
{
    sealed class wbbldq: Torsavex.Licensing.IEnvironmentInformation
    {
        /// <summary>
        /// Created once in the static constructor and shared by all callers.
        /// </summary>
        public static readonly wbbldq saqwyf;

        static

            wbbldq
            ()
        {

            saqwyf

                = new

                    wbbldq
                ();

        }

        public bool IsVirtualEnvironment => wbblgr.qhmviq;

        public string VirtualEnvironment => wbblgr.qhmvir;

        public bool IsSystemClockRollback => wbblgq.pwppnz(null);

        public string ApplicationName =>

            wbblgj.weytyp;

        public string ProcessName

            => ApplicationName;

        public int InstanceCount
        {
            get
            {

                try
                {
                    return wbblgj.weytyq;
                }
                catch (System.Exception)
                {
                    // The count uses the current process's name, and it includes the current
                    // process itself.
                    return System.Diagnostics.Process.GetProcessesByName(

                        System.Diagnostics.Process.
                        GetCurrentProcess().ProcessName)

                        .Length;
                }
            }
        }

        public string ApplicationVersion =>

            wbblgq.pwppoa();

        public bool Is64BitProcess =>

            System.Environment.Is64BitProcess;

        public string GetLicenseUsageMode(
            Torsavex.Licensing.ILicenseContext context
            )
        {
            // A null context gives an empty string, not null or an exception.
            if (context != null)
            {
                return context.ContextName;
            }

            return string.Empty;
        }
    }
}
