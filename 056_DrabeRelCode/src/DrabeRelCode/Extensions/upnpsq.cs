/*
 * Holds three independent helpers that share no state. The first evaluates a postfix expression by
 * pushing numbers and indexed variables onto a stack and applying operators to its top entries.
 * The second copies or fills raw memory, either through the native C runtime routines in ntdll or
 * through a managed loop that moves whole uint words and then the leftover bytes. The third is a
 * Random subclass that serializes its overridden calls behind one lock.
 */
using System;
using System.Collections;
namespace DrabeRelCode.Extensions
{
    internal static class RpnEvaluator
    {
        #region Evaluate
        
        /// <summary>
        /// Tokens are read left to right. A token that starts with a digit is parsed with
        /// double.Parse under the current culture. A token whose first character matches the
        /// variable marker is resolved as an index into variables. An index outside the array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static double Evaluate(string expression, double[] variables)
        {
            string text = expression.Trim();
            char[] separators = new char[upnrho.qvqupb(2)];
            separators[upnrho.qvqupb(3)] = (char)upnrho.qvqupb(75);
            string[] array = text.Split(separators);
            Stack stack = new Stack();
            for (int i = upnrho.qvqupb(3); i < array.Length; i += upnrho.qvqupb(2))
            {
                string text2 = array[i];
                if (char.IsDigit(text2[upnrho.qvqupb(3)]))
                {
                    stack.Push(double.Parse(text2));
                    continue;
                }
                if (text2[upnrho.qvqupb(3)] == upnrho.qvqupb(1565))
                {
                    stack.Push(variables[int.Parse(text2.Substring(upnrho.qvqupb(2)))]);
                    continue;
                }
                // Every operator first pops its right-hand operand, so an empty stack makes
                // Stack.Pop throw InvalidOperationException. Binary operators then pop the left
                // operand. With 5 pushed before 2, subtraction computes 5 - 2 = 3 and division
                // computes 5 / 2 = 2.5.
                double num = (double)stack.Pop();
                if (text2 == upnrhr.qvqupl("", 63364))
                {
                    stack.Push((double)stack.Pop() + num);
                }
                else if (text2 == upnrhr.qvqupl("", 61593))
                {
                    stack.Push((double)stack.Pop() - num);
                }
                else if (text2 == upnrhr.qvqupl("", 62359))
                {
                    stack.Push((double)stack.Pop() * num);
                }
                else if (text2 == upnrhr.qvqupl("", 62081))
                {
                    stack.Push((double)stack.Pop() / num);
                }
                else if (text2 == upnrhr.qvqupl("", 58144))
                {
                    // The sine, cosine, log, exp and square-root branches consume only the single
                    // popped value and push their result in its place. The rest of the stack is
                    // left unchanged.
                    stack.Push(Math.Sin(num));
                }
                else if (text2 == upnrhr.qvqupl("", 58106))
                {
                    stack.Push(Math.Cos(num));
                }
                else if (text2 == upnrhr.qvqupl("", 61768))
                {
                    stack.Push(Math.Log(num));
                }
                else if (text2 == upnrhr.qvqupl("", 63377))
                {
                    stack.Push(Math.Exp(num));
                }
                else if (text2 == upnrhr.qvqupl("", 63565))
                {
                    stack.Push(Math.Sqrt(num));
                }
                else
                {
                    // Any token that is not a number, a variable or a known operator stops
                    // evaluation with an ArgumentException that names the token.
                    throw new ArgumentException(upnrhr.qvqupl("", 63327) + text2);
                }
            }
            // Evaluation must leave exactly the expected number of entries. Leftover operands or
            // an over-consumed stack are reported here rather than returning a partial result.
            if (stack.Count != upnrho.qvqupb(2))
            {
                throw new ArgumentException(upnrhr.qvqupl("", 57496));
            }
            return (double)stack.Pop();
        }
        
        #endregion
    }
    internal static class MemoryUtils
    {
        #region Memory
        
        public static unsafe IntPtr Copy(IntPtr destination, IntPtr source, int count)
        {
            Copy((byte*)(void*)destination, (byte*)(void*)source, count);
            return destination;
        }

        [System.Runtime.InteropServices.DllImport("ntdll.dll", EntryPoint = "memcpy", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern byte* NativeCopy(byte* destination, byte* source, int count);

        public unsafe static byte* Copy(byte* destination, byte* source, int count)
        {
            // When the check on upnpme passes, the copy goes to native memcpy. Otherwise the
            // managed loops below do the work. Both paths return the original destination pointer.
            if (upnpme.ytlifs((upnpmf)upnrho.qvqupb(3)))
            {
                return NativeCopy(destination, source, count);
            }
            // The shift and mask split count into a number of whole uint transfers plus a byte
            // remainder. The word loop and the byte loop then run back to back, so every byte is
            // written exactly once.
            int quads = count >> upnrho.qvqupb(9);
            int rest = count & upnrho.qvqupb(20);
            uint* destinationWords = (uint*)destination;
            uint* sourceWords = (uint*)source;
            for (int left = quads; left != 0; left -= upnrho.qvqupb(2))
            {
                *destinationWords = *sourceWords;
                // The pointers are advanced through a byte* cast so that the stride is counted in
                // bytes rather than in uint elements.
                destinationWords = (uint*)((byte*)destinationWords + upnrho.qvqupb(10));
                sourceWords = (uint*)((byte*)sourceWords + upnrho.qvqupb(10));
            }
            // The byte loop continues from wherever the word loop stopped, so the tail is copied
            // straight after the last full word.
            byte* destinationBytes = (byte*)destinationWords;
            byte* sourceBytes = (byte*)sourceWords;
            for (int left = rest; left != 0; left -= upnrho.qvqupb(2))
            {
                *destinationBytes = *sourceBytes;
                destinationBytes += upnrho.qvqupb(2);
                sourceBytes += upnrho.qvqupb(2);
            }
            return destination;
        }

        [System.Runtime.InteropServices.DllImport("ntdll.dll", EntryPoint = "memset", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern byte* NativeFill(byte* destination, int value, int count);

        public unsafe static IntPtr Fill(IntPtr destination, int value, int count)
        {
            Fill((byte*)(void*)destination, value, count);
            return destination;
        }

        public unsafe static byte* Fill(byte* destination, int value, int count)
        {
            if (upnpme.ytlifs((upnpmf)upnrho.qvqupb(3)))
            {
                return NativeFill(destination, value, count);
            }
            int quads = count >> upnrho.qvqupb(9);
            uint* destinationWords = (uint*)destination;
            // The fill pattern is built by ORing shifted copies of value into one uint. The word
            // loop can then write several bytes per store.
            uint word = (uint)(value | value << upnrho.qvqupb(4) | value << upnrho.qvqupb(74) | value << upnrho.qvqupb(4) << upnrho.qvqupb(74));
            // The remainder bytes use only the low byte of value.
            byte single = (byte)value;
            int rest = count & upnrho.qvqupb(20);
            for (int left = quads; left != 0; left -= upnrho.qvqupb(2))
            {
                *destinationWords = word;
                destinationWords = (uint*)((byte*)destinationWords + upnrho.qvqupb(10));
            }
            byte* destinationBytes = (byte*)destinationWords;
            for (int left = rest; left != 0; left -= upnrho.qvqupb(2))
            {
                *destinationBytes = single;
                destinationBytes += upnrho.qvqupb(2);
            }
            return destination;
        }
        #endregion
    }

    /// <summary>
    /// A single Random instance is not safe to share across threads, so each override shown takes
    /// the same private lock before calling the base generator.
    /// </summary>
    internal sealed class SynchronizedRandom : Random
    {
        /// <summary>
        /// This is the lock object shared by every override. It is private, so outside code cannot
        /// lock on it and stall the generator.
        /// </summary>
        private object syncRoot = new object();

        public SynchronizedRandom()
        {
        }
        /// <summary>
        /// The seed goes straight to Random, so two instances built with the same seed produce the
        /// same sequence.
        /// </summary>
        public SynchronizedRandom(int seed) : base(seed)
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
}
