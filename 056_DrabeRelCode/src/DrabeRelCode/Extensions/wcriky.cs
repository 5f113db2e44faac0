/*
 * Checks a license against a target, a type and an instance, and picks a key handler. tvvtim
 * returns one of two subclasses depending on whether the trimmed key starts and ends with fixed
 * markers. tvvtio runs Evaluate, turns any exception into a result, and stamps the result with the
 * license's uetsjz value. Evaluate tests the expiry, then the allowed type names, then each
 * validator in turn, and returns the first failing result or qommfh when every check passes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal abstract class wcriky
	{
		private wcrigp context;

		public abstract wcrilh tvvtiu(string key, wcrigg target, Type type, object instance);

		public static wcriky tvvtim(string key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62838), wcrmye.sqfrgc(875)));
			}
			// A key wrapped in both markers gets wcrifu, and any other non-null key, even an empty
			// one, gets wcrift.
			if (tvvtin(key))
			{
				return new wcrifu();
			}
			return new wcrift();
		}

		public wcrigp oykejq
		{
			get
			{
				return context;
			}
			set
			{
				context = value;
			}
		}

		public static bool tvvtin(string key)
		{
			// Null or empty keys are never treated as marked, and surrounding whitespace is
			// ignored because of the Trim below.
			if (string.IsNullOrEmpty(key))
			{
				return false;
			}
			string text = key.Trim();
			if (!text.StartsWith(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61663), wcrmye.sqfrgc(1200))))
			{
				return false;
			}
			return text.EndsWith(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58224), wcrmye.sqfrgc(1201)));
		}

		public static wcrikz tvvtio(wcrilh license, wcrigg target, Type type, object instance)
		{
			wcrikz result = null;
			try
			{
				result = Evaluate(license, target, type, instance);
			}
			catch (Exception ex)
			{
				result = wcrikz.nsrnil(ex);
			}
			finally
			{
				// This runs on both paths, so a result built from an exception also carries the
				// license's uetsjz value.
				result.shgdny = license.uetsjz;
			}
			return result;
		}

		private static wcrikz Evaluate(wcrilh license, wcrigg target, Type type, object instance)
		{
			string text = license.uetsjz;
			if (text == null)
			{
				text = string.Empty;
			}
			DateTime? expiry = license.uetskc;
			if (expiry.HasValue)
			{
				DateTime expiryDate = expiry.Value;
				wcrimb buildInfo = new wcrimb(text);
				// When target.nrarag has siqmeh set and the target carries a wcrigb attribute with
				// uwngyp true, qommfq is returned before the dates are compared.
				if (target.nrarag != null && target.nrarag.siqmeh)
				{
					wcrigb attribute = (wcrigb)target.wsycxv(typeof(wcrigb));
					if (attribute != null && attribute.uwngyp)
					{
						return wcrila.qommfq;
					}
				}
				// This fails only when the date from wcrimb is later than the expiry, so equal
				// dates pass.
				if (buildInfo.dfcccz > expiryDate)
				{
					return wcrila.qommfn;
				}
			}
			// A null or empty name list places no limit on the type, but otherwise one name must
			// match either a fixed string or the type's descriptor name.
			if (type != null && license.uetskh != null && license.uetskh.Count > 0)
			{
				bool allowed = false;
				string typeName = tvvtiq(type);
				foreach (string name in license.uetskh)
				{
					if (name.Equals(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61218), wcrmye.sqfrgc(1202)), (StringComparison)wcrmye.sqfrgc(10))
						|| name.Equals(typeName, (StringComparison)wcrmye.sqfrgc(10)))
					{
						allowed = true;
						break;
					}
				}
				if (!allowed)
				{
					return wcrila.qommfl;
				}
			}
			if (license.uetskk != null)
			{
				// Validators run in list order, and the first result that does not pass ends the
				// loop.
				foreach (wcriiw validator in license.uetskk)
				{
					wcriiv outcome = validator.ywxeqx(target, type, instance);
					wcrikz result = wcrikz.nsrnik(validator, outcome);
					if (!result.nsrnin())
					{
						return result;
					}
				}
			}
			return wcrila.qommfh;
		}

		public static string tvvtiq(Type type)
		{
			string text = null;
			// The class name from the TypeDescriptor provider is preferred, and Type.FullName is
			// used when that name is null or empty.
			TypeDescriptionProvider typeDescriptionProvider = TypeDescriptor.GetProvider(type);
			if (typeDescriptionProvider != null)
			{
				ICustomTypeDescriptor customTypeDescriptor = typeDescriptionProvider.GetTypeDescriptor(type);
				if (customTypeDescriptor != null)
				{
					text = customTypeDescriptor.GetClassName();
				}
			}
			if (string.IsNullOrEmpty(text))
			{
				text = type.FullName;
			}
			return text;
		}

		public static Exception tvvtir(List<wcrikz> results)
		{
			List<wcrigy> list = new List<wcrigy>();
			using (List<wcrikz>.Enumerator enumerator = results.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					wcrikz current = enumerator.Current;
					list.Add(current.nsrnim());
				}
			}
			return new wcrieh(list);
		}

		public static void tvvtis(wcrigr license, Type type)
		{
			if (type == null)
			{
				return;
			}
			wcrifp keyedLicense = (object)license as wcrifp;
			// Licenses that are not wcrifp, or whose yhdqcs is set, are left unchanged.
			if (keyedLicense == null || keyedLicense.yhdqcs)
			{
				return;
			}
			keyedLicense.yhdqcv = GetTypeKey(type);
		}

		private static byte[] GetTypeKey(Type type)
		{
			byte[] data = wcrikb.xbocpk(type);
			if (data == null)
			{
				// If xbocpk yields no data for the type, the exception of qommfj is thrown.
				throw wcrila.qommfj.nsrnio(null);
			}
			return wcrifq.euresa(data).yhdqcv;
		}
	}
}
