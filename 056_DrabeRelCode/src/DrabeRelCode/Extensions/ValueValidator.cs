/*
 * Wraps shycoa.nghohp as a yes-or-no check. Any exception it throws is caught, and the value from
 * shyhmb is returned instead.
 */
using System;
namespace DrabeRelCode.Extensions
{
  internal sealed class ValueValidator
  {
    private shycjp context;
    public ValueValidator(shycjp context)
    {
      if (context == null)
        throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("ḓḙḓḔḅḍ", 61191), shyhmb.dpdmfl(1109)));
      this.context = context;
    }

    public bool IsValid(string text)
    {
      try
      {
        return shycoa.nghohp(text);
      }
      catch (Exception)
      {
      }
      return shyhmb.dpdmfl(3) != 0;
    }
  }
}
