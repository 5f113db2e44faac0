/*
 * Gathers small internal helpers that do not call one another: an exception that reports its
 * message in place of a stack trace, a 32-bit FNV-1a string hash, event arguments that carry a
 * slice of a byte array, five message-only exception types, a static worker pool and a postfix
 * expression evaluator. The pool keeps one shared instance whose threads, events and index
 * counters are guarded by a single lock, so runs never overlap. The evaluator works through one
 * space-separated string with a stack of doubles and returns the single value left at the end.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Drawing2D;
using System.Dynamic;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Cache;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Xml.Serialization;
using DrabeRelCode;
using DrabeRelCode.Errors;
using DrabeRelCode.Extensions;
using ZXing;
using ZXing.Aztec;
using ZXing.Aztec.Encoder;
using ZXing.Common;
using ZXing.Common.ReedSolomon;
using ZXing.Datamatrix.Encoder;
using ZXing.Maxicode;
using ZXing.PDF417;
using ZXing.QrCode.Internal;
using ZXing.Rendering;
using ZXing.Windows.CompatibilityInternal;
using ZXing.Windows.Compatibility;
using ZXing.PDF417.Internal;

namespace DrabeRelCode.Extensions
{
    // An exception whose stack trace is reported as its message.
    internal sealed class SilentException : Exception
    {
        
        /// <summary>
        /// Helper that lets a caller raise this exception in a single call; it always throws and
        /// never returns.
        /// </summary>
        public static void Throw(string message)
        {
            throw new SilentException(message);
        }

        public SilentException() : base()
        {

        }
        
        public SilentException(string message) : base(message)
        {

        }

        /// <summary>
        /// Always returns null; no byte payload is ever attached.
        /// </summary>
        public byte[] RawData { get { return null; } }

        /// <summary>
        /// Returns the message in place of the runtime's call-stack text, so any logging that
        /// prints StackTrace shows only the message.
        /// </summary>
        public override String StackTrace { get { return Message; } }

        public string Details { get { return Message; } }

    }
}
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// This class computes the 32 bit fnv1a hash of a string.
    /// A null string hashes to zero.
    /// </summary>
    internal sealed class Fnv1a
    {
        internal static UInt32 Hash(String text)
        {
            if (text == null) return 0;
            var data = text;
            unchecked
            {
                // 2166136261 is the FNV offset basis and 16777619 the FNV prime; the unchecked
                // block lets the multiply wrap modulo 2^32 instead of throwing.
                UInt32 hash = 2166136261U;
                for (int i = 0; i < data.Length; i ++)
                {
                    // Each 16-bit UTF-16 char is XORed in whole, not split into bytes, so the
                    // result matches byte-wise FNV-1a only for text whose chars are all below 256.
                    // An empty string returns the offset basis unchanged.
                    hash = (data[i] ^ hash) * 16777619U;
                }
                return hash;
            }
        }
    }
    
}
namespace DrabeRelCode.Extensions
{

    using System;

    /// <summary>
    /// An alternative to the built-in EventArgs class that carries a segment of a byte buffer.
    /// </summary>
    internal sealed class BufferEventArgs : EventArgs
    {
        private readonly byte[] buffer;
        private readonly int offset;
        public int Count { get { return count; } }
        private readonly int count;
        /// <summary>
        /// Wraps the whole array; a null array throws at data.Length.
        /// </summary>
        public BufferEventArgs(byte[] data)
        {
            buffer = data;
            offset = 0;
            count = data.Length;

        }

        /// <summary>
        /// No range check is done here; a start or length that runs past the array only fails
        /// later, in ToArray or ToHexString.
        /// </summary>
        public BufferEventArgs(byte[] data, int start, int length)
        {
            buffer = data;
            offset = start;
            count = length;
        }

        public byte[] ToArray()
        {
            byte[] Buffer = new byte[count];
            // Copies count bytes starting at offset into a new array, so the result does not share
            // storage with the source. For example, data of length 10 with start 2 and length 3
            // gives bytes 2, 3 and 4.
            Array.Copy(buffer, offset, Buffer, 0, count);
            return Buffer;
        }

        public string ToHexString()
        {
            // Produces uppercase hex pairs joined by hyphens, such as "0A-FF" for the bytes 10 and
            // 255.
            return BitConverter.ToString(buffer, offset, count);
        }
    }
}
namespace DrabeRelCode.Extensions
{

  using System;

  /// <summary>
  /// Like the four exception types after it, this carries only a message; the types differ only by
  /// name, so a catch block can tell them apart by type.
  /// </summary>
  internal sealed class InternalErrorException : Exception
  {
      public InternalErrorException(string message) : base (message) { }
  }
}
namespace DrabeRelCode.Extensions
{

    using System;

    internal sealed class InternalFailureException : Exception
    {
        public InternalFailureException(string message) : base (message) { }

    }
}
namespace DrabeRelCode.Extensions
{

    internal sealed class InternalFaultException : Exception {
        public InternalFaultException(string message) : base(message) { }
    }
}
namespace DrabeRelCode.Extensions
{

    using System;

    internal sealed class InternalAbortException : Exception
    {
        public InternalAbortException(string message) : base (message) { }

    }
}
namespace DrabeRelCode.Extensions
{
   
    using System;

    internal sealed class InternalRejectException : Exception
    {
        public InternalRejectException(string message) : base (message) { }

    }
}
namespace DrabeRelCode.Extensions
{

    using System;
    using System.Threading;

    /// <summary>
    /// Runs a delegate over a range of indices on a fixed set of background threads.
    /// The threads are created once and rebuilt only when the thread count changes.
    /// </summary>
    internal sealed class ParallelWorker
    {
        public static Int32 ThreadCount
        {
            get { return threadCount; }
            // Values below 1 are clamped to 1. Taking the lock means the count cannot change while
            // For is running; the new count takes effect on the next call to For, when the threads
            // are rebuilt.
            set { lock (syncRoot) threadCount = Math.Max(1, value); }
        }

        /// <summary>
        /// Runs body once for each index from fromIndex up to but not including toIndex, then
        /// blocks until every worker has finished. If toIndex is not above fromIndex, the workers
        /// wake, find no work and signal done.
        /// </summary>
        public static void For(int fromIndex, int toIndex, IndexAction body)
        {
            lock (syncRoot)
            {
                ParallelWorker Pool = Instance;
                Pool.action = body;
                // Workers claim indices with Interlocked.Increment, so the counter starts one
                // below the first index. For For(0, 3) the increments yield 0, 1 and 2 as work,
                // and the fourth, 3, stops the loop.
                Pool.nextIndex = fromIndex - 1;
                Pool.endIndex = toIndex;

                for (Int32 i = 0; i < ParallelWorker.ThreadCount; i++)
                {
                    // Each done event is reset before its start event is set, so the wait below
                    // cannot see a stale signal from the previous run.
                    Pool.doneEvents[i].Reset();
                    Pool.startEvents[i].Set();
                }

                for (Int32 i = 0; i < ParallelWorker.ThreadCount; i++)
                {
                    Pool.doneEvents[i].WaitOne();
                }
                // Clearing the delegate drops the reference to the caller's body once the run
                // completes.
                Pool.action = null;
            }
        }
        public delegate void IndexAction(int index);
        private IndexAction action;

        private static int threadCount = Environment.ProcessorCount;
        private Thread[] threads;
        private AutoResetEvent[] startEvents;
        private ManualResetEvent[] doneEvents;
        private int nextIndex;
        private int endIndex;
        private static object syncRoot = new Object();

        private ParallelWorker()
        {
        }

        private static ParallelWorker Instance
        {
            get
            {
                // Creates the pool on first use and rebuilds it when ThreadCount has changed. This
                // is reached only from For, which already holds syncRoot.
                if (instance == null)
                {
                    instance = new ParallelWorker();
                    instance.CreateThreads();
                }
                else if (instance.threads.Length != ParallelWorker.ThreadCount)
                {
                    instance.DestroyThreads();
                    instance.CreateThreads();
                }
                return instance;
            }
        }
        private static volatile ParallelWorker instance = null;
        
        private void CreateThreads()
        {
            startEvents = new AutoResetEvent[ParallelWorker.ThreadCount];
            for (Int32 i = 0; i < ParallelWorker.ThreadCount; i++)
            {
                startEvents[i] = new AutoResetEvent(false);
            }

            doneEvents = new ManualResetEvent[ParallelWorker.ThreadCount];
            threads = new Thread[ParallelWorker.ThreadCount];
            for (Int32 i = 0; i < ParallelWorker.ThreadCount; i++)
            {
                threads[i] = new Thread(WorkerLoop);
                // Done events start signalled, so an idle worker counts as finished until For
                // resets it.
                doneEvents[i] = new ManualResetEvent(true);
                threads[i].Name = "wbboov Thread # ";
                threads[i].IsBackground = true;
                threads[i].Start(i);
            }
        }

        private void DestroyThreads()
        {
            // A null action is the exit signal: each worker wakes on its start event, sees null
            // and returns from WorkerLoop, which lets the Join below complete.
            action = null;

            for (Int32 i = 0; i < threads.Length; i++)
            {
                startEvents[i].Set();
            }

            for (Int32 i = 0; i < threads.Length; i++)
            {
                doneEvents[i].Close();
                startEvents[i].Close();
                threads[i].Join();
            }
            startEvents = null;
            doneEvents = null;
            threads = null;
        }

        private void WorkerLoop(Object state)
        {
            // The start argument is this worker's slot in the event arrays.
            int Index = (Int32)state;
            while (true)
            {
                bool Success = startEvents[Index].WaitOne();
                // Checked after each wake-up: DestroyThreads sets the action to null before waking
                // the workers, and For always sets it before waking them.
                if (action == null) return;
                Int32 Next = Interlocked.Increment(ref nextIndex);
                // Workers take indices one at a time from the shared counter until it reaches
                // endIndex, so faster threads take more indices and no index runs twice.
                while (Next < endIndex)
                {
                    action(Next);
                    Next = Interlocked.Increment(ref nextIndex);
                }
                doneEvents[Index].Set();
            }
        }

    }
}
namespace DrabeRelCode.Extensions
{

    using System;

    /// <summary>
    /// Evaluates a space separated expression in postfix notation.
    /// Tokens are numbers, parameter references written as $index,
    /// the operators + - * / and the functions sinv, cosv, logv, expv and sqrtv,
    /// each of which applies to the value on top of the stack.
    /// Angles are in radians.
    /// </summary>
    internal static class ExpressionEvaluator
    {
        /// <summary>
        /// Trim removes only leading and trailing whitespace. Tokens are split on single spaces, so
        /// two adjacent spaces give an empty token, and Str[0] then throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static double Evaluate(string expression, double[] parameters)
        {
            // chop out whitespace:

            string Spec = expression.Trim();

            // scan input string for recognized operators (+-*/) and functions

            char[] Delimiters = { ' ' };
            string[] Fields = Spec.Split(Delimiters);
            
            System.Collections.Stack Params = new System.Collections.Stack();
            
            for (int Counter = 0; Counter < Fields.Length; Counter++)
            {
                string Str = Fields[Counter];

                // A token that starts with a digit is read as a number with Double.Parse in the
                // current culture. A token such as "-3" or ".5" does not start with a digit and so
                // goes to the operator branch.
                if (char.IsDigit(Str[0]))
                {
                    Params.Push(Double.Parse(Str));
                }
                else if (Str[0] == '$')
                {
                    // The text after '$' is a zero-based index into parameters; an index outside
                    // the array throws IndexOutOfRangeException.
                    int Idx = Int32.Parse(Str.Substring(1));
                    Params.Push(parameters[Idx]);
                }
                else
                {
                    // Every operator or function first pops its right operand; popping an empty
                    // stack throws InvalidOperationException.
                    double Value2 = (double)Params.Pop();

                    switch (Str)
                    {
                        case "+":
                            Params.Push((double)Params.Pop() + Value2);
                            break;

                        case "-":
                            // The second pop gives the left operand, so "3 4 -" pushes 3 and 4,
                            // pops 4 and then 3, and pushes -1.
                            Params.Push((double)Params.Pop() - Value2);
                            break;

                        case "*":
                            Params.Push((double)Params.Pop() * Value2);
                            break;

                        case "/":
                            Params.Push((double)Params.Pop() / Value2);
                            break;

                        case "sinv":
                            // Functions take a single value. "$0 2 * sinv" with parameters {0.25}
                            // pushes 0.25 and 2, multiplies them to 0.5, then replaces that with
                            // sin(0.5).
                            Params.Push(Math.Sin(Value2));
                            break;

                        case "cosv":
                            Params.Push(Math.Cos(Value2));
                            break;

                        case "logv":
                            Params.Push(Math.Log(Value2));
                            break;

                        case "expv":
                            Params.Push(Math.Exp(Value2));
                            break;

                        case "sqrtv":
                            Params.Push(Math.Sqrt(Value2));
                            break;

                        default:
                            throw new ArgumentException("Unrecognized function/operator: " + Str);
                    }
                }
            }

            // More than one value left means there were too few operators. An empty stack can only
            // arise from an empty expression, which already fails at Str[0].
            if (Params.Count != 1)
                throw new ArgumentException("Unequal number of arguments and operators");

            return (double) Params.Pop();
        }
    }
}
