/*
 * Keeps process-wide license state in static fields and routes it to one shared aieurk validator.
 * mfhnfl stores the key state once, through aieuqg.cpkwxm, then passes the key to the validator
 * when ebqvoe is true and to aieurl.hxnqts when ebqvof is true. Both flags load lazily from that
 * key state, so they stay unresolved until a key has been applied. ebqvoi through ebqvol forward
 * settings straight to the validator, and mfhnfk forwards method calls only while ebqvoe is true.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Holds the process-wide license state and forwards license keys and
/// revalidation requests to the validator.
/// </summary>
internal static class aieurj
{
    /// <summary>
    /// One instance shared by every member, so settings written through ebqvoi to ebqvol apply to
    /// every later wgphib and wgphid call.
    /// </summary>
    private static readonly aieurk validator = new aieurk();
    private static bool? trialState;
        public static bool ebqvoe
        {
            get
            {
                if (trialState == null)
                {
                    // LoadTrialState returns null while no key state exists, so the cache stays
                    // null and is loaded again on the next read instead of staying false.
                    trialState = LoadTrialState();
                }

                return trialState == true;
            }
            set
            {
                // The setter does nothing until mfhnfl has stored a key state, and also when that
                // state's paklgy is false; the cached value then stays as it was.
                if (ebqvog == null)
                {
                    Logger.Log(aieuwh.lnhjeq(8184), ConsoleColor.DarkYellow);
                    return;
                }
        
                if (ebqvog != null)
                {
                    if(!ebqvog.paklgy)
                    {
                        Logger.Log(aieuwh.lnhjeq(7202), ConsoleColor.DarkYellow);
                        return;
                    }
                }
                
                trialState = value;
                
                if (value)
                {
                    Logger.Log(aieuwh.lnhjeq(7269), ConsoleColor.DarkYellow);
                    // Passes the key state's paklge and the stored ebqvoh; setting false calls
                    // wgphic instead.
                    validator.wgphib(ebqvog?.paklge!, ebqvoh);
                }
                else
                {
                    Logger.Log(aieuwh.lnhjeq(7236), ConsoleColor.DarkYellow);
                    validator.wgphic();
                }
            }
        }

        private static bool? backupState;
        public static bool ebqvof
        {
            get
            {
                if (backupState == null)
                {
                    // Unlike trialState, this caches false for the rest of the process when a
                    // debugger is attached, because LoadBackupState then returns false rather than
                    // null.
                    backupState = LoadBackupState();
                }

                return backupState == true;
            }
            set
            {
                // Setting only updates the cache and logs; no call reaches the validator or
                // aieurl.
                backupState = value;
                
                if (backupState.Value)
                {
                    Logger.Log(aieuwh.lnhjeq(7313), ConsoleColor.DarkYellow);
                }
                else
                {
                    Logger.Log(aieuwh.lnhjeq(7392), ConsoleColor.DarkYellow);
                }
            }
        }

        private static aieuqg? licenseKeyState;
        /// <summary>
        /// Gets the current license key state.
        /// </summary>
        public static aieuqg? ebqvog
        {
            get => licenseKeyState;
            private set => licenseKeyState = value;
        }

        private static aieuga? licenseKey;
        /// <summary>
        /// Gets the license key that was applied.
        /// </summary>
        public static aieuga? ebqvoh
        {
            get => licenseKey;
            private set => licenseKey = value;
        }

        public static decimal ebqvoi
        {
            get => validator.vobgox;
            set => validator.vobgox = value;
        }

        public static decimal ebqvoj
        {
            get => validator.vobgoy;
            set => validator.vobgoy = value;
        }

        public static TimeSpan ebqvok
        {
            get => validator.vobgow;
            set => validator.vobgow = value;
        }

        public static string ebqvol
        {
            set => validator.vobgoz = value;
        }
    
        public static void mfhnfk(MethodBase method, params object[] arguments)
        {
            // Reading ebqvoe here can trigger its lazy load from the current key state.
            if(!ebqvoe || method == null)
            {
                return;
            }
            validator.wgphid(method, arguments);
        }
    
        public static void mfhnfl(string key, aieuga keyInfo)
        {
            if(ebqvog != null)
            {
                // The first successful key wins; later calls return before logging anything.
                return; // Already licensed
            }

            Logger.Log(aieuwh.lnhjeq(7361), ConsoleColor.DarkYellow);

            try
            {
                ebqvog = aieuqg.cpkwxm(key, keyInfo);
            }
            catch (LicensingException e)
            {
                Logger.Log(aieuwh.lnhjeq(7441) + e.Message, ConsoleColor.DarkYellow);
                // ebqvog stays null after a failure, so a later call can try again with another
                // key.
                return;
            }
            
            ebqvoh = keyInfo; // Store the license key that was used.
            
            // ebqvog is already set at this point, so the lazy loads behind ebqvoe and ebqvof read
            // this key's state.
            if(ebqvoe) validator.wgphib(key, keyInfo);
            
            if(ebqvof) aieurl.hxnqts(key, keyInfo);
        }
        
        private static bool? LoadBackupState()
        {
            if(!Debugger.IsAttached)
            {
                var licenseKeyState = ebqvog;
                return licenseKeyState?.paklgw;
            }
            return false;
        }
        
        private static bool? LoadTrialState()
        {
            var licenseKeyState = ebqvog;
            return licenseKeyState?.paklgx;
        }
}
