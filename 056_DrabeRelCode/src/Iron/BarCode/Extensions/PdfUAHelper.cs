/*
 * Turns an InternalPdfAVersion value into the text of its Description attribute, or into its enum
 * name when that member has none.
 */
using IronPdf;
using System.ComponentModel;
using System.Reflection;

namespace Iron.BarCode.Extensions;

internal static class PdfUAHelper
{
	// Converts PdfAVersion enum to string
	internal static string ToStr(this InternalPdfAVersion val)
	{
		var fieldInfo = val.GetType().GetField(val.ToString());
		var attributes =
			(DescriptionAttribute[])fieldInfo?.GetCustomAttributes(typeof(DescriptionAttribute), false);
		// A value with no named member makes GetField return null, so it falls through to
		// ToString.
		if (attributes == null || attributes.Length == 0)
		{
			return val.ToString();
		}

		var attribute = attributes[0];
		return attribute.Description;
	}
}
