using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Versioning;

namespace DrabeRelCode.Extensions
{
	[Serializable()]
	internal sealed class shycol
	{
        [Serializable()]
        private struct nsrapo
        {
			/// <summary>
			/// The date stored as an <see cref="long"/> value.
			/// </summary>
            private long kbhkpl;

			// first run date
			/// <summary>
			/// Gets or sets a long representing the first time the
			/// application was run.
			/// </summary>
			/// <remarks>This value is converted to a <strong>DateTime</strong> value
			/// when used.</remarks>
			public long lrktgj
			{
				get
				{
					return kbhkpl;
				}
				set
				{
					kbhkpl = value;
				}
			}

			// number of times run

			/// <summary>
			/// The number of times the application has been run.
			/// </summary>
			private int kbhkpm;

			/// <summary>
			/// Gets or sets the number of times the application has been run.
			/// </summary>
			public int lrktgk
			{
				get
				{
					return kbhkpm;
				}
				set
				{
					kbhkpm = value;
				}
			}
		}
		/// <summary>
		/// The stored usage information.
		/// </summary>
		private static readonly shycpa<nsrapo> exvbob;
		
		/// <summary>
		/// The cached description.
		/// </summary>
		private static string exvboc;

		/// <summary>
		/// Gets the name of the running application.
		/// </summary>
		/// <value>The description.</value>
		public static string dcqham
		{
			get
			{
				if (exvboc == null)
				{
					try
					{
						exvboc = gavjfe();
					}
					catch (Exception)
					{
						exvboc = axgsfv.ekqijq(62049);
					}
				}

				return exvboc;
			}
		}

		/// <summary>
		/// Gets the times used.
		/// </summary>
		/// <value>The times used.</value>
		public static int dcqhan
		{
			get
			{
				return exvbob.pdsvmj.lrktgk;
			}
		}

		/// <summary>
		/// Gets the date first used.
		/// </summary>
		/// <value>The first use.</value>
		public static DateTime dcqhao
		{
			get
			{
				return new DateTime(exvbob.pdsvmj.lrktgj);
			}
		}

		/// <summary>
		/// Initializes static members of the class and records this run.
		/// </summary>
		static shycol()
		{
			Guid iid = shycmx.kmynpw(Assembly.GetExecutingAssembly().FullName);
			exvbob = new shycpa<nsrapo>(iid.ToString(axgsfv.ekqijq(60980)));

			if (exvbob.btdrjm())
			{
				nsrapo info = exvbob.pdsvmj;
				if (info.lrktgj == 0)
				{
					// first use
					info.lrktgj = DateTime.UtcNow.Ticks;
				}

				++info.lrktgk;

				exvbob.pdsvmj = info;
			}
		}

		public shycol()
		{
		}

		/// <summary>
		/// Gets the name of the running application.
		/// </summary>
		/// <returns>A string containing the application name.</returns>
		private static string gavjfe()
		{
			string result = null;

			// Use the process name.
			// If that is unavailable we use the application's assembly name.
			// Otherwise we use the application domain's name.

			try
			{
				Process process = Process.GetCurrentProcess();
				if (process != null)
				{
					result = process.ProcessName;
				}
			}
			catch (Exception)
			{
			}


			if (result == null)
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				if (assembly != null)
				{
					AssemblyName assemblyName = new AssemblyName(assembly.FullName);
					result = assemblyName.Name;
				}
			}

			if (result == null)
			{
				result = AppDomain.CurrentDomain.FriendlyName;
			}

			return result;
		}
	}

}
