using IxtaVik;

namespace DradaVel
{
	/// <summary>A client (a set of books) as the client manager holds it: a row of the Client table.</summary>
	public class Client : TzDataRow
	{
		public Client() : base(TzTable.Client) { }
	}
}
