/*
 * Copies a drawing color's red, green, blue and alpha channels, one to one, into a new
 * mkousb.utnsuq.
 */
namespace Iron.BarCode.Extensions;

internal static class mkousa
{
	internal static mkousb.utnsuq igahoi(this IronSoftware.Drawing.Color color)
	{
		mkousb.utnsuq result = new mkousb.utnsuq();
		result.wrmctn = color.R;
		result.wrmcto = color.G;
		result.wrmctp = color.B;
		result.wrmctq = color.A;
		return result;
	}
}
