/*
 * Opens a named mutex if one already exists and otherwise creates it. Any failure becomes a
 * general Exception whose message names the mutex and the underlying error.
 */
using System;
using System.Threading;

#pragma warning disable 1591 ,1572,1573
namespace DrabeRelCode.Extensions
{
    internal static class MutexHelper
    {
        public static Mutex OpenOrCreateMutex(string mtxName)
        {
            Mutex mtx = null;
            try
            {
                // Opening is tried first. A WaitHandleCannotBeOpenedException means no mutex of
                // that name exists, so it is swallowed and control falls through to creation.
                mtx = Mutex.OpenExisting(mtxName);
                return mtx;
            }
            catch (WaitHandleCannotBeOpenedException)
            {
            }
            catch (UnauthorizedAccessException uaea)
            {
                throw new Exception("Could not open the mutex '" + mtxName + "', an error occured: " + uaea.Message + ". Make sure the process has permission to create global mutexes");
            }
            catch (Exception e)
            {
                throw new Exception("Could not open the mutex '" + mtxName + "', an error occured: " + e.Message + ". Make sure the process has permission to create global mutexes");
            }
            try
            {
                // The mutex is created without initial ownership, so the caller still has to wait
                // on it before holding it.
                mtx = new Mutex(false, mtxName);
            }
            catch (Exception e)
            {
                throw new Exception("Could not create mutex '" + mtxName + "', an error occured: " + e.Message + ". Make sure the process has permission to create global mutexes");
            }
            return mtx;
        }
    }
}
