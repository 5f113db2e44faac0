/*
 * Result of an instance listing: names found, error code, message.
 */
using System.Collections.Generic;

namespace IxtaVik
{
	public class InstancesResult
	{
		public List<string> Instances { get; } = new List<string>();
		public TzCommandError Error { get; set; }
		public string Message { get; set; } = string.Empty;
	}
}
