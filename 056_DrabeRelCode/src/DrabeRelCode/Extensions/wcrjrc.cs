/*
 * Abstract base that leaves two result-producing methods to subclasses, gives two default flags
 * read from wcrmye.sqfrgc, a check that throws wcrjvq, and three empty overridable hooks.
 */
using System;


namespace DrabeRelCode.Extensions
{
  abstract class wcrjrc
  : wcrjvy
  {
    public abstract wcrjuz wetayj();
    public abstract wcrjut wetayk();
    public virtual bool wetayl()
    {
      // Both default flags are true whenever wcrmye.sqfrgc(3) returns nonzero.
      return wcrmye.sqfrgc(3) != 0;
    }

    public virtual bool wetaym()
    {
      return wcrmye.sqfrgc(3) != 0;
    }

    public virtual void wetayn(bool condition)
    {
      if (!condition)
      {
          // A false condition throws wcrjvq with sqfrgc(31) cast to byte.
          throw new wcrjvq((byte)wcrmye.sqfrgc(31));
      }
    }
    public virtual void wetayo(byte firstCode, byte secondCode, string message, Exception exception)
    {

    }
    public virtual void wetayp(byte firstCode, byte secondCode)
    {

    }
    public virtual void wetayq()
    {

    }
  }
}
