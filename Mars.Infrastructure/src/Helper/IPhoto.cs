/*
 * Contract for any source that can produce a System.Drawing Bitmap.
 */
using System.Drawing;

namespace Mars.Infrastructure.Helper
{
 
    public interface IPhoto
    {
       Bitmap GetPhoto();
    }
}
