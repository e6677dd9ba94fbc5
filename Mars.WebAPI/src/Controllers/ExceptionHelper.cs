/*
 * Reads the number after the last space in an exception's stack trace and returns it as a line
 * number, or 0 when parsing fails.
 */
using System;

namespace Mars.WebAPI.Controllers
{
    public static class ExceptionHelper
    {
        public static int LineNumber(this Exception e)
        {
            int linenum = 0;
            try
            {
                linenum = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.LastIndexOf(' ')));
            }
            catch { }

            return linenum;
        }
    } 
}
