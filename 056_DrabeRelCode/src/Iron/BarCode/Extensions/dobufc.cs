/*
 * Holds process-wide licence state: the dobufs config and product, set once by qajyhr, and two
 * on/off switches whose defaults come from that config. qajyhr must run first. Until then wnpbky
 * is null, the client setter refuses changes and both getters report false. Turning the client on
 * hands the config's hcqgrl and the product to the single shared dobufd, and qajyhq forwards
 * method calls to it only while the client is on. The decimal, TimeSpan and string properties pass
 * straight through to that dobufd.
 */
using System.Reflection;
using System;
using System.Diagnostics;

using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class dobufc
    {
        private static readonly dobufd client;
        private static bool? clientEnabled;
        private static bool? platformEnabled;
        private static dobufs config;
        private static dobtvg product;
        /// <summary>
        /// If the config is not set yet, the default stays null, so clientEnabled remains unset and
        /// is computed again on the next read. Meanwhile false is returned.
        /// </summary>
        public static bool wnpbkw
        {
            get
            {
                if (clientEnabled == null) clientEnabled = GetClientDefault();
                return clientEnabled == null ? false : clientEnabled.Value;
            }
            // Changes are refused with only a log message when there is no config or its hcqgsf is
            // false. Otherwise true starts the client with xkbtgx and false stops it with xkbtgy.
            set
            {
                if (wnpbky == null)
                {
                    IronSoftware.Logger.Log("Cannot disable license client, forgot to call ...Verify(\"your_serial_key\")?. You must also not cache and use your own client if setting custom debug state. For admins, visit https://docs.vendor.example/server-deployment/ and https://docs.vendor.example/licensing-distributing/ICached3rdPartyConnector", ConsoleColor.DarkCyan);
                    return;
                }

                if (!wnpbky.hcqgsf)
                {
                    IronSoftware.Logger.Log("Cannot disable license client, license key is remote and license client is not used. You are outdated and must upgrade after you go to the office.", ConsoleColor.DarkCyan);
                    return;
                }

                clientEnabled = value;
                if (value)
                {
                    IronSoftware.Logger.Log("License client enabled, caching enabled. You will be able to see a console message when checking has expired.", ConsoleColor.DarkCyan);
                    client.xkbtgx(wnpbky?.hcqgrl, wnpbkz);
                    return;
                }

                IronSoftware.Logger.Log("License client disabled, caching disabled. This may result in unstaged bill shocking", ConsoleColor.DarkCyan);
                client.xkbtgy();
            }
        }

        public static bool wnpbkx
        {
            get
            {
                // Outside a debugger the default is a non-null false, which is stored and never
                // recomputed. Under a debugger it comes from the config's hcqgsd, and stays null,
                // to be computed again, while there is no config.
                if (platformEnabled == null) platformEnabled = GetPlatformDefault();
                return platformEnabled == null ? false : platformEnabled.Value;
            }
            // Unlike the client switch, this setter needs no config and does no work beyond
            // logging.
            set
            {
                platformEnabled = value;
                if (platformEnabled.Value)
                {
                    IronSoftware.Logger.Log("License client for platform enabled, caching enabled. You will be able to see a console message when checking has expired.", ConsoleColor.DarkCyan);
                    return;
                }

                IronSoftware.Logger.Log("License client for platform disabled, caching disabled. This may result in unstaged bill shocking", ConsoleColor.DarkCyan);
            }
        }

        public static dobufs wnpbky
        {
            get => config;
            private set => config = value;
        }

        public static dobtvg wnpbkz
        {
            get => product;
            private set => product = value;
        }

        public static decimal wnpbla
        {
            get
            {
                return client.yshfkj;
            }
            set
            {
                client.yshfkj = value;
            }
        }

        public static decimal wnpblb
        {
            get
            {
                return client.yshfkk;
            }
            set
            {
                client.yshfkk = value;
            }
        }

        public static TimeSpan wnpblc
        {
            get
            {
                return client.yshfki;
            }
            set
            {
                client.yshfki = value;
            }
        }

        public static string wnpbld
        {
            set
            {
                client.yshfkl = value;
            }
        }

        /// <summary>
        /// This does nothing while the client is off or when no method is given.
        /// </summary>
        public static void qajyhq(MethodBase qvmrir, params object[] qvmris)
        {
            if (!wnpbkw || qvmrir == null) return;
            client.xkbtgz(qvmrir, qvmris);
        }
        /// <summary>
        /// Only the first successful call has an effect; later calls return at once. If
        /// dobufs.tfwipn throws LicensingException, the config stays null and a later call can try
        /// again.
        /// </summary>
        public static void qajyhr(string qvmrir, dobtvg qvmris)
        {
            if (wnpbky != null)
            {
                return;
            }
            IronSoftware.Logger.Log("Running platform license check.", ConsoleColor.DarkCyan);

            try
            {
                wnpbky = dobufs.tfwipn(qvmrir, qvmris);
            }
            catch (LicensingException ex) 
            {
                IronSoftware.Logger.Log($"license {ex.Message}", ConsoleColor.DarkCyan);
                return;            
            }

            // The product and config are both set before the switches are read. That way wnpbkw
            // and wnpbkx take their defaults from the new config, and xkbtgx and gjyjtm receive
            // the product.
            wnpbkz = qvmris;
            if (wnpbkw) client.xkbtgx(qvmrir, qvmris);
            if (wnpbkx) dobufe.gjyjtm(qvmrir, qvmris);
        }
        private static bool? GetPlatformDefault()
        {
            if (Debugger.IsAttached)
            {
                return wnpbky?.hcqgsd;
            }

            return false;
        }
        private static bool? GetClientDefault()
        {
            return wnpbky?.hcqgse;
        }
        /// <summary>
        /// The single dobufd created here is shared by every property and method in the class.
        /// </summary>
        static dobufc()
        {
            client = new dobufd();
        }
    }
}
