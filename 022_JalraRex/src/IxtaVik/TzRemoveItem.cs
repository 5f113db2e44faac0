/*
 * Pairs a table with the fields in it that reference the rows being removed.
 */
namespace IxtaVik;

public class TzRemoveItem
{
	public readonly Enum tableEnum;

	public List<Enum> dependentFields;

	public TzRemoveItem(Enum tableEnum)
	{
		this.tableEnum = tableEnum;
		dependentFields = new List<Enum>();
	}

	public override string ToString()
	{
		return base.ToString() + "-" + tableEnum;
	}
}
