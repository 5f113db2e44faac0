/*
 * Holds one optional int, exposed as pihelp, and from vdbeib returns a lazy PositionIterator
 * rather than computing results at once. The iterator keeps the owner, the incoming tokens and the
 * options in parameter fields. GetEnumerator copies these into its working fields, so each
 * enumeration starts from the inputs vdbeib received. advfwf is a static key-to-int lookup that
 * touches no instance state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class shygjh : shygjn
	{
		private System.Nullable<int> index;

		public System.Nullable<int> pihelp
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

		public override IEnumerable<shygiz> vdbeib(shygiz root, IEnumerable<shygiz> current, shygiy options)
		{
			// The starting state is the value shyhmb.dpdmfl(0) gives. GetEnumerator treats that
			// state as not yet enumerated, so the first call on the creating thread reuses this
			// object.
			return new PositionIterator(shyhmb.dpdmfl(0))
			{
				owner = this,
				sourceParameter = current,
				optionsParameter = options
			};
		}

		public shygjh()
		{
		}

		internal static int advfwf(int key)
		{
			int selector = key;
			// ~-13 is 12 and 12 << 3 is 96, so the cases match keys 96, 98, 99, 102, 104 and 105.
			// For example, key 99 takes case 3. Every other key falls to the default constant.
			switch (selector - (~-13 << 3))
			{
			case 2:
				return unchecked((-52357032 + -510607608 >> 5) + 537869928) ^ -520277303;
			case 6:
				return unchecked(((425487990 ^ -393566282) + 619380091 ^ 349768835) - 35179506);
			case 3:
				return unchecked(((98519577 ^ -546080183) << 1) - -658097149 + 594402090);
			case 9:
				return unchecked(-(788257521 - 316050693 ^ 523342583) + 51699428);
			case 0:
				return unchecked((705634179 ^ -211895109) - -648961172);
			case 8:
				return ~(~unchecked(614626351 - 151634228) ^ -462992119);
			default:
				return unchecked(-(-1309095371 - -323795151 ^ -581240038) + 404715549);
			}
		}

		private sealed partial class PositionIterator : IEnumerable<shygiz>, IEnumerable, IEnumerator<shygiz>, IDisposable, IEnumerator
		{
			private int state;

			private shygiz current;

			/// <summary>
			/// Recorded so that GetEnumerator hands back this same object only on the thread that
			/// built it.
			/// </summary>
			private int initialThreadId;

			private IEnumerable<shygiz> source;

			public IEnumerable<shygiz> sourceParameter;

			public shygjh owner;

			private shygiy options;

			public shygiy optionsParameter;

			private IEnumerator<shygiz> outerEnumerator;

			private IEnumerator<shygiz> innerEnumerator;

			[DebuggerHidden]
			public PositionIterator(int initialState)
			{
				state = initialState;
				initialThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
			}

			/// <summary>
			/// Sets state -1 and disposes the outer enumerator. The null check covers ending before
			/// that enumerator was obtained.
			/// </summary>
			private void FinallyOuter()
			{
				state = -1;
				if (outerEnumerator != null)
				{
					outerEnumerator.Dispose();
				}
			}

			private void FinallyInner()
			{
				// Unlike FinallyOuter, this goes to the state shyhmb.dpdmfl(1) gives rather than
				// -1, and disposes only the inner enumerator.
				state = shyhmb.dpdmfl(1);
				if (innerEnumerator != null)
				{
					innerEnumerator.Dispose();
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
				PositionIterator iterator;
				// A repeat call, a call after enumeration began, or a call from another thread
				// gets a fresh iterator that shares no state with this one.
				if (state == shyhmb.dpdmfl(0) && initialThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
				{
					state = shyhmb.dpdmfl(3);
					iterator = this;
				}
				else
				{
					iterator = new PositionIterator(shyhmb.dpdmfl(3));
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
