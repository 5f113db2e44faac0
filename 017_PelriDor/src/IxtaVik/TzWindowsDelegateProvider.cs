/*
 * Raises query and exception events through static helpers. Each one invokes the given handler
 * only when it is non-null and returns whether it did, so callers can fall back when no handler is
 * attached.
 */
namespace IxtaVik
{
    using System;
    using System.Windows.Forms;

    public class TzWindowsDelegateProvider : TzDelegateProvider
    {
        public TzWindowsDelegateProvider()
        {
        }

        public static bool GenerateEvent(ManagerQueryEventHandler Event
            , IQueryManager manager
            , TzQuery query)
        {
            if (Event != null)
            {
                Event(manager, query);
                return true;
            }
            return false;
        }

        public static bool GenerateEvent(ExceptionEventHandler Event
            , Exception ex
            , TzFormException form)
        {
            if (Event != null)
            {
                Event(ex,form);
                return true;
            }
            return false;
        }
    }
}
