/*
 * Wraps one pair object built from a name and a single value, or from an existing node, and
 * answers the name, value and overridden calls by reading or forwarding to that pair.
 */
namespace DrabeRelCode.Extensions
{
  internal sealed class wcrjat
        : wcrkrw
  {
    private readonly wcrkvs pair;

    internal wcrjat(wcrkrw node)
    {
      pair = wcrkvs.asagim(node);
    }

    public wcrjat(string name, wcrkrw value)
    {
      pair = new wcrkvs
            (new wcrktv( name ),
                new wcrkud( value ) );
    }

    public wcrjat(string name, wcrkrx value)
    {
      pair = new wcrkvs
            (new wcrktv( name ),
                new wcrkud( value ) );
    }

    public string iftmjt { get { return pair.pnmhxt.wwyjau; } }

    /// <summary>
    /// Copies the pair's values one by one into a new array, so writes to the result never reach
    /// the pair; zero values give an empty array.
    /// </summary>
    public wcrkrw[] yxbexn()
    {
      var values = pair.pnmhxu;

      wcrkrw[] result = new wcrkrw[values.syknok];

      for (int index = 0; index < values.syknok; index += 1)
      {
        result[index] = values[index];
      }

      return result;
    }

    public override wcrksb yyevjr(  )
    {
      return pair.yyevjr();
    }
  }
}
