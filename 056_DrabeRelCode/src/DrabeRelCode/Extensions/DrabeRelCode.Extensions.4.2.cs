/*
 * Checks a license object against a requesting type and instance and turns each outcome into a
 * result object that can be raised as an exception. LicenseReader picks a concrete reader from the
 * shape of the license text, and its static Validate runs the expiry, design-time, type-coverage
 * and validator checks in a fixed order, returning the first failure. LicenseCheckResult holds a
 * numeric code plus the key and validator behind it, and maps that code to a shycoi kind when it
 * becomes a shyche. LicenseCheckResults holds preset results built once in its static constructor,
 * which ValidateCore and FromValidator return as shared instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrabeRelCode.Extensions
{
	internal abstract class LicenseReader
	{
		public abstract shycod Read(string licenseText, shycjc context, Type type, object instance);

		private shycjl provider;

		/// <summary>
		/// Throws on null text, returns shyciq when IsEnclosed accepts the text, and returns shycip
		/// for everything else, empty text included.
		/// </summary>
		public static LicenseReader Create(string licenseText)
		{
			if (licenseText == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58747), shyhmb.dpdmfl(1390)));
			}
			if (IsEnclosed(licenseText))
			{
				return new shyciq();
			}
			return new shycip();
		}

		public shycjl Provider
		{
			get
			{
				return provider;
			}
			set
			{
				provider = value;
			}
		}

		/// <summary>
		/// Surrounding whitespace is trimmed first, so the text passes only when it starts with one
		/// fixed marker and ends with another. Null or empty text and a missing start marker both
		/// return the same value as the failed start check.
		/// </summary>
		public static bool IsEnclosed(string licenseText)
		{
			if (string.IsNullOrEmpty(licenseText))
			{
				return shyhmb.dpdmfl(3) != 0;
			}
			string text = licenseText.Trim();
			if (!text.StartsWith(shycxr.jhdhry(shyhme.dpdmfv("", 61997), shyhmb.dpdmfl(1391))))
			{
				return shyhmb.dpdmfl(3) != 0;
			}
			return text.EndsWith(shycxr.jhdhry(shyhme.dpdmfv("", 57586), shyhmb.dpdmfl(1392)));
		}

		/// <summary>
		/// Any exception from ValidateCore becomes a result that keeps the exception instead of
		/// propagating. The finally block then writes the license key onto whichever result is
		/// returned, unchanged, so a null key stays null here.
		/// </summary>
		public static LicenseCheckResult Validate(shycod license, shycjc context, Type type, object instance)
		{
			LicenseCheckResult result = null;
			try
			{
				result = ValidateCore(license, context, type, instance);
			}
			catch (Exception ex)
			{
				result = LicenseCheckResult.FromException(ex);
			}
			finally
			{
				result.LicenseKey = license.tmsvqb;
			}
			return result;
		}

		/// <summary>
		/// Checks run in this order and stop at the first failure: design-time restriction and
		/// expiry, which run only when an expiry date is set; then type coverage; then each
		/// validator in list order.
		/// </summary>
		private static LicenseCheckResult ValidateCore(shycod license, shycjc context, Type type, object instance)
		{
			string licenseKey = license.tmsvqb;
			if (licenseKey == null)
			{
				licenseKey = string.Empty;
			}
			DateTime? expiry = license.tmsvqe;
			if (expiry.HasValue)
			{
				DateTime expiryDate = license.tmsvqe.Value;
				shycox keyInfo = new shycox(licenseKey);
				// The design-time result is returned only when context.ytwxnm is non-null with
				// yniupr set and the shycix service from context.rurofl is non-null with wjaxrz
				// set. It is checked before the date, so it wins over Expired.
				if (context.ytwxnm != null && context.ytwxnm.yniupr)
				{
					shycix service = (shycix)context.rurofl(typeof(shycix));
					if (service != null && service.wjaxrz)
					{
						return LicenseCheckResults.DesignerRestricted;
					}
				}
				if (keyInfo.sdqgvf > expiryDate)
				{
					return LicenseCheckResults.Expired;
				}
			}
			// A type passes when any entry equals a fixed string or the type's licensing name,
			// using the StringComparison cast from dpdmfl(10). Without a type or with too few
			// entries, the coverage check is skipped.
			if (type != null && license.tmsvqj != null && license.tmsvqj.Count > shyhmb.dpdmfl(3))
			{
				bool covered = shyhmb.dpdmfl(3) != 0;
				string typeName = GetLicenseTypeName(type);
				foreach (string current in license.tmsvqj)
				{
					if (current.Equals(shycxr.jhdhry(shyhme.dpdmfv("", 62965), shyhmb.dpdmfl(1393)), (StringComparison)shyhmb.dpdmfl(10)) || current.Equals(typeName, (StringComparison)shyhmb.dpdmfl(10)))
					{
						covered = shyhmb.dpdmfl(2) != 0;
						break;
					}
				}
				if (!covered)
				{
					return LicenseCheckResults.TypeNotLicensed;
				}
			}
			if (license.tmsvqm != null)
			{
				foreach (shycls validator in license.tmsvqm)
				{
					shyclr status = validator.uxjpbg(context, type, instance);
					LicenseCheckResult result = LicenseCheckResult.FromValidator(validator, status);
					if (!result.IsSuccess())
					{
						return result;
					}
				}
			}
			return LicenseCheckResults.Success;
		}

		/// <summary>
		/// Uses the class name from the type's TypeDescriptor provider, so a custom descriptor can
		/// change the name matched here. It falls back to FullName when that name is null or empty.
		/// </summary>
		public static string GetLicenseTypeName(Type type)
		{
			string name = null;
			TypeDescriptionProvider provider = TypeDescriptor.GetProvider(type);
			if (provider != null)
			{
				ICustomTypeDescriptor typeDescriptor = provider.GetTypeDescriptor(type);
				if (typeDescriptor != null)
				{
					name = typeDescriptor.GetClassName();
				}
			}
			if (string.IsNullOrEmpty(name))
			{
				name = type.FullName;
			}
			return name;
		}

		/// <summary>
		/// Builds one shycju per result, in input order, and wraps them all in a single shychd.
		/// </summary>
		public static Exception CreateException(List<LicenseCheckResult> results)
		{
			List<shycju> list = new List<shycju>();
			foreach (LicenseCheckResult current in results)
			{
				list.Add(current.ToFailure());
			}
			return new shychd(list);
		}

		/// <summary>
		/// Only a shycjm whose rlkqej is false throws. Null or any other shycjn passes silently.
		/// </summary>
		public static void EnsureLicensed(shycjn license)
		{
			shycjm checkedLicense = license as shycjm;
			if (checkedLicense != null && !checkedLicense.rlkqej)
			{
				throw LicenseCheckResults.NotLicensed.ToException(null);
			}
		}

		/// <summary>
		/// Returns null instead of throwing when the type is null or shycmx.kmynqd yields no bytes.
		/// </summary>
		public static shycim ReadEmbedded(Type type)
		{
			if (type == null)
			{
				return null;
			}
			byte[] array = shycmx.kmynqd(type);
			if (array == null)
			{
				return null;
			}
			return shycim.vkilfy(array);
		}
	}
	internal sealed class LicenseCheckResult
	{
		/// <summary>
		/// Compared against dpdmfl(2) by IsSuccess, the same value the Success preset is built
		/// with.
		/// </summary>
		private int code;

		private string licenseKey;

		private string validatorId;

		private string validatorName;

		private Exception error;

		public string LicenseKey
		{
			get
			{
				return licenseKey;
			}
			set
			{
				licenseKey = value;
			}
		}

		public string ValidatorId
		{
			set
			{
				validatorId = value;
			}
		}

		public string ValidatorName
		{
			get
			{
				return validatorName;
			}
			set
			{
				validatorName = value;
			}
		}

		public Exception Error
		{
			get
			{
				return error;
			}
			set
			{
				error = value;
			}
		}

		/// <summary>
		/// Status 0 returns the shared Success. Other statuses are offset by dpdmfl(2), so with
		/// that offset k, status k gives code dpdmfl(29), k+1 gives dpdmfl(56), k+2 gives
		/// dpdmfl(48), and any other status throws ArgumentException.
		/// </summary>
		public static LicenseCheckResult FromValidator(shycls validator, shyclr status)
		{
			if ((int)status == 0)
			{
				return LicenseCheckResults.Success;
			}
			LicenseCheckResult result = null;
			switch ((int)status - shyhmb.dpdmfl(2))
			{
			case 0:
				result = new LicenseCheckResult(shyhmb.dpdmfl(29));
				break;
			case 1:
				result = new LicenseCheckResult(shyhmb.dpdmfl(56));
				break;
			case 2:
				result = new LicenseCheckResult(shyhmb.dpdmfl(48));
				break;
			default:
				throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 60081), shyhmb.dpdmfl(1394)));
			}
			result.ValidatorId = validator.wxumyv;
			result.ValidatorName = validator.Name;
			return result;
		}

		/// <summary>
		/// Keeps the exception so that ToException wraps it as the inner error.
		/// </summary>
		public static LicenseCheckResult FromException(Exception exception)
		{
			return new LicenseCheckResult(shyhmb.dpdmfl(3))
			{
				Error = exception
			};
		}

		public LicenseCheckResult(int code)
		{
			this.code = code;
		}

		/// <summary>
		/// A null key becomes empty, and ValidatorName is carried over as ycpuij.
		/// </summary>
		public shycju ToFailure()
		{
			string text = LicenseKey;
			if (text == null)
			{
				text = string.Empty;
			}
			return new shycju(text, ToException(null))
			{
				ycpuij = ValidatorName
			};
		}

		internal bool IsSuccess()
		{
			return code == shyhmb.dpdmfl(2);
		}

		/// <summary>
		/// An explicit inner exception takes precedence over the stored Error. With neither, the
		/// shyche is built with a null inner.
		/// </summary>
		public Exception ToException(Exception inner = null)
		{
			if (inner != null)
			{
				return new shyche(GetErrorKind(), inner);
			}
			if (Error != null)
			{
				return new shyche(GetErrorKind(), Error);
			}
			return new shyche(GetErrorKind(), inner);
		}

		/// <summary>
		/// Codes are offset by dpdmfl(9), the InvalidFormat code, so InvalidFormat lands on case 0.
		/// For example, code dpdmfl(9)+3 yields kind dpdmfl(15). Offsets outside 0–11 use the
		/// default kind.
		/// </summary>
		private shycoi GetErrorKind()
		{
			switch (code - shyhmb.dpdmfl(9))
			{
			case 0:
				return (shycoi)shyhmb.dpdmfl(29);
			case 1:
				return (shycoi)shyhmb.dpdmfl(10);
			case 2:
				return (shycoi)shyhmb.dpdmfl(20);
			case 3:
				return (shycoi)shyhmb.dpdmfl(15);
			case 4:
				return (shycoi)shyhmb.dpdmfl(73);
			case 5:
				return (shycoi)shyhmb.dpdmfl(56);
			case 6:
				return (shycoi)shyhmb.dpdmfl(72);
			case 7:
				return (shycoi)shyhmb.dpdmfl(9);
			case 10:
				return (shycoi)shyhmb.dpdmfl(48);
			case 8:
				return (shycoi)shyhmb.dpdmfl(4);
			case 9:
				return (shycoi)shyhmb.dpdmfl(55);
			case 11:
				return (shycoi)shyhmb.dpdmfl(2);
			default:
				return (shycoi)shyhmb.dpdmfl(3);
			}
		}
	}
	internal sealed class LicenseCheckResults
	{
		public static LicenseCheckResult Success;

		public static LicenseCheckResult InvalidFormat;

		public static LicenseCheckResult InvalidSignature;

		public static LicenseCheckResult Missing;

		public static LicenseCheckResult TypeNotLicensed;

		public static LicenseCheckResult Revoked;

		public static LicenseCheckResult Expired;

		public static LicenseCheckResult NotLicensed;

		public static LicenseCheckResult MachineMismatch;

		public static LicenseCheckResult DesignerRestricted;

		/// <summary>
		/// Does nothing on success. Otherwise it throws the result's own exception, with its stored
		/// Error as inner when set.
		/// </summary>
		public static void ThrowIfFailed(LicenseCheckResult result)
		{
			if (!result.IsSuccess())
			{
				throw result.ToException(null);
			}
		}

		/// <summary>
		/// Runs once, before first use of any field, so every caller shares these instances.
		/// </summary>
		static LicenseCheckResults()
		{
			Success = new LicenseCheckResult(shyhmb.dpdmfl(2));
			InvalidFormat = new LicenseCheckResult(shyhmb.dpdmfl(9));
			InvalidSignature = new LicenseCheckResult(shyhmb.dpdmfl(20));
			Missing = new LicenseCheckResult(shyhmb.dpdmfl(10));
			TypeNotLicensed = new LicenseCheckResult(shyhmb.dpdmfl(73));
			Revoked = new LicenseCheckResult(shyhmb.dpdmfl(4));
			Expired = new LicenseCheckResult(shyhmb.dpdmfl(72));
			NotLicensed = new LicenseCheckResult(shyhmb.dpdmfl(15));
			MachineMismatch = new LicenseCheckResult(shyhmb.dpdmfl(55));
			DesignerRestricted = new LicenseCheckResult(shyhmb.dpdmfl(52));
		}
	}
}
