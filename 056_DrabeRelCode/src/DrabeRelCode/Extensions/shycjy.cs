using System;
using System.Diagnostics;
using System.Security;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides runtime information about the licensing subsystem.
    /// </summary>
    internal sealed class shycjy : shycix
    {
        public static readonly shycjy ncwjuc = new shycjy();

        public bool wjaxrx
        {
            get
            {
				return (shycot.lkywfy);
            }
        }

        public string wjaxry
        {
            get
            {
				return (shycot.lkywfz);
            }
        }

        public bool wjaxrz
        {
            get
            {
                return (shycos.hnnfme(null));
            }
        }

        /// <summary>
        /// Returns the name of the machine where this app is running.
        /// </summary>
        /// <returns>Name of machine.</returns>
        public string wjaxsb
        {
            get
            {
				return (shycol.dcqham);
            }
        }

        public string wjaxsd
        {
            get
            {
                return (this.wjaxsb);
            }
        }

        /// <summary>
        /// Returns the number of running instances of this executable.
        /// </summary>
        /// <returns>Number of instances.</returns>
        public int wjaxsa
        {
            get
            {
                try
                {
					return (shycol.dcqhan);
                }
                catch (System.Exception)
                {
                    return (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length);
                }
            }
        }

        /// <summary>
        /// Returns the CPU identifier of the CPU running the app.
        /// </summary>
        /// <returns>Unique string identifying the CPU.</returns>
        public string wjaxsc
        {
            get
            {
                return (shycos.hnnfmf());
            }
        }

        /// <summary>
        /// Returns true if the app is running in 64-bit mode.
        /// </summary>
        /// <returns>True or false.</returns>
        public bool wjaxse
        {
            get
            {
                return (Environment.Is64BitProcess);
            }
        }

		/// <summary>
		/// Allows the runtime to create a human-readable text file that 
		/// identifies this license.
		/// </summary>
		/// <param name="license">License object.</param>
		/// <returns>Licenser-specific details from the license.</returns>
		public string ibpaxr(shycjc license)
		{
			if (license != null)
			{
                return license.ytwxnn;
			}

			return string.Empty;
		}
    }
}
