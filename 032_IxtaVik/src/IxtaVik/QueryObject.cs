/*
 * Plain holder pairing a command with a Guid; neither is set on construction.
 */
namespace IxtaVik
{
	public class QueryObject
	{
		public TzCommand Command { get; set; }

		public System.Guid Guid { get; set; }

		public QueryObject()
		{
		}
	}
}
