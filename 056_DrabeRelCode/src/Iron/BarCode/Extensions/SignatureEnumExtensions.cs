/*
 * Maps the signature permission and signature type enums to fixed strings, one for each named
 * case, plus a fallback string for anything else.
 */
namespace Iron.BarCode.Extensions;

internal static class SignaturePermissionsExtensions
{
	// Converts SignaturePermissions enum to string
	public static string ToStringValue(this SignaturePermissions permissions)
	{
		switch (permissions)
		{
			case SignaturePermissions.NoChangesAllowed:
				return "permissions-1";
			case SignaturePermissions.FormFillingAllowed:
				return "permissions-2";
			case SignaturePermissions.FormFillingAndAnnotationsAllowed:
				return "permissions-3";
			// Any other value, including a number cast to the enum, gets this fallback.
			default:
				return "permissions-default";
		}
	}
}

internal static class SignatureTypeEnumExtensions
{
	// Converts SignatureTypeEnum enum to string
	public static string ToStringValue(this SignatureTypeEnum signatureType)
	{
		switch (signatureType)
		{
			case SignatureTypeEnum.PKCS7:
				return "signature-type-1";
			case SignatureTypeEnum.CAdES:
				return "signature-type-2";
			// Any type besides these two named cases gets this fallback.
			default:
				return "signature-type-default";
		}
	}
}
