/*
 * Keeps one encoded ObbenixData value in the application's machine registry key. GetData resets
 * the shared instance and loads it from that key. SetData moves a value found under the product's
 * Uninstall key into the application key, deleting it there, and otherwise writes a new value
 * dated from the Uninstall InstallDate entry or today, but only when the application key holds
 * none yet. GetProductCode runs first because the Uninstall key path is built from the productCode
 * field it updates.
 */
using System;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

namespace IxtaVik;

public static class ObbenixDataHelper
{
	private static string productCode = "{3BB71F74-7173-4B0D-93F0-F8E29A845987}";

	private static readonly string obbenixDataName = "ObbenixData";

	/// <summary>
	/// A single shared instance: every GetData call returns this same object, and SetData also sets
	/// its InstallDate.
	/// </summary>
	private static ObbenixData data = new ObbenixData();

	private static string GetProductCode()
	{
		var registryKey = ServiceLocator.RuntimePlatform.OpenRegistryKey("Software\\Obbenix Software\\Obbenix", Scope.LocalMachine, false);
		if (registryKey != null)
		{
			productCode = (string)registryKey.GetValue("ProductCode", productCode);
			registryKey.Close();
		}

		return productCode;
	}

	private static IRegistryKey GetObbenixDataKey(bool writable)
	{
		return ServiceLocator.RuntimePlatform.OpenRegistryKey("Software\\Obbenix Software\\Obbenix", Scope.LocalMachine, writable);
	}

	private static IRegistryKey GetUninstallKey(bool writable)
	{
		return ServiceLocator.RuntimePlatform.OpenRegistryKey($"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{productCode}", Scope.LocalMachine, writable);
	}

	public static ObbenixData GetData()
	{
		try
		{
			GetProductCode();
			data.Reset();
			using (var obbenixDataKey = GetObbenixDataKey(false))
			{
				if (obbenixDataKey != null)
				{
					var text = (string)obbenixDataKey.GetValue(obbenixDataName, string.Empty);
					if (!string.IsNullOrEmpty(text))
						data.Value = text;
				}
			}
		}
		catch (ObbenixHaltException)
		{
			throw;
		}
		catch (Exception)
		{
		}

		return data;
	}

	public static bool SetData()
	{
		try
		{
			GetProductCode();
			var text = string.Empty;
			var d = DateTime.Today;
			var uninstallKey = GetUninstallKey(true);
			if (uninstallKey != null)
			{
				using (uninstallKey)
				{
					var value = uninstallKey.GetValue(obbenixDataName, null);
					if (value != null)
					{
						text = (string)value;
						uninstallKey.DeleteValue(obbenixDataName);
					}
					else
					{
						var text2 = "yyyyMMdd";
						value = uninstallKey.GetValue("InstallDate", d.ToString(text2));
						// The default is today in yyyyMMdd form; text that does not parse in that
						// form sets d to DateTime.MinValue.
						DateTime.TryParseExact((string)value, text2, null, System.Globalization.DateTimeStyles.None, out d);
					}
				}
			}

			var obbenixDataKey = GetObbenixDataKey(true);
			if (obbenixDataKey != null)
			{
				using (obbenixDataKey)
				{
					if (string.IsNullOrEmpty(text))
					{
						if (obbenixDataKey.GetValue(obbenixDataName, null) == null)
						{
							data.InstallDate = d;
							text = data.Value;
							obbenixDataKey.SetValue(obbenixDataName, text);
						}
					}
					else
					{
						obbenixDataKey.SetValue(obbenixDataName, text);
					}
				}

				// True means the application key could be opened, whether or not a value was
				// written; a failure at any step returns false.
				return true;
			}
		}
		catch (Exception)
		{
		}

		return false;
	}
}
