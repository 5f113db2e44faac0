/*
 * Holds four short fields, one ulong field and three integer constants, and maps a bool to one of
 * two values from wbbqdx.ivdtqr.
 */
namespace DrabeRelCode.Extensions
{
	internal struct wbbltt
	{
		public short qblogl;

		public short qblogm;

		public ulong qblogn;

		public short qblogo;

		public short qblogp;

		public const int qblogi = 2;

		public const int qblogj = 2;

		public const int qblogk = 4;

		public static int nefwyv(bool enabled)
		{
			if (enabled)
			{
				return wbbqdx.ivdtqr(78);
			}
			return wbbqdx.ivdtqr(4);
		}
	}
}
