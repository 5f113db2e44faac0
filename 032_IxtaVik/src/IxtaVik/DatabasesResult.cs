/*
 * Result of a database listing: names found, error and message, database and backup paths, and an
 * optional local flag.
 */
using System.Collections.Generic;

namespace IxtaVik
{
	public class DatabasesResult
	{
		public List<string> Databases { get; } = new List<string>();
		public TzCommandError Error { get; set; }
		public string Message { get; set; } = string.Empty;
		public string DatabasePath { get; set; } = string.Empty;
		public string BackupPath { get; set; } = string.Empty;
		public bool? IsLocal { get; set; }
	}
}
