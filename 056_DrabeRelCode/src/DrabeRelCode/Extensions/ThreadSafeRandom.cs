/*
 * A Random subclass that wraps each overridden call in a lock on one private object, so that a
 * single instance can be shared across threads. Members that are not overridden here do not take
 * the lock.
 */
using System;
namespace DrabeRelCode.Extensions;
internal sealed class ThreadSafeRandom : Random
{
    /// <summary>
    /// Each instance has its own lock object. Keeping it private stops outside code from locking on
    /// it.
    /// </summary>
    private object syncRoot = new object();
    public ThreadSafeRandom()
    {
    }
    /// <summary>
    /// A given seed repeats the same sequence only while calls arrive in the same order.
    /// </summary>
    public ThreadSafeRandom(int seed)
        : base(seed)
    {
    }
    public override int Next()
    {
        lock (syncRoot)
        {
            return base.Next();
        }
    }
    public override int Next(int maxValue)
    {
        lock (syncRoot)
        {
            return base.Next(maxValue);
        }
    }
    public override int Next(int minValue, int maxValue)
    {
        lock (syncRoot)
        {
            return base.Next(minValue, maxValue);
        }
    }
    public override void NextBytes(byte[] buffer)
    {
        lock (syncRoot)
        {
            base.NextBytes(buffer);
        }
    }
    public override double NextDouble()
    {
        lock (syncRoot)
        {
            return base.NextDouble();
        }
    }
}
