/*
 * Orders wcriyw objects for non-generic sorting, first by Tag and then by nhpkwv.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class TagComparer : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object x, object y)
        {
            wcriyw first = x as wcriyw;
            wcriyw second = y as wcriyw;
            if (first.Tag != second.Tag) {
                // Tag sorts ascending; for example, Tag 2 against Tag 5 gives -3, so x comes
                // first.
                return (int)first.Tag - (int)second.Tag;
            } else if ((short)first.nhpkwv != (short)second.nhpkwv) {
                // Operands are reversed here, so the larger nhpkwv sorts first.
                return (short)second.nhpkwv - (short)first.nhpkwv;
            }

            return wcrmye.sqfrgc(3);
        }
    }
}
