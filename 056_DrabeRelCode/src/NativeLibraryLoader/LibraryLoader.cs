/*
 * Loads native shared libraries, looks up their exported functions and frees them, using one
 * loader per operating system picked by GetPlatformDefaultLoader. The public methods check
 * arguments or retry, then hand off to the platform's Core methods. The Windows loader calls
 * kernel32 and, on a failed load, reads the registry for the Visual C++ runtime to give a more
 * specific error. The Unix loader calls dlopen through Libdl, switches to Libdl2 when Libdl itself
 * cannot be loaded, and keeps that choice for later calls on the same instance.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ComponentModel;
using Microsoft.Win32;
using IronSoftware;
using DrabeRelCode.Extensions;

namespace NativeLibraryLoader {
    internal abstract class LibraryLoader {
        public abstract string GetErrorMessage();

        protected abstract IntPtr CoreLoadNativeLibrary(string name);
        protected abstract void CoreFreeNativeLibrary(IntPtr handle);
        protected abstract IntPtr CoreLoadFunctionPointer(IntPtr handle, string functionName);

        /// <summary>
        /// Tries the platform load up to two times. An exception on the first attempt is swallowed
        /// and the load repeated, while one on the second reaches the caller. A success returns its
        /// handle at once.
        /// </summary>
        public IntPtr LoadNativeLibrary(string name) {
            IntPtr result = IntPtr.Zero;
            for (var attempt = 0; attempt < 2; attempt++) {
                try {
                    return CoreLoadNativeLibrary(name);
                } catch {
                    if (attempt == 1) {
                        throw;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Only a null or empty name is rejected here. Whether the name is actually exported is
        /// left to the platform call.
        /// </summary>
        public IntPtr LoadFunctionPointer(IntPtr handle, string functionName) {
            if (string.IsNullOrEmpty(functionName))
                throw new ArgumentException("Environment could not be loaded. Please consult our setup guide at:\n\nIron Software: https://ironsoftware.com/csharp/barcode/get-started/troubleshooting/#missing-or-incompatible-libskiasharp", "functionName");

            return CoreLoadFunctionPointer(handle, functionName);
        }

        public void FreeNativeLibrary(IntPtr handle) {
            if (handle == IntPtr.Zero)
                throw new ArgumentException("Environment could not be loaded. Please consult our setup guide at:\n\nIron Software: https://ironsoftware.com/csharp/barcode/get-started/troubleshooting/#missing-or-incompatible-libskiasharp", "handle");

            CoreFreeNativeLibrary(handle);
        }

        /// <summary>
        /// Windows is checked first, then Unix or Linux. Any other system throws with its
        /// description appended.
        /// </summary>
        public static LibraryLoader GetPlatformDefaultLoader() {

            if (SystemEnvironment.IsWindows)
                return new Win32LibraryLoader();

            if (SystemEnvironment.IsUnix || SystemEnvironment.IsLinux)
                return new UnixLibraryLoader();

            throw new PlatformNotSupportedException("N386752: Your operating system is not supported. Please contact us for support details." + SystemEnvironment.OperatingSystemDescription);
        }

        class Win32LibraryLoader : LibraryLoader {

            /// <summary>
            /// Only a positive result is cached. Once true, the registry is not read again, but
            /// false is re-read on every access.
            /// </summary>
            protected bool _IsVCRuntimeInstalled = false;

            protected bool IsVCRuntimeInstalled {
                get {
                    if (_IsVCRuntimeInstalled) return true;

                    try {
                        // The default is the x86 key. A 64-bit process uses the x64 key, under
                        // WOW6432Node when the operating system is also 64-bit.
                        string regKeyLocation = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes\x86";
                        if (Environment.Is64BitProcess)
                        {
                            regKeyLocation = Environment.Is64BitOperatingSystem
                                ? @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Microsoft\VisualStudio\14.0\VC\Runtimes\x64"
                                : @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes\x64";
                        }
                        // GetValue gives null for a missing key and the default 0 for a missing
                        // Installed value, so both count as not installed.
                        var v = Registry.GetValue(regKeyLocation, "Installed", 0);
                        // REG_DWORD
                        _IsVCRuntimeInstalled = v != null &&  (int) v == 1;
                    } catch (Exception ex) {
                        Logger.Log("SkiaSharp based code attempted read the Windows Registry to determine if the Visual C++ Redistributable Runtime is installed", ex, ConsoleColor.DarkRed);
                    }

                    return _IsVCRuntimeInstalled;
                }
            }

            protected override void CoreFreeNativeLibrary(IntPtr handle) {
                Kernel32.FreeLibrary(handle);
            }

            protected override IntPtr CoreLoadFunctionPointer(IntPtr handle, string functionName) {
                return Kernel32.GetProcAddress(handle, functionName);
            }

            /// <summary>
            /// Turns the last Win32 error code into its system message, so it must run right after
            /// the failing kernel32 call.
            /// </summary>
            public override string GetErrorMessage() {
                return (new Win32Exception(Marshal.GetLastWin32Error())).Message;
            }

            protected override IntPtr CoreLoadNativeLibrary(string name) {
                // This check sits outside the try below, so a missing file is reported as not
                // found and never as a runtime problem.
                if (!File.Exists(name))
                    throw new NativeLibraryNotFoundException($"Failed to load the library {name} because the file reference does not exist.");

                Logger.Log($"Attempting to load {name}.... ", ConsoleColor.DarkYellow);


                var handle = IntPtr.Zero;
                try {
                    handle = Kernel32.LoadLibrary(name);
                    if (handle == IntPtr.Zero) {
                        var message = GetErrorMessage();

                        Logger.Log("Failed to load " + name + ". " + message + ".", ConsoleColor.DarkYellow);

                        throw new NativeLibraryLoaderException(message);
                    }
                } catch (Exception ex) {
                    if (!IsVCRuntimeInstalled) {
                        var runtimeBitness = Environment.Is64BitProcess ? "x64" : "x86"; // x86 = 32 bit
                        string errSolution = $"Please consult our troubleshooting guide at: https://ironsoftware.com/csharp/barcode/get-started/troubleshooting/#scenario-1-barcode-exception";
                        throw new NativeLibraryLoaderException($"SkiaSharp based code requires the Microsoft Visual C++ Redistributable Runtime {runtimeBitness} to be installed on this device to load {name}. Try downloading and installing from https://support.microsoft.com/en-gb/help/2977003/the-latest-supported-visual-c-downloads or by searching the web for \"Microsoft Visual C++ Redistributable Runtime supported downloads\"\n{errSolution}", ex);
                    } else {
                        throw ex;
                    }
                }

                return handle;
            }
        }

        class UnixLibraryLoader : LibraryLoader {
            /// <summary>
            /// Set once Libdl proves unusable. From then on, frees, symbol lookups and error reads
            /// on this instance go through Libdl2.
            /// </summary>
            bool use_libdl2;

            const string ERR_LIBDL = "Unable to load shared library 'libdl' or one of its dependencies.";

            protected override void CoreFreeNativeLibrary(IntPtr handle) {
                if (use_libdl2)
                    Libdl2.dlclose(handle);
                else
                    Libdl.dlclose(handle);
            }

            protected override IntPtr CoreLoadFunctionPointer(IntPtr handle, string functionName) {
                var result = IntPtr.Zero;
                if (!use_libdl2)
                    result = Libdl.dlsym(handle, functionName);
                else
                    result = Libdl2.dlsym(handle, functionName);

                return result;
            }

            public override string GetErrorMessage() {
                IntPtr msgPtr = IntPtr.Zero;

                // The flag picks the library that handled dlopen for this instance.
                if (use_libdl2) {
                    msgPtr = Libdl2.dlerror();
                }
                else {
                    try {
                        msgPtr = Libdl.dlerror();
                    } catch (Exception ex) {
                        // If Libdl cannot be loaded here, Libdl2 is asked instead, without setting
                        // the flag.
                        if (ex.Message.Contains(ERR_LIBDL))
                            msgPtr = Libdl2.dlerror();
                        else
                            throw ex;
                    }
                }
                var message = Marshal.PtrToStringAnsi(msgPtr);
                return message;
            }

            protected override IntPtr CoreLoadNativeLibrary(string name) {
                if (!File.Exists(name))
                    throw new NativeLibraryNotFoundException("Failed to load the library " + name + " because the file reference does not exist.");

                var message1 = "Attempting to load " + name + "....";
                var msg1Color = ConsoleColor.DarkYellow;
                Logger.Log(message1, msg1Color);

                IntPtr handle = System.IntPtr.Zero;
                try {
                    // RTLD_NOW resolves all symbols at load time, so a missing dependency fails
                    // here. Each load starts with Libdl, even after this instance switched to
                    // Libdl2.
                    handle = Libdl.dlopen(name, Libdl.RTLD_NOW);
                } catch (Exception ex) {
                    if (ex.Message.Contains(ERR_LIBDL)) {
                        handle = Libdl2.dlopen(name, Libdl.RTLD_NOW);
                        use_libdl2 = true;
                    }
                    else
                        throw ex;
                }

                // A zero handle means dlopen failed without throwing. The error text is read at
                // once, before another dl call can replace it.
                if (handle == IntPtr.Zero) {
                    var message = GetErrorMessage();
                    Logger.Log("Failed to load " + name + ", libdl method was used: " + (use_libdl2 ? "2" : "1") + ", Error : " + message + ".", ConsoleColor.DarkYellow);
                    throw new NativeLibraryLoaderException(message);
                }
                else {
                    Logger.Log($"Succeeded loading {name} at pointer {handle}", ConsoleColor.DarkYellow);
                }

                return handle;
            }
        }
    }
}
