/*
 * Declares an empty model class with no properties or behavior.
 */
using System.Web;

namespace Mars.WebAPI.Controllers
{
    public class IOViewModel
    {

    }
}
