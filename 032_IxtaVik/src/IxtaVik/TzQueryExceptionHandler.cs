/*
 * Base query hook: OnInit does nothing, and OnException handles nothing and returns false.
 */
namespace IxtaVik
{
    public class TzQueryExceptionHandler
	{
		public virtual void OnInit(TzQuery query)
		{

		}

		public virtual bool OnException(TzQuery query, System.Exception exception)
		{
			return false;
		}
	}
}
