/*
 * Parses a string, picks a provider to check the string's bytes, then returns the first candidate
 * that passes validation; otherwise it throws. ntcwug builds a parser around a nested Resolver.
 * The Resolver answers lookups by asking the inner resolver in sachcu first, then raising the
 * ynastk or utskcw events so subscribers can supply a result. The provider chosen on the first
 * call is stored in sachcv and reused on later calls. ntcwuf wraps the same work as a yes/no
 * check.
 */
using System;
using System.Collections.Generic;
using System.Threading;
namespace DrabeRelCode.Extensions
{
	internal sealed class shycng : shycit, shyciu
	{
		private sealed class Resolver : shyclt, shycnh, shycjl, shycjk, shycjj
		{
			private shycng owner;

			private Type targetType;

			private object argument;

			public Resolver(shycng owner, Type targetType, object argument)
			{
				if (owner == null)
				{
					throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61147), shyhmb.dpdmfl(1294)));
				}
				this.owner = owner;
				this.targetType = targetType;
				this.argument = argument;
			}

			/// <summary>
			/// Looks in sachcu first, then the single-argument overload, and calls shycir.oesbir
			/// only when both return null and a target type was given; with no target type it can
			/// return null.
			/// </summary>
			public shycls wtcote(string aqug, string aquh)
			{
				shycjl inner = owner.sachcu;
				shycls found = null;
				if (inner != null)
				{
					found = inner.wtcote(aqug);
				}
				if (found == null)
				{
					found = wtcote(aqug);
				}
				if (found == null && targetType != null)
				{
					return shycir.oesbir(aquh, owner.sachcw, targetType, argument);
				}
				return found;
			}

			/// <summary>
			/// When an inner resolver is set it fully replaces the base lookup; the base is used
			/// only without one.
			/// </summary>
			public override shycnx uyhbaw(string aquq)
			{
				shycjl inner = owner.sachcu;
				if (inner != null)
				{
					return inner.uyhbaw(aquq);
				}
				return base.uyhbaw(aquq);
			}

			public override shycny uyhbax(string aquu)
			{
				shycjl inner = owner.sachcu;
				if (inner != null)
				{
					return inner.uyhbax(aquu);
				}
				return base.uyhbax(aquu);
			}

			/// <summary>
			/// The result is whatever an ynastk handler stores in geyioj; with no subscribers it is
			/// whatever shychz holds by default.
			/// </summary>
			public override shycls tbdayz(string aqwf)
			{
				shychz shychz = new shychz(aqwf);
				owner.ntcwud(shychz);
				return shychz.geyioj;
			}

			/// <summary>
			/// Raises utskcw only when the inner resolver is missing or returns null for this name.
			/// </summary>
			public override shycjn tbdaza(string aqwk)
			{
				shycjl inner = owner.sachcu;
				shycjn found = null;
				if (inner != null)
				{
					found = inner.ruucxd(aqwk);
				}
				if (found != null)
				{
					return found;
				}
				shycia request = new shycia(aqwk);
				owner.ntcwue(request);
				return request.ksjpsz;
			}
		}

		private shycjl innerResolver;

		private shycjn cachedProvider;

		private shycjc settings;

		private EventHandler<shychz> nameResolving;

		private EventHandler<shycia> providerResolving;

		public event EventHandler<shychz> ynastk
		{
			add
			{
				// Compare-and-swap loop: if another thread changed the field between the read and
				// the exchange, the combine is retried against the newer delegate so no
				// subscription is lost.
				EventHandler<shychz> current = nameResolving;
				EventHandler<shychz> original;
				do
				{
					original = current;
					EventHandler<shychz> combined = (EventHandler<shychz>)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref nameResolving, combined, original);
				}
				while ((object)current != original);
			}
			remove
			{
				EventHandler<shychz> current = nameResolving;
				EventHandler<shychz> original;
				do
				{
					original = current;
					EventHandler<shychz> reduced = (EventHandler<shychz>)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref nameResolving, reduced, original);
				}
				while ((object)current != original);
			}
		}

		private void OnNameResolving(shychz aqwm)
		{
			// Copying to a local keeps a concurrent remove from nulling the field between the null
			// check and the call.
			EventHandler<shychz> eventHandler = nameResolving;
			if (eventHandler != null)
			{
				eventHandler(this, aqwm);
			}
		}

		internal void ntcwud(shychz arq)
		{
			OnNameResolving(arq);
		}

		public event EventHandler<shycia> utskcw
		{
			add
			{
				EventHandler<shycia> current = providerResolving;
				EventHandler<shycia> original;
				do
				{
					original = current;
					EventHandler<shycia> combined = (EventHandler<shycia>)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref providerResolving, combined, original);
				}
				while ((object)current != original);
			}
			remove
			{
				EventHandler<shycia> current = providerResolving;
				EventHandler<shycia> original;
				do
				{
					original = current;
					EventHandler<shycia> reduced = (EventHandler<shycia>)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref providerResolving, reduced, original);
				}
				while ((object)current != original);
			}
		}

		private void OnProviderResolving(shycia aqwo)
		{
			EventHandler<shycia> eventHandler = providerResolving;
			if (eventHandler != null)
			{
				eventHandler(this, aqwo);
			}
		}

		internal void ntcwue(shycia arr)
		{
			OnProviderResolving(arr);
		}

		public shycjl sachcu
		{
			get
			{
				return innerResolver;
			}
			set
			{
				innerResolver = value;
			}
		}

		public shycjn sachcv
		{
			get
			{
				return cachedProvider;
			}
			set
			{
				cachedProvider = value;
			}
		}

		public shycjc sachcw
		{
			get
			{
				// Lazily loads the default from shycjt; assigning null makes the next read load it
				// again.
				if (settings == null)
				{
					settings = shycjt.bakvqr.lgbwih;
				}
				return settings;
			}
			set
			{
				settings = value;
			}
		}

		public bool ntcwuf(string ars, Type art = null, object aru = null)
		{
			try
			{
				// Any exception, including a null string, becomes false rather than propagating.
				return ntcwug(ars, art, aru) != null;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public shycnc ntcwug(string arv, Type arw = null, object arx = null)
		{
			if (arv == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59230), shyhmb.dpdmfl(1293)));
			}
			// The parser sees this call's target type and argument only through the Resolver.
			shycni parser = new shycni(new Resolver(this, arw, arx));
			parser.nmcued(arv);
			shycjn provider = sachcv;
			// Selection runs only while no provider is cached, so a type passed on a later call
			// does not change the stored provider.
			if (provider == null)
			{
				shycim resolved = shycnu.sgjaia(arw);
				if (resolved == null)
				{
					provider = parser.oxsohi;
				}
				else
				{
					provider = resolved;
					// When shycnu finds a provider and the parser's one is a shycil, the parser's
					// instance is kept but takes qwfdrw from the found one.
					shycil fallback = parser.oxsohi as shycil;
					if (fallback != null)
					{
						fallback.qwfdrw = resolved.qwfdrw;
						provider = fallback;
					}
				}
				if (provider == null)
				{
					throw shycnw.nxtqsu.ptrbyg(null);
				}
				sachcv = provider;
			}
			shycnu.sgjahz(provider);
			shycnk shycnk = new shycnk();
			byte[] array = shycnk.rcpfot(arv);
			// The provider must accept the string's bytes together with the parser's oxsohj before
			// any candidate is tried.
			if (!provider.vkilgv(array, parser.oxsohj))
			{
				throw shycnw.nxtqsr.ptrbyg(null);
			}
			shycjc currentSettings = sachcw;
			List<shycnv> failures = new List<shycnv>();
			// Candidates are tried in order; each failed outcome is kept for the error report.
			foreach (shycnc candidate in shycnf.wnfidc(parser.oxsohl, arw))
			{
				shycnv outcome = shycnu.sgjahv(candidate, currentSettings, arw, arx);
				if (outcome.ptrbyf())
				{
					return candidate;
				}
				failures.Add(outcome);
			}
			// One failure rethrows its own exception, several are merged by shycnu.sgjahy, and no
			// candidates at all throws nxtqsn.
			if (failures.Count == 1)
			{
				throw failures[0].ptrbyg(null);
			}
			if (failures.Count > 1)
			{
				throw shycnu.sgjahy(failures);
			}
			throw shycnw.nxtqsn.ptrbyg(null);
		}
	}
}
