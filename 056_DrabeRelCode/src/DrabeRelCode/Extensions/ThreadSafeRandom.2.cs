/*
 * Random subclass that wraps each overridden generator call in a lock on a private object, so
 * threads sharing one instance take turns advancing the base generator's state.
 */
using System;
using DrabeRelCode;

#nullable disable
namespace DrabeRelCode.Extensions;

internal sealed class ThreadSafeRandom : Random
{
  private object syncRoot = new object();

  public ThreadSafeRandom()
  {
  }

  /// <summary>
  /// With a seed, the sequence repeats only when calls arrive in the same order, since the lock
  /// serializes threads but does not order them.
  /// </summary>
  public ThreadSafeRandom(int seed)
    : base(seed)
  {
  }

  public override int Next()
  {
    lock (this.syncRoot)
    {
      return base.Next();
    }
  }

  public override int Next(int maxValue)
  {
    lock (this.syncRoot)
    {
      return base.Next(maxValue);
    }
  }

  public override int Next(int minValue, int maxValue)
  {
    lock (this.syncRoot)
    {
      return base.Next(minValue, maxValue);
    }
  }

  public override void NextBytes(byte[] buffer)
  {
    lock (this.syncRoot)
    {
      base.NextBytes(buffer);
    }
  }

  public override double NextDouble()
  {
    lock (this.syncRoot)
    {
      return base.NextDouble();
    }
  }
}
