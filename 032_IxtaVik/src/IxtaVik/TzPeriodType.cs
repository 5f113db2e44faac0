/*
 * Four period kinds coded 0 to 3; default(TzPeriodType) is Days.
 */
namespace IxtaVik {
	public enum TzPeriodType {
		Days	= 0,
		Monthes	= 1,
	    DailyRatio = 2,
	    DailyRatioContinuous = 3,
	}
}
