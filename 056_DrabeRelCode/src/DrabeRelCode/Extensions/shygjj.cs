/*
 * Holds three optional ints, exposed as ttjhdf, ttjhdg and ttjhdh, and from vdbeib returns a lazy
 * RangeIterator over the incoming tokens. The iterator stores the owner, tokens and options as
 * parameter fields, and GetEnumerator copies them into working fields for each enumeration.
 * IsWithin gives a direction-aware, exclusive bound test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
	using DrabeRelCode;

	internal sealed partial class shygjj : shygjn
	{
		private System.Nullable<int> first;

		private System.Nullable<int> second;

		private System.Nullable<int> third;

		public System.Nullable<int> ttjhdf
		{
			get
			{
				return first;
			}
			set
			{
				first = value;
			}
		}

		public System.Nullable<int> ttjhdg
		{
			get
			{
				return second;
			}
			set
			{
				second = value;
			}
		}

		public System.Nullable<int> ttjhdh
		{
			get
			{
				return third;
			}
			set
			{
				third = value;
			}
		}

		public override IEnumerable<shygiz> vdbeib(shygiz root, IEnumerable<shygiz> current, shygiy options)
		{
			// Nothing is read from the tokens here. The work waits until the returned object is
			// enumerated.
			return new RangeIterator(shyhmb.dpdmfl(0))
			{
				owner = this,
				sourceParameter = current,
				optionsParameter = options
			};
		}

		/// <summary>
		/// The limit is exclusive in both directions. Ascending, IsWithin(4, 5, true) is true and
		/// IsWithin(5, 5, true) is false. Descending, IsWithin(5, 3, false) is true and IsWithin(3,
		/// 3, false) is false.
		/// </summary>
		private bool IsWithin(int value, int limit, bool ascending)
		{
			if (ascending)
			{
				return value < limit;
			}
			return value > limit;
		}

		public shygjj()
		{
		}

		private sealed partial class RangeIterator : IEnumerable<shygiz>, IEnumerable, IEnumerator<shygiz>, IDisposable, IEnumerator
		{
			private int state;

			private shygiz current;

			private int initialThreadId;

			public shygjj owner;

			private IEnumerable<shygiz> source;

			public IEnumerable<shygiz> sourceParameter;

			private shygiy options;

			public shygiy optionsParameter;

			private IEnumerator<shygiz> sourceEnumerator;

			private shygin container;

			private int firstIndex;

			private int lastIndex;

			private bool forward;

			private int position;

			[DebuggerHidden]
			public RangeIterator(int initialState)
			{
				state = initialState;
				// Thread id captured so GetEnumerator reuses this object only on its creating
				// thread.
				initialThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
			}

			private void FinallyOuter()
			{
				// Marks the iterator finished and disposes the source enumerator when one was
				// obtained.
				state = -1;
				if (sourceEnumerator != null)
				{
					sourceEnumerator.Dispose();
				}
			}

			shygiz System.Collections.Generic.IEnumerator<shygiz>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			void System.Collections.IEnumerator.Reset()
			{
				// Not supported. Call GetEnumerator again instead, which yields a fresh iterator
				// once this one is in use.
				throw new NotSupportedException();
			}

			object System.Collections.IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			IEnumerator<shygiz> System.Collections.Generic.IEnumerable<shygiz>.GetEnumerator()
			{
				RangeIterator iterator;
				// Only the first call, made in the initial state on the creating thread, returns
				// this object. Any other call builds a new iterator with the same owner, so
				// separate enumerations keep separate state.
				if (state == shyhmb.dpdmfl(0) && initialThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
				{
					state = shyhmb.dpdmfl(3);
					iterator = this;
				}
				else
				{
					iterator = new RangeIterator(shyhmb.dpdmfl(3));
					iterator.owner = owner;
				}
				iterator.source = sourceParameter;
				iterator.options = optionsParameter;
				return iterator;
			}

			[DebuggerHidden]
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ((System.Collections.Generic.IEnumerable<shygiz>) this).GetEnumerator();
			}
		}
	}
}
