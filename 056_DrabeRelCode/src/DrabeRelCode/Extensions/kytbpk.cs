/*
 * The two-argument visehg forwards with an empty location and a kytbpl taken from bpqynq(2).
 */
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class kytbpk : kytbpm
	{
		public string visehg(string keyName, Assembly assembly)
		{
			return visehg(keyName, assembly, "", (kytbpl)kytdkl.bpqynq(2));
		}
	}
}
