/*
 * Reads site settings from the web config appSettings on every access, with no caching. All values
 * come back as strings except the record count, which is converted to an int.
 */
using System;
using System.Web.Configuration;

namespace Mars.Model
{
    public class Static
    {
        public static string CpFolder
        {
            // Returns null when CpanelAddress is absent. The image-path getters then start at
            // "/centralimages", because string concatenation treats null as empty.
            get { return WebConfigurationManager.AppSettings["CpanelAddress"]; }
        }
        public static string ItemPicFolder
        {
            get { return WebConfigurationManager.AppSettings["ItemPicFolder"]; }
        }
        public static string OnlyMaxEdition
        {
            get { return WebConfigurationManager.AppSettings["OnlyMaxEdition"]; }
        }
        public static string HasWaterMark
        {
            get { return WebConfigurationManager.AppSettings["HasWaterMark"]; }
        }
        public static int DefRecordCount
        {
            // A missing defRecordCount falls back to "10", giving 10. A value of "25" gives 25,
            // and a non-numeric value makes Convert.ToInt32 throw FormatException.
            get { return Convert.ToInt32(WebConfigurationManager.AppSettings["defRecordCount"] ?? "10"); }
        }
    }
}
