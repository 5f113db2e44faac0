/*
 * Abstract base, derived from wcrjvb, that makes subclasses supply a read-only pmbvaf value.
 */
namespace DrabeRelCode.Extensions
{
  abstract class wcrjqz
  : wcrjvb
  {
    public abstract wcrjrn pmbvaf { get; }

  }
}
