using Microsoft.Win32;
using System;
using System.Reflection;

namespace DrabeRelCode.Extensions
{ /// <summary>
  /// Proxy for registry values
  /// </summary>
	internal sealed class shycok
	{ /// <summary>
	  /// The root hive for registry values
	  /// </summary>
		private RegistryHive mdkogk;

		public RegistryHive jgdogs
		{
			get
			{
				return mdkogk;
			}

			set
			{
				mdkogk = value;
			}
		}

		/// <summary>
		/// Initializes the registry proxy.
		/// </summary>
		public shycok()
		{
			mdkogk = RegistryHive.CurrentUser;
		}

		/// <summary>
		/// Associates a key with the <paramref name="awu"/>.
		/// </summary>
		/// <param name="awu">A <see cref="Assembly"/> to associate the key.</param>
		/// <param name="awv">A registry key for association.</param>
		public void shogdd(Assembly awu, string awv)
		{
			RegistryKey key 	= shogdg(jgdogs);

			string reg_path 	= shogdh(awu);

			key.CreateSubKey(reg_path).SetValue(mdkogj, awv);
		}

		/// <summary>
		/// Returns the key associated with the <paramref name="aww"/>.
		/// </summary>
		/// <param name="aww">A <see cref="Assembly"/> to get the associated key.</param>
		/// <returns>The registry key associated with the assembly.</returns>
		public string shogde(Assembly aww)
		{
			RegistryKey key 	= shogdg(jgdogs);

			string registry_path = shogdh(aww);

			return key.OpenSubKey(registry_path).GetValue(mdkogj) as string;
		}

		/// <summary>
		/// Deletes the key associated with the <paramref name="awx"/>.
		/// </summary>
		/// <param name="awx">A <see cref="Assembly"/> to delete the associated key.</param>
		public void shogdf(Assembly awx)
		{
			RegistryKey key 	= shogdg(jgdogs);

			string registry_path = shogdh(awx);

			key.DeleteSubKey(registry_path);
		}

		/// <summary>
		/// Gets the string representiation of the <paramref name="aqws"/>. This section uses
		/// reflection to retrieve the assembly attributes.
		/// </summary>
		/// <param name="aqws">A <see cref="Assembly"/> to get the path.</param>
		/// <returns>A string representiation of the assembly.</returns>
		protected string shogdh(Assembly aqws)
		{
			string retVal = axgsfv.ekqijq(58398);

			//Check for AssemblyCompanyAttribute
			//This is mandatory to avoid possible conflicts
			//for different vendors having the same assembly names.
			object[] atts = aqws.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

			if (atts.Length > 0)
			{
				//Only the first.
				AssemblyCompanyAttribute attr = (AssemblyCompanyAttribute)atts[0];

				if (!String.IsNullOrEmpty(attr.Company))
				{
					retVal += @"\" + attr.Company;
				}
			}

			//Check for AssemblyProductAttribute
			atts = aqws.GetCustomAttributes(typeof(AssemblyProductAttribute), false);

			if (atts.Length > 0)
			{
				AssemblyProductAttribute attr = (AssemblyProductAttribute)atts[0];

				if (attr != (AssemblyProductAttribute)null)
				{
					retVal += @"\" + attr.Product;
				}
			}

			if (retVal.Length == 0)
			{
				//In the case of not being able to get the Assembly attributes.
				AssemblyName assembly_name = aqws.GetName();

				retVal = @"\" + assembly_name.Name;
			}

			return retVal;
		}

		/// <summary>
		///Returns the <paramref name="awy"/> for the registry. 
		/// </summary>
		/// <param name="awy">.NET RegistryHive value</param>
		/// <returns>.NET RegistryKey value</returns>
		private static RegistryKey shogdg(RegistryHive awy)
		{
			switch (awy)
			{
				case RegistryHive.ClassesRoot:
					{
						return Registry.ClassesRoot;
					}
				case RegistryHive.CurrentUser:
					{
						return Registry.CurrentUser;
					}
				case RegistryHive.LocalMachine:
					{
						return Registry.LocalMachine;
					}
				case RegistryHive.Users:
					{
						return Registry.Users;
					}
				case RegistryHive.PerformanceData:
					{
						return Registry.PerformanceData;
					}
				case RegistryHive.CurrentConfig:
					{
						return Registry.CurrentConfig;
					}
				default:
					{
						return Registry.CurrentUser;
					}
			}
		}

		/// <summary>
		/// Property name.
		/// </summary>
		private static string mdkogj 	= axgsfv.ekqijq(57918);
	}
}
