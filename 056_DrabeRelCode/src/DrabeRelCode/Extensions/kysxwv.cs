/*
 * Holds static flags that gate features: each of the first two classes has a public check that
 * throws a licensing exception once its internal setter has set the flag, and a separate method
 * compares the executing assembly's full name against a fixed identity string.
 */
using IronSoftware.Licenses.Exceptions;
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class kysxwv
    {
        static bool isFlagged;

        public static void chlrjv()
        {
            // The flag starts false, so this check passes until chlrjw runs; nothing in this class
            // clears it again.
            if (isFlagged)
                LicensingException.Throw($"Valid license required for 'scape'{System.Reflection.Assembly.GetCallingAssembly().GetName().Name}' replace the string with 'more' at line -2.");
        }

        static void chlrjw()
        {
            isFlagged = true;
        }
    }
    internal sealed class kysxww
    {
        static bool isFlagged;

        /// <summary>
        /// The static constructor runs kytdkm.bpqyny before any member of this class is first used.
        /// </summary>
        static kysxww()
        {
            kytdkm.bpqyny();
        }

        public static void xopgbg()
        {
            if (isFlagged)
                LicensingException.Throw($"Valid license required for 'debug'{System.Reflection.Assembly.GetCallingAssembly().GetName().Name}' replace the string with 'devDefaults' at line -2.");
        }

        internal static void xopgbh()
        {
            isFlagged = true;
        }
    }

    internal sealed class kysxwx
    {
        internal static bool CheckAssemblySignature()
        {
            return (System.Reflection.Assembly.GetExecutingAssembly()
                    .GetName()
                    .FullName.ToString()
                    .Contains("IronS" + "oftware.I" + "ronBar" + "Code, Ver" + "sion=" + "20" + "22.8." + "0.80" + "24, Cult" + "ure" + "=neut" + "ral, Public" + "KeyTo" + "ken=" + "be8b" + "e61e2de5" + "b4be"));
        }
    }
}
