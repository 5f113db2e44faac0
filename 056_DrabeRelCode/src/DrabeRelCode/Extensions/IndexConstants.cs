/*
 * Names the integer constants 0 through 7 as Index0 to Index7, in an abstract class that holds no
 * state.
 */
namespace DrabeRelCode.Extensions;
internal abstract class IndexConstants
{
    public const int Index0 = 0;

    public const int Index1 = 1;

    public const int Index2 = 2;

    public const int Index3 = 3;

    public const int Index4 = 4;

    public const int Index5 = 5;

    public const int Index6 = 6;

    public const int Index7 = 7;
}
