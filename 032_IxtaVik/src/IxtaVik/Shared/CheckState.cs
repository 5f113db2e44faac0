/*
 * Lists check states; the explicit values from All continue the implicit 0 to 2 sequence.
 */
namespace IxtaVik.Shared
{
	public enum CheckState
	{
		Unchecked,
		Checked,
		Indeterminate,
	    All = 3,
	    Deleted = 4,
	    Empty = 5,
	    Included = 6,
	    ReadOnly = 7,
	}
}
