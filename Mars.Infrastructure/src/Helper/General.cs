using System.Drawing;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Mars.Infrastructure.Helper
{
    public static class General
    {
        /// <summary>
        /// Stamps the item picture at the site-relative imagePath with the item id and saves it beside it as
        /// "{name}_stamp{suffix}{ext}" (once; later calls reuse it). Returns the stamped picture's address, or
        /// imagePath itself when the source picture is missing.
        /// </summary>
        public static string SaveImageItemByStamp(string imagePath, string itemId, string suffix)
        {
            string stampedPath = imagePath.Substring(0, imagePath.LastIndexOf('.')) + "_stamp" + suffix + Path.GetExtension(imagePath);
            string source = HttpContext.Current != null ? HttpContext.Current.Server.MapPath(imagePath) : HostingEnvironment.MapPath(imagePath);
            string target = HttpContext.Current != null ? HttpContext.Current.Server.MapPath(stampedPath) : HostingEnvironment.MapPath(stampedPath);
            if (!File.Exists(source))
                return imagePath;
            if (File.Exists(target))
                return stampedPath;
            using (var image = new Bitmap(source))
            using (var graphics = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, image.Width / 20f + 8, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(Color.FromArgb(110, Color.White)))
            {
                var size = graphics.MeasureString(itemId, font);
                graphics.DrawString(itemId, font, brush, image.Width - size.Width - 5, image.Height - size.Height - 5);
                image.Save(target, image.RawFormat);
            }
            return stampedPath;
        }
    }
}
