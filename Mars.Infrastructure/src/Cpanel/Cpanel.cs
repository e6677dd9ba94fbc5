/*
 * Keeps one process-wide path in a static field, set through SetCpanelPath and read back through
 * TextFilesPath.
 */
using System.Web;
using System.Web.Hosting;
using System.Web.Security;
using System.Web.SessionState;

namespace Mars.Infrastructure.Cpanel
{
    public class Cpanel
    {
        private static string _CpanelPath;
        public static void SetCpanelPath(string path)
        {
            _CpanelPath = path;
        }

        #region فایلها

        public static string TextFilesPath
        {
            get
            {
                // Formatting with "{0}" returns the stored path unchanged, or an empty string if
                // no path was set.
                return string.Format("{0}", _CpanelPath);
            }
            private set
            {
                _CpanelPath = value;
            }
        }

        #endregion


    }
}
