/*
 * Turns a list of licenses into one byte array using the writer kysybq. tudlku writes each license
 * as a series of tagged blocks, adds a zero tag after full-format licenses, appends the header
 * bytes and can put the prefix in front. Every block follows the same pattern: ToFlags packs the
 * optional parts into a bit set, the tag and flags are written, and then only the parts whose bits
 * are set. A license that passes CanUseCompactFormat goes to tudlky instead and ends the list. The
 * provider in gpujsa decides whether compact output is allowed and supplies the signature block
 * after each full license.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Serializes <see cref="ILicense"/> instances to a compact binary format.
	/// </summary>
	internal sealed partial class kysxzu
	{
		/// <summary>
		/// Body bytes as they stood before the header was appended. Only tudlku sets this after
		/// construction.
		/// </summary>
		private byte[] _payload;
		/// <summary>
		/// Final result of tudlku, including the prefix when one is set.
		/// </summary>
		private byte[] _output;
		private byte[] _header;
		private byte[] _prefix;
		private ISignatureProvider _signatureProvider;

		public byte[] gpujrw { get { return _payload; } }

		public byte[] gpujrx { get { return _output; } }

		public byte[] gpujry { get { return _header; } set { _header = value; } }

		/// <summary>
		/// Must stay non-null, because tudlku reads its Length without a check. The constructor
		/// starts it empty.
		/// </summary>
		public byte[] gpujrz { get { return _prefix; } set { _prefix = value; } }

		/// <summary>
		/// Needed for compact output, which requires an ECDsaSignature here. When null, full
		/// licenses get no signature block.
		/// </summary>
		public ISignatureProvider gpujsa { get { return _signatureProvider; } set { _signatureProvider = value; } }

		/// <summary>
		/// Starts the arrays empty so the getters return empty arrays before tudlku runs, or after
		/// it returns early. The header and provider start null.
		/// </summary>
		public kysxzu()
		{
			_payload = new byte[0];
			_output = new byte[0];
			gpujrz = new byte[0];
		}

		internal void tudlku(IList<ILicense> qt)
		{
			// An empty list returns here, so the payload and output keep their previous values.
			if (qt.Count == 0)
				return;
			MemoryStream stream = new MemoryStream();
			using (kysybq writer = new kysybq(stream))
			{
				// Tracks whether the last license written was compact. Writing stops after the
				// first compact one, so any later licenses are skipped.
				bool compact = false;
				foreach (ILicense license in qt)
				{
					compact = WriteLicense(writer, license);
					if (compact)
						break;
				}
				// The zero tag is written only when every license used the full format; a compact
				// record is never followed by it.
				if (!compact)
					writer.vstfvj(0, 4);
				writer.vstfvh();
				// Snapshot taken before the header is written, so the payload excludes the header
				// bytes.
				_payload = stream.ToArray();
				byte[] header = GetHeader();
				writer.vstfvr(header);
			}
			// Second snapshot: payload plus header.
			byte[] data = stream.ToArray();
			// With a prefix of length n, combined holds the prefix in bytes 0..n-1 and the data
			// after it. kysyaj.ovssqn then receives both arrays and the two lengths.
			if (gpujrz.Length != 0)
			{
				byte[] combined = new byte[gpujrz.Length + data.Length];
				Array.Copy(gpujrz, combined, gpujrz.Length);
				Array.Copy(data, 0, combined, gpujrz.Length, data.Length);
				kysyaj.ovssqn(combined, gpujrz, gpujrz.Length, data.Length);
				data = combined;
			}
			_output = data;
		}

		/// <summary>
		/// Compact output is allowed only for a license without issue date, support date, licensee,
		/// assemblies, components, fields or features. It may carry at most one restriction, which
		/// must be a TrialRestriction with no run count, run instances, expiry date or run time.
		/// Its Id must be null or parse as an int; an empty Id fails TryParse and blocks compact
		/// output. Any expiry year must fall within bounds from kytdkl.bpqynq, and the provider
		/// must be an ECDsaSignature.
		/// </summary>
		private bool CanUseCompactFormat(ILicense license)
		{
			if (license.IssueDate.HasValue)
				return false;
			if (license.SupportExpireDate.HasValue)
				return false;
			if (license.Licensee != null)
				return false;
			if (license.Assemblies != null && license.Assemblies.Count > 0)
				return false;
			if (license.Components != null && license.Components.Count > 0)
				return false;
			if (license.Fields != null && license.Fields.Count > 0)
				return false;
			if (license.Features != null && license.Features.Count > 0)
				return false;
			if (license.Restrictions != null)
			{
				if (license.Restrictions.Count > 1)
					return false;
				if (license.Restrictions.Count == 1)
				{
					// Count is 1 here, so this loop body runs once.
					foreach (Restriction restriction in license.Restrictions)
					{
						TrialRestriction trial = restriction as TrialRestriction;
						if (trial == null)
							return false;
						if (trial.RunCount.HasValue || trial.RunInstances.HasValue || trial.ExpireDate.HasValue || trial.RunTime.HasValue)
							return false;
					}
				}
			}
			string id = license.Id;
			int number;
			if (id != null && !int.TryParse(id, out number))
				return false;
			if (license.ExpireDate.HasValue)
			{
				DateTime expireDate = license.ExpireDate.Value;
				if (expireDate.Year < kytdkl.bpqynq(1095))
					return false;
				if (expireDate.Year > kytdkl.bpqynq(1096))
					return false;
			}
			return gpujsa is ECDsaSignature;
		}

		/// <summary>
		/// Treats a null header as empty, so tudlku can always append it.
		/// </summary>
		private byte[] GetHeader()
		{
			byte[] header = gpujry;
			if (header != null)
				return header;
			return new byte[0];
		}

		/// <summary>
		/// Returns true when the compact path was taken, which tells tudlku to stop.
		/// </summary>
		private bool WriteLicense(kysybq writer, ILicense license)
		{
			bool compact = CanUseCompactFormat(license);
			if (compact)
			{
				tudlky(writer, license);
				return compact;
			}
			WriteFullLicense(writer, license);
			return compact;
		}

		/// <summary>
		/// Blocks go out in a fixed order: license info, licensee, product, components, fields,
		/// features, restrictions, assemblies, signature. The extended info block is chosen when a
		/// support date exists, because only that block has a bit for it.
		/// </summary>
		private void WriteFullLicense(kysybq writer, ILicense license)
		{
			if (HasSupportExpireDate(license))
				WriteExtendedLicenseInfo(writer, license);
			else
				WriteLicenseInfo(writer, license);
			WriteLicensee(writer, license);
			WriteProduct(writer, license);
			WriteComponents(writer, license);
			WriteFields(writer, license);
			WriteFeatures(writer, license);
			WriteRestrictions(writer, license);
			WriteAssemblies(writer, license);
			WriteSignature(writer, license);
		}

		private bool HasSupportExpireDate(ILicense license)
		{
			return license.SupportExpireDate.HasValue;
		}

		/// <summary>
		/// Writes the tag and algorithm name, then the provider's own serialized bytes when it
		/// implements ILicenseSerializable. Otherwise only the name is stored.
		/// </summary>
		private void WriteSignature(kysybq writer, ILicense license)
		{
			ISignatureProvider provider = gpujsa;
			if (provider == null)
				return;
			writer.vstfvj(kytdkl.bpqynq(78), 4);
			writer.vstfvp(provider.AlgorithmName);
			ILicenseSerializable serializable = provider as ILicenseSerializable;
			if (serializable == null)
				return;
			MemoryStream stream = new MemoryStream();
			// Disposing the BinaryWriter flushes it before the stream is read.
			using (BinaryWriter dataWriter = new BinaryWriter(stream))
			{
				serializable.Write(dataWriter);
			}
			writer.vstfvh();
			writer.vstfvr(stream.ToArray());
		}

		private void WriteRestrictions(kysybq writer, ILicense license)
		{
			if (license.Restrictions == null)
				return;
			foreach (Restriction restriction in license.Restrictions)
				WriteRestriction(writer, restriction);
		}

		/// <summary>
		/// Each known restriction type writes tag 8, a three-wide type code (beta 1, domain 2,
		/// hardware 3, trial 4, usage 5 or 6), its flags and its set parts. A known restriction
		/// whose flags are all zero writes nothing at all. Other restrictions fall through to the
		/// generic form at the end.
		/// </summary>
		private void WriteRestriction(kysybq writer, Restriction restriction)
		{
			TrialRestriction trial = restriction as TrialRestriction;
			if (trial != null)
			{
				// Example: only ExpireDays and Terms set gives bits 2 and 32, so flags = 34.
				int flags = ToFlags(
					HasRestrictionInfo(trial),
					trial.ExpireDays.HasValue,
					trial.RunCount.HasValue,
					trial.RunInstances.HasValue,
					trial.RunTime.HasValue,
					!string.IsNullOrEmpty(trial.Terms));
				if (flags == 0)
					return;
				writer.vstfvj(8, 4);
				writer.vstfvj(4, 3);
				writer.vstfvj(flags, 6);
				if ((flags & 1) != 0)
					WriteRestrictionInfo(writer, trial);
				if ((flags & 2) != 0)
					writer.vstfvq((uint)trial.ExpireDays.Value);
				if ((flags & 4) != 0)
					writer.vstfvq((uint)trial.RunCount.Value);
				if ((flags & 8) != 0)
					writer.vstfvq((uint)trial.RunInstances.Value);
				// Run time is stored as its tick count.
				if ((flags & 16) != 0)
					writer.vstfvo(trial.RunTime.Value.Ticks);
				if ((flags & 32) != 0)
					writer.vstfvp(trial.Terms);
				return;
			}

			HardwareRestriction hardware = restriction as HardwareRestriction;
			if (hardware != null)
			{
				int flags = ToFlags(
					HasRestrictionInfo(hardware),
					!string.IsNullOrEmpty(hardware.HardwareKey),
					!kysyaj.ovssqp(hardware.Data));
				if (flags == 0)
					return;
				writer.vstfvj(8, 4);
				writer.vstfvj(3, 3);
				writer.vstfvj(flags, 3);
				if ((flags & 1) != 0)
					WriteRestrictionInfo(writer, hardware);
				if ((flags & 2) != 0)
					writer.vstfvp(hardware.HardwareKey);
				if ((flags & 4) != 0)
					writer.vstfvr(hardware.Data);
				return;
			}

			DomainRestriction domain = restriction as DomainRestriction;
			if (domain != null)
			{
				int flags = ToFlags(
					HasRestrictionInfo(domain),
					!string.IsNullOrEmpty(domain.Domain),
					!string.IsNullOrEmpty(domain.Role));
				if (flags == 0)
					return;
				writer.vstfvj(8, 4);
				writer.vstfvj(2, 3);
				writer.vstfvj(flags, 3);
				if ((flags & 1) != 0)
					WriteRestrictionInfo(writer, domain);
				if ((flags & 2) != 0)
					writer.vstfvp(domain.Domain);
				if ((flags & 4) != 0)
					writer.vstfvp(domain.Role);
				return;
			}

			UsageRestriction usage = restriction as UsageRestriction;
			if (usage != null)
			{
				bool hasProcessList = !string.IsNullOrEmpty(usage.ProcessList);
				string usageName = usage.Usage;
				int flags = ToFlags(
					HasRestrictionInfo(usage),
					!string.IsNullOrEmpty(usageName),
					usage.CanRunInVirtualEnvironment.HasValue,
					hasProcessList);
				if (flags == 0)
					return;
				writer.vstfvj(8, 4);
				// Usage code 6 means a fourth flag bit follows, carrying the process list. Code 5
				// uses three bits, which fits because bit 8 is then zero.
				writer.vstfvj(hasProcessList ? 6 : 5, 3);
				writer.vstfvj(flags, hasProcessList ? 4 : 3);
				if ((flags & 1) != 0)
					WriteRestrictionInfo(writer, usage);
				// Only a boolean is stored: whether the usage text matches, ignoring case, the
				// string from kysykl.gknwmm. Any other usage text is written as false and its
				// value is lost.
				if ((flags & 2) != 0)
					writer.vstfvi(string.Equals(kysykl.gknwmm(kytdko.bpqyoa("ሚሻርሷሹሰሊሷሳሻ", 59035), kytdkl.bpqynq(1097)), usageName, StringComparison.OrdinalIgnoreCase));
				if ((flags & 4) != 0)
					writer.vstfvi(usage.CanRunInVirtualEnvironment.Value);
				if ((flags & 8) != 0)
					writer.vstfvp(usage.ProcessList);
				return;
			}

			BetaRestriction beta = restriction as BetaRestriction;
			if (beta != null)
			{
				int flags = ToFlags(
					HasRestrictionInfo(beta),
					!string.IsNullOrEmpty(beta.BuildType),
					!string.IsNullOrEmpty(beta.RecentChanges));
				if (flags == 0)
					return;
				writer.vstfvj(8, 4);
				writer.vstfvj(1, 3);
				writer.vstfvj(flags, 3);
				if ((flags & 1) != 0)
					WriteRestrictionInfo(writer, beta);
				if ((flags & 2) != 0)
					writer.vstfvp(beta.BuildType);
				if ((flags & 4) != 0)
					writer.vstfvp(beta.RecentChanges);
				return;
			}

			// Generic form: the restriction name, then the length of its serialized bytes and,
			// when nonzero, the bytes themselves. A restriction without ILicenseSerializable stops
			// after the name.
			writer.vstfvj(8, 4);
			writer.vstfvj(kytdkl.bpqynq(48), 3);
			writer.vstfvp(restriction.Name);
			ILicenseSerializable serializable = restriction as ILicenseSerializable;
			if (serializable == null)
				return;
			MemoryStream stream = new MemoryStream();
			using (BinaryWriter dataWriter = new BinaryWriter(stream))
			{
				serializable.Write(dataWriter);
			}
			byte[] data = stream.ToArray();
			writer.vstfvn(data.Length);
			if (data.Length != 0)
			{
				writer.vstfvh();
				writer.vstfvl(data);
			}
		}

		/// <summary>
		/// One block per feature. The name is always written; the five optional parts follow their
		/// flag bits.
		/// </summary>
		private static void WriteFeatures(kysybq writer, ILicense license)
		{
			if (license.Features == null)
				return;
			foreach (Feature feature in license.Features)
			{
				int flags = ToFlags(
					!string.IsNullOrEmpty(feature.Id),
					feature.ExpireDate.HasValue,
					!string.IsNullOrEmpty(feature.Description),
					feature.Key != null && feature.Key.Length > 0,
					feature.Data != null && feature.Data.Length > 0);
				writer.vstfvj(kytdkl.bpqynq(48), 4);
				writer.vstfvj(flags, 5);
				writer.vstfvp(feature.Name);
				if ((flags & 1) != 0)
					writer.vstfvp(feature.Id);
				if ((flags & 2) != 0)
					writer.vstfvt(feature.ExpireDate.Value);
				if ((flags & 4) != 0)
					writer.vstfvp(feature.Description);
				if ((flags & 8) != 0)
					writer.vstfvr(feature.Key);
				if ((flags & 16) != 0)
					writer.vstfvr(feature.Data);
			}
		}

		/// <summary>
		/// One block per field with tag 6. The value is always written as UTF-8 bytes, and
		/// Encoding.UTF8.GetBytes throws ArgumentNullException for a null value.
		/// </summary>
		private static void WriteFields(kysybq writer, ILicense license)
		{
			if (license.Fields == null)
				return;
			foreach (Field field in license.Fields)
			{
				int flags = ToFlags(
					!string.IsNullOrEmpty(field.Id),
					!string.IsNullOrEmpty(field.Name));
				writer.vstfvj(6, 4);
				writer.vstfvj(flags, 2);
				if ((flags & 1) != 0)
					writer.vstfvp(field.Id);
				if ((flags & 2) != 0)
					writer.vstfvp(field.Name);
				byte[] value = Encoding.UTF8.GetBytes(field.Value);
				writer.vstfvr(value);
			}
		}

		/// <summary>
		/// One tag-5 block per component string, with no flags.
		/// </summary>
		private static void WriteComponents(kysybq writer, ILicense license)
		{
			if (license.Components == null)
				return;
			foreach (string component in license.Components)
			{
				writer.vstfvj(5, 4);
				writer.vstfvp(component);
			}
		}

		/// <summary>
		/// Each assembly string is parsed by kysybg.wkqmhm. Member ivclyf is always written; the
		/// other three members follow their flag bits.
		/// </summary>
		private static void WriteAssemblies(kysybq writer, ILicense license)
		{
			if (license.Assemblies == null)
				return;
			foreach (string assembly in license.Assemblies)
			{
				kysybg assemblyName = kysybg.wkqmhm(assembly);
				writer.vstfvj(kytdkl.bpqynq(81), 4);
				writer.vstfvp(assemblyName.ivclyf);
				int flags = ToFlags(
					!string.IsNullOrEmpty(assemblyName.ivclyh),
					!string.IsNullOrEmpty(assemblyName.ivclyg),
					!string.IsNullOrEmpty(assemblyName.ivclyi));
				writer.vstfvj(flags, 3);
				if ((flags & 1) != 0)
					writer.vstfvp(assemblyName.ivclyh);
				if ((flags & 2) != 0)
					writer.vstfvp(assemblyName.ivclyg);
				if ((flags & 4) != 0)
					writer.vstfvp(assemblyName.ivclyi);
			}
		}

		/// <summary>
		/// No block is written for a missing product or one whose six strings are all empty.
		/// </summary>
		private static void WriteProduct(kysybq writer, ILicense license)
		{
			if (license.Product == null)
				return;
			Product product = license.Product;
			int flags = ToFlags(
				!string.IsNullOrEmpty(product.Id),
				!string.IsNullOrEmpty(product.Name),
				!string.IsNullOrEmpty(product.Version),
				!string.IsNullOrEmpty(product.Copyright),
				!string.IsNullOrEmpty(product.Url),
				!string.IsNullOrEmpty(product.Description));
			if (flags == 0)
				return;
			writer.vstfvj(4, 4);
			writer.vstfvj(flags, 6);
			if ((flags & 1) != 0)
				writer.vstfvp(product.Id);
			if ((flags & 2) != 0)
				writer.vstfvp(product.Name);
			if ((flags & 4) != 0)
				writer.vstfvp(product.Version);
			if ((flags & 8) != 0)
				writer.vstfvp(product.Copyright);
			if ((flags & 16) != 0)
				writer.vstfvp(product.Url);
			if ((flags & 32) != 0)
				writer.vstfvp(product.Description);
		}

		/// <summary>
		/// The extended block is chosen when a URL or data is present, since only that block has
		/// bits for them.
		/// </summary>
		private static void WriteLicensee(kysybq writer, ILicense license)
		{
			if (license.Licensee == null)
				return;
			Licensee licensee = license.Licensee;
			if (IsExtendedLicensee(licensee))
			{
				WriteExtendedLicenseeInfo(writer, licensee);
				return;
			}
			WriteLicenseeInfo(writer, licensee);
		}

		/// <summary>
		/// Tag 1 with four flag bits. Nothing is written when all four parts are absent.
		/// </summary>
		private static void WriteLicenseInfo(kysybq writer, ILicense license)
		{
			int flags = ToFlags(
				!string.IsNullOrEmpty(license.Id),
				license.IssueDate.HasValue,
				license.ExpireDate.HasValue,
				!string.IsNullOrEmpty(license.Type));
			if (flags == 0)
				return;
			writer.vstfvj(1, 4);
			writer.vstfvj(flags, 4);
			if ((flags & 1) != 0)
				writer.vstfvp(license.Id);
			if ((flags & 2) != 0)
				writer.vstfvt(license.IssueDate.Value);
			if ((flags & 4) != 0)
				writer.vstfvt(license.ExpireDate.Value);
			if ((flags & 8) != 0)
				writer.vstfvp(license.Type);
		}

		private static void WriteExtendedLicenseInfo(kysybq writer, ILicense license)
		{
			int flags = ToFlags(
				!string.IsNullOrEmpty(license.Id),
				license.IssueDate.HasValue,
				license.ExpireDate.HasValue,
				!string.IsNullOrEmpty(license.Type),
				license.SupportExpireDate.HasValue);
			if (flags == 0)
				return;
			// Five booleans fill only the low five of the eight flag bits written here.
			writer.vstfvj(kytdkl.bpqynq(157), 4);
			writer.vstfvj(flags, 8);
			if ((flags & 1) != 0)
				writer.vstfvp(license.Id);
			if ((flags & 2) != 0)
				writer.vstfvt(license.IssueDate.Value);
			if ((flags & 4) != 0)
				writer.vstfvt(license.ExpireDate.Value);
			if ((flags & 8) != 0)
				writer.vstfvp(license.Type);
			if ((flags & 16) != 0)
				writer.vstfvt(license.SupportExpireDate.Value);
		}

		private static bool IsExtendedLicensee(Licensee licensee)
		{
			if (!string.IsNullOrEmpty(licensee.Url))
				return true;
			return licensee.Data != null && licensee.Data.Length > 0;
		}

		private static void WriteLicenseeInfo(kysybq writer, Licensee licensee)
		{
			int flags = ToFlags(
				!string.IsNullOrEmpty(licensee.Id),
				!string.IsNullOrEmpty(licensee.Name),
				!string.IsNullOrEmpty(licensee.ContactInfo),
				!string.IsNullOrEmpty(licensee.Company));
			if (flags == 0)
				return;
			writer.vstfvj(3, 4);
			writer.vstfvj(flags, 4);
			if ((flags & 1) != 0)
				writer.vstfvp(licensee.Id);
			if ((flags & 2) != 0)
				writer.vstfvp(licensee.Name);
			if ((flags & 4) != 0)
				writer.vstfvp(licensee.ContactInfo);
			if ((flags & 8) != 0)
				writer.vstfvp(licensee.Company);
		}

		/// <summary>
		/// Tag from kytdkl.bpqynq(15) with six flag bits for the four basic parts plus URL and
		/// data.
		/// </summary>
		private static void WriteExtendedLicenseeInfo(kysybq writer, Licensee licensee)
		{
			int flags = ToFlags(
				!string.IsNullOrEmpty(licensee.Id),
				!string.IsNullOrEmpty(licensee.Name),
				!string.IsNullOrEmpty(licensee.ContactInfo),
				!string.IsNullOrEmpty(licensee.Company),
				!string.IsNullOrEmpty(licensee.Url),
				licensee.Data != null && licensee.Data.Length > 0);
			if (flags == 0)
				return;
			writer.vstfvj(kytdkl.bpqynq(15), 4);
			writer.vstfvj(flags, 6);
			if ((flags & 1) != 0)
				writer.vstfvp(licensee.Id);
			if ((flags & 2) != 0)
				writer.vstfvp(licensee.Name);
			if ((flags & 4) != 0)
				writer.vstfvp(licensee.ContactInfo);
			if ((flags & 8) != 0)
				writer.vstfvp(licensee.Company);
			if ((flags & 16) != 0)
				writer.vstfvp(licensee.Url);
			if ((flags & 32) != 0)
				writer.vstfvr(licensee.Data);
		}

		/// <summary>
		/// Decides bit 1 of a restriction's flags, which makes WriteRestrictionInfo run.
		/// </summary>
		private bool HasRestrictionInfo(Restriction restriction)
		{
			if (!string.IsNullOrEmpty(restriction.Id))
				return true;
			return restriction.ExpireDate.HasValue;
		}

		private void WriteRestrictionInfo(kysybq writer, Restriction restriction)
		{
			// values[1] stays false, so bit 2 is never set and flags is 1, 4 or 5.
			bool[] values = new bool[3];
			values[0] = !string.IsNullOrEmpty(restriction.Id);
			values[2] = restriction.ExpireDate.HasValue;
			int flags = ToFlags(values);
			writer.vstfvj(flags, 3);
			if ((flags & 1) != 0)
				writer.vstfvp(restriction.Id);
			if ((flags & 4) != 0)
				writer.vstfvt(restriction.ExpireDate.Value);
		}

		/// <summary>
		/// Packs the booleans so that values[0] lands in bit 0 and values[i] in bit i. Example:
		/// (true, false, true) goes i=2 → 1, i=1 → 2, i=0 → 5. The width the callers pass with the
		/// result matches the argument count, except in WriteExtendedLicenseInfo.
		/// </summary>
		private static int ToFlags(params bool[] values)
		{
			int flags = 0;
			for (int i = values.Length - 1; i >= 0; i--)
			{
				flags <<= 1;
				flags |= values[i] ? 1 : 0;
			}
			return flags;
		}
	}
}
