/*
 * Runs an action and hands any exception to an error handler instead of throwing it.
 */
using System;

namespace Util
{
    public static class Util
    {
        public static void Try(Action body, Action<Exception> onError)
        {
            try { body(); }
            catch (Exception exc) { onError(exc); }
        }
    }
}
